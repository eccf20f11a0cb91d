/*
 * Serves a stored PDF for the numeric "req" request value, or redirects to the message page with a
 * code. The record found by ID gives the subfolder and filename under the PDF root. A missing
 * record or file gives code 20, and the per-address download limit gives 18. The counter is
 * incremented before the file is sent.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class download : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        pelrilor.statsUtils.statUtil s = new pelrilor.statsUtils.statUtil();
        string level = "";

        // A set "19" blocks the request branch, which runs only while level is empty.
        if (s.noDownloading())
        {
            level = "19";
        }

        if (level == "" && bizObject.IsNumeric(Request["req"]))
        {
            pelrilor.bll.sefer sefer = bizObject.getSeferByID(Request["req"].ToString());

            if (sefer != null)
            {
                string filePath = bizObject.pdfPath + sefer.subfolder + "\\" + sefer.filename;

                if (System.IO.File.Exists(filePath))
                {
                    //check too many downloads

                    if (!s.tooManyDownloads(Request.UserHostAddress, sefer.seferID))
                    {
                        //increment counter
                        s.IncrementDownload(Request.UserHostAddress, sefer.seferID);

                        // send file to client
                        System.IO.FileInfo fi = new System.IO.FileInfo(filePath);
                        // The client gets a name built from the record ID rather than the stored
                        // filename, so ID 42 becomes Aldero_org_42.pdf.
                        Response.AddHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode("Aldero_org_" + sefer.seferID + ".pdf", System.Text.Encoding.UTF8));
                        Response.AddHeader("Content-Length", fi.Length.ToString());
                        Response.TransmitFile(filePath);
                    }
                    else
                        level = "18";
                }
                else
                    level = "20";
            }
            else
                level = "20";
        }



        // A non-numeric req leaves level empty, so the response carries neither a file nor a
        // redirect.
        if (level != "")
            Response.Redirect("~/message.aspx?msg=" + level);

    }
}
