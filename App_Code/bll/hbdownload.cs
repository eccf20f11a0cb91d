/*
 * Redirects every download request to the message page and keeps a per-client download tally in
 * application-wide state. DownloadFile sends the caller to message code 19 and returns false,
 * whatever file, speed or sefer id it gets. DownloadCount changes a counter keyed by client
 * address in a Hashtable shared by all requests, and holds the application lock for the whole
 * read-modify-write.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Threading;
using pelrilor.db;

namespace pelrilor.bll
{
    public class hbdownload : IDisposable
    {
        public hbdownload()
        {
        }

        public bool DownloadFile(System.Web.HttpContext httpContext, string filePath, long speed, ref String msg, string seferid)
        {
            httpContext.Response.Redirect("message.aspx?msg=19");
            return false;
        }

        private void incrementTraffic(long p)
        {
        }

        private bool DownloadCount(System.Web.HttpContext httpContext, int p)
        {
            bool retvalue = true;
            try
            {
                // The lock makes the fetch, update and store below one step, so two requests from
                // the same address cannot both read the old count and lose an increment.
                httpContext.Application.Lock();
                Hashtable ctr = (Hashtable)httpContext.Application["downloadcounts"];
                // The first call after startup finds no table and creates one, which is stored
                // back at the end.
                if (ctr == null) {
                    ctr = new Hashtable();
                }
                // Counts are per host address, so clients behind one shared address share a single
                // counter.
                string key = httpContext.Request.UserHostAddress+"dlcount";
                int cnt = 0;
                if (ctr.ContainsKey(key))
                {
                    cnt = (int)ctr[key];
                }
                else {
                    // A new key starts at 0, so with p = 1 it ends at 1, and with p = 0 it is
                    // added and then removed at once.
                    ctr.Add(key, 0);
                }
                cnt = cnt + p;
                // Entries at or below zero are dropped rather than kept. For example, a count of 1
                // with p = -1 gives 0 and the key is removed, so the table holds only addresses
                // with a positive count.
                if (cnt < 1)
                {
                    ctr.Remove(key);
                }
                else {
                    ctr[key] = cnt;
                }
                httpContext.Application["downloadcounts"] = ctr;
            }
            finally
            {
                // Unlocking in finally releases the application lock even when the cast or the
                // table update throws, so other requests are not left blocked.
                httpContext.Application.UnLock();
            }

            // retvalue is never changed, so every normal return is true, and errors reach the
            // caller as exceptions.
            return retvalue;
        }

        public void Dispose()
        {
        }
    }
}
