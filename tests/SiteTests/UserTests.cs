/*
 * Exercises registration, login, the keep-me-logged-in cookie, bookmarks and the ULI redirect by
 * posting the bookmarks page's login box and reading its message label. Each Site is a separate
 * session, so the cookie test compares fresh Sites with and without hbLogin. User names are fixed,
 * so a data store that already holds them changes what registration reports.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace SiteTests
{
    public class UserTests
    {
        readonly Site site = new Site();

        string LoginForm(string user, string pwd, string button, bool keep = false)
        {
            // The button's id is both key and value, so FieldName widens it to the full button
            // name and the post says which submit was pressed.
            var values = new Dictionary<string, string> { { "txtUserID", user }, { "txtPwd", pwd }, { button, button } };
            if (keep)
                values["cbCookie"] = "on";
            return site.Post("bookmarks", site.Text("bookmarks"), values);
        }

        static string Message(string page)
        {
            // Pulls the text of the login box's message label out of the returned page.
            return Regex.Match(page, "id=\"ctl00_cpMstr_loginBox_lblnotfound\"[^>]*>([^<]*)<").Groups[1].Value;
        }

        [Fact]
        public void RegisterRefusesShortInputAndAnExistingUser()
        {
            // 'abc' is under six characters. The next two lines register the same id twice, so the
            // second is refused whatever its password.
            Assert.Equal("Minimum of 6 Chars required for both fields", Message(LoginForm("abc", "secret1", "btnNewUser")));
            Assert.Equal("", Message(LoginForm("register1", "secret1", "btnNewUser")));
            Assert.Equal("User ID exists", Message(LoginForm("register1", "secret2", "btnNewUser")));
        }

        [Fact]
        public void LoginRefusesAWrongPasswordAndShowsTheBookmarksOtherwise()
        {
            // The registration's outcome is not checked here; only the logins that follow are.
            LoginForm("login1", "secret1", "btnNewUser");
            string page = LoginForm("login1", "wrongpw", "btnLogin");
            Assert.Equal("Incorrect Login", Message(page));
            Assert.Contains("loginBox_pnlLogin", page);
            page = LoginForm("login1", "secret1", "btnLogin");
            Assert.DoesNotContain("loginBox_pnlLogin", page);
            Assert.Contains("No bookmarks", page);
            // Without the keep box ticked, no hbLogin cookie is set.
            Assert.Null(site.Cookies.GetCookies(new Uri(Site.Url))["hbLogin"]);
        }

        [Fact]
        public void KeepMeLoggedInLogsANewSessionInByTheCookie()
        {
            LoginForm("cookie1", "secret1", "btnNewUser");
            LoginForm("cookie1", "secret1", "btnLogin", true);
            Cookie login = site.Cookies.GetCookies(new Uri(Site.Url))["hbLogin"];
            Assert.NotNull(login);
            var other = new Site();
            // A fresh Site has its own empty cookie jar and sees the login panel.
            Assert.Contains("loginBox_pnlLogin", other.Text("bookmarks"));
            var returning = new Site();
            // Copying only the cookie value into another jar is enough to be logged in.
            returning.Cookies.Add(new Uri(Site.Url), new Cookie("hbLogin", login.Value));
            Assert.Contains("No bookmarks", returning.Text("bookmarks"));
            // a cookie that names no login, on a request without a referrer, logs out
            var stale = new Site();
            stale.Cookies.Add(new Uri(Site.Url), new Cookie("hbLogin", Guid.NewGuid().ToString()));
            var resp = stale.Get("bookmarks");
            // The 302 is read rather than followed, and its target is fetched by hand to show the
            // login panel again.
            Assert.Equal(302, (int)resp.StatusCode);
            Assert.Contains("loginBox_pnlLogin", stale.Text(resp.Headers.Location.OriginalString));
        }

        [Fact]
        public void BookmarksFromTheReaderAndTheDetailPageAreListed()
        {
            Assert.Contains("Login to Bookmark this page", site.Text("101"));
            LoginForm("marker1", "secret1", "btnNewUser");
            LoginForm("marker1", "secret1", "btnLogin");
            // the reader's "Bookmark this page" calls addBookmark(seferid,pagenum), which asks bmUtil.aspx
            string reader = site.Text("pdfpager.aspx?req=102&pgnum=2");
            Assert.Contains("onclick=\"javascript:addBookmark(102,2)\">Bookmark this page</a>", reader);
            Assert.Contains("callServer('bmUtil.aspx?addbookmark=1&seferid='+seferid+'&pagenum='+pagenum+'&comment='", reader);
            Assert.Contains("Bookmark Added", site.Text("bmUtil.aspx?addbookmark=1&seferid=102&pagenum=2&comment=from%20reader"));
            // the detail page's bookmarker adds page 1 the same way
            string detail = site.Text("101");
            Assert.Contains("id=\"ctl00_cpMstr_pnlBookmarker\"", detail);
            // The detail page writes the same call inside an attribute, so its quotes and
            // ampersands are HTML-encoded.
            Assert.Contains("callServer(&#39;bmUtil.aspx?addbookmark=1&amp;seferid=101&amp;pagenum=1&amp;comment=&#39;+escape(", detail);
            Assert.Contains("Bookmark Added", site.Text("bmUtil.aspx?addbookmark=1&seferid=101&pagenum=1&comment=from%20detail"));
            string list = site.Text("bookmarks");
            Assert.Contains("<a href=\"pdfpager.aspx?req=102&amp;pgnum=2\">חובות הלבבות</a>", list);
            Assert.Contains("<td>from reader</td>", list);
            Assert.Contains("<a href=\"pdfpager.aspx?req=101&amp;pgnum=1\">ספר התניא</a>", list);
            Assert.Contains("<td>from detail</td>", list);
            // a bookmark whose sefer is gone is listed without its name
            site.Text("bmUtil.aspx?addbookmark=1&seferid=999&pagenum=1&comment=gone");
            list = site.Text("bookmarks");
            Assert.Contains("<td>gone</td>", list);
            Assert.Contains("<td>from reader</td>", list);
        }

        [Fact]
        public void UliLookupRedirectsThroughTheCatalogueAndFailsWithoutIt()
        {
            var resp = site.Get("uli.aspx?uli=5001");
            Assert.Equal(302, (int)resp.StatusCode);
            // The redirect target must be the catalogue's direct-document URL, with an S segment
            // of digits and doc_number equal to the ULI.
            Assert.Matches("^http://aleph3\\.libnet\\.ac\\.il:80/F/S[0-9]+-[0-9]{5}\\?func=direct&doc_number=5001$", resp.Headers.Location.OriginalString);
            // The process whose id is in ULI_STUB_PID is killed, and the half-second sleep lets it
            // exit. The same lookup then fails and the page echoes the ULI.
            Process.Start("kill", Environment.GetEnvironmentVariable("ULI_STUB_PID")).WaitForExit();
            System.Threading.Thread.Sleep(500);
            string page = site.Text("uli.aspx?uli=5001");
            Assert.Contains("Unable to locate ULI page.", page);
            Assert.Contains("<span id=\"lblULI\">5001</span>", page);
        }
    }
}
