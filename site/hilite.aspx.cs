/*
 * Looks up a dtSearch query string stored in session state under the "hilite" request value,
 * replays it as a getdoc request for the first result, builds a PDF highlight file from it, and
 * writes that document's highlights for the requested page as uncached XML.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

using dtSearch.Engine;
using pelrilor.hiliter;
using pelrilor.bll;

public class hilite : System.Web.UI.Page, IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request["hilite"] == null)
            return;
        state s = bizObject.currState();
        Hashtable ht = (Hashtable)s.hiliteTable;

        string ref1 = Request["hilite"].ToString();
        string reqQuery = (string)ht[ref1];

        if (reqQuery == null)
            return;

        // Prepending the command makes UrlDecodeItem treat the stored query as a document fetch.
        reqQuery = "&cmd=getdoc&" + reqQuery;

        using (dtSearch.Engine.SearchResults results = new dtSearch.Engine.SearchResults())
        {
            results.UrlDecodeItem(reqQuery);
            results.GetNthDoc(0);
            String hlFileId = results.MakePdfWebHighlightFile();
            List<pelrilor.hiliter.hilite> hl = bizObject.getHiliteList(hlFileId);
            // A null list or a non-numeric pgnum leaves the response empty, like the earlier early
            // returns.
            if (hl != null)
                if (bizObject.IsNumeric(Request["pgnum"]))
                {
                    String ret = PDFdocHilites.getPageHilite(int.Parse(Request["pgnum"].ToString()), hl);
                    Response.ContentType = "text/xml";
                    Response.Cache.SetCacheability(HttpCacheability.NoCache);
                    Response.Write(ret);
                }
        }
    }
}
