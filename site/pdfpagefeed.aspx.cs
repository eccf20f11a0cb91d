/*
 * Serves one page of a PDF book. It reads the book id from "req" and the page from "pgnum", looks
 * the book up through bizObject, and falls back to getShas when the first lookup finds nothing. It
 * first tries to send a pre-split single-page file. When that file is disabled, missing or fails
 * to send, it opens the full PDF with iTextSharp and copies only the requested page into the
 * response.
 */
using System;
using System.Linq;


using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Xsl;
using System.IO;
using pelrilor.bll;
using iTextSharp.text.pdf;
using iTextSharp.text;

using System.Data.SqlClient;


/// <summary>
/// Serves a single page of a sefer as a PDF, either from a prepared single-page file or extracted from the full sefer PDF.
/// </summary>
public partial class pdfshow : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e) {
        string seferid = Request["req"];
        // The page defaults to 1 when pgnum is absent or not numeric, so "pgnum=abc" serves page
        // 1.
        int pageNum = 1;
        if (Request["pgnum"] != null && bizObject.IsNumeric(Request["pgnum"]))
            pageNum = int.Parse(Request["pgnum"]);

        // A non-numeric req ends the request with an empty response and no message.
        if (bizObject.IsNumeric(seferid)) {
            pelrilor.bll.sefer sf = bizObject.getSeferByID(seferid);

            if (sf == null) sf = bizObject.getShas(seferid);

            if (sf != null) {
                if (!tooManyViews(sf, pageNum)) {
                    // A false result means nothing was sent, so the page is cut from the full book
                    // instead.
                    if (!sentSinglePage(sf, pageNum)) {
                        // pdfPath and subfolder are joined with no separator added, so pdfPath
                        // must supply its own trailing separator.
                        String pdfPath = bizObject.pdfPath + sf.subfolder + '\\' + sf.filename;

                        feedByIText(seferid, pageNum, sf, pdfPath);
                    }
                    // This runs after either path, including when feedByIText only wrote its error
                    // text.
                    incrementPageView(sf, pageNum);
                }
            }
            else {
                Response.Clear();
                Response.Write("Requested Sefer not found");
            }
        }
    }

    private void incrementPageView(pelrilor.bll.sefer sf, int pageNum) {
    }

    private bool tooManyViews(pelrilor.bll.sefer sf, int pnum) {
        bool isRestricted = false;
        return isRestricted;
    }

    /// <summary>
    /// When an ip has been determined to have too many views this method is called to give a restriction message
    /// </summary>
    private void doDelay(int delay) {
        string message = "This IP has reached maximum page views for today. Please try again later.";
        Response.Write(message);

    }
    /// <summary>
    /// if singlepage=true passess the single page request to the client
    /// </summary>
    private bool sentSinglePage(pelrilor.bll.sefer sf, int pageNum) {
        if (!bizObject.singlePagePDFs)
            return false;

        // For example, subfolder "s", id 12 and page 3 give SinglePagePath + "s\12\12_3.pdf".
        string singlePagePath = bizObject.SinglePagePath + sf.subfolder + '\\' + sf.seferID + '\\' + sf.seferID + '_' + pageNum.ToString() + ".pdf";
        if (System.IO.File.Exists(singlePagePath)) {
            try {
                System.IO.FileInfo fi = new System.IO.FileInfo(singlePagePath);
                Response.ContentType = "application/pdf";
                Response.AddHeader("Content-Disposition", "inline;filename=seferid_" + sf.seferID + "_page_" + pageNum.ToString() + ".pdf");
                // An Expires header one month ahead, in RFC1123 form, lets clients cache the page.
                Response.AddHeader("Expires", DateTime.UtcNow.AddMonths(1).ToString("R"));

                Response.TransmitFile(singlePagePath);
            }
            catch (Exception e) {
                // Returning false makes the caller fall back to iTextSharp, although the headers
                // set above remain on the response.
                bizObject.logErrs(e.Message);
                return false;
            }
            return true;
        }
        else
            return false;
    }


    /// <summary>
    /// when the single page is not created, creates the pdf by iTextSharp
    /// </summary>
    private void feedByIText(string seferid, int pageNum, pelrilor.bll.sefer sf, String pdfPath) {
        string pageStr = " Page " + pageNum.ToString() + " of " + sf.numpages;
        Response.ContentType = "application/pdf";
        Response.AddHeader("Content-Disposition", "inline;filename=seferid_" + seferid + "_page_" + pageNum.ToString() + ".pdf");
        try {
            PdfReader reader = new PdfReader(pdfPath);

            // The document's starting size comes from page 1, whichever page was requested.
            Document document = new Document(reader.GetPageSizeWithRotation(1));
            // PdfCopy writes straight into the response stream, so no temporary file is created.
            PdfCopy writer = new PdfCopy(document, Response.OutputStream);
            document.AddKeywords(sf.sefername + " - " + sf.authfullname + pageStr + " - AldeRo.org ID# " + sf.seferID);
            document.AddTitle(sf.sefername + " - " + sf.authfullname + pageStr);

            document.Open();

            // The page number is 1-based, matching the "Page n of m" text in the metadata.
            PdfImportedPage importedPage = writer.GetImportedPage(reader, pageNum);
            writer.AddPage(importedPage);

            // Closing the document finishes writing the PDF to the stream, so it must happen
            // before the stream is flushed and closed.
            document.Close();
            reader.Close();
            Response.OutputStream.Flush();
            Response.OutputStream.Close();
        }
        catch (Exception e) {
            // The query string is logged along with the message, so the failing request can be
            // identified.
            bizObject.logErrs(e.Message + Environment.NewLine + Request.QueryString.ToString());
            Response.Write("Error opening PDF page");
        }
    }

}
