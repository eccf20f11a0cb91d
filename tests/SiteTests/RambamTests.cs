/*
 * Covers the Rambam browser, its search-hit mode, the hit viewer, the text feed, the bio page and
 * the signed English audio link. The search tests first run a full-text search from the home page
 * through RambamHits, which gives the hilite key that opens the browser or viewer on the hits. The
 * expectations rest on fixed data: two hits for emunah, the first halacha of the first perek, and
 * the Kesef Mishneh as commentary 1.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace SiteTests
{
    public class RambamTests
    {
        readonly Site site = new Site();

        /// <summary>The hilite key of the Rambam row of a full-text search on the home page.</summary>
        string RambamHits(string term)
        {
            // Post is given the fetched home page along with the fields, so the search is sent
            // through that page's form.
            string page = site.Post("home", site.Text("home"), new Dictionary<string, string> { { "ocrRequest", term }, { "btnSearch", "Search" } });
            Assert.Contains("<a href=\"rambam\">[הרמב\"ם ופירושיו]</a>", page);
            // The key is 36 characters of hex digits and dashes. When the link is missing, the
            // failed match gives an empty string.
            return Regex.Match(page, "href=\"dtrambam.aspx\\?&amp;hilite=([0-9a-f-]{36})&amp;st=" + term + "\"").Groups[1].Value;
        }

        [Fact]
        public void BrowserShowsTheFirstHalachaWithCommentariesRaavadAndNext()
        {
            string page = site.Text("rambam");
            Assert.Contains("Yesod hayesodos vaamud hachochmos", page);
            Assert.Contains("<div class=\"raavad\">", page);
            Assert.Contains("Raavad argues on the first halacha.</div>", page);
            Assert.Contains("href=\"rambam.aspx?mfid=1&rid=1\">כסף משנה</a>", page);
            Assert.Contains("onclick=\"return showbio(1,1)\"", page);
            Assert.Contains("<a href=\"rambam.aspx?rid=2\">&lt;&lt;Next", page);
            // There is no Prev link because rid 1 is the first halacha.
            Assert.DoesNotContain("Prev&nbsp;", page);
            // the drop-downs navigate through the page's own getRambam
            Assert.Contains("onchange=\"return getRambam(&#39;h&#39;);", page);
            Assert.Contains("function getRambam(src,p)", page);
        }

        [Fact]
        public void BrowserByIdByDropDownValuesCommentaryAndBio()
        {
            Assert.Contains("<a href=\"rambam.aspx?rid=1\">Prev", site.Text("rambam.aspx?rid=2"));
            // The four drop-down values pick the sefer, hilchos, perek and halocha. A sefer alone
            // is enough to open a halacha, but hilchos without a sefer is invalid.
            string page = site.Text("rambam.aspx?sefer=1&hilchos=1&perek=1&halocha=2");
            Assert.Contains("The second halacha of the first perek.", page);
            Assert.Contains("Krias shema twice every day.", site.Text("rambam.aspx?sefer=2"));
            page = site.Text("rambam.aspx?mfid=1&rid=1");
            Assert.Contains("Kesef mishneh on the first halacha.", page);
            Assert.Contains("class=\"activelinky\"", page);
            Assert.Contains("Bio of the Kesef Mishneh", site.Text("rambam.aspx?rid=1&bid=1"));
        }

        [Fact]
        public void BrowserWithoutSeferIsAnInvalidRequest()
        {
            Assert.Contains("Invalid Request", site.Text("rambam.aspx?hilchos=1"));
        }

        [Fact]
        public void SearchHitsOpenInTheBrowserWithoutTabs()
        {
            string key = RambamHits("emunah");
            string page = site.Text("rambam.aspx?hilite=" + key);
            Assert.DoesNotContain("pnlMenubar", page);
            Assert.Contains("Rambam search results", page);
            // The drop-down ranks the hits with their score percent. Hit 1, at 100%, is the Kesef
            // Mishneh text, and hitnum=2 is the halacha itself.
            Assert.Contains("<option selected=\"selected\" value=\"1\">1 (100%)</option>", page);
            Assert.Contains("<a href=\"rambam.aspx?hilite=" + key + "&hitnum=2\"  >&lt;&lt;Next", page);
            Assert.Contains("Kesef mishneh explains <span class=\"hit\">emunah</span> here.", page);
            page = site.Text("rambam.aspx?hilite=" + key + "&hitnum=2");
            Assert.Contains("vaamud hachochmos: <span class=\"hit\">emunah</span> first halacha.", page);
            Assert.Contains("&hitnum=1\"  >Previous", page);
            // a hit past the maxUIresults listed in the drop-down opens the last listed one
            Site.SetAppSetting("maxUIresults", "1");
            try
            {
                key = RambamHits("emunah");
                page = site.Text("rambam.aspx?hilite=" + key + "&hitnum=2");
                Assert.Contains("<option selected=\"selected\" value=\"1\">1 (100%)</option>", page);
                Assert.Contains("Kesef mishneh explains <span class=\"hit\">emunah</span> here.", page);
            }
            finally
            {
                Site.SetAppSetting("maxUIresults", "500");
            }
        }

        [Fact]
        public void HitViewerShowsTheHitOrItsErrors()
        {
            string key = RambamHits("emunah");
            string page = site.Text("dtrambam.aspx?hilite=" + key + "&hitnum=1&st=emunah");
            Assert.Contains("<span class=\"hit\">emunah</span> first halacha.", page);
            Assert.Contains("[2 / 2]", page);
            // A key with no stored search gives the expiry message, and a request with no
            // parameters gives the parameter error.
            Assert.Contains("Search session has expired", site.Text("dtrambam.aspx?hilite=00000000-0000-0000-0000-000000000000&hitnum=1"));
            Assert.Contains("Incorrect request parameters", site.Text("dtrambam.aspx"));
        }

        [Fact]
        public void TextFeedWritesTheHalachaWithItsHeading()
        {
            // The feed writes a heading of labels with bold names, joined by &nbsp;, then a line
            // break and the halacha text.
            Assert.Equal("<b>רמבם</b>&nbsp;&nbsp;ספר&nbsp;<b>המדע</b>&nbsp;&nbsp;הלכות&nbsp;<b>יסודי התורה</b>&nbsp;&nbsp;פרק&nbsp;<b>א</b>&nbsp;&nbsp;הלכה&nbsp;<b>א</b><br />Yesod hayesodos vaamud hachochmos: emunah first halacha.",
                site.Text("rambamfeeder/Default.aspx?mfid=1&rid=1"));
            // mfid 2 has no entry for rid 3, and an mfid that is not a number is rejected.
            Assert.Equal("Not found. Index incomplete", site.Text("rambamfeeder/Default.aspx?mfid=2&rid=3").Trim());
            Assert.Equal("Incorrect Parameter", site.Text("rambamfeeder/Default.aspx?mfid=x&rid=1").Trim());
        }

        [Fact]
        public void BioPageShowsTheBioOrNotFound()
        {
            Assert.Equal("Bio of the Kesef Mishneh", site.Text("generic.aspx?bio=1"));
            Assert.Equal("Bio not found", site.Text("generic.aspx?bio=9"));
        }

        [Fact]
        public void EnglishShiurLinkIsSignedForTheBucket()
        {
            string page = site.Text("hbaws.aspx?rid=1");
            // The link must carry a Signature Version 4 query string: a 64-hex-digit signature and
            // the access key in X-Amz-Credential. The pattern accepts any regional S3 host.
            Assert.Matches("<EMBED src=https://sample-bucket\\.s3\\.[a-z0-9.-]*amazonaws\\.com/shiurim/yesodei1\\.mp3\\?[^ ]*X-Amz-Signature=[0-9a-f]{64}", page);
            Assert.Contains("X-Amz-Credential=SAMPLEACCESSKEY", page);
            Assert.Contains(">English Audio</a>", page);
            // rid 3 has no shiur, so the page is empty, while rid 4 falls in the second file of a
            // shiur that spans three perakim.
            Assert.Equal("", site.Text("hbaws.aspx?rid=3"));
            // a halacha in a middle perek of a shiur over three perakim
            Assert.Contains("/shiurim/yesodei2.mp3?", site.Text("hbaws.aspx?rid=4"));
        }
    }
}
