using System;
using System.Web;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using pelrilor.bll;
using pelrilor.db;

using pelrilor.rambam.bll;

namespace pelrilor.hiliter
{
    /// <summary>
    /// Summary description for bizHilite
    /// </summary>
    public static class bizHilite
    {


            /// <summary>
            /// creates a unique token and inserts the hit strings in the hilite cache for later use
            /// </summary>
            /// <param name="hits"></param>
            /// <returns>string guid</returns>
            public static string createHilites(string hits)
            {
                // A fresh GUID per call keeps the key unique, so Hashtable.Add never meets a
                // duplicate key here. Callers pass the key back as the "hilite" request value.
                string guid = Guid.NewGuid().ToString();
                // The table belongs to whatever state object bizObject.currState returns, so the
                // key only resolves through that same state.
                Hashtable ht = bizObject.currState().hiliteTable;
                ht.Add( guid, hits);
                return guid;

            }


            /// <summary>
            /// creates a list of hilites from a string of hms format concatenation of
            /// [Page #,Zoner text] for use by the bizObject.getHiliteList
            /// </summary>
            /// <param name="hits"></param>
            /// <returns></returns>
            public static List<hilite> createHiliteList(string hits)
            {
                List<hilite> hll = new List<hilite>();
                
                // Null or empty input gives an empty list rather than null, so callers can always
                // iterate the result.
                if (hits != null && hits != "")
                {
                    // For example, "<loc pg=12 pos=340 len=5>" gives page 12, pos 340 and length
                    // 5. Groups 1, 3 and 5 hold the whole numbers; groups 2, 4 and 6 hold only a
                    // single digit. The lazy +? still takes every digit, because a space or '>'
                    // must follow.
                    Regex r = new Regex("<loc pg=(([\\d])+?) pos=(([\\d])+?) len=(([\\d])+?)>");
                    MatchCollection mc = r.Matches(hits);

                    foreach (Match m in mc)
                    {
                        hilite h = new hilite();
                        // A digit run too large for int makes Int32.Parse throw, and the whole
                        // call fails with no partial list.
                        h.page = Int32.Parse(m.Groups[1].ToString());
                        h.pos = Int32.Parse(m.Groups[3].ToString());
                        h.length = Int32.Parse(m.Groups[5].ToString());

                        hll.Add(h);

                    }
                }


                return hll;

            }


            /// <summary>
            /// Stores the list object itself under a new key, so later changes to rhl show through
            /// the table entry.
            /// </summary>
            public static string createRambamHilites(List<rambamHilite> rhl)
            {
                string guid = Guid.NewGuid().ToString();
                Hashtable ht = bizObject.currState().rambamHiliteTable;
                ht.Add(guid, rhl);
                return guid;


            }





            /// <summary>
            /// uses a guid hilite key to retrieve hilite data (hms format - see getSmartThread)
            /// and builds a List<hilite> from it. returns bool to
            /// indicate if anything was found
            /// </summary>
            /// <param name="ht"></param>
            /// <param name="hll"></param>
            /// <returns></returns>
            public static bool buildHiliteList(HttpContext ht, ref List<hilite> hll)
            {
                // Returns false and leaves hll as passed in when the key is absent or unknown, or
                // when any step throws; exceptions are swallowed.
                bool found = false;

                if (ht.Request["hilite"] != null)
                {

                    try
                    {
                        //sr to pdf hilite file
                        //try to retrieve serialized hilite data

                        Hashtable hilites = bizObject.currState().hiliteTable;
                        // The Hashtable indexer returns null for a missing key instead of
                        // throwing.
                        Object o = hilites[ht.Request["hilite"].ToString()];


                        if (o != null)
                        {
                            //found it so use it
                            dtSearch.Engine.SearchResults sr = new dtSearch.Engine.SearchResults();
                            sr.UrlDecodeItem(o.ToString());
                            // Only the first item of the decoded results is used to make the
                            // highlight file.
                            sr.GetNthDoc(0);
                            string filename = sr.MakePdfWebHighlightFile();

                            // hll is replaced only here, after the highlight file was made.
                            hll = bizObject.getHiliteList(filename);


                            found = true;

                        }



                    }
                    catch
                    {
                    }



                }//end if found


                return found;

            }//end getHiliteList

            /// <summary>
            /// Same steps as the HttpContext overload, but takes the key directly; a null key
            /// returns false.
            /// </summary>
            public static bool buildHiliteList(string hiliteGUID, ref List<hilite> hll)
            {
                bool found = false;

                if (hiliteGUID != null)
                {

                    try
                    {
                        //sr to pdf hilite file
                        //try to retrieve serialized hilite data

                        Hashtable hilites = bizObject.currState().hiliteTable;
                        Object o = hilites[hiliteGUID];


                        if (o != null)
                        {
                            //found it so use it
                            dtSearch.Engine.SearchResults sr = new dtSearch.Engine.SearchResults();
                            sr.UrlDecodeItem(o.ToString());
                            sr.GetNthDoc(0);
                            string filename = sr.MakePdfWebHighlightFile();

                            hll = bizObject.getHiliteList(filename);


                            found = true;

                        }



                    }
                    catch
                    {
                    }



                }//end if found


                return found;

            }//end getHiliteList


            /// <summary>
            /// uses search term and pdf params to build a link that is
            /// used to call the hilite.aspx page
            /// </summary>
            /// <param name="searchterm"></param>
            /// <param name="seferid"></param>
            /// <param name="pageNum"></param>
            /// <param name="htc"></param>
            /// <returns></returns>
            public static string buildHiliteLink(string searchterm, string seferid, int pageNum, HttpContext htc)
            {
                //see buildHiliteList for consuming code


                string hiliteKey = htc.Request["hilite"].ToString();
                // Requires a "hilite" request value, since ToString is called on it. The key is
                // URL-encoded because it travels inside the query string of the link below.
                hiliteKey = htc.Server.UrlEncode(hiliteKey);
                //build pdf object parameter
                string x = "pagefeed/aldero_org_" + seferid + "_" + pageNum +
                    ".pdf#xml=http://" + bizObject.getRoot() + "hilite.aspx?pgnum=" + pageNum + "&st=" + htc.Server.UrlEncode(searchterm) + "&hilite=" + hiliteKey + "&toolbar=1&navpanes=0&statusbar=0&view=FitH";


                // For seferid "12" and pageNum 7 the path starts "pagefeed/aldero_org_12_7.pdf".
                // The part after '#' goes to the PDF viewer, which calls hilite.aspx with the
                // page, term and key.
                return x;

            }



    }
}
