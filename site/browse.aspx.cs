/*
 * Code behind the browse page. Page_Load titles the page, fills two link bars from bizObject
 * lists, sets grid paging from the session and reads req, the same value the data source passes to
 * its select method. When the grid binds, GridView2_DataBound computes a record count and
 * showResultHeader writes a header into lblSeferDetail. Each row's link calls getPreview.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class browse : Page, System.Web.SessionState.IRequiresSessionState
{
    protected PlaceHolder phHebs;
    protected CheckBox cbUsePaging;
    protected PlaceHolder phCats;
    protected Label lblSeferDetail;
    protected Panel Panel1;
    protected GridView GridView2;
    protected Panel PanelSeforim;
    protected ObjectDataSource odsSeforimList;

    /// <summary>
    /// Filled in Page_Load and read in GridView2_DataBound, which fires later in the page cycle
    /// when the grid binds. It is null when the request has no req value.
    /// </summary>
    private string req;

    /// <summary>
    ///Profile 属性。
    ///</summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    /// <summary>
    ///ApplicationInstance 属性。
    ///</summary>
    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Title = bizObject.getSiteName() + " - Browse Seforim";
        addBrowser(bizObject.hebsUrl, bizObject.hebsReal, "phHebs");
        addBrowser(bizObject.getCatUrls(), bizObject.getCatDisplays(), "phCats");
        setPaging();
        req = Request.Params.Get("req");
        // Without req, the results panel gets a 300-pixel height and the rest of the load is
        // skipped.
        if (req == null)
        {
            PanelSeforim.Height = 300;
            return;
        }
        // A numeric req hides the results panel; any other value leaves it visible.
        if (bizObject.IsNumeric(req))
        {
            PanelSeforim.Visible = false;
        }
    }

    private void setPaging()
    {
        ClientScript.RegisterClientScriptInclude("ajax", "media/hb_ajax.js");
        cbUsePaging.Attributes.Add("onclick", "setPagingBehavior(this);");
        // Paging follows the session value browsepaging. Only the exact string true turns it on; a
        // missing or different value turns it off.
        if (Session["browsepaging"] != null && Session["browsepaging"].ToString() == "true")
        {
            GridView2.AllowPaging = true;
            cbUsePaging.Checked = true;
            return;
        }
        GridView2.AllowPaging = false;
        cbUsePaging.Checked = false;
    }

    private void showResultHeader(string req, int numrecs)
    {
        BindingList<pelrilor.bll.category> categories = bizObject.getCategories();
        string display = "";
        // The first category whose Url equals req exactly (case-sensitive) supplies the display
        // text. Otherwise req is HTML-encoded, so a req of a<b is shown as text rather than parsed
        // as a tag.
        foreach (pelrilor.bll.category category in categories)
        {
            if (category.Url == req)
            {
                display = category.Display;
                break;
            }
        }
        if (display == "")
        {
            display = HttpUtility.HtmlEncode(req);
        }
        // With no rows, a postback reports that nothing matched, while a first load keeps the ...
        // placeholder.
        if (numrecs == 0)
        {
            if (IsPostBack)
            {
                lblSeferDetail.Text = "No Seforim match Browse request";
                return;
            }
            lblSeferDetail.Text = "...";
            return;
        }
        if (display == "Hagada הגדה")
        {
            lblSeferDetail.Text = "<table dir=ltr><tr><td>Levinstein Edition Hagadas</td></tr></table>";
            return;
        }
        lblSeferDetail.Text = "<table dir=ltr><tr><td>" + numrecs.ToString()
            + "</td><td style=\"font-size:10px\"> Seforim found for </td><td>"
            + display + "</td></tr></table>";
    }

    private void addBrowser(List<string> arrUrl, List<string> arrDisplay, string css)
    {
        WebControl span = new WebControl(HtmlTextWriterTag.Span);
        // Entries whose URL is rambam in any letter case are skipped. The rest get a yellow
        // background only when their lowercase URL contains bizObject.newLinkTerm, and a separator
        // follows every entry except the one at the last index. arrDisplay needs at least as many
        // items as arrUrl.
        for (int i = 0; i < arrUrl.Count; i++)
        {
            string highlight = "style=\"background-color:yellow\"";
            if (arrUrl[i].ToString().ToLower() != "rambam")
            {
                LiteralControl link = new LiteralControl();
                if (!arrUrl[i].ToString().ToLower().Contains(bizObject.newLinkTerm))
                {
                    highlight = "";
                }
                link.Text = "<span " + highlight + "><a class=\"" + css + "\" href=\""
                    + arrUrl[i].ToString() + "\">" + arrDisplay[i].ToString() + "</a></span>";
                if (i < arrUrl.Count - 1)
                {
                    link.Text += " | ";
                }
                span.Controls.Add(link);
            }
        }
        // The destination is chosen by the css name: one containing Cats (case-sensitive) goes to
        // phCats, anything else to phHebs.
        if (css.Contains("Cats"))
        {
            phCats.Controls.Add(span);
            return;
        }
        phHebs.Controls.Add(span);
    }

    protected void GridView2_PreRender(object sender, EventArgs e)
    {
    }

    protected void GridView2_RowDataBound(object sender, GridViewRowEventArgs e)
    {
    }

    protected void ddlPeriodical0122_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList list = new DropDownList();
        BindingList<bizObject.periodical> periodicals = new BindingList<bizObject.periodical>();
        list.DataSource = periodicals;
        list.DataTextField = "Title";
        list.DataBind();
        phHebs.Controls.Add(list);
    }

    protected void GridView2_DataBound(object sender, EventArgs e)
    {
        GridView grid = (GridView)sender;
        // With one page this is the actual row count, for example 7. With more pages it is
        // PageCount times PageSize, so 3 pages of 20 give 60.
        int numrecs = grid.PageCount == 1 ? grid.Rows.Count : grid.PageCount * grid.PageSize;
        showResultHeader(req, numrecs);
    }

    /// <summary>
    /// Turns the subfolder into a code via bizObject. A non-empty code c with seferid 12 gives
    /// c-12, and an empty code gives an empty string.
    /// </summary>
    protected string getPreview(string subfolder, string seferid)
    {
        subfolder = bizObject.getCodeFromSubfolder(subfolder);
        if (subfolder != "")
        {
            return subfolder + "-" + seferid;
        }
        return "";
    }
}
