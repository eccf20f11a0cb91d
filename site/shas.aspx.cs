/*
 * Renders one amud of a mesechta, either as an embedded PDF page in an iframe or as repeater-bound
 * text parts, with dropdowns and links to move between mesechtas, dafim, daf yomi entries and
 * meforshim. Page_Load gates access, settles the display format from the query string or a cookie,
 * then dropdowns binds the lists and picks the mesechta and daf from the request. Those dropdown
 * selections and the format held in _savedParams are the shared state, so every later step must
 * run after binding and selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Web.Profile;
using pelrilor.hiliter;
using pelrilor.shas;
using mesechta = pelrilor.shas.bizShas.mesechta;
using dafyomi = pelrilor.shas.bizShas.dafyomi;
using AmudPart = pelrilor.shas.bizShas.AmudPart;

public partial class _shas : System.Web.UI.Page
{
    #region PROPERTIES
    /// <summary>
    /// Holds "pdf" or "text" once chkCookie has run; several steps test it with Contains("text").
    /// </summary>
    protected string _savedParams = "";
    #endregion

    /// <summary>
    /// Response.Redirect with only a URL ends the current request, so a redirect here stops the
    /// rest of Page_Load.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!bizObject.ShowShas)
        {
            Response.Redirect("message.aspx");
        }
        tooManyViews();
        // The page's iframe calls fixIframe from this script when it loads.
        ClientScript.RegisterClientScriptInclude("ajax", "media/hb_ajax.js");
        // chkCookie must run before dropdowns, because navigation links, the page format and the
        // format buttons all read _savedParams.
        chkCookie();
        dropdowns();
    }

    /// <summary>
    /// Redirects to message 17 when bizShas reports too many views from this client address; the
    /// result is false whenever the method returns.
    /// </summary>
    private bool tooManyViews()
    {
        if (bizShas.tooManyViews(Request.UserHostAddress))
        {
            Response.Clear();
            Response.Redirect("~/message.aspx?msg=17");
        }
        return false;
    }

    /// <summary>
    /// Binding order matters: ddlMesechtas must be bound before selectMesechta sets its index, and
    /// ddlDafim before selectDaf matches a daf value against its items.
    /// </summary>
    private void dropdowns()
    {
        ddlMesechtas.DataSource = bizShas.mesechtaList();
        ddlMesechtas.DataTextField = "Name";
        ddlMesechtas.DataValueField = "MesechtaID";
        ddlMesechtas.DataBind();

        mesechta ms = selectMesechta();
        if (ms == null)
        {
            badRequest();
            return;
        }
        // The dafim list is built from the chosen mesechta's MaxDaf, so it is bound only after a
        // valid mesechta is found.
        ddlDafim.DataSource = bizShas.dafim(ms.MaxDaf);
        ddlDafim.DataTextField = "Value";
        ddlDafim.DataValueField = "Key";
        ddlDafim.DataBind();

        ddldafyomi.DataSource = bizShas.dafYomiList();
        ddldafyomi.DataTextField = "Description";
        ddldafyomi.DataValueField = "Url";
        ddldafyomi.DataBind();

        // A negative result means the requested daf was not in the list; badRequest has already
        // shown a message, so no page is rendered.
        int pageToShow = selectDaf(ms);
        if (pageToShow < 0)
            return;
        addNavigators(ms);
        selectDafyomi();
        showReferring();
        pageFormat(ms, pageToShow);
        textPdfButtons(ms);
    }

    /// <summary>
    /// Reports the failure in the PDF placeholder and hides the search panel.
    /// </summary>
    private void badRequest()
    {
        phPDFpage.Controls.Add(new LiteralControl("Requested Page not found"));
        searchParams.Visible = false;
        
    }

    /// <summary>
    /// The active format is shown as plain text and the other one as a link back to the same
    /// mesechta and daf. For example, in PDF mode on daf 5b the Text link ends with
    /// "daf=5b&amp;format=text".
    /// </summary>
    private void textPdfButtons(mesechta mesechta)
    {
        string bordercolor = ColorTranslator.ToHtml(bizObject.siteColorPale());
        // The border is drawn on the top, left and right sides only, in the site's pale colour.
        string btnstyle = "border-top:1px solid " + bordercolor + ";border-left:1px solid " + bordercolor +
            ";border-right:1px solid " + bordercolor;
        string href = "shas.aspx?mesechta=" + mesechta.MesechtaID.ToString() + "&daf=" +
            ddlDafim.Items[ddlDafim.SelectedIndex].Value + "&format=";
        if (_savedParams.Contains("text"))
        {
            href += "pdf";
            plPDF.Controls.Add(new LiteralControl("<a href='" + href +
                "' style='" + btnstyle + "' class='inactBG'>PDF</a>"));
            plTxt.Controls.Add(new LiteralControl("<span class='actBG'>Text</span>"));
        }
        else
        {
            href += "text";
            plPDF.Controls.Add(new LiteralControl("<span class='actBG'>PDF</span>"));
            plTxt.Controls.Add(new LiteralControl("<a href='" + href +
                "' style='" + btnstyle + "' class='inactBG'>Text</a>"));
            
        }
        
    }

    private void pageFormat(mesechta mesechta, int pageToShow)
    {
        if( _savedParams.Contains("text") )
            GPTtext(mesechta, pageToShow);
        else
            pageFrame(mesechta.seferID, pageToShow);
        doTitle(mesechta.Name);
        seoLinks();
    }

    /// <summary>
    /// Adds a link to the next mesechta only when the current mesechta is not the last one and the
    /// last daf is selected. Mesechta numbers are 1-based positions, so SelectedIndex 4
    /// (mesechta=5) links to mesechta=6 at daf 2.
    /// </summary>
    private void seoLinks()
    {
        if (ddlMesechtas.SelectedIndex >= ddlMesechtas.Items.Count - 1)
            return;
        if(ddlDafim.SelectedIndex < ddlDafim.Items.Count - 1)
            return;
        LiteralControl litCtrl = new LiteralControl("&nbsp;<a href=\"shas.aspx?daf=2&mesechta=" + 
            (ddlMesechtas.SelectedIndex + 2)+"\">" +
            ddlMesechtas.Items[ddlMesechtas.SelectedIndex + 1].Text + "&gt;&gt;</a>");
        phFollow.Controls.Add(litCtrl);
    }

    private void GPTtext(mesechta mesechta, int pageToShow)
    {
        // Values ending in "b" mark the second amud, so "5b" gives daf "5" and side "2", while "5"
        // gives side "1".
        string txtDaf = ddlDafim.SelectedItem.Value.Replace("b", "");
        string side = ddlDafim.SelectedItem.Value.Contains("b") ? "2" : "1";
        BindingList<AmudPart> data = bizShas.getAmud(mesechta.MesechtaID.ToString(), txtDaf, side);
        if (data != null && data.Count > 0)
        {
            gptRepeater.Visible = true;
            gptRepeater.DataSource = data;
            gptRepeater.DataBind();
            textsponsor.Visible = true;
            string uRef = Request.UrlReferrer == null ? "" : Request.UrlReferrer.ToString();
            // A view is recorded only when text was found; the referrer is passed as an empty
            // string if the request has none.
            bizShas.incrementView(Request.UserHostAddress, mesechta.MesechtaID.ToString(), pageToShow.ToString(), uRef);
        }
        else
        {
            phPDFpage.Controls.Add(new LiteralControl("Text Not found for this Amud"));
        }
    }

    private void showReferring()
    {
        // Uses the currently selected mesechta ID and daf value, so this must follow
        // selectMesechta and selectDaf.
        BindingList<bizShas.referring> rmefirshim = bizShas.referringSeforim(int.Parse(ddlMesechtas.SelectedValue), ddlDafim.SelectedValue);
        if (rmefirshim.Count > 0)
        {
            ddlReferring.DataSource = rmefirshim;
            ddlReferring.DataTextField = "Description";
            ddlReferring.DataValueField = "Url";
            ddlReferring.DataBind();
            // The placeholder has an empty value so that it does not point to any work.
            ddlReferring.Items.Insert(0, new ListItem("-- Meforshim מפרשים --", ""));
            ddlReferring.Visible = true;
        }
        else
        {
            ddlReferring.Visible = false;
        }
    }


    private void selectDafyomi()
    {
        BindingList<dafyomi> dyli = bizShas.dafYomiList();
        foreach (dafyomi dy in dyli)
        {
            // The "b" is stripped, so both amudim of a daf match the same daf yomi entry.
            if (dy.MesechtaID.ToString() == ddlMesechtas.SelectedItem.Value && dy.Daf == ddlDafim.SelectedItem.Value.Replace("b", ""))
            {
                ddldafyomi.ClearSelection();
                // Looks up the item whose value is the mesechta ID, a dash and the daf, for
                // example "3-14".
                ddldafyomi.Items.FindByValue(dy.MesechtaID.ToString() + "-" + dy.Daf).Selected = true;
                return;
            }
        }
        // When nothing matches, a placeholder item is inserted at the top and selected instead.
        ddldafyomi.Items.Insert(0, new ListItem("-- Daf Yomi דף היומי --"));
        ddldafyomi.ClearSelection();
        ddldafyomi.SelectedIndex = 0;
    }
    private void pageFrame(int seferid, int page)
    {
        string pdfpage = "";
        // Example: seferid 12 and page 40 give "pagefeed/aldero_org_12_40.pdf" followed by PDF
        // viewer open parameters in the fragment.
        string pdfName = "pagefeed/aldero_org_" + seferid + "_" + page.ToString() + ".pdf#toolbar=1&navpanes=0&statusbar=0&view=FitH";
        List<hilite> li = null;

        if (li == null || li.Count == 0)
            pdfpage = "<iframe onload=\"fixIframe();\" id=\"acroframe\" src=\"" + pdfName +
                "\" height=\"100%\" width=\"100%\" frameborder=\"0\" ><a href=\"" + 
                pdfName + "\">-</a></iframe>";
        else
        {
            pdfpage = bizHilite.buildHiliteLink("", seferid.ToString(), page, HttpContext.Current);
            pdfpage = "<iframe onload=\"fixIframe();\" id=\"acroframe\" src=\"" + pdfpage + 
                "\" height=\"100%\" width=\"100%\"></iframe>";
        }
        LiteralControl pdfCtrl = new LiteralControl(pdfpage);
        phPDFpage.Controls.Add(pdfCtrl);
        pdfsponsor.Visible = true;
    }


    #region
    /// <summary>
    /// The "mesechta" parameter is a 1-based position in mesechtaList; a missing or non-numeric
    /// value falls back to 1. For example, mesechta=3 selects dropdown index 2 and returns list
    /// item 2, while 0 or a value past the end returns null.
    /// </summary>
    private mesechta selectMesechta()
    {
        int msIndex = 1;
        int maxMesechtas = bizShas.mesechtaList().Count;
        if (!bizObject.IsNumeric(Request["mesechta"]))
            msIndex = 1;
        else
            msIndex = int.Parse(Request["mesechta"].ToString());

        for (int i = 1; i <= maxMesechtas; i++)
        {
            if (i == msIndex)
            {
                ddlMesechtas.ClearSelection();
                ddlMesechtas.SelectedIndex = i - 1;
                break;
            }
        }
        if (msIndex >= 1 && msIndex <= bizShas.mesechtaList().Count)
            return bizShas.mesechtaList()[msIndex - 1];
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Stays null unless getTodaysMesechta finds an entry with isTodays set.
    /// </summary>
    dafyomi _todaysDaf = null;
    private void getTodaysMesechta()
    {
        foreach (dafyomi dy in bizShas.dafYomiList())
        {
            if (dy.isTodays)
            {
                _todaysDaf = dy;
                break;
            }
        }
    }

    /// <summary>
    /// Returns the mesechta's StartPage plus an offset. With today's daf "5", the dropdown index is
    /// (5-2)*2 = 6, because each daf from 2 has two entries, and the result is StartPage+5.
    /// Otherwise a matching "daf" value at index 3 gives StartPage+3. An unmatched value gives -1,
    /// and no "daf" parameter gives StartPage.
    /// </summary>
    private int selectDaf(mesechta mesechta)
    {
        int pageToShow = mesechta.StartPage;
        if (_todaysDaf != null)
        {
            ddlDafim.ClearSelection();
            ddlDafim.SelectedIndex = (int.Parse(_todaysDaf.Daf) - 2) * 2;
            return pageToShow + int.Parse(_todaysDaf.Daf);
        }
        else
        {
            if (Request["daf"] != null)
            {
                string sqDaf = Request["daf"].ToString();
                foreach (ListItem li in ddlDafim.Items)
                {
                    if (li.Value == sqDaf)
                    {
                        ddlDafim.ClearSelection();
                        li.Selected = true;
                        return pageToShow + ddlDafim.SelectedIndex;
                    }
                }
                badRequest();
                return -1;
            }
        }
        return pageToShow;
    }

    private void addNavigators(mesechta mesechta)
    {
        List<hilite> lihl = null;
        string hl = Request["hilite"];
        hl = Server.UrlEncode(hl);
        // In this template "@" stands for the daf, "~" for the format and "#" for the link text;
        // each is replaced below.
        string format = "<a href=\"shas.aspx?mesechta=" + mesechta.MesechtaID.ToString() ;
        if( lihl != null && lihl.Count != 0)
            format += "&hilite=" + hl;
        format += "&daf=@&format=~\"  >#</a>";
        if (_savedParams.Contains("text"))
            format = format.Replace("~", "text");
        else
            format = format.Replace("~", "pdf");
        // There is no previous link on the first daf and no next link on the last one; an amud 5
        // at index 6 links back to the value at index 5.
        if (ddlDafim.SelectedIndex > 0)
        {
            string prevDaf = ddlDafim.Items[ddlDafim.SelectedIndex - 1].Value;
            string prevFormat = format.Replace("@", prevDaf);
            prevFormat = prevFormat.Replace("#", "&lt;&lt;");
            LiteralControl litCtrl = new LiteralControl(prevFormat);
            phPrev.Controls.Add(litCtrl);
        }
        if (ddlDafim.SelectedIndex < ddlDafim.Items.Count - 1)
        {
            string nextDaf = ddlDafim.Items[ddlDafim.SelectedIndex + 1].Value;
            string nextFormat = format.Replace("@", nextDaf);
            nextFormat = nextFormat.Replace("#", "&gt;&gt;");
            LiteralControl litCtrl = new LiteralControl(nextFormat);
            phNext.Controls.Add(litCtrl);
        }
    }

    #endregion

    /// <summary>
    /// A "format" value longer than two characters sets the mode and is stored in the "hbshas"
    /// cookie for twelve months; "text" anywhere in it picks text, and anything else picks pdf. A
    /// shorter or missing value falls back to the cookie, then to pdf.
    /// </summary>
    private void chkCookie()
    {
        _savedParams = "pdf";
        string fmt = Request["format"];
        if (fmt != null && fmt.Length > 2)
        {
            if (fmt.Contains("text"))
                _savedParams = "text";
            HttpCookie ck = new HttpCookie("hbshas", _savedParams);
            ck.Expires = DateTime.Now.AddMonths(12);
            Response.Cookies.Add(ck);
        }
        else
        {
            HttpCookie ck = Request.Cookies["hbshas"];
            if (ck != null && ck.Value.Contains("text"))
                _savedParams = "text";
        }
    }

    private void doTitle(String msname)
    {
        string amud = ddlDafim.SelectedItem.Text.Replace(":", "");
        // A ":" in the item text marks the second amud, shown as ב; otherwise the first amud is
        // shown as א.
        string ab = ddlDafim.SelectedItem.Text.Contains(":") ? "ב" : "א";
        Title = bizObject.getSiteName() + " -בבלי - מסכת " + msname + " דף " + amud + " עמוד " + ab;
    }

}
