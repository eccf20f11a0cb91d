/*
 * Loads and serves catalogue data about seforim. init fills three static collections once per
 * call, under the application lock: the small-number table, the mesechta list and the shas
 * volumes. The search and lookup methods build SQL text against the sefer table and turn each
 * returned row into a sefer through GetSeferfromDR. The daf yomi list is cached separately and
 * rebuilt by date when asked for, while referring lists are read fresh on every call. Caller text
 * is checked with bizObject.hasInjection or IsNumeric, or has quote characters stripped or
 * doubled, before it is placed into the SQL string.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections;
using System.Collections.Generic;
using pelrilor.bll;

using pelrilor.db;
using System.Web;
using System.Web.UI.WebControls;
using static pelrilor.shas.bizShas;


namespace pelrilor.cache
{
    public static class seforimCache
    {
        /// <summary>
        /// Keys are the first column of the numbers table minus 5000, and values are its second
        /// column. Only fillCache writes to it.
        /// </summary>
        private static Hashtable _smallnumbers = new Hashtable ();
        /// <summary>
        /// fillCache appends one entry per row of the mesechtas table and never clears the list
        /// first.
        /// </summary>
        private static List<mesechta> _mesechtas = new List<mesechta>();
        /// <summary>
        /// dafyomiList replaces this whole list with a new one and never edits it in place.
        /// </summary>
        private static List<dafyomi> _dafyomis = new List<dafyomi>();


        /// <summary>
        /// getShas appends one partial sefer per shas row. Only the name, page count, id, file name
        /// and folder are set.
        /// </summary>
        private static List<sefer> _shasVols = new List<sefer>();

        /// <summary>
        /// Scans the volumes in load order and returns the first whose seferID equals the string
        /// exactly. It returns null when nothing matches or when init has not run yet.
        /// </summary>
        public static sefer GetShasVol(string seferid)
        {
            sefer rez = null;
            foreach (sefer s in _shasVols)
            {
                if (s.seferID == seferid)
                {
                    rez = s;
                    break;
                }
            } 
            return rez;
        }
        /// <summary>
        /// Must run while HttpContext.Current is set, because fillCache locks the application state
        /// through it.
        /// </summary>
        public static void init()
        {
            fillCache();
        }





        public static sefer getSeferByID(string rowid)
        {

            // A non-numeric id returns null before any query runs, since the id is concatenated
            // straight into the SQL.
            if (!bizObject.IsNumeric(rowid))
                return null;

            // Only rows with goodfile '1' are found. getSingleSeferFromSQL returns null when no
            // such row exists.
            string gsql = "select * from sefer where seferid=" + rowid + " and goodfile='1'";
            return getSingleSeferFromSQL(gsql);
            }



        public static sefer getSeferByName(string filename, string subfolder)
        {
            // Folder and file name are checked as one joined string, and single quotes in each are
            // then doubled inside the SQL literals.
            if (bizObject.hasInjection(subfolder+filename))
                return null;

            using (dbSQL2 db = new dbSQL2())
            {
                using (DataTable dt = db.getTable("select * from sefer where subfolder='" + subfolder.Replace("'", "''") + "' and fname='" + filename.Replace("'", "''") + "'"))
                {
                    // Only the first matching row is used, mapped with all fields.
                    if (dt.Rows.Count > 0)
                        return GetSeferfromDR(dt.Rows[0],true);
                    else
                        return null;
                }
            }

        }
        public static bool fillSeferDetails(sefer sf,bool allFields)
        {
            // Rambam entries are not looked up in the sefer table. The method reports success
            // without touching sf.
            if (sf.IsRambam)
                return true;

             

            using (dbSQL2 db = new dbSQL2())
            {
                // Matches on subfolder and file name. When no row matches, the method returns
                // false and leaves sf exactly as it was.
                using (DataTable dt = db.getTable("select * from sefer where subfolder='" + sf.subfolder.Replace("'", "''") + "' and fname='" + sf.filename.Replace("'", "''") + "'"))
                {
                    if (dt.Rows.Count > 0)
                    {
                        // GetSeferfromDR reads every column whatever allFields is, so here the
                        // flag only decides which fields are copied back below.
                        sefer newsf = GetSeferfromDR(dt.Rows[0],allFields);
                        
                        
                        sf.authfullname = newsf.authfullname;
                        sf.pubdate = newsf.pubdate;
                        sf.pubplace = newsf.pubplace;
                        // seferID is overwritten from the row, so a sefer found only by folder and
                        // name gets its database id.
                        sf.seferID = newsf.seferID;
                        sf.sefername = newsf.sefername;
                        sf.EngAuth = newsf.EngAuth;
                        sf.EngDate = newsf.EngDate;
                        sf.EngPlace = newsf.EngPlace;
                        sf.EngTitle = newsf.EngTitle;
                        if (allFields)
                        {
                            sf.categories = newsf.categories;
                            sf.description1 = newsf.description1;
                            sf.externalUrl = newsf.externalUrl;
                            sf.numpages = newsf.numpages;
                            sf.sfsize = newsf.sfsize;
                            sf.Source = newsf.Source;
                            sf.LibDesc = newsf.LibDesc;
                            sf.OCLC = newsf.OCLC;
                            sf.ULI = newsf.ULI;
                        }
                        return true;
                    }
                    else
                        return false;
                }
            }
    
        }

        public static List<sefer> browseSeforim(string title)
        {
            if (bizObject.hasInjection(title))
                return null;
   
            // A title longer than one character is a tilde-separated folder list, so "a~b" becomes
            // subfolder in ('a','b'). A one-character title goes to the else branch and matches
            // names starting with it. An empty title also lands there and matches every name.
            string criteria = "";
            //if this is a "multi" browse (from the three columns display)
            if (title.Length > 1)
            {
                title = title.Replace("'", "''");
                title = title.Replace("~", "','");

                criteria = "subfolder in ('" + title + "')";
            }
            else  //if not it is a single browse (from alpha list)
            {
                criteria = "sefername like '" + title.Replace("/'", "/'/'") + "%' ";
            }
            return getSeforimList("select * from sefer where " + criteria);
        }


        public static List<sefer> getSeforim(string title, string auth, string desc, List<string> subfolders)
        {
      
            // Null, rather than an empty list, is returned both for rejected input and for an
            // empty folder list.
            if (bizObject.hasInjection(title + auth + desc))
                return null;
            if (subfolders.Count == 0)
            {
                //have to cause a "-> Zero results" message
                return null;
            }
            // Each non-null term loses single quotes, double quotes and '[', has '-' turned into a
            // space, and is matched anywhere in its column. For example, title "Beis-Yosef" gives
            // searchtitle like '%Beis Yosef%'.
            string criteria = "";
            {
                if (title != null)
                {
                    title = title.Replace("'", "");
                    title = title.Replace("-", " ");
                    title = title.Replace("[", "");
                    title = title.Replace("\"", "").Trim();
                    criteria += " searchtitle like '%" + title + "%' ";
                }
                if (auth != null)
                {
                    auth = auth.Replace("'", "");
                    auth = auth.Replace("-", " ");
                    auth = auth.Replace("[", "");
                    auth = auth.Replace("\"", "").Trim();
                    criteria = criteria + "and searchauth like '%" + auth + "%' ";
                }
                if (desc != null)
                {
                    desc = desc.Replace("'", "");
                    desc = desc.Replace("-", " ");
                    desc = desc.Replace("[", "");
                    desc = desc.Replace("\"", "").Trim();
                    criteria = criteria + "and (categories like '%" + desc + "%' or "
                                            + "description1 like '%" + desc + "%' or "
                                            + "libdesc like '%" + desc + "%') ";
                }
            }
            criteria = criteria + "and subfolder in (" + subfolderList(subfolders) + ")";
            // criteria starts with "and" only when title is null, and then its first four
            // characters "and " are dropped. With auth "x" and no title, "and searchauth like
            // '%x%' and subfolder in (...)" becomes "searchauth like '%x%' and subfolder in
            // (...)". When a title is present the text begins with a space, so the check fails and
            // nothing is cut.
            if (criteria.Substring(0, 3) == "and")
                criteria = criteria.Substring(4, criteria.Length-4);

            criteria = "select * from sefer where " + criteria;
            return getSeforimList(criteria);
        }

        /// <summary>
        /// This method and the six below differ only in the column searched. The column name is a
        /// constant here, and only req comes from the caller.
        /// </summary>
        internal static List<sefer> getByEngTitle(string req)
        {
            return searchSeforimByField("engtitle", req);
          }

        internal static List<sefer> getByHebTitle(string req)
        {
            return searchSeforimByField("sefername", req);
        }

        internal static List<sefer> getByEngAuth(string req)
        {
            return searchSeforimByField("engauth", req);
        }
        internal static List<sefer> getByHebAuth(string req)
        {
            return searchSeforimByField("authfullname", req);
        }
        internal static List<sefer> getByEngPlace(string req)
        {
            return searchSeforimByField("engplace", req);
        }
        internal static List<sefer> getByHebPlace(string req)
        {
            return searchSeforimByField("pubplace", req);
        }
        internal static List<sefer> getByHebDate(string req)
        {
            return searchSeforimByField("pubdate", req);
        }


        /// <summary>
        /// Returns the cached table itself, so any change a caller makes alters the shared cache.
        /// </summary>
        internal static Hashtable smallNumbers()
        {
            return _smallnumbers;
          }
        /// <summary>
        /// Returns the cached list itself, not a new list.
        /// </summary>
        internal static List<mesechta> mesechtas()
        {
            return _mesechtas;
          }
        /// <summary>
        /// Reloaded when the cache is empty or was filled on a different calendar day, so the
        /// daily-page marker moves at midnight. The list is refilled as a new one and then swapped
        /// in, so concurrent requests never see it half filled.
        /// </summary>
        internal static List<dafyomi> dafyomiList()
        {
            // The first entry's cachedDate stands for the whole list, since every entry is stamped
            // with the same day when the list is built.
            if (_dafyomis.Count==0 || (_dafyomis[0].cachedDate != DateTime.Now.ToShortDateString()))
            {
                List<dafyomi> fresh = new List<dafyomi>();
                using (dbSQL2 db = new dbSQL2())
                {
                     using (DataTable dt = db.getDafYomi())
                    {
                        foreach (System.Data.DataRow r in dt.Rows)
                        {
                            dafyomi d = new dafyomi();
                            // Columns are read by position: 0 mesechta id, 1 daf, 2 date, 3
                            // description.
                            d.MesechtaID = int.Parse(r[0].ToString());
                            d.Daf = r[1].ToString();
                            d.dfDate = r[2].ToString();
                            // dfDate must parse as a date. If it does not, the exception leaves
                            // the old list in place because the swap below never runs.
                            if (DateTime.Parse(d.dfDate) == DateTime.Today)
                            {
                                d.Description = r[3].ToString() + " ***";
                                d.isTodays = true;
                            }
                            else
                            {
                                d.Description = r[3].ToString();
                            }
                            d.cachedDate = DateTime.Now.ToShortDateString();
                            fresh.Add(d);
                        }
                    }
                }
                _dafyomis = fresh;
            }
            return _dafyomis;
        }

        /// <summary>
        /// Read from the database on every call with no caching. Only columns 0, 1 and 3 are used,
        /// and column 1 must parse as an int.
        /// </summary>
        internal static List<referring> referringList(int mnum, string daf)
        {
            List<referring> l = new List<referring>();
            using (dbSQL2 db = new dbSQL2())
            {
                
                using (DataTable dt = db.getReferring(mnum, daf))
                {
                    foreach (System.Data.DataRow r in dt.Rows)
                    {
                        referring f = new referring();
                        f.seferID = r[0].ToString();
                        f.seferName = r[3].ToString();
                        f.startPage = int.Parse(r[1].ToString());
                        l.Add(f);
                    }
                }
            }
            return l;
        }



        /// <summary>
        /// Keeps only the numeric comma-separated parts. For example, "12, ab,7" becomes "12,7,"
        /// and the loop below trims it to "12,7". There is no order by, so the results need not
        /// follow the order of the ids.
        /// </summary>
        internal static List<sefer> getFilled(string ids)
        {
            string numericIds = "";
            foreach (string part in ids.Split(','))
            {
                if (bizObject.IsNumeric(part.Trim()))
                    numericIds = numericIds + part.Trim() + ",";
            }
            ids = numericIds;
            while (ids.EndsWith(","))
            {
                ids = ids.Substring(0, ids.Length-1);
            }
            string sql = "select * from sefer where seferid in (" + ids + ")";
            return getSeforimList(sql);
        }
        #region private fns

        private static void fillCache()
        {
            // Other requests that lock the application state wait here until all three loads
            // finish.
            HttpContext.Current.Application.Lock();
            using (dbSQL2 db = new dbSQL2())
            {
                using (System.Data.DataTable dt = db.getNumbers())
                {
                    foreach (System.Data.DataRow dr in dt.Rows)
                    {
                        int x = int.Parse(dr[0].ToString());
                        // A stored 5007 becomes key 7. If two rows give the same key, the first
                        // row wins and the later one is skipped.
                        x = x - 5000;
                        if (!_smallnumbers.ContainsKey(x))
                            _smallnumbers.Add(x, dr[1].ToString());
                    }

                    // The mesechtas are read on the same connection while the numbers table is
                    // still open.
                    using (System.Data.DataTable dt2 = db.getMesechtas())
                    { buildMesechtaList(dt2); }
                }
                getShas(db);
            }
            HttpContext.Current.Application.UnLock();     

        }
        /// <summary>
        /// Null columns become "" or 0 through bizObject.isnull. The page count comes from the
        /// maxdaf column.
        /// </summary>
        private static void getShas(dbSQL2 db)
        {
            using (System.Data.DataTable dt = db.getShas())
            {
                foreach (System.Data.DataRow r in dt.Rows)
	            {
                    sefer s = new sefer();
                    s.sefername = (string)bizObject.isnull(r["hbmesechta"], "");
                    s.numpages = (bizObject.isnull(r["maxdaf"], "")).ToString();
                    s.seferID=(bizObject.isnull(r["seferID"], 0)).ToString();
                    s.filename=(string)bizObject.isnull(r["fname"], "");
                    s.subfolder=(string)bizObject.isnull(r["subfolder"], "");

                    _shasVols.Add(s);
	            }
            }
        }
        /// <summary>
        /// Id, start page and sefer id must parse as ints, while MaxDaf is kept as a string.
        /// </summary>
        private static void buildMesechtaList( System.Data.DataTable ms)
        {
            
            //MesechtaID/Name/startPage/seferID/MaxDaf

            foreach (System.Data.DataRow r in ms.Rows)
	        {
                mesechta m = new mesechta();
                 m.MaxDaf=r[4].ToString();
                m.Name=r[1].ToString();
                 m.MesechtaID=int.Parse(r[0].ToString());
                m.StartPage = int.Parse(r[2].ToString());
                m.seferID = int.Parse(r[3].ToString());
                _mesechtas.Add(m);
	        }
            
        }

        /// <summary>
        /// fieldName goes into the SQL as given, and req is cleaned the same way as the terms in
        /// getSeforim. For example, "Beis-Yosef" on engtitle gives engtitle like '%Beis Yosef%'.
        /// </summary>
        private static List<sefer> searchSeforimByField(string fieldName, string req)
        {
            string criteria = "";

            req = req.Replace("'", "");
            req = req.Replace("-", " ");
            req = req.Replace("[", "");
            req = req.Replace("\"", "").Trim();
            criteria = criteria + fieldName +" like '%" + req + "%' ";

            criteria = "select * from sefer where " + criteria;
            return getSeforimList(criteria);
        }
        /// <summary>
        /// Requires the list of subfolders to define seforim
        /// </summary>
        /// <param name="subfolders"></param>
        /// <returns></returns>
        private static string subfolderList(List<string> subfolders)
        {
            // For ["a","b'c"], the loop gives "a~b''c~". Dropping the last '~' gives "a~b''c", the
            // replace gives "a','b''c", and the final result is "'a','b''c'". An empty list makes
            // Substring(-1) throw, but getSeforim returns before calling here in that case.
            string rez = "";
            foreach (string u in subfolders)
                rez = rez + u.Replace("'", "''") + "~";
            
            if (rez.Substring(rez.Length-1)=="~")
                rez = rez.Substring(0, rez.Length-1) ;

            rez = rez.Replace("~", "','");
            return "'" + rez + "'";
        }



        /// <summary>
        /// Sefer information used in the search results display
        /// </summary>
        /// <returns></returns>
        /// 
        private static sefer GetSeferfromDR(DataRow drv,bool allFields)
        {
            Int32 id = Convert.ToInt32(drv["seferid"]);
            
            sefer sf = new sefer ( );
            // Null columns become "" or 0 through bizObject.isnull. wordcount goes through
            // ToString, so both a numeric and a text column parse.
            sf.seferID=(bizObject.isnull(drv["seferID"], 0)).ToString();
            sf.sefername =  (string)bizObject.isnull(drv["sefername"], "");
            sf.pubdate  =  (string)bizObject.isnull(drv["pubdate"], "");
            sf.pubplace  =  (string)bizObject.isnull(drv["pubplace"], "");
            sf.authfullname  =  (string)bizObject.isnull(drv["authfullname"], "");
            sf.EngAuth =  (string)bizObject.isnull(drv["engauth"], "");
            sf.EngDate  =  (string)bizObject.isnull(drv["engyear"], "");
            sf.EngPlace  =  (string)bizObject.isnull(drv["engplace"], "");
            sf.EngTitle  =  (string)bizObject.isnull(drv["engtitle"], "");
            sf.filename  =  (string)bizObject.isnull(drv["fname"], "");
            sf.subfolder  =  (string)bizObject.isnull(drv["subfolder"], "");
            // sfsize is narrowed to Int16, so a stored value outside that range throws.
            sf.sfsize = Convert.ToInt16(bizObject.isnull(drv["sfsize"], 0));
            sf.numpages =  (bizObject.isnull(drv["numpages"], "")).ToString();
            sf.Wordcount = int.Parse((bizObject.isnull(drv["wordcount"], "0")).ToString());
            sf.categories = (string)bizObject.isnull(drv["categories"], "");
            sf.description1 = (string)bizObject.isnull(drv["description1"], "");
            sf.externalUrl = (string)bizObject.isnull(drv["externalUrl"], "");
            sf.Source = (string)bizObject.isnull(drv["source"], "");
            sf.LibDesc = (string)bizObject.isnull(drv["libdesc"], "");
            sf.ULI = (string)bizObject.isnull(drv["uliid"], "");
            sf.OCLC = (string)bizObject.isnull(drv["oclcid"], "");
            sf.SrcID = (string)bizObject.isnull(drv["srcid"], "");
            sf.SrcCode = (string)bizObject.isnull(drv["srccode"], "");
            // Hilite and synopsis always start empty.
            sf.Hilite = "";
            sf.synopsis = "";
            return sf;
        }

        /// <summary>
        /// Maps only the first row, with all fields, and returns null when the query finds nothing.
        /// </summary>
        private static sefer getSingleSeferFromSQL(string sql)
        {
            using (dbSQL2 db = new dbSQL2())
            {
                using (System.Data.DataTable dt = db.getTable(sql))
                {
                    if (dt.Rows.Count > 0)
                        return GetSeferfromDR(dt.Rows[0],true);
                    else
                        return null;
                }
            }
        }

        /// <summary>
        /// Returns an empty list, not null, when no rows match.
        /// </summary>
        private static List<sefer> getSeforimList(string sql)
        {
            List<sefer> x = new List<sefer>();
            using (dbSQL2 db = new dbSQL2())
            {
                using (System.Data.DataTable dt = db.getTable(sql))
                {
                    foreach (System.Data.DataRow dr in dt.Rows)
                    {
                        x.Add(GetSeferfromDR(dr, false));
                    }
                }
            }
            return x;
        }
        #endregion


    }




}
