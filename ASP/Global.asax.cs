/*
 * Handles application-wide ASP.NET events: it logs unhandled errors, sets up session state through
 * bizObject, gives output caching a host-based key, and routes every incoming request in
 * Application_BeginRequest. Routing lowercases the URL, strips the scheme and a trailing slash,
 * splits it on '/' and matches the last segment against fixed page names, campaign codes,
 * thumbnail and PDF page-feed patterns, numeric IDs and category names. A match is handled by an
 * internal path rewrite, a server transfer, a redirect or 301 header, or a JPEG written straight
 * to the response. Static-asset requests leave before any of this routing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;

namespace ASP
{
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class global_asax : System.Web.HttpApplication
    {

        #region Application Event Handlers

        private void Application_OnStart(Object sender, EventArgs e)
        {
            // Fires when the application is started
        }

        /// <summary>
        /// When a cached page varies by the custom string "domain", each host name gets its own
        /// cache entry; any other argument returns the empty string, so every request shares one
        /// entry for it.
        /// </summary>
        public override string GetVaryByCustomString(HttpContext context, string arg)
        {
            if (arg == "domain")
            {
                return context.Request.Url.Host;
            }
            return string.Empty;
        }

        private void Application_Error(Object sender, EventArgs e)
        {
            // Anything thrown while building or writing the log message is swallowed, so the error
            // handler itself never throws.
            try
            {
                Exception baseex = Server.GetLastError().GetBaseException();
                // The log line joins the inner exception, message and stack trace of the innermost
                // exception, then the original and the parsed request URL, each separated by " -
                // ".
                string err = baseex.InnerException + " - " + baseex.Message + " - " + baseex.StackTrace;
                err = err + " - " + Request.Url.OriginalString;
                err = err + " - " + Request.Url.ToString();
                bizObject.logErrs(err);
            }
            catch
            {
            }
        }

        private void Session_Start(Object sender, EventArgs e)
        {
            // Session state is set up through bizObject before the optional bookmark cookie check
            // below.
            bizObject.newSession();

            // Fires when the session is started

            if (bizObject.UseBookmarks)
            {
                pelrilor.user.bll.bizUser.checkCookie();
            }

        }

        private void Session_End(Object sender, EventArgs e)
        {
            // Fires when the session ends
        }

        #endregion
        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            // The URL is lowercased once here, so all later host, page-name and extension
            // comparisons ignore case, and query values built from it are lowercase too.
            string app = Request.Url.ToString().ToLower();
            if (app.Contains("data0122"))
            {
                // Any URL containing this token is sent to the bare host root; Redirect ends the
                // request, so the return is not reached.
                Response.Redirect("http://" + Request.Url.Host);
                return;
            }

            if (app.Substring(0, 7) == "http://")
            {
                app = app.Substring(7, app.Length - 7);
            }
            else if (app.StartsWith("https://"))
            {
                app = app.Substring(8);
            }

            if (app.Substring(app.Length - 1, 1) == "/")
            {
                app = app.Substring(0, app.Length - 1);
            }

            if (app.Contains("javascript"))
            {
                // Response.Redirect ends the request here, so nothing below runs for such URLs.
                Response.Redirect("http://example.com");
            }

            // A bare host request for either site domain is rewritten to the home page; processing
            // continues, but a lone host segment matches none of the later rules.
            if (app == "www.aldero.org/" 
                        || app == "www.aldero.org" 
                        || app == "aldero.org" 
                        || app == "aldero.org/")
            {                
                System.Web.HttpContext.Current.RewritePath("~/home.aspx");
            }

            if (app == "www.mimevia.com/" 
                        || app == "www.mimevia.com" 
                        || app == "mimevia.com" 
                        || app == "mimevia.com/")
            {
                System.Web.HttpContext.Current.RewritePath("~/home.aspx");
            }

            char[] parts = { '/' };
            // For example, "host/beta/123" splits into ["host","beta","123"]; the element count is
            // the path depth used by the numeric-ID rule.
            string[] alist = app.Split(parts);

            // The full URL was split, so any query string stays in this segment, e.g.
            // "details.aspx?hbid=5".
            string lastParam = alist[alist.Length - 1].ToLower();

            // These are substring tests, so a segment such as "page.json" also counts as ".js" and
            // skips routing.
            if (lastParam.Contains(".css") 
                        || lastParam.Contains(".axd") 
                        || lastParam.Contains(".gif") 
                        || lastParam.Contains(".html") 
                        || lastParam.Contains(".js")) 
            { 
                return; 
            }

            checkDDOS();

            // Page names are matched on the last segment only, so "host/a/browse" also maps to
            // browse.aspx.
            if (lastParam == "home")
            {
                System.Web.HttpContext.Current.RewritePath("~/home.aspx");
            }
            else if (lastParam == "browse")
            {
                System.Web.HttpContext.Current.RewritePath("~/browse.aspx");
            }
            else if (lastParam == "shas")
            {
                System.Web.HttpContext.Current.RewritePath("~/shas.aspx");
            }
            else if (lastParam == "advanced")
            {
                System.Web.HttpContext.Current.RewritePath("~/advanced.aspx");
            }
            else if (lastParam == "rambam")
            {
                System.Web.HttpContext.Current.RewritePath("~/rambam.aspx");
            }
            else if (lastParam == "about")
            {
                System.Web.HttpContext.Current.RewritePath("~/about.aspx");
            }
            else if (lastParam == "bookmarks")
            {
                System.Web.HttpContext.Current.RewritePath("~/bookmarks.aspx");
            }
            else if (lastParam == "favicon.ico" 
                        && Request.Url.Host.ToLower().Contains("chabad"))
            {
                System.Web.HttpContext.Current.RewritePath("~/faviconclb.ico");
            }
            else if (lastParam == "robots.txt" 
                        && app.Contains("mimevia.com"))
            {
                System.Web.HttpContext.Current.RewritePath("~/robotsclbo.txt");
            }
            else if (isAdwords(ref lastParam))
            {
                // After isAdwords trims it, the first six characters become searchField and
                // everything from index 7 the searchTerm, with index 6 skipped: "usp003-torah"
                // gives searchField=usp003 and searchTerm=torah. Server.Transfer runs adwords.aspx
                // inside the same request.
                Server.Transfer( "~/adwords.aspx?searchField=" + lastParam.Substring(0, 6) + "&searchTerm=" + lastParam.Substring(7, lastParam.Length - 7));
            }
            else
            {
                pelrilor.bll.sefer seferExp = null;


                #region REWRITE
                // "host/thumbs/1234_5.jpg" gives pidpage "1234_5" at full size; the thumbsmall
                // folder asks for the small image. The length test keeps something left after
                // ".jpg" is removed.
                if ((app.Contains("thumbs/") || app.Contains("thumbsmall/")) && lastParam.Contains(".jpg") && lastParam.Length > 4)
                {
                    bool small = app.Contains("thumbsmall/");

                    string pidpage = lastParam.Substring(0, lastParam.Length - 4);
                    string path = bizObject.getThumbnailPath(pidpage, small);
                    if (path != "")
                    {
                        serveImage(path);
                        return;
                    }
                    else
                    {
                        // An empty path means no thumbnail; only the status is set and the
                        // pipeline carries on.
                        Response.Status = "404 Not Found";
                    }
                }
                else if ((app.Contains("/pagefeed/") || app.Contains("pdfpagefeed")) 
                            && lastParam.Contains("_") 
                            && lastParam.Contains(".pdf"))
                {

                    string redirect = "";

                    // The pattern is unanchored and its '.' is unescaped, so it matches anywhere
                    // in the segment.
                    System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("aldero_org_[0-9]*_[0-9]*.pdf");


                    System.Text.RegularExpressions.Match match = reg.Match(lastParam);
                    if (match.Length == 0)
                    {
                        Response.Status = "404 Not Found";
                        Response.Write("Not found");
                        CompleteRequest();
                        return;
                    }

                    redirect = "pdfpagefeed.aspx";
                    string rev = "";
                    // Once the fixed prefix is removed, "77_12.pdf" gives indofpage 2 and indofdot
                    // 5, so the rewrite is "~/pdfpagefeed.aspx?req=77&pgnum=12".
                    string lastParamDollar = lastParam.Replace("aldero_org_", "");
                    int indofpage = lastParamDollar.IndexOf("_");
                    int indofdot = lastParamDollar.IndexOf(".");
                    rev = "~/" + redirect + "?req=" + lastParamDollar.Substring(0, indofpage) + "&pgnum=" + lastParamDollar.Substring(indofpage + 1, indofdot - indofpage - 1);
                    checkDDOS2();

                    System.Web.HttpContext.Current.RewritePath(rev);

                    return;
                }


                else
                    if (bizObject.IsNumeric(lastParam))
                    {
                        // A numeric segment is a detail-page ID only one level deep ("host/123")
                        // or under "beta" or "hbsite" ("host/beta/123").
                        if (alist.Length == 2 || (alist.Length == 3 && alist[1] == "beta") || (alist.Length == 3 && alist[1] == "hbsite"))
                        {
                            app = "~/detail.aspx?req=" + lastParam;
                            System.Web.HttpContext.Current.RewritePath(app);
                        }
                    }
                    else
                        if (!lastParam.Contains("."))
                        {
                            // Dot-free segments that pass bizObject's check are treated as browse
                            // keys.
                            if (bizObject.goodRequestParam(lastParam))
                            {
                                app = "~/browse.aspx?req=" + lastParam;
                                System.Web.HttpContext.Current.RewritePath(app);
                            }
                        }
                        else
                            if (app.Contains("/root/data/pdfs/") && lastParam.Substring(lastParam.Length - 4, 4) == ".pdf")
                            {
                                // The folder above the PDF is the category; a found book gets a
                                // 301 to "<app root>/<seferID>", and CompleteRequest skips the
                                // remaining pipeline events.
                                string catname = alist[alist.Length - 2];
                                seferExp = bizObject.getSeferByName(lastParam, catname);
                                if (seferExp != null)
                                {
                                    Response.Status = "301 Moved Permanently";
                                    string rr = Request.ApplicationPath.TrimEnd('/') + "/" + seferExp.seferID;
                                    Response.AddHeader("Location", rr);
                                    CompleteRequest();
                                }
                                else
                                {
                                    Response.Redirect("unavailable.aspx");
                                }
                            }
                            else if (app.Contains("mimevia.com") && app.Contains("index.aspx"))
                            {
                                // The status and Location header are set, but the request is not
                                // ended here.
                                Response.Status = "301 Moved Permanently";
                                string rr = "http://mimevia.com/";
                                Response.AddHeader("Location", rr);
                            }
                            else if (app.Contains("mimevia.com"))
                            {
                                // The ID is everything after "hbid=" in the URL;
                                // "...details.aspx?hbid=42" redirects to the site root plus "42",
                                // and a non-numeric ID redirects to the root alone.
                                if (lastParam.Contains("raredetails.aspx?hbid=") || lastParam.Contains("details.aspx?hbid="))
                                {
                                    try
                                    {
                                        string rr = "http://mimevia.com/";
                                        int ind = app.IndexOf("hbid=");
                                        if (ind > 0)
                                        {
                                            string id = app.Substring(ind + 5, app.Length - ind - 5);
                                            bizObject.logErrs("redirecting mimevia: " + (Request.UrlReferrer != null ? Request.UrlReferrer.AbsolutePath : ""));
                                            if (bizObject.IsNumeric(id))
                                            {
                                                rr += id;
                                            }
                                        }

                                        Response.Status = "301 Moved Permanently";
                                        Response.AddHeader("Location", rr);
                                    }
                                    catch
                                    {
                                    }

                                }
                            }

                if (app.Contains("rambam.aspx") || app.Contains("shas.aspx"))
                {
                    checkDDOS2();
                }
                #endregion
            }

        }

        private void checkDDOS()
        {
        }

        private void checkDDOS2()
        {
        }

        private bool isAdwords(ref string lparm)
        {
            // The first six characters must appear in the tilde-separated code list and the
            // segment needs at least nine characters; returning false leaves lparm unchanged.
            if (lparm.Length < 9 || !"usp001~usp002~usp003~usp004~usp005~usp006~usp007~".Contains(lparm.Substring(0, 6)))
            {
                return false;
            }

            bool re = false;

            string s = lparm;
            // A click-tracking "?gclid=" parameter and all after it are cut off:
            // "usp002_abc?gclid=x" becomes "usp002_abc".
            if (s.Contains("?gclid="))
            {
                s = s.Substring(0, s.IndexOf("?gclid"));
            }

            // Only a trimmed value longer than eight characters, which leaves a search term from
            // index 7, is written back through the ref parameter and counted as a match.
            if (s.Length > 8)
            {
                lparm = s;
                try
                {
                    if (Request.UrlReferrer != null)
                    {
                        bizObject.logErrs("adword: " + Request.UrlReferrer.ToString());
                    }
                }
                catch
                {
                }
                re = true;
            }


            return re;
        }

        /// <summary>
        /// Sends the file as a JPEG with an Expires header one month ahead in RFC 1123 form;
        /// TransmitFile streams the file without buffering it, and CompleteRequest keeps any page
        /// handler from running. Failures are swallowed.
        /// </summary>
        private void serveImage(string path)
        {
            try
            {
                Response.ContentType = "image/jpeg";
                Response.AddHeader("Expires", DateTime.UtcNow.AddMonths(1).ToString("R"));
                Response.TransmitFile(path);
                CompleteRequest();
            }
            catch{}
        }

        private void doPagerRedirect(string url, string lastparam)
        {
            url = url.Replace(lastparam, "");
            url = url.Replace("pagefeed/", "pdfpager.aspx?req=");

            lastparam = lastparam.Replace(".pdf", "");
            lastparam = lastparam.Replace("aldero_org_", "");
            lastparam = lastparam.Replace("_", "&pgnum=");

            url = "http://" + url + lastparam;
            bizObject.logErrs("Google referer REDIRECT: " + url);
            Response.Redirect(url);
        }

    }
}
