/*
 * Renders the detail page for one sefer, chosen by the numeric "req" request parameter. Page_Load
 * looks the record up through bizObject, and when it exists showDetails builds the thumbnail, the
 * download and read-online links, the bookmark controls, the print-order link and the feedback and
 * upload links, then hands off to showNewFields for the metadata labels. A non-numeric parameter
 * or a missing record shows the not-found label and hides the details panel instead. linkUrl
 * screens URLs stored on the record before they become hyperlink targets.
 */
using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using pelrilor.bll;

public partial class detail : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected Label lblNotfound;
    protected Label lblHebSefername;
    protected Label lblHebAuth;
    protected Label lblSefername;
    protected Label lblAuth;
    protected PlaceHolder phOpen;
    protected HtmlGenericControl sitsdiv; 
    protected Label lblHebPlace;
    protected Label lblHebDate;
    protected Label lblPlace;
    protected Label lblDate;
    protected Label lblPages;
    protected HyperLink hlOCLC;
    protected HyperLink hlULI;
    protected Label lblSrc;
    protected HyperLink hlExtern;
    protected Label lblCat;
    protected Label lblDesc;
    protected PlaceHolder phPublish;
    protected HyperLink hlFeedback;
    protected HyperLink hlUPload;
    protected PlaceHolder phThumbnail;
    protected Image Image1;
    protected TextBox tbComment;
    protected LinkButton lbBM;
    protected Panel pnlBookmarker;
    protected LinkButton lbLogin;
    protected Panel pnlLL;
    private string extIcon = bizObject.extIcon;
    protected Panel pnlDetails;
    private string req;
    /// <summary>
    /// Holds the raw request value, assigned only after a matching record is found; it stays null
    /// on the not-found path.
    /// </summary>
    protected string _seferid;
    /// <summary>
    /// Typed accessors that hide the base members by casting the Context's profile and application
    /// instance.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Request.Params searches the query string, form, cookies and server variables together.
        req = Request.Params.Get("req");

        sefer c = null; 
        // Non-numeric input skips the lookup entirely, so c stays null and the not-found branch
        // runs.
        if (bizObject.IsNumeric(req)) {
            c = bizObject.getSeferByID(req.ToString());
        } 
        if (c != null) {
            _seferid = req;
            showDetails(c);
        } else
        {
            lblNotfound.Visible = true;
            pnlDetails.Visible = false; 
        }
    }
    private void showDetails(sefer sf)
    {
        this.Title = bizObject.getSiteName() + " Sefer Detail: " + sf.sefername + "  --  " + sf.authfullname;

        // Swaps the last three characters for "jpg", so "book.pdf" becomes "book.jpg"; this name
        // is only used for the disk existence check.
        string picFilename = sf.filename.Substring(0, sf.filename.Length - 3) + "jpg";
        string picPath = bizObject.pdfPath + sf.subfolder + "\\thumbs\\" + picFilename;

        LiteralControl ll = new LiteralControl();
        string seferAltName = ""; 
        // The alt text prefers the Hebrew name and author and falls back to the English title and
        // author; it is HTML-encoded because it is spliced into a raw attribute.
        if(sf.sefername!=null && sf.sefername != "")
        {
            seferAltName = Server.HtmlEncode(sf.sefername + " - " + sf.authfullname); 
        } else
        {
            seferAltName = Server.HtmlEncode(sf.EngTitle + " by " + sf.EngAuth);
        }
        // The image src does not reuse picFilename: it is built from the subfolder code plus "-"
        // plus the sefer ID under the relative thumbs/ folder.
        if (File.Exists(picPath))
        {
            ll.Text = @"<div style=""margin:10px;width:602px;border: solid 1px black""><img alt=""" + seferAltName + @""" src=""thumbs/" + bizObject.getCodeFromSubfolder(sf.subfolder) + "-"+sf.seferID+".jpg\"></div>";
        }
        else
        {
            ll.Text = @"<div style=""margin:10px;width:602px;border: solid 1px black""><span>(No preview available)<br /><br /></span></div>";
        }
        this.phThumbnail.Controls.Add(ll);

        WebControl pd = new WebControl(HtmlTextWriterTag.Div);
        HyperLink dd = new HyperLink();

        pd = new WebControl(HtmlTextWriterTag.Div);
       
        pelrilor.statsUtils.statUtil s = new pelrilor.statsUtils.statUtil(); 
        // The finally block disposes the stats helper even if the limit check throws.
        try
        {

            // A word count of 299 shows the not-OCR'd note, while 300 or more leaves sitsdiv
            // unchanged.
            if (sf.Wordcount < 300)
                sitsdiv.InnerHtml = "<span style=\"font-size:80%;color:gray\">[Sefer not yet OCR'd]</span>"; 

            // The check is keyed on the visitor's IP address and this sefer, and it decides
            // between the download link and the limit message in the same div.
            if (!s.tooManyDownloads(Request.UserHostAddress, sf.seferID))
            {
                dd = new HyperLink();
                dd.NavigateUrl = "download.aspx?req=" + sf.seferID;
                // Case-insensitive match on the site name, so any name containing "Chabad" gets
                // the from=clb marker.
                if (bizObject.getSiteName().ToLower().Contains("chabad"))
                    dd.NavigateUrl += "&from=clb"; 
                dd.Text = "Download " + sf.sfsize.ToString() + "MB PDF הורד";
             pd.Controls.Add(dd);
            }else
            {
                ll = new LiteralControl(@"<span>[Download limit reached. Try later.]</span>");
                pd.Controls.Add(ll);
            }
        } finally {
            if (s != null)
                s.Dispose(); 
            }
      
        pd.Attributes.Add("dir", "ltr");
        pd.Attributes.Add("style", "font-weight:bold;text-align:center;margin-bottom:6px");
        this.phOpen.Controls.Add(pd);

        pd = new WebControl(HtmlTextWriterTag.Div);
        dd = new HyperLink();
        dd.Target = "_blank"; 
        // Opens the online pager at page 1 in a new window.
        dd.NavigateUrl = "pdfpager.aspx?req=" + sf.seferID + "&pgnum=1";
        dd.Attributes.Add("style", "font-weight:bold;text-align:center");

         dd.Text = "Read online / פתח בדפדפן";
        pd.Controls.Add(dd);
        pd.Attributes.Add("dir", "ltr");
        this.phOpen.Controls.Add(pd);



        //and then the login functions: 
        this.showLoginFunction(sf);

        pd = new WebControl(HtmlTextWriterTag.Div);
        HyperLink h = new HyperLink(); 
        // An empty or rejected PublishUrl becomes an empty target.
        h.NavigateUrl = linkUrl(sf.PublishUrl);
        h.Text = "Order Print Version"; 
        h.Attributes.Add("rel", "nofollow");
        pd.Controls.Add(h);
        pd.Attributes.Add("dir", "ltr");
        this.phPublish.Controls.Add(pd);

        hlFeedback.Text = "רשום תגובה על ספר זה Feedback on this Sefer";
        hlFeedback.NavigateUrl = "feedback.aspx?type=sefer&id=" + sf.seferID;
        hlUPload.Text = "העלה ספרים כאן Upload Seforim Here";
        hlUPload.NavigateUrl = "uploads.aspx";

        showNewFields(sf);
        
    }
    private void showNewFields(pelrilor.bll.sefer sf) {

        lblHebAuth.Text = Server.HtmlEncode(sf.authfullname);
        lblCat.Text = Server.HtmlEncode(sf.LibDesc);
        lblDate.Text = Server.HtmlEncode(sf.EngDate);
        lblDesc.Text = sf.description1;
        lblHebDate.Text = Server.HtmlEncode(sf.pubdate);
        lblHebSefername.Text = Server.HtmlEncode(sf.sefername);
        // The OCLC link is filled only when there is an OCLC number; otherwise the hyperlink keeps
        // whatever the markup gives it.
        if(sf.OCLC.Length > 0) { 
        hlOCLC.NavigateUrl = "http://www.worldcat.org/oclc/" + sf.OCLC;
        hlOCLC.Text = Server.HtmlEncode(sf.OCLC);
            }
        lblPages.Text = Server.HtmlEncode(sf.numpages);
        lblHebPlace.Text = Server.HtmlEncode(sf.pubplace);
        lblPlace.Text = Server.HtmlEncode(sf.EngPlace);
        lblSefername.Text = Server.HtmlEncode(sf.EngTitle);
        lblAuth.Text = Server.HtmlEncode(sf.EngAuth);
        lblSrc.Text = Server.HtmlEncode(sf.Source);

        if (sf.ULI.Length > 0)
        {
            hlULI.Text = Server.HtmlEncode(sf.ULI);
            hlULI.NavigateUrl = "uli.aspx?uli=" + sf.ULI;
            hlULI.Target = "_blank";
        }

        if (sf.SrcID != null && sf.SrcID != "")
        {
            // With a Source label in front, the link text gets surrounding spaces to separate it
            // from that label.
            if (sf.Source != "")
                hlExtern.Text = " More&nbsp;Info ";
            else
                hlExtern.Text = "More&nbsp;Info";
            hlExtern.Attributes.Add("style", "font-size:9px");
            hlExtern.NavigateUrl = linkUrl(sf.SrcID);
        }

    }
    /// <summary>
    /// Returns null or empty input unchanged, keeps absolute URLs only when they are http or https,
    /// and otherwise rejects any text that has a colon before its first '/', '?' or '#'. For
    /// example "javascript:x" and "mailto:a" become "", while "page.aspx?t=a:b" is kept because its
    /// colon comes after the '?'.
    /// </summary>
    private static string linkUrl(string url)
    {
        if (string.IsNullOrEmpty(url))
            return url;
        Uri u;
        if (Uri.TryCreate(url, UriKind.Absolute, out u))
            return (u.Scheme == Uri.UriSchemeHttp || u.Scheme == Uri.UriSchemeHttps) ? url : "";
        // This case is reached only when the string did not parse as an absolute URI, so a colon
        // that starts a scheme is still caught here.
        int colon = url.IndexOf(':');
        int sep = url.IndexOfAny(new[] { '/', '?', '#' });
        return (colon >= 0 && (sep < 0 || colon < sep)) ? "" : url;
    }
    /// <summary>
    /// With bookmarks on, a visitor who is not logged in gets the link to the login page, and a
    /// logged-in one the bookmarker, which adds page 1 of this sefer through bmUtil.aspx.
    /// </summary>
    private void showLoginFunction(sefer sf)
    {
        if (!bizObject.UseBookmarks)
            return;
        if (bizObject.currState().userName == "")
        {
            pnlLL.Visible = true;
            return;
        }
        pnlBookmarker.Visible = true;
        // Both registrations use fixed keys, so repeated calls add the script only once per page.
        ClientScript.RegisterClientScriptInclude("ajax", "media/hb_ajax.js");
        ClientScript.RegisterClientScriptBlock(GetType(), "bookmarkAdded",
            "function bookmarkAdded(){document.getElementById('successmsg').style.display='';}", true);
        // The comment box is read through its ClientID when clicked and URL-escaped, and the
        // bookmarkAdded callback reveals the 'successmsg' element. Returning false stops the
        // LinkButton from posting back.
        lbBM.OnClientClick = "callServer('bmUtil.aspx?addbookmark=1&seferid=" + sf.seferID + "&pagenum=1&comment='+escape(document.getElementById('"
            + tbComment.ClientID + "').value),'','bookmarkAdded','');return false;";
    }


    protected void tbComment_Load(object sender, EventArgs e)
    {

    }
}
