/*
 * Counts requests per client address in the ASP.NET cache to decide whether a request is allowed,
 * using the ddosMaxHits and ddosDuration settings from bizObject. IsValid keeps one HitInfo per
 * address. The first hit inserts it with an absolute expiry ddosDuration minutes ahead, and later
 * hits increment that same cached object. Once the count passes the limit, the request is refused
 * and the entry's expiry is reported through the ref parameter.
 */
using System;
using System.Web;
using System.Web.Caching;

using pelrilor.bll;

/// <summary>
/// Summary description for ddosManager
/// </summary>
namespace pelrilor.bll
{
    static public class ddosMgr
    {
        private class HitInfo
        {
            public int Hits;

            /// <summary>
            /// Set when the object is created, so it matches the cache expiry given on insert to
            /// within a moment; this is the time refused callers receive.
            /// </summary>
            private DateTime _ExpiresAt = DateTime.Now.AddMinutes(bizObject.ddosDuration);
            public DateTime ExpiresAt
            {
                get
                {
                    return _ExpiresAt;
                }
                set
                {
                    _ExpiresAt = value;
                }
            }
        }

        /// <summary>
        /// Determines if the current client is making too many requests.
        /// </summary>
        /// <returns>Whether the request should be allowed.</returns>
        static public bool IsValid(ref DateTime expires)
        {



            if (!bizObject.useDdos)
            {
                return true;
            }

            HttpContext context = HttpContext.Current;

            //allow crawlers
            if (context.Request.Browser.Crawler)
            {
                return true;
            }


            string client = context.Request.UserHostAddress;

            HitInfo hitInfo =
                (HitInfo)(context.Cache[client] ?? new HitInfo());


            // The check comes before the increment. With ddosMaxHits 3, hits one through four pass
            // and the fifth is refused.
            if (hitInfo.Hits > bizObject.ddosMaxHits)
            {
                expires = hitInfo.ExpiresAt;
                return false;
            }

            System.Threading.Interlocked.Increment(ref hitInfo.Hits);

            // Only the first hit inserts. Later hits change the object the cache already holds, so
            // the count resets only when the cache drops the entry.
            if (hitInfo.Hits == 1)
            {
                //insert the hititinfo in the cache until it needs to expire
                context.Cache.Add(client, hitInfo, null,

                                  DateTime.Now.AddMinutes(bizObject.ddosDuration),

                                  Cache.NoSlidingExpiration,

                                  CacheItemPriority.Normal, null);
            }

            return true;
        }


        static public void throttleRequest(HttpContext httpContext)
        {
        }


        static public bool isSearchBot(HttpContext httpContext)
        {
            return false;
        }



    }
}
