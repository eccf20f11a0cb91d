/*
 * Builds an HTML fragment for one Rambam halacha: it reads the mfid and rid request values, looks
 * up the record through bizRambam, and writes a header line (Hebrew labels with bold Sefer,
 * Hilchos, Perek and Halocha) followed by the Rambam text, or a plain error message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using pelrilor.rambam.bll;

public class rambamfeeder : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string mid;
        string rid;
        mid = Request["mfid"];
        rid = Request["rid"];
        // The lookup runs only when both values are numeric; any other input gets "Incorrect
        // Parameter".
        if (bizObject.IsNumeric(mid) && bizObject.IsNumeric(rid))
        {
            pelrilor.rambam.bll.halocha oRR = bizRambam.getRmbmAndPrshByID(mid, rid);
            if (oRR != null)
            {
                string rambamtext;
                rambamtext = "<b>" + "רמבם" + "</b>";
                rambamtext += "&nbsp;&nbsp;" + "ספר" + "&nbsp;<b>" + oRR.Sefer + "</b>";
                rambamtext += "&nbsp;&nbsp;" + "הלכות" + "&nbsp;<b>" + oRR.Hilchos + "</b>";
                rambamtext += "&nbsp;&nbsp;" + "פרק" + "&nbsp;<b>" + oRR.Perek + "</b>";
                rambamtext += "&nbsp;&nbsp;" + "הלכה" + "&nbsp;<b>" + oRR.Halocha + "</b><br />";
                rambamtext += oRR.Rambam;
                // Charset is set before the write, so the Hebrew text goes out labeled as utf-8.
                Response.Charset = "utf-8";
                Response.Write(rambamtext);
            }
            else
            {
                // A null result means no record was found for this mfid and rid pair.
                Response.Write("Not found. Index incomplete");
            }
        }
        else
        {
            Response.Write("Incorrect Parameter");
        }
    }
   
}
