/*
 * Turns a ULI number from the query string into a redirect to the matching record in a remote
 * library catalogue. findNavURL makes two HTTP GETs in order: the first opens a session and yields
 * ALEPH_SESSION_ID, and the second scans by the number under that session and searches the
 * returned HTML for a direct record link. On any exception, errors other than timeouts are logged
 * and the encoded number is shown in lblULI.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Text.RegularExpressions;
using System.Net;

public partial class uli : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request["uli"] != null)
            findNavURL(Request["uli"].ToString());

    }

    private void findNavURL(string uli)
    {
        try
        {
            // Follow steps to find working direct link into ULI book
            Random rnd;
            string sURL;
            WebRequest DataPage;
            HttpWebResponse DataResp;
            Stream DataStrm;
            StreamReader DataStrmRd;
            string DataStr;

            Regex regRgx;
            Match mtchToMake;

            string ALEPH_SESSION_ID;
            string drScanSetNumber;
            string docURL;

            // request a random RN number, we receive the ALEPH_SESSION_ID in the response
            rnd = new Random();
            // A random nine-digit RN value requests a new session, and the session ID is read from
            // the HTML that comes back.
            sURL = "http://aleph3.libnet.ac.il/F?RN=" + rnd.Next(100000000, 999999999).ToString();
            DataPage = WebRequest.Create(@sURL);
            // Timeout is in milliseconds, so each request gives up after two seconds and the
            // exception goes to the catch block.
            DataPage.Timeout = 2000;
            DataResp = (HttpWebResponse)DataPage.GetResponse();
            DataStrm = DataResp.GetResponseStream();
            DataStrmRd = new StreamReader(DataStrm);
            DataStr = DataStrmRd.ReadToEnd();
            DataResp.Close();
            //FIND THE ALEPH_SESSION_ID IN THE RESPONSE

            regRgx = new Regex("ALEPH_SESSION_ID[ =]*([A-Z0-9]*)");
            // Group 1 holds the uppercase letters and digits after the name, skipping spaces and
            // equals signs; with no match it is an empty string.
            mtchToMake = regRgx.Match(DataStr);
            ALEPH_SESSION_ID = mtchToMake.Groups[1].ToString();

            //THE VALUE FOR THE ALEPH_SESSION_ID IS SET
            //NOW WE WE'LL NAVIGATE TO THE ULI CONTROL NUMBER AND SET THE DRSCAN SET
            //THIS ROUTINE UTILIZES THE SESSION ID TO PING THE SERVER
            if (ALEPH_SESSION_ID != null)
            {
                // Reuses the first response to find the session ID plus a hyphen and exactly five
                // digits, e.g. ABC123-00042, which becomes the scan request path.
                regRgx = new Regex(ALEPH_SESSION_ID + "-[0-9]{5,5}");
                mtchToMake = regRgx.Match(DataStr);
                drScanSetNumber = mtchToMake.Value;

                sURL = "http://aleph3.libnet.ac.il/F/" + drScanSetNumber + "?func=scan&scan_code=UID&local_base=ULI02&scan_start=" + uli;
                DataPage = WebRequest.Create(@sURL);
                DataPage.Timeout = 2000;
                DataResp = (HttpWebResponse)DataPage.GetResponse();
                DataStrm = DataResp.GetResponseStream();
                DataStrmRd = new StreamReader(DataStrm);
                DataStr = DataStrmRd.ReadToEnd();
                DataResp.Close();

                regRgx = new Regex("http://aleph3.libnet.ac.il:80/F/" + ALEPH_SESSION_ID + "-[0-9]{5,5}[?]func=direct&doc_number=[0-9]*");
                mtchToMake = regRgx.Match(DataStr);
                docURL = mtchToMake.Value;

                // Match.Value is empty when nothing matched, so the length test blocks the
                // redirect and also guarantees the 26 characters Substring needs.
                if (docURL != null && docURL.Length > 25 && docURL.Substring(0, 26) == "http://aleph3.libnet.ac.il")
                {
                    // Passing false lets the page finish its lifecycle instead of ending the
                    // response at once.
                    Response.Redirect(docURL, false);
                }
            }
        }
        catch (Exception err)
        {
            string errstr = err.ToString();
            if (!errstr.Contains("timed out"))
            {
                bizObject.logErrs(err.ToString());
            }
            // HTML-encoding keeps the query value from being rendered as markup.
            lblULI.Text = HttpUtility.HtmlEncode(uli);
        }
    }
}
