/*
 * Checks that the message page maps each code to its text, including its default, and that the
 * about address is rewritten to the about page, drawn on the master page with its tab bar.
 */
using Xunit;

namespace SiteTests
{
    public class FoundationTests
    {
        readonly Site site = new Site();

        [Theory]
        [InlineData("19", "Downloads temporarily disabled")]
        [InlineData("20", "Requested Sefer not found")]
        [InlineData("404", "File not found")]
        [InlineData("416", "Requested Range Not Satisfiable")]
        [InlineData("999", "Requested Object not Found")]
        public void MessagePageMapsEachCodeToItsText(string code, string text)
        {
            // The text must start right after the label's opening tag. Code 999 gets the same text
            // as a request with no code at all.
            Assert.Contains("<span id=\"ctl00_cpMstr_lblMSG\">" + text, site.Text("message.aspx?msg=" + code));
        }

        [Fact]
        public void MessagePageWithoutCodeShowsTheDefault()
        {
            Assert.Contains(">Requested Object not Found</span>", site.Text("message.aspx"));
        }

        [Fact]
        public void AboutIsRewrittenToTheAboutPageOnTheMasterPage()
        {
            string page = site.Text("about");
            Assert.Contains("<title>\r\n\tAbout AldeRo.example", page);
            // the master page's tab bar, with the about tab marked active
            Assert.Contains("<span class=\"actBG\"><a href=\"about\">About</a></span>", page);
            Assert.Contains("<span class=\"inactBG\"><a href=\"home\">Home</a></span>", page);
            Assert.Contains("media/hball1.css", page);
        }
    }
}
