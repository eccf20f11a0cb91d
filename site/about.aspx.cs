/*
 * On each load, sets the page title and label colors from bizObject and shows each panel only if
 * the site name contains its keyword.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class about : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Title = "About " + bizObject.getSiteName();
        lblCI.ForeColor = bizObject.siteColor();
        lbladr.ForeColor = bizObject.siteColor();
        // Lowercasing makes the match case-insensitive; a name containing both words shows both
        // panels, and one containing neither shows none.
        pnlCLBabout.Visible = (bizObject.getSiteName().ToLower().Contains("chabad"));
        pnlHBabout.Visible = (bizObject.getSiteName().ToLower().Contains("hebrew"));
    }
}
