/*
 * Writes the biography returned for the request's bio value, or, when only browsepaging is given,
 * stores a paging flag in session and writes an empty response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using System.Web.Caching;
using System.Web.Compilation;

public class generic : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        string content = "";

        // When both keys are present, bio wins and the session flag is left unchanged.
        if (Request["bio"] != null)
        {
            content = pelrilor.rambam.bll.bizRambam.getBio(Request["bio"]);

        }
        else if (Request["browsepaging"] != null)
        {
            setBrowsePaging(Request["browsepaging"].ToString());
        }

        Response.Write(content);
    }

    private void setBrowsePaging(string p)
    {
        // The comparison is exact and case-sensitive, so "True" or "1" stores "false".
        if (p == "true")
        { Session["browsepaging"] = "true"; }
        else
        { Session["browsepaging"] = "false"; }
    }
}
