using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.Web;

namespace SiteTests
{
    /// <summary>A browser-like client of the running site: one cookie jar, so one session.</summary>
    public class Site
    {
        /// <summary>The laid-out site folder (its web.config) and the test data folder.</summary>
        public static readonly string SiteDir = Environment.GetEnvironmentVariable("SITE_DIR") ?? "out/site";
        public static readonly string DataDir = Environment.GetEnvironmentVariable("DATA_DIR") ?? "out/data";
        public static readonly string Url = (Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080").TrimEnd('/') + "/";
        public readonly CookieContainer Cookies = new CookieContainer();
        readonly HttpClient client;

        public Site()
        {
            client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = false })
            {
                BaseAddress = new Uri(Url),
                Timeout = TimeSpan.FromMinutes(3)
            };
        }

        public HttpResponseMessage Get(string path, string range = null)
        {
            var req = new HttpRequestMessage(HttpMethod.Get, path);
            if (range != null)
                req.Headers.TryAddWithoutValidation("Range", range);
            // Task.Run: blocking on a task inside xunit's synchronization context can deadlock.
            return Task.Run(() => client.SendAsync(req)).Result;
        }

        public byte[] Bytes(string path)
        {
            return Task.Run(() => Get(path).Content.ReadAsByteArrayAsync()).Result;
        }

        /// <summary>Sets one appSetting of the running site and waits until the site has
        /// restarted with it.</summary>
        public static void SetAppSetting(string key, string value)
        {
            string path = System.IO.Path.Combine(SiteDir, "web.config");
            string config = System.IO.File.ReadAllText(path);
            config = Regex.Replace(config, "key=\"" + Regex.Escape(key) + "\" value=\"[^\"]*\"", "key=\"" + key + "\" value=\"" + value + "\"");
            System.IO.File.WriteAllText(path, config);
            System.Threading.Thread.Sleep(3000);
            new Site().Text("about");
        }

        public string Text(string path)
        {
            return Task.Run(() => Get(path).Content.ReadAsStringAsync()).Result;
        }

        /// <summary>Posts a page's form back with its hidden fields, the given values and the
        /// button named by its name attribute suffix.</summary>
        public string Post(string path, string page, Dictionary<string, string> values)
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value);
            foreach (var kv in values)
                form[FieldName(page, kv.Key)] = kv.Value;
            return Task.Run(async () => await (await client.PostAsync(path, new FormUrlEncodedContent(form))).Content.ReadAsStringAsync()).Result;
        }

        /// <summary>The full name of the form field whose name ends with the given id.</summary>
        public static string FieldName(string page, string id)
        {
            Match m = Regex.Match(page, "name=\"([^\"]*\\$" + Regex.Escape(id) + ")\"");
            return m.Success ? m.Groups[1].Value : id;
        }
    }
}
