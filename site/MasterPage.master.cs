/*
 * Builds the shared frame on each page load. It injects site CSS into the head and makes the logo
 * link to the root. It also shows or hides one menu panel from a setting, then marks the current
 * page's menu entry as active.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class MasterPage : System.Web.UI.MasterPage {
    /// <summary>
    /// page load
    /// </summary>
    protected void Page_Load()
    {        
        //add css for the site
        mshead.Controls.Add(new LiteralControl(bizObject.getCss()));       
        //add logo properties
        imgMainLogo.ImageUrl = bizObject.MainLogoUrl();        
        imgMainLogo.Attributes.Add("onclick", "location='/'");
        imgMainLogo.Attributes.Add("style", "cursor:pointer");
        //menu configs
        pnlshas.Visible = bizObject.ShowShas;
        //css config
        String pageName = Page.Request.Params["SCRIPT_NAME"];
        // Keeps the text after the last slash, so "/site/about.aspx" gives "about.aspx".
        pageName = pageName.Substring(pageName.LastIndexOf('/') + 1, pageName.Length - pageName.LastIndexOf('/') - 1);
        
        foreach (Control ct in pnlMenubar.Controls)
        {
            // Dropping the last five characters strips ".aspx", so "about.aspx" becomes "about",
            // which the panel ID pnlabout contains.
            if (ct.GetType() == typeof(System.Web.UI.WebControls.Panel)
                && ct.ID.Contains(pageName.Substring(0, pageName.Length - 5)))
            {                
                ((Panel)ct).CssClass = "actBG";
                foreach (Control cc in ct.Controls)
                {
                    // Literal markup inside the matched panel also carries the inactBG class, and
                    // each such literal is switched to actBG.
                    if (cc.GetType() == typeof(System.Web.UI.LiteralControl)
                        && ((LiteralControl)cc).Text.Contains("inactBG"))
                    {
                        ((LiteralControl)cc).Text = ((LiteralControl)cc).Text.Replace("inactBG","actBG");                    
                    }
                }
            }
        }
    }
}
