/*
 * Renders one search hit, chosen from a list of highlight results kept in the current state under
 * the hash passed as "hilite". Page_Load trims the search term, takes the 0-based hit index from
 * the dropdown on postback or from "hitnum" otherwise, and finds the list. It then fills the jump
 * dropdown, adds previous/next links and renders the hit. showRequestedHit gets the hit's HTML
 * from genDTrambam and reshapes it in parseHTML, which for a commentary hit also adds the matching
 * Rambam text through showRambamLink. showJumper must run before addNavigators, because the
 * navigator reads the dropdown's item count.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


public partial class dtRambam : System.Web.UI.Page
{
    /// <summary>
    /// Stays empty unless "st" has at least 3 characters; it is shown in lblSearchTerm and carried
    /// in the navigation links.
    /// </summary>
    string _searchTerm = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request["st"] != null)
        {
            if (Request["st"].ToString().Length >= 3)
            {
                _searchTerm = Request["st"].ToString().Replace("<", "").Replace(">", "");
            }
        }

        if (_searchTerm.Length > 60)
        {
            // Substring(0, 59) keeps 59 characters, so a 75-character term becomes 59 characters
            // long.
            _searchTerm = _searchTerm.Substring(0, 59);
        }

        if (Request["hilite"] != null)
        {
            int j = 0;
            string HiliteHash = Request["hilite"].ToString();
            if (IsPostBack)
            {
                // Dropdown values are 1-based (showJumper stores i), so subtracting 1 gives the
                // 0-based list index.
                j = int.Parse(ddlHilites.SelectedValue) - 1;
            }
            else if (Request["hitnum"] != null)
            {
                if (bizObject.IsNumeric(Request["hitnum"]))
                {
                    // "hitnum" is already 0-based, matching the values addNavigators writes into
                    // its links.
                    j = int.Parse(Request["hitnum"]);
                }
            }

            pelrilor.bll.state st = bizObject.currState();
            if (st == null || st.rambamHiliteTable == null)
            {
                showNone();
                return;
            }

            List<pelrilor.rambam.bll.rambamHilite> rhl = (List<pelrilor.rambam.bll.rambamHilite>)st.rambamHiliteTable[HiliteHash];
            if (rhl == null)
            {
                LiteralControl lset = new LiteralControl();
                lset.Text = "<div style=\"margin-left:auto;margin-right:auto;text-align:center\">Search session has expired</div>";
                phPDFpage.Controls.Add(lset);
                return;
            }
            // An index outside the list or past the UI cap ends the request with no hit shown;
            // e.g. with maxUIResults 50 and 80 hits, j = 50 is rejected.
            if (j < 0 || j > bizObject.maxUIResults - 1 || j >= rhl.Count)
            {
                return;
            }

            showJumper(rhl);
            // Item j holds value j + 1, so index j is the same hit the request asked for.
            ddlHilites.SelectedIndex = j;
            addNavigators(HiliteHash, j);
            showRequestedHit(rhl, j);

            lblSearchTerm.Text = _searchTerm;
        }
        else
        {
            showNone();
        }

    }

    private void showRequestedHit(List<pelrilor.rambam.bll.rambamHilite> rhl, int Hitnum)
    {
        pelrilor.rambam.bll.genDTrambam dt = new pelrilor.rambam.bll.genDTrambam();
        string RamHTML = dt.HTMLoutput(rhl[Hitnum]);
        if (RamHTML.Length > 0)
        {
            RamHTML = parseHTML(RamHTML, rhl[Hitnum]);
            // Commentary hits go to txtPeirush and Rambam hits go to txtRambam.
            if (rhl[Hitnum].IsPeirush)
            {
                txtPeirush.Text = RamHTML;
            }
            else
            {
                txtRambam.Text = RamHTML;
            }
        }
        else
        {
            txtRambam.Text = "";
            txtPeirush.Text = "Error retrieving text...";
        }
    }

    private string parseHTML(string html, pelrilor.rambam.bll.rambamHilite rhl)
    {
        int linkpos = 0;
        int imgpos = 0;
        if (rhl.IsPeirush == false)
        {
            try
            {
                // The offset 7 skips "title:" (6 characters) plus one more character. If the
                // markers give an invalid range, Substring throws, the catch swallows it and html
                // stays whole.
                imgpos = html.IndexOf("title:");
                linkpos = html.IndexOf("search:");
                html = html.Substring(imgpos + 7, linkpos - imgpos - 7);
            }
            catch
            {
            }
            html = html.Replace("sefer:", "</b>ספר <b>");
            html = html.Replace("hilchos:", "</b>הלכות <b>");
            html = html.Replace("perek:", "</b>פרק <b>");
            html = html.Replace("halocha:", "</b>הלכה <b>");
            html = "<b>" + html.Replace("rcopy:", "</b><br />");
            // A Rambam hit needs no commentary box, so it is hidden.
            txtPeirush.Visible = false;
        }
        else
        {
            try
            {
                //extract link
                imgpos = html.LastIndexOf("mfid=") + 5;
                string mfidid = html.Substring(imgpos, html.Length - imgpos);

                imgpos = html.IndexOf("mtitle:");
                linkpos = html.IndexOf("msearch:");
                // The offset 8 is the length of "mtitle:" (7) plus one character, the same pattern
                // as the non-commentary branch.
                html = html.Substring(imgpos + 8, linkpos - imgpos - 8);
            }
            catch
            {
            }
            html = html.Replace("msefer:", "</b><br />ספר <b>");
            html = html.Replace("mhilchos:", "</b>הלכות <b>");
            html = html.Replace("mperek:", "</b>פרק <b>");
            html = html.Replace("mhalocha:", "</b>הלכה <b>");
            html = "<b>" + html.Replace("mcopy:", "</b><br />");
            // The Rambam link is looked up from the hit's own Mfid and Rid values.
            showRambamLink(rhl.Mfid, rhl.Rid);
        }
        return html;
    }

    private void showRambamLink(string mfid, string rid)
    {
        // show link to Rambam
        string rambam = "";
        // Both ids must be numeric; otherwise only an error message is added.
        if (bizObject.IsNumeric(mfid) && bizObject.IsNumeric(rid))
        {
            pelrilor.rambam.bll.halocha r = pelrilor.rambam.bll.bizRambam.getRmbmAndPrshByID(mfid, rid);
            if (r != null)
            {
                rambam = "<b>רמבם</b>&nbsp;&nbsp;ספר&nbsp;<b>" + r.Sefer + "</b>";
                rambam += "&nbsp;&nbsp;הלכות&nbsp;<b>" + r.Hilchos + "</b>";
                rambam += "&nbsp;&nbsp;פרק&nbsp;<b>" + r.Perek + "</b>";
                rambam += "&nbsp;&nbsp;הלכה&nbsp;<b>" + r.Halocha + "</b><br />";
                rambam += r.Rambam;
            }
            else
            {
                rambam = "Not found. Index incomplete";
            }
        }
        else
        {
            rambam = "Incorrect parameter";
        }
        LiteralControl lset = new LiteralControl(rambam);
        txtRambam.Controls.Add(lset);
    }


    private void showJumper(List<pelrilor.rambam.bll.rambamHilite> rhl)
    {
        // A dropdown that already has items, as on postback, is left as it is, so items are not
        // added twice.
        if (ddlHilites.Items.Count > 0)
        {
            return;
        }

        // add drop down list
        int maxCount = bizObject.maxUIResults;
        for (int i = 1; i <= rhl.Count; i++)
        {
            // For a second hit with score 87, the text is "2 (87%)" and the value is "2".
            ddlHilites.Items.Add(new ListItem(i.ToString() + " (" + rhl[i - 1].Score.ToString() + "%)", i.ToString()));
            // No more than maxUIResults entries are added, which matches the cap checked in
            // Page_Load.
            if (i >= maxCount)
            {
                break;
            }
        }

    }
    private void addNavigators(string hash, int hitNum)
    {
        string step1;
        // This is a link template: "@" is replaced by the target hit index and "#" by the link
        // text.
        step1 = @"<a href=""dtrambam.aspx?hilite=" + Server.UrlEncode(hash) + @"&st=" + Server.UrlEncode(_searchTerm) + @"&hitnum=@""  >#</a>";

        LiteralControl l;
        if (hitNum > 0)
        {
            l = new LiteralControl(step1.Replace("@", (hitNum - 1).ToString()).Replace("#", "&lt;&lt;Previous הקודם"));
            phPrevNext.Controls.Add(l);
        }

        // Shows the 1-based position over the dropdown count; e.g. hitNum 0 with 12 items gives
        // "[1 / 12]".
        l = new LiteralControl("&nbsp;&nbsp;<span class=\"ltr\">[" + (hitNum + 1).ToString() + " / " + ddlHilites.Items.Count.ToString() +
                "]</span>&nbsp;&nbsp;");
        phPrevNext.Controls.Add(l);

        // A Next link is added only when a later item exists in the dropdown.
        if (hitNum < ddlHilites.Items.Count - 1)
        {
            l = new LiteralControl(step1.Replace("@", (hitNum + 1).ToString()).Replace("#", "Next הבא&gt;&gt;"));
            phPrevNext.Controls.Add(l);
        }
    }
    private void showNone()
    {
        // Used when the request parameters or the stored state are missing.
        Label lbl = new Label();
        lbl.Text = "Incorrect request parameters";
        phPDFpage.Controls.Add(lbl);
    }
}
