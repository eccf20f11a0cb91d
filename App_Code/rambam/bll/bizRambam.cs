/*
 * Serves Rambam navigation and lookups. The static constructor loads number and name tables from
 * rambamMDB once. Hilchos, Perokim and Halochos turn database name lists into SortedLists keyed by
 * number and cache each one in HttpRuntime.Cache. getHalochaByParam uses the same tables in
 * reverse to turn numeric parameters back into names before querying. View counting and the rate
 * check go through statUtil.
 */
using System;

using System.Data.SQLite;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using pelrilor.rambam.db;
using dtSearch.Engine;
using pelrilor.bll;

namespace pelrilor.rambam.bll
{
    public static class bizRambam
    {
        /// <summary>
        /// A single instance is shared by every call in the process.
        /// </summary>
        private static rambamMDB _db = new rambamMDB();
        private static readonly List<string> _seforim;
        /// <summary>
        /// These tables are set once by the static constructor. If loading fails they keep 0 or
        /// null.
        /// </summary>
        public static int maxRambam = 0;
        public static SortedList htHilchos;
        public static SortedList htNumbers;
        public static SortedList Seforim;
        public static string RambamConnString;
        public static SortedList allBios = null;

        /// <summary>
        /// Seforim is built from these 14 names in this order, keyed 1 to 14.
        /// </summary>
        static bizRambam()
        {
            _seforim = new List<string>(new string[] {"המדע","אהבה","זמנים","נשים","קדושה","הפלאה","זרעים",
                                        "עבודה","הקרבנות","טהרה","נזיקין","קנין","משפטים","שופטים"});

            
            // Any load failure is logged and swallowed, so the type still initialises with
            // whatever was set before the failure.
            try
            {
                maxRambam = _db.getMaxRambam();
                htHilchos = _db.allHilchos();
                htNumbers = _db.allNumbers();
                Seforim = getSeforim();
                allBios = _db.getBioIDs();
            }
            catch (Exception ex)
            {
                bizObject.logErrs(ex.Message);
            }
        }

        public static void incrementView(string ip,string rid,string mfid, string refer)
        {
            using (pelrilor.statsUtils.statUtil u = new pelrilor.statsUtils.statUtil())
            {
                u.IncrementRambamView(ip, rid, mfid,refer);
            }
        }
        public static bool tooManyViews(string ip)
        {
            // Search bots are never reported as having too many views.
            if (pelrilor.bll.ddosMgr.isSearchBot(HttpContext.Current))
                return false;

            using (pelrilor.statsUtils.statUtil u = new pelrilor.statsUtils.statUtil())
            {
                return u.tooManyTextViews(ip); 
            }
        }

        /// <summary>
        /// The key is the 1-based position in _seforim, so the third name gets key 3.
        /// </summary>
        private static SortedList getSeforim()
        {

            SortedList sl = new SortedList();
            int x = 1;
            foreach (string s in _seforim)
            {
                sl.Add(x++, s);
            }

            return sl;
        }
         public static SortedList Hilchos(string seferName)
        {
            if (seferName==null)
                return null;
            // Entries stay until the runtime cache drops them. The key is the bare sefer name.
            if (System.Web.HttpRuntime.Cache[seferName] != null)
                return (SortedList)System.Web.HttpRuntime.Cache[seferName];

            List<string> l = _db.getHilchosList(seferName);

            SortedList sl = new SortedList();
            foreach (string s in l)
            {
                // htHilchos maps a name to its number. Keying by that number sorts the list
                // numerically, and SortedList.Add throws if two names share a number.
                sl.Add(int.Parse(htHilchos[s].ToString()), s);
            }

            //cache it
            System.Web.HttpRuntime.Cache[seferName] = sl;
            return sl;
        }

        public static SortedList Perokim(string hilchos)
        {
            if (hilchos == null)
                return null;

            if (System.Web.HttpRuntime.Cache[hilchos] != null)
                return (SortedList)System.Web.HttpRuntime.Cache[hilchos];

            List<string> l = _db.getPerokimList(hilchos);

            SortedList sl = new SortedList();
            foreach (string s in l)
            {
                // htNumbers maps a name to its number, and that number becomes the sort key.
                sl.Add(int.Parse(htNumbers[s].ToString()), s);
            }
            //cache it            
            System.Web.HttpRuntime.Cache[hilchos] = sl;
            return sl;
        }
    
        public static SortedList Halochos(string hilchos,string perek)
        {
            if (hilchos == null || perek == null)
                return null;

            // The cache key is hilchos and perek joined with no separator.
            if (System.Web.HttpRuntime.Cache[hilchos +perek] != null)
                return (SortedList)System.Web.HttpRuntime.Cache[hilchos+perek];


            List<string> l = _db.getHalochaList(hilchos,perek);

            SortedList sl = new SortedList();
            foreach (string s in l)
            {
                sl.Add(int.Parse(htNumbers[s].ToString()), s);
            }
            //cache it            
            System.Web.HttpRuntime.Cache[hilchos+perek] = sl;
            return sl;
        }

        public static halocha getHalochaByParam(string sefer, string hilchos, string perek, string hlch)
        {
            //correct index for sefer if it is numeric
            if (sefer == null)
                return null;
            try
            {
                // A numeric sefer is a 1-based index, so "3" reads GetByIndex(2), the third name.
                if (bizObject.IsNumeric(sefer))
                    sefer = Seforim.GetByIndex(int.Parse(sefer) - 1).ToString();
                

                // Reverse lookup: finds the key whose value equals the string. If nothing matches,
                // IndexOfValue gives -1 and GetKey throws, so the catch returns null. A
                // non-numeric hilchos is ignored and the sefer's first hilchos is used instead.
                if (bizObject.IsNumeric(hilchos))
                    hilchos = htHilchos.GetKey(htHilchos.IndexOfValue(hilchos)).ToString();

                else
                    hilchos = getFirstHilchos(sefer);

                // A non-numeric perek or hlch falls back to the fixed value "א".
                if (bizObject.IsNumeric(perek))
                    perek = htNumbers.GetKey(htNumbers.IndexOfValue(perek)).ToString();

                else
                    perek = "א";

                if (bizObject.IsNumeric(hlch))
                    hlch = htNumbers.GetKey(htNumbers.IndexOfValue(hlch)).ToString();

                else
                    hlch = "א";

                return _db.getRambamByParams(sefer, hilchos, perek, hlch);
            }
            catch { return null; }
        }
        
        /// <summary>
        /// perek and halocha arrive as names and are turned into their numbers through htNumbers
        /// before the query. hilchos is passed on unchanged.
        /// </summary>
        public static string getEngShiur(string hilchos, string perek, string halocha)
        {
            perek = htNumbers[perek].ToString();
            halocha = htNumbers[halocha].ToString();
            return _db.getEngshiurLink(hilchos, perek, halocha);
        }
        public static string getBio(object bid)
        {
            string bio = _db.getBio(bid);
            // A null or empty bio is replaced by fixed text, so callers never receive null.
            if (bio == null || bio == "")
                bio = "Bio not found";
            return bio;
        }
        private static string getFirstHilchos(string sefer)
        {
            SortedList hilchosList = bizRambam.Hilchos(sefer);
            // Takes the first value in key order, that is, the hilchos with the lowest number.
            return hilchosList.GetValueList()[0].ToString();
        }


        #region find by id
        public static halocha getRmbmAndPrshByID(string mfid,string rid)
        {
            // Returns null only when both ids are non-numeric. A single numeric id is enough to
            // run the query.
            if (!bizObject.IsNumeric(mfid) && !bizObject.IsNumeric(rid))
            {
                return null;
            }
            else
            { return _db.getRambamByPeirushID(mfid, rid); }
        }
        

        public static halocha getRambamByID(string rid)
        {
            if (!bizObject.IsNumeric(rid))
            {
                return null;
            }
            return _db.getRambamByID(rid);
        }

        public static string getPrshByID(string id)
        {
            if (!bizObject.IsNumeric(id))
            {
                return null;
            }
            return _db.getPeirushByID(id);
            
        }
        #endregion

    }


}
