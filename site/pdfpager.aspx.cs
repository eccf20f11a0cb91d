/*
 * Renders a viewer for one PDF document, chosen by the numeric "req" query value, showing a single
 * page in an iframe. Around that page it adds a title, a download link, page navigation, a
 * contents list, a list of hilite pages and bookmark controls. Page_Load cleans the search term
 * and loads the document record; if a term exists but no hilite hash is known, it runs an OCR
 * search to get one. doHilite then builds the hilite list from that hash and picks a page number,
 * which is clamped to the page count and passed to addNavigators, showHiliteList and the iframe
 * builder. The hilitehash hidden field carries the hash across postbacks, and _matchingHL, set in
 * doHilite, decides whether showHiliteList preselects the current page.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.Web.Profile;
using pelrilor;
using pelrilor.hiliter;
using pelrilor.bll;
using pelrilor.statsUtils;

/// <summary>
/// Implements IRequiresSessionState so the request gets read/write session state.
/// </summary>
public class pdfPagerx : System.Web.UI.Page , System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.Image imgMainLogo;
    protected Label lblCap;
    protected Label lblSearchTerm;
    protected HtmlGenericControl sitsdiv;
    protected Label dlLable;
    protected HyperLink dlLink;
    protected PlaceHolder phTitleAuth;
    protected Label lblJump;
    protected DropDownList ddlHilites;
    protected PlaceHolder phPrevNext;
    protected DropDownList ddlContents;
    protected Panel pnlContents;
    protected HyperLink hlTag;
    protected HyperLink hlFeedback;
    protected PlaceHolder phBookmark;
    protected PlaceHolder phPDFpage;
    /// <summary>
    /// Its value is posted back with the form, so a hash found once is reused and the OCR search in
    /// Page_Load is skipped while it is non-empty.
    /// </summary>
    protected HiddenField hilitehash;
    protected HtmlForm form1;

    /// <summary>
    /// Stays empty unless "st" has at least three characters; an empty term means no OCR search and
    /// no "Not found" message.
    /// </summary>
    private string _searchTerm = "";
    protected string _currPage = "";
    protected string _seferid = "";
    /// <summary>
    /// Set only when the page comes from the hilite dropdown or from the first hilite page;
    /// showHiliteList then preselects that page in the dropdown.
    /// </summary>
    private bool _matchingHL;


    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Terms shorter than three characters are ignored, and angle brackets are stripped before
        // the term is echoed into links and labels.
        if ((Request["st"] != null) && (Request["st"].ToString().Length >= 3))
        {
            this._searchTerm = Request["st"].ToString().Replace("<", "").Replace(">", "");
        }
        
        // Keeps the first 59 characters, so a 75-character term becomes 59 characters long.
        if (_searchTerm.Length > 60)
        {
            _searchTerm = _searchTerm.Substring(0, 59); // avoid overly-long search term from weird google hits/indexing
        }

        // Clearing the hash on a first load forces the search below to run again for the term in
        // the URL.
        if ((!IsPostBack) && (Request["sits"] != null)) // coming from site-search google results
        {
            hilitehash.Value = "";
        }

        Title = bizObject.getSiteName() + " - PDF Pager";
        LiteralControl csslined = new LiteralControl(bizObject.getCss());
        Page.Header.Controls.Add(csslined);

        imgMainLogo.ImageUrl = bizObject.MainLogoUrl();
        String mainUrl = "http://" + bizObject.getSiteName();
        imgMainLogo.Attributes.Add("onclick", "location='" + mainUrl + "'");
        imgMainLogo.Attributes.Add("style", "cursor:pointer");

        List<hilite> hl = null;

        clientScripts();

        // A missing or non-numeric "req" goes straight to showNone, so no document lookup happens.
        if ((Request["req"] != null) && (bizObject.IsNumeric(Request["req"])))
        {
            string sefid = Request["req"];
            int pagenum = 0;

            if (bizObject.IsNumeric(sefid))
            {
                sefer sf = bizObject.getSeferByID(sefid);

                
                if (sf != null) //found sefer
                {
                    // The OCR search runs only when a term exists and no hash is stored yet; on a
                    // postback with a stored hash, that hash is reused as is.
                    if ((_searchTerm != "") && (hilitehash.Value == ""))
                    {
                        hl = null;

                        // An explicit "hilite" query value skips the search and is used directly
                        // as the hash.
                        if (Request["hilite"] == null) // used for overriding search result
                        {
                            // The search is limited to this document's own file, built as
                            // subfolder\seferID.pdf.
                            BindingList<sefer> seflist = bizObject.advancedOCRsearch(_searchTerm, "eph", "1", "8208", "", "", "", sf.subfolder + @"\" + sf.seferID + ".pdf", 0 );

                            // if result size is greater than zero, then replace sf object with sefer from advanced search so we obtain correct page-num to link to, 
                            // as well as the Hilite string.
                            //
                            if (seflist.Count > 0) // found in ocr, get page hilite and pagenum (that is embedded in hilite string):
                            {
                                sefer firstsefer = seflist[0];
                                if (firstsefer.Hilite != null)
                                {
                                    hilitehash.Value = bizObject.getHiliteHash(firstsefer.Hilite);
                                }

                                // The record is reloaded from the first result's file name with
                                // ".pdf" removed, so later steps use the document the search
                                // matched.
                                sefer ssf = bizObject.getSeferByID(firstsefer.filename.Replace(".pdf", ""));

                                sf = ssf;
                            }
                            else // not found in ocr, just flag message and show pdf as-is
                            {
                                // The message shows the term from bizObject.currState(), not
                                // _searchTerm; hideElements leaves this label visible because its
                                // text contains "Not found".
                                lblCap.Text = "Not found: " + bizObject.currState().searchTerm;
                                lblCap.Visible = true;
                            }
                        }
                        else
                        {
                            hilitehash.Value = Request["hilite"].ToString();
                        }
                    }
                    // Runs even without a search term; with an empty hash, doHilite builds the
                    // list from the current HttpContext instead.
                    doHilite(ref hl, ref pagenum, hilitehash.Value);
                
                    // Clamps to 1..numpages: with numpages "40", a requested 55 becomes 40 and 0
                    // becomes 1.
                    if (pagenum <= 0)  pagenum = 1;
                    else if (pagenum > int.Parse(sf.numpages))  pagenum = int.Parse(sf.numpages);

                    string newTitle = sf.sefername + " - " + sf.authfullname + " (page " + pagenum.ToString() + " of " + sf.numpages + ")";
                    Title = newTitle;
                    _seferid = sefid;

                    addTitleDisplay(sf);
                    addNavigators(sf, hl, pagenum);

                    showHiliteList(hl, pagenum);

                    string wholePage = "";
                    // Page files follow the pattern pagefeed/..._{id}_{page}.pdf, and the fragment
                    // holds viewer display options.
                    string goToURL = "pagefeed/aldero_org_" + sefid + "_" + pagenum.ToString() + ".pdf#toolbar=1&navpanes=0&statusbar=0&view=FitH";
                

                    // With no hilites, the iframe loads the page PDF directly and contains a plain
                    // link as fallback content.
                    if ((hl == null) || (hl.Count == 0)) // no hilites on page
                    {
                        wholePage = "<iframe onload=\"fixIframe();\" id=\"acroframe\" src=\"" + goToURL + "\" height=\"100%\" width=\"99%\"><a href=\"" + goToURL + "\">-</a></iframe>"; 

                    }
                    else // build iframe with pdf.js callout
                    {
                        // With hilites, the iframe source also carries an xml parameter pointing
                        // at hilite.aspx for this page and hash.
                        wholePage = buildHiliteLink(sefid, pagenum);
                        wholePage = "<iframe onload=\"fixIframe();\" id=\"acroframe\" src=\"" + wholePage + "\" height=\"100%\" width=\"99%\"></iframe>";
                    }
                
                    // The script is appended after the iframe so it runs once the frame element is
                    // already in the page.
                    wholePage = wholePage + "<script>monitorFrame();</script>";
                    LiteralControl htmlIframe = new LiteralControl(wholePage);
                    phPDFpage.Controls.Add(htmlIframe);
                }
                else
                {
                    LiteralControl errsf = new LiteralControl("<b>Sefer with this ID not found</b>");
                    phPDFpage.Controls.Add(errsf);
                }
            }
            else
            {
                showNone();
            }


        }
        else
        {
            showNone();
        }
    }

    /// <summary>
    /// Picks the page in this order: a manual hilite dropdown choice, then a numeric "pgnum" from
    /// the URL, then the first hilite page, then 1. For example, with no dropdown choice, no pgnum
    /// and hilites on pages 7 and 12, pageNum becomes 7 and _matchingHL is set.
    /// </summary>
    private void doHilite(ref List<hilite> hll, ref int pageNum, string hiliteGuid)
    {
        // get hilites
        if (hiliteGuid != "")
        {
            bizHilite.buildHiliteList(hiliteGuid, ref hll);
        }
        else
        {
            bizHilite.buildHiliteList(HttpContext.Current, ref hll);
        }

        // On a postback the dropdown holds the posted choice; its blank first item (added in
        // showHiliteList) means no manual choice.
        if (ddlHilites.SelectedValue != "") // manual hilite selection
        {
            pageNum = int.Parse(ddlHilites.SelectedValue);
            _matchingHL = true;
        }
        else if ((Request["pgnum"] != null) && (bizObject.IsNumeric(Request["pgnum"]))) // pagenum specified in url
        {
            pageNum = int.Parse(Request["pgnum"]);
        }

        // Page_Load passes 0, so 0 here means no source chose a page; a "pgnum=0" in the URL ends
        // up here too.
        if (pageNum == 0) // set to first hilite page
        {
            if ((hll == null) || (hll.Count == 0))
            {
                pageNum = 1;
            }
            else
            {
                pageNum = getMinPage(hll);
                _matchingHL = true;
            }
        }

        _currPage = pageNum.ToString();
    }

    /// <summary>
    /// Fills the contents dropdown from the document's entries and shows its panel only when at
    /// least one entry exists. Any exception is logged and the panel stays hidden.
    /// </summary>
    private void doContents(string seferid, string hl)
    {
        try
        {
            ArrayList arr = (new contents(seferid)).ContentList;
            if ((arr != null) && (arr.Count > 0))
            {
                bool foundMatch = false;

                foreach (contents.entry ce in arr)
                {
                    ListItem li = new ListItem(ce.valDesc, ce.pgnum.ToString());
                    ddlContents.Items.Add(li);
                }
                                    
                                    
                // Navigation happens only for values above 0, so choosing the "0" placeholder does
                // nothing; the term and hilite hash are carried along.
                ddlContents.Attributes.Add("onchange", "if(this.value>0)location='pdfpager.aspx?req=" + seferid + "&st=" + Server.UrlEncode(_searchTerm) + "&pgnum='+this.value+'&hilite=" + bizObject.isnull(hl, "").ToString() + "'");
                ddlContents.Attributes.Add("style","direction:rtl");

                // If the requested page matches an entry it is selected; otherwise a placeholder
                // is inserted at the top so the list does not appear to point at a page.
                if (bizObject.IsNumeric(Request["pgnum"]))
                {
                    foreach (ListItem li2 in ddlContents.Items)
                    {
                        if (li2.Value == Request["pgnum"].ToString())
                        {
                            li2.Selected = true;
                            foundMatch = true;
                            break;
                        }
                    }
                }

                if (!foundMatch)
                {
                    ddlContents.Items.Insert(0, new ListItem("Contents/תוכן", "0"));
                }

                pnlContents.Visible = true;

            }
        }
        catch (Exception e)
        {
            bizObject.logErrs(e.Message);
        }
    }


    /// <summary>
    /// The ajax include is always registered, but bookmark functions only for logged-in users.
    /// addBookmark reads the 'comment' input and calls bmUtil.aspx; the callback addBookmark2 hides
    /// 'abmlink' and shows 'successmsg'. These ids match the markup built in addBookmarker.
    /// </summary>
    private void clientScripts()
    {
        ClientScript.RegisterClientScriptInclude("ajax", "media/hb_ajax.js");

        if (bizObject.currState().userName != "") // only show bookmarker is logged in
        {
            string bookmarkStartup = @"function addBookmark(seferid,pagenum)
                                       {
                                          callServer('bmUtil.aspx?addbookmark=1&seferid='+seferid+'&pagenum='+pagenum+'&comment='+escape(document.getElementById('comment').value),'','addBookmark2','');
                                       }";

            bookmarkStartup = bookmarkStartup + @"function addBookmark2()
                                                  {
                                                      document.getElementById('abmlink').style.display='none';
                                                      document.getElementById('successmsg').style.display='';
                                                  }";

            ClientScript.RegisterStartupScript(GetType(), "bookmarkfuncs", bookmarkStartup, true);
        }

    }

    /// <summary>
    /// A null list gives page 1; otherwise the first page is taken from PDFdocHilites.
    /// </summary>
    private int getMinPage(List<hilite> lhl)
    {
        if (lhl != null)
        {
            return PDFdocHilites.getfirstPage(lhl);
        }
        else
        {
            return 1;
        }
    }

    /// <summary>
    /// The "hilite" query value wins over the hidden field. The hash is URL-encoded because it is
    /// nested inside the hilite.aspx URL that sits in the PDF link's fragment.
    /// </summary>
    private String buildHiliteLink(string seferid, int pageNum)
    {

        string hilitex = "";
        if (Request["hilite"] != null)
        {
            hilitex = Request["hilite"].ToString();
        }
        else if (hilitehash.Value != "")
        {
            hilitex = hilitehash.Value;
        }
        hilitex = Server.UrlEncode(hilitex);

        string goToURL = "pagefeed/aldero_org_" + seferid + "_" + pageNum.ToString() + ".pdf#xml=http://" + bizObject.getRoot() + "hilite.aspx?pgnum=" + pageNum.ToString() + "&hilite=" + hilitex + "&toolbar=1&navpanes=0&statusbar=0&view=FitH";
        return goToURL;
    }


    private void showNone()
    {
        Label lb = new Label();
        lb.Text = "No Sefer selected to view";
        phTitleAuth.Controls.Add(lb);
    }

    private void addTitleDisplay(sefer sf)
    {
        Label lb = new Label();
        lb.Text = sf.sefername + "&nbsp;-&nbsp;";
        lb.CssClass = "sefername";
        phTitleAuth.Controls.Add(lb);

        lb = new Label();
        lb.Text = sf.authfullname;
        lb.CssClass = "authorname";
        phTitleAuth.Controls.Add(lb);


        // The statUtil instance is disposed when the block ends.
        using (statUtil su = new statUtil())
        {
            // Documents with fewer than 300 words get a note saying they are not OCR'd yet; the
            // download link below is handled separately.
            if (sf.Wordcount < 300)
            {
                sitsdiv.InnerHtml = "<span style=\"font-size:80%;color:gray\">[Sefer not yet OCR'd]</span>";
            }

            // The download link is shown only while tooManyDownloads is false for this client
            // address and document; otherwise the link is hidden and a limit message is shown.
            if (!su.tooManyDownloads(Request.UserHostAddress, sf.seferID))
            {
                dlLink.CssClass = "ltr";
                dlLink.NavigateUrl = "download.aspx?req=" + sf.seferID;
                dlLink.Text = sf.sfsize.ToString() + "MB PDF";
            }
            else
            {
                dlLink.Visible = false;
                dlLable.Text = "[Full Sefer Download limit reached.]";
            }
        }
    }

    /// <summary>
    /// Builds one link template in which "@" stands for the page number and "#" for the label, then
    /// fills it in for the Next and Prev links. On page 5 of 10, Next points to pgnum=6 and Prev to
    /// pgnum=4; on page 1 only Next appears, and on the last page only Prev. Controls are added in
    /// the order Next, page dropdown, Prev.
    /// </summary>
    private void addNavigators( sefer sf, List<hilite> hll, int pageNum ) // navigate pages to left/right
    {
        
        // The hash comes from the query string, or from the hidden field when the query has none,
        // but it is added to the links only when hilites exist.
        string hilitex = Request["hilite"];
        if ((hilitex == null) || (hilitex == ""))
        {
            hilitex = hilitehash.Value;
        }
        hilitex = Server.UrlEncode(hilitex);

        string pglink = "<a href=\"pdfpager.aspx?req=" + sf.seferID.ToString();
        if ((hll != null) && (hll.Count != 0))
        {
            pglink = pglink + "&hilite=" + hilitex;
        }
        pglink = pglink + "&st=" + Server.UrlEncode(_searchTerm) + "&pgnum=@\"  >#</a>";


        LiteralControl ahref;
        if (pageNum < int.Parse(sf.numpages))
        {
            int page = pageNum + 1;
            string nextLink = pglink.Replace("@", page.ToString()).ToString();
            nextLink = nextLink.Replace("#", "&lt;&lt;Next&nbsp;הבא");
            ahref = new LiteralControl(nextLink);
            phPrevNext.Controls.Add(ahref);
        }

        ahref = new LiteralControl(makePagesDD(sf, pageNum, hilitex));
        phPrevNext.Controls.Add(ahref);

        if (pageNum > 1)
        {
            int page = pageNum - 1;
            string priLink = pglink.Replace("@", page.ToString()).ToString();
            priLink = priLink.Replace("#", "Prev&nbsp;הקודם&gt;&gt;");
            ahref = new LiteralControl(priLink);
            phPrevNext.Controls.Add(ahref);
        }

        // The bookmark, feedback and contents controls all use the clamped page number.
        addBookmarker(sf.seferID, pageNum.ToString());

        hlFeedback.NavigateUrl = "feedback.aspx?type=sefer&id=" + sf.seferID + "&page=" + pageNum.ToString();
        hlTag.NavigateUrl = "feedback.aspx?type=tag&id=" + sf.seferID;

        doContents(sf.seferID, hilitex);
    }


    /// <summary>
    /// Hides the hilite controls when the list is empty or yields no pages; otherwise it binds the
    /// page list and shows the search term.
    /// </summary>
    private void showHiliteList(List<hilite> hll, int pageNum) //  show matching hilite pages, if any
    {
        if ((hll == null) || (hll.Count == 0))
        {
            hideElements();
        }
        else
        {
            bizObject.currState();

            List<string> matchinghl = PDFdocHilites.allHilitPages(hll);

            if (matchinghl.Count > 0)
            {
                BindingList<string> hlpageli = new BindingList<string>(matchinghl);

                ddlHilites.DataSource = hlpageli;
                ddlHilites.DataBind();

                // The blank first item gives an empty SelectedValue when nothing is chosen, which
                // doHilite reads as no manual selection.
                ddlHilites.Items.Insert(0, new ListItem(""));

                
                // Preselects the current page only when doHilite set _matchingHL; a page reached
                // through the URL or the arrows leaves the blank item selected.
                if (_matchingHL)
                {
                    for (int h = 0; h < ddlHilites.Items.Count; h++)
                    {
                        if (ddlHilites.Items[h].Value == pageNum.ToString())
                        {
                            ddlHilites.Items[h].Selected = true;
                            break;
                        }
                    }
                }

                lblSearchTerm.Text = _searchTerm;
            }
            else
            {
                hideElements();
            }
        }
    }

    private void hideElements()
    {
        ddlHilites.Visible = false;
        lblJump.Visible = false;
        lblSearchTerm.Visible = false;
        // A "Not found" message from Page_Load stays visible even though the other hilite controls
        // are hidden.
        if (!lblCap.Text.Contains("Not found"))
        {
            lblCap.Visible = false;
        }
    }


    /// <summary>
    /// Does nothing when bookmarks are disabled. Logged-in users get the link, the comment input
    /// and the hidden success message that the scripts in clientScripts expect; everyone else gets
    /// a login prompt.
    /// </summary>
    private void addBookmarker(string seferid, string pagenum)
    {
        if (!bizObject.UseBookmarks) return;

        if (bizObject.currState().userName != "") // only show bookmarker is logged in
        {
            string bookmarkHtml = "<a id=\"abmlink\" href=\"javascript:void(0);\"onclick=\"javascript:addBookmark(" + seferid + "," + pagenum +")\">Bookmark this page</a>";
            bookmarkHtml = bookmarkHtml + "&nbsp;<input type=\"Text\" size=\"20\" id=\"comment\">";
            bookmarkHtml = bookmarkHtml + "<span style=\"display:none\" id=\"successmsg\">Bookmark added</span>";

            LiteralControl bm = new LiteralControl(bookmarkHtml);
            phBookmark.Controls.Add(bm);
        }
        else
        {
            Label lb = new Label();
            lb.Text = "Log in to Bookmark this page";
            phBookmark.Controls.Add(lb);
        }
    }

    /// <summary>
    /// Returns markup that opens with a &lt;td&gt; and ends by opening another &lt;td&gt;, so the
    /// surrounding markup closes it. With numpages "3" and pgnum 2, it lists options 1, 2 and 3,
    /// marks 2 as selected and ends with "/3".
    /// </summary>
    private String makePagesDD(sefer sf, int pgnum, string hl)
    {
        string dd = "<td><span style=\"direction: ltr;\">&nbsp;<select onchange=\"location='pdfpager.aspx?req=" + sf.seferID + "&st=" + Server.UrlEncode(_searchTerm) + "&pgnum='+this.value+'&hilite=" + hl + "'\">";

        int numP = int.Parse(sf.numpages);

        for (int i = 1; i <= numP; i++)
        {
            dd = dd + "<option";
            if (pgnum == i)
            {
                dd = dd + " selected";
            }

            dd = dd + " value=\"" + i.ToString() + "\">" + i.ToString() + "</option>";
        }

        dd = dd + "</select>&nbsp;/" + sf.numpages + "&nbsp;</span></td><td>";

        return (dd);
    }




}
