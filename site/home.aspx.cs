/*
 * Runs the sefarim search page: results appear in GridView1, and its row and bind events rewrite
 * each row's cells, the result count and a spacer under the grid. On first load the page makes
 * sure the cache entry that odsHome's CacheKeyDependency names exists, and a search click replaces
 * that entry and goes back to page one. Each postback first checks the author, sefer and OCR boxes
 * and records the result in the shared state object from bizObject.currState(). Client script
 * registered on every request keeps the OCR box and the author/sefer boxes mutually exclusive and
 * steers a virtual keyboard.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Drawing.Imaging;
using System.Data.OleDb;
using System.Web.SessionState;

using pelrilor.bll;

/// <summary>
///    This class handles launching and support operations for
///    the home.aspx screen, which is the main sefarim search screen.
/// </summary>
/// 
public partial class _home : System.Web.UI.Page, IRequiresSessionState
{
    /// <summary>
    /// Set from the grid's page index after paging; as an instance field of the page it lasts for
    /// one request only.
    /// </summary>
    private int _currPage;

    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {
        Title = bizObject.getSiteName() + " Home Page";
        //add js calls, etc
        AddJsAttributes();
        //no need to do more on post back
        if (IsPostBack)
        {
            // Validation runs on every postback, paging included, and only flags the shared state;
            // returning here skips the first-load setup below.
            checkInputParams();
            return;
        }
        //init search
        if (Cache[odsHome.CacheKeyDependency] == null)
            Cache[odsHome.CacheKeyDependency] = new object();
        phheight.Visible=true;

    }

    protected void GridView1_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Footer || e.Row.RowType == DataControlRowType.Header)
            return;
        GridViewRow gr = e.Row;
        sefer s = (sefer)gr.DataItem;
        // Pager rows and any other row without a sefer data item end here.
        if (s == null)
            return;
        // Without an OCR term, cells 4 and 5 are hidden and the row is otherwise left as bound.
        if (ocrRequest.Text.Trim() == "")
        {
            //hide 'preview' and 'download' headers
            gr.Cells[5].Visible = false;
            gr.Cells[4].Visible = false;
            return;
        }
        // For the Rambam's Mishneh Torah:
        if (s.IsRambam)
        {
            // Cell 4 shows the size of RambamHiliteList, so 12 entries give "[12 raw hits]", and
            // cell 0 is replaced by a fixed link.
            DataControlFieldCell gDO = (DataControlFieldCell)gr.Cells[4];
            gDO.CssClass = "ltr";
            gDO.Text = "[" + s.RambamHiliteList.Count + " raw hits]";
            gr.Cells[0].Controls.Clear();
            // add author's name as link to search result
            LiteralControl rambamName = new LiteralControl("&nbsp;<a href=\"rambam\">[הרמב\"ם ופירושיו]</a>");
            gr.Cells[0].Controls.Add(rambamName);
            HyperLink hlink2 = (HyperLink)gr.Cells[5].Controls[1];
            hlink2.Text = "View";
            hlink2.Target = "_blank";
            hlink2.NavigateUrl += "&hilite=" + bizObject.getRambamHiliteHash(s) + "&st=" + s.SearchTerm;
            return;
        }
        // A row without a sefer name gets the full record from fillExtraFields, and the bound
        // markup in cell 0 is patched by string replacement. The empty href, the empty preview
        // argument and the empty anchor text receive the ID and the HTML-encoded name. Any
        // substring that isn't found in the markup is left unchanged.
        if (s.sefername == null || s.sefername.Length == 0)
        {
            s = fillExtraFields(s);
            DataBoundLiteralControl ld = (DataBoundLiteralControl)gr.Cells[0].Controls[0];
            String tmps = ld.Text;
            gr.Cells[0].Controls.Clear();
            tmps = tmps.Replace("href=''", "href='" + s.seferID + "'");
            tmps = tmps.Replace("preview('')", "preview('" + s.seferID + "')");
            tmps = tmps.Replace("></a>", ">" + Server.HtmlEncode(s.sefername) + "</a>");
            gr.Cells[0].Controls.Add(new LiteralControl(tmps));
            gr.Cells[1].Text = Server.HtmlEncode(s.authfullname);
            gr.Cells[2].Text = Server.HtmlEncode(s.pubplace);
            gr.Cells[3].Text = Server.HtmlEncode(s.pubdate);
            // In this branch seferID is appended to the bound NavigateUrl before the hilite and
            // term parameters.
            HyperLink hlink = (HyperLink)gr.Cells[5].Controls[1];
            hlink.Text = "View";
            hlink.Target = "_blank";
            if (s.Hilite != null)
                hlink.NavigateUrl += s.seferID + "&hilite=" + bizObject.getHiliteHash(s.Hilite) + "&st=" + s.SearchTerm;
        }
        else
        {
            // The name is already bound, so only the View link's text, target and highlight
            // parameters change.
            HyperLink hlink = (HyperLink)gr.Cells[5].Controls[1];
            hlink.Text = "View";
            hlink.Target = "_blank";
            if (s.Hilite != null)
                hlink.NavigateUrl += "&hilite=" + bizObject.getHiliteHash(s.Hilite) + "&st=" + s.SearchTerm;
        }
    }

    /// <summary>
    /// Looks up the stored sefer by file name and subfolder and copies the per-search fields (hit
    /// count, hilite, term) onto it. The passed-in object is returned when the ID is "rambam", when
    /// the lookup gives null, or when it throws, in which case the error is logged with the OCR
    /// text.
    /// </summary>
    private sefer fillExtraFields(sefer sf)
    {
        if (sf.seferID != "rambam")
        {
            try
            {
                sefer s = bizObject.getSeferByName(sf.filename, sf.subfolder);
                if (s == null)
                    return sf;
                s.Hitcount = sf.Hitcount;
                s.Hilite = sf.Hilite;
                s.SearchTerm = sf.SearchTerm;
                return s;
            }
            catch (Exception z)
            {
                bizObject.logErrs("fillExtraFields: " + ocrRequest.Text + " - " + z.Message);
                return sf;
            }
        }
        else
            return sf;
    }

    protected void GridView1_DataBound(object sender, EventArgs e)
    {
        //this function sets up the results label and the spacer under the grid.
        if (IsPostBack == true)
        {
            // Label text is set only on postback; the spacer calculation below also runs on the
            // first load.
            bizObject.clearHilites();
            //display number of seforim found
            if (GridView1.Rows.Count == 0)
                lblResults.Text = "No Seforim found";
            else
            {
                state _bs = bizObject.currState();
                // A count equal to the cap while an OCR term is present is shown as truncated, so
                // a cap of 200 with 200 found reads "200 Seforim found (Searches limited to 200
                // results)".
                if (_bs.numFound == bizObject.maxUIResults && ocrRequest.Text != "")
                {
                    lblResults.Text = bizObject.maxUIResults + " Seforim found (Searches limited to " + bizObject.maxUIResults + " results)";
                }
                else
                {
                    lblResults.Text = _bs.numFound.ToString() + " Seforim found";
                }
            }
            lblResults.Attributes.Add("dir", "ltr");
        }
        //determine spacer under grid
        try
        {
            int h = GridView1.Rows.Count;
            //try to make the height of the grid always 300+ pixels
            h = 300 - (h * 14);
            if (h > 10)
            {
                phheight.Height = h;
                phheight.Visible = true;
            }
        }
        catch
        {

        }

    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // Going back to page one and replacing the dependency entry expires data cached against
        // the old entry, so the next bind fetches fresh results.
        GridView1.PageIndex = 0;
        Cache[odsHome.CacheKeyDependency] = new object();
    }

    protected string getPreview(string subfolder, string seferid)
    {
        // Returns "code-seferid" when the subfolder maps to a non-empty code, otherwise an empty
        // string.
        subfolder = bizObject.getCodeFromSubfolder(subfolder);
        if (subfolder != "")
            return subfolder + "-" + seferid;
        return "";
    }
    #region UI

    /// <summary>
    /// Builds a one-element cell array whose single cell spans numCols columns and holds a label
    /// with the given text.
    /// </summary>
    private TableCell[] CreateCells(string desc, int numCols)
    {

        var tcs = new TableCell[1];

        var c = new TableCell();

        c.ColumnSpan = numCols;
        c.CssClass = "padRight";

        var l = new Label();

        l.Text = desc;

        c.Controls.Add(l);

        tcs[0] = c;

        return tcs;

    }
    private void checkInputParams()
    {
        state bs = bizObject.currState();
        // Stale selections are cleared first. The search is flagged invalid only when all three
        // boxes fall short (author under 2, sefer under 2, term under 3 characters), so a
        // 2-character author alone passes.
        bs.selectedIndexes = null;
        string auth = author.Text.Trim();
        string sefer = txtsefer.Text.Trim();
        string term = ocrRequest.Text.Trim();
        // check for minimum #chars in 3 text boxes
        if (auth.Length < 2 && sefer.Length < 2 && term.Length < 3)
        {
            lblNeed2chars.Visible = true;
            bs.invalidSearch = true;
        }
    }

    /// <summary>
    /// MAIN DATA LOADER
    /// </summary>
    private void showData(string auth, string sSefer, string ocr)
    {
        // Passes the sefer text before the author, along with fixed "" and "1" arguments and the
        // current page index, then binds the result directly to the grid.
        BindingList<sefer> sefs = bizObject.getSeforim(sSefer, auth, "", ocr, "1", null, GridView1.PageIndex);

        GridView1.DataSource = sefs;
        GridView1.DataBind();
    }

    /// <summary>
    /// this function sets up virtual keyboard, and various javascript bindings
    /// </summary>
    private void AddJsAttributes()
    {

        string jstmp = "";

        string tmpids = "";

        //the virtual keyboard sets the focus to the currently focused text box.
        jstmp = " var currTarget=document.getElementById('" + ocrRequest.ClientID + "'); function virtKB(os){currTarget.value+=os; var v = currTarget.value;var r = currTarget.createTextRange();r.moveStart('character', v.length);r.select();}";

        // Registered as a startup script so it runs after the form markup and getElementById can
        // find the box.
        ClientScript.RegisterStartupScript(this.GetType(), "virtKB", jstmp, true);

        //setting up a function to clear text boxes
        jstmp = txtsefer.ClientID;

        tmpids = author.ClientID;

        jstmp = "document.getElementById('" + jstmp + "').value='';";

        tmpids = "document.getElementById('" + tmpids + "').value='';";

        jstmp = "function resetSA(){" + jstmp + tmpids + "}\n";

        // resetSA clears the sefer and author boxes; resetOcr below clears the OCR box.
        ClientScript.RegisterClientScriptBlock(this.GetType(), "resetSA", jstmp, true);
        //similarly reset OCR
        jstmp = ocrRequest.ClientID;

        jstmp = "function resetOcr(){document.getElementById('" + jstmp + "').value='';}";

        ClientScript.RegisterClientScriptBlock(this.GetType(), "resetO", jstmp, true);

        //and bind them to change events

        author.Attributes.Add("onchange", "resetOcr();");
        // Editing either search mode clears the other, so a postback carries either an OCR term or
        // author/sefer text.
        txtsefer.Attributes.Add("onchange", "resetOcr();");

        ocrRequest.Attributes.Add("onchange", "resetSA()");

        //we add clr functions to clear button here, since it does the identical function as above functions

        btnClr.Attributes.Add("onClick", "resetOcr();resetSA();return false");

        //binding onfocus events - this changes which text box the virtual keyboard changes

        author.Attributes.Add("onfocus", "resetOcr();currTarget=document.getElementById('" + author.ClientID + "');");

        // Focusing a box also clears the other mode and points virtKB at that box. The clear
        // button returns false, so it never posts back.
        txtsefer.Attributes.Add("onfocus", "resetOcr();currTarget=document.getElementById('" + txtsefer.ClientID + "');");

        ocrRequest.Attributes.Add("onfocus", "resetSA();currTarget=document.getElementById('" + ocrRequest.ClientID + "');");

    }

    protected void GridView1_PageIndexChanged(object sender, EventArgs e)
    {
        // Records the new page index after the grid changes page.
        _currPage = GridView1.PageIndex;
    }
    #endregion

    #endregion
}
