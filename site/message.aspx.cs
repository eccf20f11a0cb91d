/*
 * Maps a short code from the request's "msg" value to one fixed status message and shows it in the
 * page label and as the page title.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class notfound : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {

        // The HttpRequest indexer checks query string, form, cookies and server variables, so
        // "msg" may come from any of them; it is null if absent.
        string msgid = Request["msg"];
        string sMsg = "";

        // Codes match as exact strings, so "017" misses case "17"; a null code reaches default.
        switch (msgid)
        {
            case "100":
                sMsg = "This IP is already downloading a maximum number of documents.<br />Please wait for the current downloads to complete.";
                break;
            case "17":
                sMsg = "This IP has downloaded the maximum number of items for a 24 hour period and has been suspended to prevent abuse. Please try again later.";
                break;
            case "18":
                sMsg = "This IP has viewed the maximum number of items for a 24 hour period and has been suspended to prevent abuse. Please try again later.";
                break;
            case "19":
                sMsg = "Downloads temporarily disabled while server resources are reconfigured. Back in a day or two.";
                break;
            case "20":
                sMsg = "Requested Sefer not found";
                break;
            case "404":
                sMsg = "File not found";
                break;
            case "101":
                sMsg = "Unrecognized request";
                break;
            case "412":
                sMsg = "File status has changed since last request";
                break;
            case "413":
                sMsg = "Request Entity Too Large";
                break;
            case "416":
                sMsg = "Requested Range Not Satisfiable";
                break;
            // Unlisted or missing codes get this generic text, so the message is never empty.
            default:
                sMsg = "Requested Object not Found";
                break;
        }
        // Only the literals above reach the output; the request value itself is never echoed.
        lblMSG.Text = sMsg;
        Page.Title = sMsg;
    }

}
