/*
 * Checks the Talmud page viewer: its mesechta, daf and sefer drop-downs, the amud-to-amud links
 * and which PDF page it feeds. It also covers the text format kept in a cookie, the not-found
 * cases and the switch that turns the viewer off.
 */
using Xunit;

namespace SiteTests
{
    public class ShasTests
    {
        readonly Site site = new Site();

        [Fact]
        public void ShasPageShowsTheDafAsPdfWithItsDropDowns()
        {
            string page = site.Text("shas.aspx?mesechta=1&daf=3");
            Assert.Contains("<option selected=\"selected\" value=\"1\">ברכות</option>", page);
            // dafim with Hebrew numerals from dtnums, two amudim each
            Assert.Contains("<option value=\"2b\">ב:</option>", page);
            Assert.Contains("<option selected=\"selected\" value=\"3\">ג</option>", page);
            Assert.Contains("<option value=\"4b\">ד:</option>", page);
            // today's daf yomi is marked and selected
            Assert.Contains("<option selected=\"selected\" value=\"1-3\">today / ", page);
            Assert.Contains(" - ברכות דף ג ***</option>", page);
            Assert.Contains("<option value=\"pdfpager.aspx?req=101&amp;pgnum=2\">ספר התניא</option>", page);
            // From 3, that is amud 3a, Prev goes to 2b and Next to 3b.
            Assert.Contains("<a href=\"shas.aspx?mesechta=1&daf=2b&format=pdf\"  >", page);
            Assert.Contains("<a href=\"shas.aspx?mesechta=1&daf=3b&format=pdf\"  >", page);
            // StartPage 2 plus the amud's index 2
            Assert.Contains("src=\"pagefeed/aldero_org_201_4.pdf#toolbar=1", page);
            // the script that fits the page's frame
            Assert.Contains("src=\"media/hb_ajax.js\"", page);
        }

        [Fact]
        public void LastDafLinksToTheNextMesechta()
        {
            string page = site.Text("shas.aspx?mesechta=1&daf=4b&format=pdf");
            Assert.Contains("<a href=\"shas.aspx?daf=2&mesechta=2\">שבת&gt;&gt;</a>", page);
            // Amudim run 2, 2b, 3, 3b, 4, 4b, so 4b has index 5 and its page is StartPage 2 plus
            // 5, which is 7.
            Assert.Contains("src=\"pagefeed/aldero_org_201_7.pdf", page);
        }

        [Fact]
        public void TextFormatShowsTheAmudPartsAndIsKeptInTheCookie()
        {
            // This request comes first so that the hbshas cookie already holds text for the bare
            // request after it.
            string page = site.Text("shas.aspx?mesechta=1&daf=3&format=text");
            Assert.True(page.IndexOf("Mishna text of daf 3a") < page.IndexOf("Gemara text of daf 3a"));
            Assert.DoesNotContain("pagefeed/", page);
            // no format: the hbshas cookie keeps text
            Assert.Contains("Mishna text of daf 3a", site.Text("shas.aspx?mesechta=1&daf=3"));
            Assert.Contains("Text Not found for this Amud", site.Text("shas.aspx?mesechta=1&daf=2"));
        }

        [Theory]
        [InlineData("shas.aspx?mesechta=3")]
        [InlineData("shas.aspx?mesechta=1&daf=9")]
        public void UnknownMesechtaOrDafIsNotFound(string path)
        {
            // Mesechta 3 is unknown, and daf 9 lies past 4b, the last daf of mesechta 1.
            Assert.Contains("Requested Page not found", site.Text(path));
        }

        [Fact]
        public void ShasSwitchedOffRedirectsToTheMessagePage()
        {
            Site.SetAppSetting("showShas", "0");
            try
            {
                // Site does not follow redirects, so the Location header can be read here, and
                // finally turns the viewer back on.
                Assert.EndsWith("message.aspx", site.Get("shas").Headers.Location.ToString());
            }
            finally
            {
                Site.SetAppSetting("showShas", "1");
            }
        }
    }
}
