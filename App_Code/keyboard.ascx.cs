using System.Web.UI;

namespace ASP
{
    /// <summary>
    /// The on-screen Hebrew keyboard of the home and advanced pages: one button per letter, whose
    /// click calls the page's own virtKB(letter).
    /// </summary>
    public class keyboard_ascx : UserControl
    {
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<div class=\"keyboard\">");
            foreach (string letter in bizObject.hebsReal)
            {
                writer.Write("<input type=\"button\" class=\"kbkey\" value=\"{0}\" onclick=\"virtKB('{0}')\" />", letter);
            }
            writer.Write("</div>");
        }
    }
}
