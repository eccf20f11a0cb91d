/*
 * Posts the home and advanced search forms through Site.Post and checks the hit count line, which
 * books are listed and in what order, and the links each row carries. Each post first fetches its
 * page so the hidden fields sent back are current. Short field ids are widened to their full form
 * names.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace SiteTests
{
    public class SearchTests
    {
        readonly Site site = new Site();

        string HomeSearch(string title, string author, string ocr)
        {
            string page = site.Text("home");
            return site.Post("home", page, new Dictionary<string, string> {
                { "txtsefer", title }, { "author", author }, { "ocrRequest", ocr }, { "btnSearch", "Search" } });
        }

        [Fact]
        public void HomeCatalogueSearchListsMatchingSeforimLinkedToTheirDetailPages()
        {
            string page = HomeSearch("", "zalman", "");
            // The author term matches 101 and 104 but not 102, so exactly two rows show.
            Assert.Contains("2 Seforim found", page);
            Assert.Contains("<a href='101'", page);
            Assert.Contains("<a href='104'", page);
            Assert.Contains(">ספר התניא</a>", page);
            // Each row links to the sefer's detail page by bare id and calls preview with a
            // number, a dash and the same id.
            Assert.Matches("<a href='101' \\s*onmouseover=\"return preview\\('\\d+-101'\\)\"", page);
            Assert.Contains("שקלאוו", page);
            Assert.DoesNotContain("<a href='102'", page);
        }

        [Fact]
        public void HomeFullTextSearchShowsHitsAndTheViewLink()
        {
            string page = HomeSearch("", "", "emunah");
            // the two books and the Rambam row
            Assert.Contains("3 Seforim found", page);
            Assert.Contains(">ספר התניא</a>", page);
            Assert.Contains(">חובות הלבבות</a>", page);
            // the book with more hits comes first, with a View link to the reader
            Assert.True(page.IndexOf(">ספר התניא</a>") < page.IndexOf(">חובות הלבבות</a>"));
            // The View link carries a 36-character hilite key and the search term, with & written
            // as &amp; inside the attribute.
            Assert.Matches("href=\"pdfpager.aspx\\?req=101&amp;hilite=[0-9a-f-]{36}&amp;st=emunah\"", page);
        }

        /// <summary>
        /// A one-letter title and the two-letter OCR term 'em' both count as too short.
        /// </summary>
        [Theory]
        [InlineData("t", "", "")]
        [InlineData("", "", "em")]
        public void HomeSearchWithTooShortInputShowsTheMessageAndNoResults(string title, string author, string ocr)
        {
            string page = HomeSearch(title, author, ocr);
            Assert.Contains("id=\"ctl00_cpMstr_lblNeed2chars\"", page);
            Assert.Contains("No Seforim found", page);
        }

        [Fact]
        public void HomeSearchWithoutMatchSaysNoSeforimFound()
        {
            Assert.Contains("No Seforim found", HomeSearch("nosuchtitle", "", ""));
        }
            /// <summary>
            /// Adds btnSearch to the caller's own dictionary before posting. FieldName widens a key
            /// such as cblIndexes$4 to the form name ending in '$cblIndexes$4'.
            /// </summary>
            string AdvancedSearch(Dictionary<string, string> values)
        {
            string page = site.Text("advanced");
            values["btnSearch"] = "Search";
            return site.Post("advanced", page, values);
        }

        [Fact]
        public void AdvancedFullTextSearchRunsOnlyOverTheTickedCategories()
        {
            // cblIndexes$4 is "Common" (101 and 103); 102 also holds the term but is in "Rishonim"
            string page = AdvancedSearch(new Dictionary<string, string> { { "ocrRequest", "emunah" }, { "cblIndexes$4", "True" } });
            // Only 101 counts: 103 is in Common but has no hit for the term, and 102 has hits but
            // its category is not ticked.
            Assert.Contains("1 Seforim found", page);
            Assert.Contains("ספר התניא", page);
            Assert.DoesNotContain("חובות הלבבות", page);
        }

        [Fact]
        public void AdvancedCatalogueSearchByAuthorInOneCategory()
        {
            // cblIndexes$7 is "Rishonim" (kadmonim: 102 and 104)
            string page = AdvancedSearch(new Dictionary<string, string> { { "txtAuth", "zalman" }, { "cblIndexes$7", "True" } });
            // Of zalman's two books only 104 is kadmonim, so only its title appears.
            Assert.Contains("1 Seforim found", page);
            Assert.Contains("סידור תפלה", page);
            Assert.DoesNotContain("ספר התניא", page);
        }

        [Fact]
        public void AdvancedDescriptionSearchMatchesCategoriesAndDescriptions()
        {
            // 102 and 103 are "musar"; only 103 is in the ticked "Common"
            string page = AdvancedSearch(new Dictionary<string, string> { { "txtDesc", "musar" }, { "cblIndexes$4", "True" } });
            Assert.Contains("1 Seforim found", page);
            Assert.Contains("מסילת ישרים", page);
        }

        [Fact]
        public void AdvancedSearchWithNoTickedCategoryShowsTheMessage()
        {
            // A valid author alone is not enough: with no category ticked, the short-input label
            // shows and nothing is listed.
            string page = AdvancedSearch(new Dictionary<string, string> { { "txtAuth", "zalman" } });
            Assert.Contains("id=\"ctl00_cpMstr_lblNeed2chars\"", page);
            Assert.Contains("No Seforim found", page);
        }

        [Fact]
        public void FieldSearchThroughTheFriendlyUrlListsTheMatchingSeforim()
        {
            // The path usp003-siddur is answered with a list in which 104 matches and 101 does
            // not, with no form post needed.
            string page = site.Text("usp003-siddur");
            Assert.Contains("<a href=\"104\">סידור תפלה</a>", page);
            Assert.DoesNotContain("ספר התניא", page);
        }
    }
}
