/*
 * Tests the browse pages through a Site object: the category and letter listings, the paging
 * toggle, a sefer's detail page, thumbnails, the old PDF address, downloads and the PDF handler.
 * Each test requests addresses and checks pieces of the returned HTML, headers or bytes against
 * the fixed data folder. In that data, 101 and 103 are in Common, one sefer starts with ches, 104
 * has no thumbnail and 999 does not exist. A test that changes an app setting puts it back in a
 * finally block, so that later requests see the usual value again.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace SiteTests
{
    public class BrowseTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own Site object.
        /// </summary>
        readonly Site site = new Site();

        [Fact]
        public void BrowseByCategoryListsItsSeforimWithTheCountHeader()
        {
            string page = site.Text("common");
            // The count reads 2 because only 101 and 103 are listed; 102 must not be listed under
            // this category.
            Assert.Contains("<td>2</td><td style=\"font-size:10px\"> Seforim found for </td><td>Common כללי</td>", page);
            Assert.Contains("<a href='101'", page);
            Assert.Contains("<a href='103'", page);
            Assert.DoesNotContain("<a href='102'", page);
            // the letter and category link bars
            Assert.Contains("<a class=\"phHebs\" href=\"aleph\">א</a>", page);
            Assert.Contains("<a class=\"phCats\" href=\"rishonim\">Rishonim קדמונים</a>", page);
        }

        [Fact]
        public void BrowseByLetterListsTheSeforimStartingWithIt()
        {
            string page = site.Text("ches");
            Assert.Contains("<td>1</td><td style=\"font-size:10px\"> Seforim found for </td><td>ches</td>", page);
            Assert.Contains(">חובות הלבבות</a>", page);
            Assert.DoesNotContain("<a href='101'", page);
        }

        [Fact]
        public void PagingToggleIsKeptInTheSession()
        {
            // Before the toggle is set, the checkbox has no checked attribute. Each generic.aspx
            // request stores browsepaging for the session, and the next listing reads it, so these
            // requests must run in this order on the same site.
            Assert.Contains("name=\"ctl00$cpMstr$cbUsePaging\" onclick=\"setPagingBehavior(this);\" />", site.Text("common"));
            site.Text("generic.aspx?browsepaging=true");
            Assert.Contains("name=\"ctl00$cpMstr$cbUsePaging\" checked=\"checked\"", site.Text("common"));
            site.Text("generic.aspx?browsepaging=false");
            // Here the off state is checked on a different category, so the setting holds across
            // listings.
            Assert.DoesNotContain("checked=\"checked\"", site.Text("rishonim"));
        }

        [Fact]
        public void DetailPageShowsTheSefer()
        {
            string page = site.Text("101");
            Assert.Contains("id=\"ctl00_cpMstr_lblHebSefername\" class=\"sefername\">ספר התניא</span>", page);
            Assert.Contains("Sefer HaTanya", page);
            Assert.Contains("Shneur Zalman", page);
            Assert.Contains("Shklov", page);
            Assert.Contains("href=\"http://www.worldcat.org/oclc/9001\"", page);
            Assert.Contains("href=\"uli.aspx?uli=5001\"", page);
            Assert.Contains("Basic work of chassidus", page);
            // The thumbnail address has a numeric code before the id, and that code changes, so a
            // regex is used instead of a literal.
            Assert.Matches("<img alt=\"ספר התניא - שניאור זלמן\" src=\"thumbs/\\d+-101.jpg\">", page);
            Assert.Contains("href=\"download.aspx?req=101\">Download 1MB PDF", page);
            Assert.Contains("href=\"pdfpager.aspx?req=101&amp;pgnum=1\"", page);
            Assert.Contains("Order Print Version", page);
            Assert.Contains("window.open('pdfpager.aspx?req=101'+'&st='+escape(el.value));", page);
        }

        [Fact]
        public void DetailPageWithoutThumbnailSaysSo()
        {
            Assert.Contains("(No preview available)", site.Text("104"));
        }

        [Theory]
        [InlineData("999")]
        [InlineData("detail.aspx?req=abc")]
        public void DetailPageOfAnUnknownSeferSaysNotFound(string path)
        {
            string page = site.Text(path);
            Assert.Contains(">Sefer Not Found</span>", page);
            // The details panel must be missing entirely, both for an unknown id and for a req
            // that is not a number.
            Assert.DoesNotContain("pnlDetails", page);
        }

        [Fact]
        public void ThumbnailsAreServedByIdAndByCode()
        {
            // The code is taken from the detail page, so that page has to be fetched first. The
            // same bytes are then expected under three addresses: the plain id, code-id under
            // thumbs, and code-id under thumbsmall.
            byte[] blank = File.ReadAllBytes(Path.Combine(Site.DataDir, "pdfs", "Common", "thumbs", "101.jpg"));
            string code = Regex.Match(site.Text("101"), "src=\"thumbs/(\\d+)-101.jpg\"").Groups[1].Value;
            var byId = site.Get("thumbs/101.jpg");
            Assert.Equal("image/jpeg", byId.Content.Headers.ContentType.MediaType);
            Assert.Equal(blank, site.Bytes("thumbs/101.jpg"));
            Assert.Equal(blank, site.Bytes("thumbs/" + code + "-101.jpg"));
            Assert.Equal(blank, site.Bytes("thumbsmall/" + code + "-101.jpg"));
            Assert.Equal(404, (int)site.Get("thumbs/999.jpg").StatusCode);
        }

        [Fact]
        public void OldPdfAddressRedirectsToTheSeferPage()
        {
            var resp = site.Get("root/data/pdfs/Common/101.pdf");
            // An old PDF address gets a permanent redirect to the sefer's short address, while an
            // unknown id is sent to unavailable.aspx.
            Assert.Equal(301, (int)resp.StatusCode);
            Assert.Equal("/101", resp.Headers.Location.OriginalString);
            Assert.EndsWith("unavailable.aspx", site.Get("root/data/pdfs/Common/999.pdf").Headers.Location.ToString());
        }

        [Fact]
        public void DownloadSendsTheWholePdfOrRedirectsToTheMessage()
        {
            byte[] pdf = File.ReadAllBytes(Path.Combine(Site.DataDir, "pdfs", "Common", "101.pdf"));
            var resp = site.Get("download.aspx?req=101");
            Assert.Contains("filename=Aldero_org_101.pdf", resp.Content.Headers.GetValues("Content-Disposition").Single());
            Assert.Equal(pdf, site.Bytes("download.aspx?req=101"));
            Assert.EndsWith("message.aspx?msg=20", site.Get("download.aspx?req=999").Headers.Location.ToString());
            // With allowDownloads at 0, a download is sent to message 19 instead of the file. The
            // finally block sets it back to 1 so the other tests can still download.
            Site.SetAppSetting("allowDownloads", "0");
            try
            {
                Assert.EndsWith("message.aspx?msg=19", site.Get("download.aspx?req=101").Headers.Location.ToString());
            }
            finally
            {
                Site.SetAppSetting("allowDownloads", "1");
            }
        }

        [Fact]
        public void PdfHandlerStreamsTheBookAndHonoursRange()
        {
            byte[] pdf = File.ReadAllBytes(Path.Combine(Site.DataDir, "pdfs", "Common", "101.pdf"));
            Assert.Equal(pdf, site.Bytes("101.pdf"));
            // bytes=100- asks for everything from offset 100 to the end. For a 5000-byte pdf, the
            // expected header is "bytes 100-4999/5000", and the body is every byte after the first
            // 100.
            var part = site.Get("101.pdf", "bytes=100-");
            Assert.Equal(206, (int)part.StatusCode);
            Assert.Equal("bytes 100-" + (pdf.Length - 1) + "/" + pdf.Length, part.Content.Headers.GetValues("Content-Range").Single().Trim());
            Assert.Equal(pdf.Skip(100).ToArray(), part.Content.ReadAsByteArrayAsync().Result);
        }
    }
}
