/*
 * Drives the book reader, its one-page PDF feed and its highlight XML over HTTP, and each test
 * gets its own Site, which means its own cookie jar and session. Pages are checked by exact markup
 * fragments, and PDFs are fetched as bytes and searched as Latin-1 strings. The hilite tests must
 * run ViewLink's home-page search first and then follow the link it returns.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace SiteTests
{
    public class ReaderTests
    {
        readonly Site site = new Site();

        static string Latin1(byte[] b)
        {
            // ISO-8859-1 maps each byte to exactly one char, so binary PDF bytes become a string
            // that Contains can search without any byte being lost or merged.
            return Encoding.GetEncoding("ISO-8859-1").GetString(b);
        }

        /// <summary>The View link of a sefer in a full-text search on the home page.</summary>
        string ViewLink(string term, string seferid)
        {
            // Post copies the hidden fields of the freshly fetched home page into the form, so
            // only the OCR box and the Search button need filling.
            string page = site.Post("home", site.Text("home"), new Dictionary<string, string> { { "ocrRequest", term }, { "btnSearch", "Search" } });
            // The href is HTML-encoded in the page, so &amp; is decoded back to & to give a path
            // that Text can request directly.
            return HttpUtility.HtmlDecode(Regex.Match(page, "href=\"(pdfpager.aspx\\?req=" + seferid + "&amp;hilite=[^\"]+)\"").Groups[1].Value);
        }

        [Fact]
        public void ReaderShowsThePageWithItsNeighboursAndContents()
        {
            string page = site.Text("pdfpager.aspx?req=101&pgnum=2");
            Assert.Contains("<span class=\"sefername\">ספר התניא&nbsp;-&nbsp;</span><span class=\"authorname\">שניאור זלמן</span>", page);
            Assert.Contains("src=\"pagefeed/aldero_org_101_2.pdf#toolbar=1", page);
            Assert.Contains("<a href=\"pdfpager.aspx?req=101&st=&pgnum=3\"  >&lt;&lt;Next", page);
            Assert.Contains("<a href=\"pdfpager.aspx?req=101&st=&pgnum=1\"  >Prev", page);
            // Plain 'selected' marks the page chosen by pgnum, while the hit-list paths below
            // render 'selected="selected"', so each assertion matches only its own path.
            Assert.Contains("<option selected value=\"2\">2</option>", page);
            Assert.Contains("href=\"download.aspx?req=101\">1MB PDF</a>", page);
            Assert.Contains("<option value=\"3\">פרק ב</option>", page);
            Assert.Contains("<script>monitorFrame();</script>", page);
            // the first page has no Prev link, the last no Next link
            Assert.DoesNotContain(">Prev", site.Text("pdfpager.aspx?req=101&pgnum=1"));
            Assert.DoesNotContain("&lt;&lt;Next", site.Text("pdfpager.aspx?req=101&pgnum=3"));
        }

        [Theory]
        [InlineData("pdfpager.aspx?req=999", "<b>Sefer with this ID not found</b>")]
        [InlineData("pdfpager.aspx?req=abc", "No Sefer selected to view")]
        [InlineData("pdfpager.aspx", "No Sefer selected to view")]
        public void ReaderRejectsBadInput(string path, string text)
        {
            Assert.Contains(text, site.Text(path));
        }

        [Fact]
        public void ViewLinkOpensTheFirstHitPageWithTheHitList()
        {
            string link = ViewLink("emunah", "101");
            string key = Regex.Match(link, "hilite=([0-9a-f-]{36})").Groups[1].Value;
            string page = site.Text(link);
            Assert.Contains("<option selected=\"selected\" value=\"2\">2</option>", page);
            // The #xml part holds an absolute URL on the site's own host and port. It points at
            // hilite.aspx with the opened page and the same key.
            Assert.Contains("src=\"pagefeed/aldero_org_101_2.pdf#xml=http://" + new System.Uri(Site.Url).Authority + "/hilite.aspx?pgnum=2&hilite=" + key + "&", page);
        }

        [Fact]
        public void SearchInThisSeferShowsItsHitPagesOrNotFound()
        {
            // st searches inside one sefer. With hits, the reader jumps to the first hit page, 2,
            // and links its highlights. Without hits, it says so and falls back to page 1 with a
            // plain toolbar feed.
            string page = site.Text("pdfpager.aspx?req=101&st=emunah");
            Assert.Contains("<option selected=\"selected\" value=\"2\">2</option>", page);
            Assert.Contains("src=\"pagefeed/aldero_org_101_2.pdf#xml=", page);
            page = site.Text("pdfpager.aspx?req=103&st=emunah");
            Assert.Contains(">Not found: emunah</span>", page);
            Assert.Contains("src=\"pagefeed/aldero_org_103_1.pdf#toolbar=1", page);
        }

        [Fact]
        public void PageFeedCutsOnePageFromTheWholePdf()
        {
            var resp = site.Get("pagefeed/aldero_org_101_2.pdf");
            Assert.Equal("application/pdf", resp.Content.Headers.ContentType.MediaType);
            string pdf = Latin1(site.Bytes("pagefeed/aldero_org_101_2.pdf"));
            Assert.StartsWith("%PDF", pdf);
            // '/Count 1' in the page tree shows the output holds a single page, and page 1's text
            // must be absent from it.
            Assert.Contains("/Count 1", pdf);
            Assert.Contains("(Sefer HaTanya page 2)", pdf);
            Assert.DoesNotContain("(Sefer HaTanya page 1)", pdf);
            // the title names the book and the page (UTF-16 because it is Hebrew)
            Assert.Contains(Latin1(Encoding.BigEndianUnicode.GetBytes(" Page 2 of 3")), pdf);
        }

        [Fact]
        public void PageFeedServesThePreparedSinglePageWhenSwitchedOn()
        {
            // SetAppSetting rewrites web.config and waits for the restart, and finally puts the
            // switch back so later tests get the whole-PDF path.
            Site.SetAppSetting("singlePagePDFs", "1");
            try
            {
                Assert.Contains("(Prepared single page 1)", Latin1(site.Bytes("pagefeed/aldero_org_101_1.pdf")));
                // no prepared file for page 2: cut from the whole PDF
                Assert.Contains("(Sefer HaTanya page 2)", Latin1(site.Bytes("pagefeed/aldero_org_101_2.pdf")));
            }
            finally
            {
                Site.SetAppSetting("singlePagePDFs", "0");
            }
        }

        [Fact]
        public void PageFeedRejectsUnknownSeferAndBadNames()
        {
            Assert.Contains("Requested Sefer not found", site.Text("pagefeed/aldero_org_999_1.pdf"));
            Assert.Equal(404, (int)site.Get("pagefeed/other_1_2.pdf").StatusCode);
        }

        [Fact]
        public void HiliteXmlListsTheHitsOfOnePage()
        {
            string link = ViewLink("emunah", "101");
            // The reader is opened with the key in this session before the XML is asked for, the
            // order the embedded PDF link implies.
            site.Text(link);
            string key = Regex.Match(link, "hilite=([0-9a-f-]{36})").Groups[1].Value;
            var resp = site.Get("hilite.aspx?pgnum=2&hilite=" + key);
            Assert.Equal("text/xml", resp.Content.Headers.ContentType.MediaType);
            string xml = site.Text("hilite.aspx?pgnum=2&hilite=" + key);
            // "emunah" twice on page 2: "The second page speaks of emunah, and emunah again."
            Assert.Contains("<Highlight>\r\n<loc pg=0 pos=26 len=6>\r\n<loc pg=0 pos=38 len=6>\r\n</Highlight>", xml);
            Assert.DoesNotContain("<loc", site.Text("hilite.aspx?pgnum=1&hilite=" + key));
            Assert.Equal("", site.Text("hilite.aspx?pgnum=2&hilite=00000000-0000-0000-0000-000000000000"));
        }
    }
}
