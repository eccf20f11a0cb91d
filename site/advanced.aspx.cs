/*
 * Drives an advanced search page. On every load it rebuilds the selected index subfolders in the
 * shared state from the checked category boxes. On postbacks it checks the text inputs and marks
 * the state as an invalid search when they fall short. A new object stored under the data source's
 * cache dependency key, replaced on each search click, makes cached results stale so the grid
 * fetches again. Row binding fills in missing book details and adds highlight parameters to the
 * view link. Client script makes typing in one group of inputs clear the other and points the
 * on-screen keyboard at the focused box.
 */
using System;
using System.Web;
using pelrilor.bll;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

public class _home : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected ASP.keyboard_ascx Keyboard1;
    protected TextBox txtsefer;
    protected TextBox ocrRequest;
    protected TextBox txtAuth;
    protected DropDownList searchType;
    protected Label lblDesc;
    protected TextBox txtDesc;
    protected DropDownList fuzz;
    protected Label lblHilishna;
    protected DropDownList hilishna;
    protected Button btnSearch;
    protected Button btnClr;
    protected CheckBoxList cblIndexes;
    protected Label lblNeed2chars;
    protected Label lblResults;
    protected Panel rpan;
    protected GridView GridView1;
    protected Panel phheight;
    protected ObjectDataSource odsSeforim;
    protected ObjectDataSource odsIndexes;

    protected void Page_Load(object sender, EventArgs e)
    {
        this.Title = bizObject.getSiteName() + " - Advanced Search";
        checkDescFld();
        ClientScript.RegisterClientScriptInclude("ajax", "media/hb_ajax.js");

        pelrilor.bll.state currState = bizObject.currState();
        int numberSelected = 0;

        bizObject.clearIndexes();
        System.ComponentModel.BindingList<pelrilor.bll.category> catList = bizObject.getCategories();

        // A checked item is matched to categories by display text. Every category with that text
        // adds its subfolder and raises numberSelected, so two categories sharing a display name
        // count twice.
        foreach (ListItem item in cblIndexes.Items)
        {
            if (item.Selected)
            {
                foreach (pelrilor.bll.category catD in catList)
                {
                    if (catD.Display == item.ToString())
                    {
                        currState.selectedIndexes.Add(catD.IndexSubfolders);
                        numberSelected++;
                    }
                }
            }
        }

        // The count gathered above feeds validation only on postback. On first load the dependency
        // key is seeded and the phheight panel is shown instead.
        if (IsPostBack)
        {
            checkInputParams(numberSelected);
        }
        else
        {
            // The entry is created only when absent, so results already cached under the existing
            // object stay valid on a first visit.
            if (Cache[odsSeforim.CacheKeyDependency] == null)
            {
                Cache[odsSeforim.CacheKeyDependency] = new object();
            }
            phheight.Visible = true;
        }
        if (!bizObject.Hilishna)
        {
            hilishna.Visible = false;
            lblHilishna.Visible = false;
        }
        AddJsAttributes();
    }
    private void checkDescFld()
    {
        if (!bizObject.UseDTDB)
        {
            txtDesc.Enabled = false;
            lblDesc.CssClass = "detaillabel";
        }
    }
    private void checkInputParams(int numslctd)
    {
        string Auth = txtAuth.Text.Trim();
        string sefer = txtsefer.Text.Trim();
        string ocrRqst = ocrRequest.Text.Trim();
        string desc = txtDesc.Text.Trim();
        pelrilor.bll.state currState = bizObject.currState();
        // The search is invalid when no index is checked, or when every field is too short:
        // description and text request need 3 characters, author and title need 2. For example,
        // author "ab" with one index checked passes, while author "a" with the rest empty fails.
        // This only shows the label and sets the flag; the postback continues.
        if ((desc.Length < 3 && Auth.Length < 2 && sefer.Length < 2 && ocrRqst.Length < 3) || numslctd == 0)
        {
            lblNeed2chars.Visible = true;
            currState.invalidSearch = true;
        }
    }
    private void AddJsAttributes()
    {
        string js = "";
        string jsReset = "";
        string currVar = "";
        // Declares a global currTarget and virtKB, which appends a keyboard character to it and
        // moves the selection to the end. It is registered as a startup script because
        // getElementById must run after the input exists in the page.
        js = " var currTarget=document.getElementById('" + ocrRequest.ClientID +
        "'); function virtKB(os){currTarget.value+=os; var v = currTarget.value;var r = currTarget.createTextRange();r.moveStart('character', v.length);r.select();}";
        ClientScript.RegisterStartupScript(this.GetType(), "virtKB", js, true);

        js = txtsefer.ClientID;
        string js2 = txtAuth.ClientID;
        string js3 = txtDesc.ClientID;

        js = "document.getElementById('" + js + "').value='';";
        js2 = "document.getElementById('" + js2 + "').value='';";
        js3 = "document.getElementById('" + js3 + "').value='';";

        // resetSA clears title, description and author; resetOcr below clears the text request.
        // Both are only called from event handlers, so plain script blocks are enough.
        js = "function resetSA(){" + js + js3 + js2 + "}\n";

        ClientScript.RegisterClientScriptBlock(GetType(), "resetSA", js, true);
        jsReset = ocrRequest.ClientID;
        jsReset = "function resetOcr(){document.getElementById('" + jsReset + "').value='';}";
        ClientScript.RegisterClientScriptBlock(GetType(), "resetO", jsReset, true);

        // Changing author or title wipes the text request, and changing the request wipes the
        // other fields, so one search runs either on the text request or on the detail fields.
        txtAuth.Attributes.Add("onchange", "resetOcr();");
        txtsefer.Attributes.Add("onchange", "resetOcr();");
        ocrRequest.Attributes.Add("onchange", "resetSA();");
        // Reloads the page fresh; return false cancels the button's postback.
        btnClr.Attributes.Add("onClick", "location='advanced.aspx';return false");
        // Each focus handler makes its box the keyboard target. The description box clears only
        // the text request.
        currVar = "currTarget=document.getElementById('" + txtAuth.ClientID + "');";
        txtAuth.Attributes.Add("onfocus", "resetOcr();" + currVar);
        currVar = "currTarget=document.getElementById('" + txtsefer.ClientID + "');";
        txtsefer.Attributes.Add("onfocus", "resetOcr();" + currVar);
        currVar = "currTarget=document.getElementById('" + ocrRequest.ClientID + "');";
        ocrRequest.Attributes.Add("onfocus", "resetSA();" + currVar);
        currVar = "currTarget=document.getElementById('" + txtDesc.ClientID + "');";
        txtDesc.Attributes.Add("onfocus", "resetOcr();" + currVar);
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header and footer rows have no data item to cast.
        if (e.Row.RowType == DataControlRowType.Footer || e.Row.RowType == DataControlRowType.Header)
        {
            return;
        }
        state s = bizObject.currState();
        GridViewRow gvr = e.Row;
        sefer currSefer = (sefer)gvr.DataItem;
        if (currSefer == null) { return; }
        // Without a text request, cells 4 and 5 are hidden and the row keeps its bound content.
        if (ocrRequest.Text.Trim() == "")
        {
            gvr.Cells[4].Visible = false;
            gvr.Cells[5].Visible = false;
            return;
        }
        // Relies on the cell 5 template putting the hyperlink at Controls[1].
        HyperLink HLink = (HyperLink)(gvr.Cells[5].Controls[1]);
        HLink.Text = "View";
        HLink.Target = "_blank";
        // A hilite list with 12 entries shows "[12 raw hits]" in cell 4, and the link gets a hash
        // built from this record.
        if (currSefer.IsRambam)
        {
            gvr.Cells[0].Controls.Clear();
            LiteralControl lcl = new LiteralControl("&nbsp;<a href=\"rambam\">[הרמב\"ם ופירושיו]</a>");
            gvr.Cells[0].Controls.Add(lcl);
            TableCell tc = (TableCell)(gvr.Cells[4]);
            tc.CssClass = "ltr";
            tc.Text = "[" + currSefer.RambamHiliteList.Count.ToString() + " raw hits]";
            HLink.NavigateUrl = HLink.NavigateUrl + "&hilite=" + bizObject.getRambamHiliteHash(currSefer);
            return;
        }
        // Rows without a name are completed by fillExtraFields. The bound markup is then patched
        // by text replacement, so the template must render exactly href='', preview('') and an
        // empty anchor body for these replacements to match.
        if (currSefer.sefername == null || currSefer.sefername.Length == 0)
        {
            currSefer = fillExtraFields(currSefer);
            DataBoundLiteralControl dblc = (DataBoundLiteralControl)(gvr.Cells[0].Controls[0]);
            string strL = dblc.Text;
            gvr.Cells[0].Controls.Clear();
            strL = strL.Replace("href=''", "href='" + currSefer.seferID + "'");
            strL = strL.Replace("preview('')", "preview('" + currSefer.seferID + "')");
            strL = strL.Replace("></a>", ">" + Server.HtmlEncode(currSefer.sefername) + "</a>");
            gvr.Cells[0].Controls.Add(new LiteralControl(strL));
            gvr.Cells[1].Text = Server.HtmlEncode(currSefer.authfullname);
            gvr.Cells[2].Text = Server.HtmlEncode(currSefer.pubplace);
            gvr.Cells[3].Text = Server.HtmlEncode(currSefer.pubdate);
        }
        // The highlight hash and search term are appended only when the result carries highlight
        // data.
        if (currSefer.Hilite != null)
        {
            HLink.NavigateUrl = HLink.NavigateUrl + "&hilite=" + bizObject.getHiliteHash(currSefer.Hilite) + "&st=" + currSefer.SearchTerm;
        }
    }

    /// <summary>
    /// Returns a one-element array whose single cell spans numCols columns and holds the text in a
    /// label.
    /// </summary>
    private TableCell[] CreateCells(string desc, int numCols)
    {
        TableCell[] cells = new TableCell[1];
        TableCell tcLabel = new TableCell();

        tcLabel.ColumnSpan = numCols;
        tcLabel.CssClass = "padRight";

        Label lbl = new Label();
        lbl.Text = desc;
        tcLabel.Controls.Add(lbl);
        cells[0] = tcLabel;
        return cells;

    }
    /// <summary>
    /// On first load no search has run, so the results text is left unset.
    /// </summary>
    protected void GridView1_DataBound(object sender, EventArgs e)
    {
        if (IsPostBack)
        {
            if (GridView1.Rows.Count == 0)
            {
                lblResults.Text = "No Seforim found";
            }
            else
            {
                pelrilor.bll.state currState = bizObject.currState();
                // A found count equal to the cap is reported as limited only for text requests.
                // With a cap of 500: "500 Seforim found (Searches limited to 500 results)".
                if (currState.numFound == bizObject.maxUIResults && ocrRequest.Text != "")
                {
                    lblResults.Text = bizObject.maxUIResults.ToString() + " Seforim found (Searches limited to " + bizObject.maxUIResults.ToString() + " results)";
                }
                else
                {
                    lblResults.Text = currState.numFound.ToString() + " Seforim found";
                }
            }
            lblResults.Attributes.Add("dir", "ltr");
            GridView1.PagerStyle.ForeColor = bizObject.siteColor();
        }
    }
    /// <summary>
    /// Every index is checked on first load so the default search covers all of them. Postbacks
    /// keep the user's choices.
    /// </summary>
    protected void cblIndexes_DataBound(object sender, EventArgs e)
    {
        CheckBoxList theCBL = (CheckBoxList)sender;
        if (!IsPostBack)
        {
            foreach (ListItem item in theCBL.Items)
            {
                item.Selected = true;
            }
        }
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // Starts a new result set on page one rather than on the page index left from the previous
        // search.
        if (GridView1.PageIndex != 0)
        {
            GridView1.PageIndex = 0;
        }
        // Replacing the dependency object makes the cached results stale, so the grid reads fresh
        // data for the new inputs.
        Cache[odsSeforim.CacheKeyDependency] = new object();
    }
    /// <summary>
    /// Code "ab" with id "123" gives "ab-123". An empty code yields an empty string.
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
    /// <summary>
    /// Looks up the full record by file name and subfolder and carries over the hit count,
    /// highlight and search term from the search result. The original object is returned for
    /// "rambam" ids, for a null lookup, and after logging any exception with the request text.
    /// </summary>
    private sefer fillExtraFields(sefer sf)
    {
        if (sf.seferID != "rambam")
        {
            try
            {
                sefer localSefer = bizObject.getSeferByName(sf.filename, sf.subfolder);
                if (localSefer == null) { return sf; }
                localSefer.Hitcount = sf.Hitcount;
                localSefer.Hilite = sf.Hilite;
                localSefer.SearchTerm = sf.SearchTerm;
                return localSefer;
            }
            catch (Exception e)
            {
                bizObject.logErrs("fillExtraFields: " + ocrRequest.Text + " - " + e.Message);
                return sf;
            }
        }
        else
        {
            return sf;
        }
    }
}
