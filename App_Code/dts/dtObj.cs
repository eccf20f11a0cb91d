/*
 * Runs dtSearch queries over folders of indexes and turns one page of hits into sefer objects for
 * a pager. The public getSeforim logs the request and, on page 0 only, runs a search of the rambam
 * index whose combined entry is kept in _slrambam. It then searches the other requested indexes
 * for the asked page, fills missing book details from IDs gathered during conversion, and pads the
 * list with blank sefer objects. SearchObject carries ResultsOfSearch, DocCount and IDs2Lookup
 * between these steps, and each search overwrites the values the previous one left there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web;
using dtSearch.Engine;
using System.Diagnostics;
using System.Data.SQLite;
using pelrilor.bll;
using pelrilor.rambam.bll;

namespace pelrilor.dts
{
    /// <summary>
    /// Search limits are copied from bizObject when the instance is created, so later changes there
    /// do not reach an existing instance.
    /// </summary>
    public class dtObj : DisposableObject
    {
        /// <summary>
        /// Caps both the files dtSearch retrieves and the DocCount reported to the pager.
        /// </summary>
        private int _maxOCRresults = bizObject.maxOCRresults;
        private int _dtsTimeout = bizObject.dtsTimeout;
        private int _maxSearchDocs = bizObject.maxSearchDocs;
        /// <summary>
        /// Filled only by the rambam search, which returns null and leaves its result here for the
        /// public getSeforim to merge.
        /// </summary>
        private List<sefer> _slrambam;


        /// <summary>
        /// PagerPos is a zero-based page number. The returned list is padded so each real entry
        /// sits at its absolute result position, letting a pager treat it as the full result set.
        /// </summary>
        public List<pelrilor.bll.sefer> getSeforim(SearchObject so, int PagerPos)
        {
            List<sefer> sl = new List<sefer>();

            so.session = HttpContext.Current.Session;

            //do it first, this is the raw search request from user.
            if (bizObject.LogSearches)
            {
                searchlogger.logSearch(so.ocr, "", "", so.hilishna, so.fuzz, so.indexes);
            }

            //run the rambam only query (if any for rambam) off the top:
            if (so.indexes.Contains("rambam") && (PagerPos==0)) //only do it once, on pos 0
            {
                // Runs before the main search so _slrambam is ready for the merge below; its
                // ResultsOfSearch and DocCount on so are replaced if the main search runs.
                getSeforim(so, true,0);
            }

            //then run the rest (in case they asked for them too, or asked for only the others) :
            if (so.indexes.Count > 1 || !so.indexes.Contains("rambam"))
            {
                // A null from a failed search, or from one with no results, becomes an empty list
                // so the inserts below still work.
                sl = getSeforim(so, false, PagerPos) ?? new List<sefer>();
            }
            // Runs before the rambam entry is inserted, because fillSL looks at sl[0].sefername
            // and the rambam entry always has a name, which would stop the fill.
            sl = fillSL(so.IDs2Lookup, sl);

            //put together possible multiple result sets
            if ((PagerPos == 0) && _slrambam != null && _slrambam.Count>0)
            {
                // ResultsToList puts the combined rambam entry first, so only that one entry is
                // taken.
                sl.Insert(0, _slrambam[0]);
            }


        
            if (PagerPos > 0)
            {
                // With PagerPos 2 and ItemsPerPage 10, twenty blanks go in front, so this page's
                // items land at indices 20 to 29.
                for (int i = 0; i < PagerPos*so.ItemsPerPage; i++)
                {
                    sl.Insert(0, new pelrilor.bll.sefer());
                }
            }

            if (so.DocCount > (PagerPos*so.ItemsPerPage))
            {
                // Tail padding is added only when the non-rambam search ran, so DocCount comes
                // from that search.
                if (!so.indexes.Contains("rambam") || so.indexes.Count > 1)
                {
                    // With DocCount 45, ItemsPerPage 10 and PagerPos 2, i runs 20 to 34, adding 15
                    // blanks: 20 + 10 + 15 = 45. On page 4 the loop runs zero times and the list
                    // is 40 blanks plus 5 items.
                    for (int i = (PagerPos*so.ItemsPerPage); i < so.DocCount-so.ItemsPerPage; i++)
                    {
                        sl.Add(new pelrilor.bll.sefer());
                    }
                }
            }
            return sl;
        }

        /// <summary>
        /// With isRambam true it searches only the rambam index, stores the page in _slrambam and
        /// returns null. Otherwise it searches the requested indexes and returns the page. It also
        /// returns null when Results is null or when anything throws, after logging.
        /// </summary>
        private List<sefer> getSeforim(SearchObject so, bool isRambam,int PagerPos)
        {
            List<sefer> sl = new List<sefer>();

            try
            {
                using (Options PropOptions = new Options()) // Options object will save new properties when it's removed from using()
                {
                    // The home folder is set and saved before the SearchJob is created.
                    PropOptions.HomeDir = bizObject.DtHomeDir;
                    PropOptions.Save();
                    bizObject.currState();

                    //run dtsearh search:
                    using (SearchJob job = new SearchJob())
                    {
                        job.Request = so.ocr;
                        job.Request = job.Request.Trim();
                        job.MaxFilesToRetrieve = _maxOCRresults;
                        job.AutoStopLimit = _maxSearchDocs;
                        job.TimeoutSeconds = _dtsTimeout;

                        // Plain assignment, so the hilishna and fuzzy flags added below combine
                        // onto this base value.
                        job.SearchFlags = (SearchFlags)0x111000;

                        //handle hilishna:
                        if (bizObject.Hilishna && bizObject.IsNumeric(so.hilishna)) 
                            job.SearchFlags = job.SearchFlags | (SearchFlags)(int.Parse(so.hilishna)); 

                        // A non-numeric fuzz value throws here and ends in the catch below,
                        // returning null.
                        job.Fuzziness = int.Parse(so.fuzz);
                        job.SearchFlags |= SearchFlags.dtsSearchFuzzy;

                        //handle specific sefer search
                        if (so.fileSpec == "")
                        {
                            if (isRambam)
                            {
                                job.IndexesToSearch.Add(bizObject.idxPath + "rambam_idx");
                            }
                            else //ALL other alternatives
                            {
                                // Each entry may hold several names joined by '~'. Empty names and
                                // "rambam" are skipped, and "a~B" adds idxPath + "a_idx" and
                                // idxPath + "b_idx".
                                foreach (string sind in so.indexes)
                                {
                                    string[] saind = sind.Split('~');
                                    foreach (string sind3 in saind)
                                    {
                                        if (sind3 != "" && sind3 != "rambam")
                                        {
                                            string sindPath = bizObject.idxPath + sind3.ToLower() + "_idx";
                                            // Names that resolve outside the index folder, for
                                            // example through "..", are dropped without any log
                                            // entry.
                                            if (isInIdxPath(sindPath))
                                                job.IndexesToSearch.Add(sindPath);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        //this is a SPECIFIC SEFER index.
                        {
                            // Only the first backslash segment of the file spec, with wildcards
                            // removed and lowercased like the names above, picks the single
                            // index to search.
                            string fsAdj = so.fileSpec.Replace("*", "");
                            string[] sfspec = fsAdj.Split('\\');


                           // For a file spec of "Abc*\\part" the index searched is idxPath +
                           // "abc_idx".
                           string specPath = bizObject.idxPath + sfspec[0].ToLower() + "_idx";
                           if (isInIdxPath(specPath))
                               job.IndexesToSearch.Add(specPath);
                        }

                        job.Execute();

                        if (job.Results == null)
                        {
                            return null;
                        }

                        // ResultsToList reads the hits from so, and the pager later reads
                        // DocCount.
                        so.ResultsOfSearch = job.Results;
                        so.DocCount = job.FileCount;

                        if (so.DocCount > _maxOCRresults)
                            so.DocCount = _maxOCRresults;

                        if (isRambam)
                        {
                            // The rambam window always starts at 0 whatever the page, as set in
                            // ResultsToList.
                            _slrambam = ResultsToList(so, PagerPos, true);
                            return null;
                        }
                        else
                        {
                            sl = ResultsToList(so, PagerPos, false);
                        }

                        return sl;
                    }
                }
            }

            catch (Exception ex)
            {
                // The error text includes the inner exception, the message and the stack trace.
                bizObject.logErrs("dts.cs.getseforim() " + ex.InnerException + " - " + ex.Message + " - " + ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// The base folder is the directory part of idxPath + "_idx". With idxPath "C:\\idx\\" that
        /// is "C:\\idx\\", and with "C:\\idx\\pre" it is also "C:\\idx\\". A candidate passes only
        /// if its full path starts with that folder, ignoring case.
        /// </summary>
        private static bool isInIdxPath(string indexPath)
        {
            string baseDir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(bizObject.idxPath + "_idx"));
            if (!baseDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                baseDir += System.IO.Path.DirectorySeparatorChar;
            string full = System.IO.Path.GetFullPath(indexPath);
            return full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Reads a window of hits, for example items 10 to 19 for PagerPos 1 and ItemsPerPage 10,
        /// clipped to the result count. Rambam hits all collapse into one sefer carrying a list of
        /// highlights. Every other kept hit becomes its own sefer, and its ID is appended to
        /// so.IDs2Lookup for fillSL.
        /// </summary>
        private List<sefer> ResultsToList(SearchObject so,int PagerPos, bool isRambam)
        {
            List<sefer> sl = new List<sefer>();
            int showstart = PagerPos * so.ItemsPerPage;
            int showlimit = showstart + so.ItemsPerPage;
            
            if (isRambam)
            {
                showstart = 0;
                // For the rambam search the window is 0 to maxRambamResults, whatever the page.
                showlimit = bizObject.maxRambamResults;
            }
            if (showlimit > so.ResultsOfSearch.Count)
                showlimit = so.ResultsOfSearch.Count;
            sefer psIn = null;
            List<rambamHilite> rhl = null;

            for (int i = showstart; i < showlimit; i++)
            {
                // GetNthDoc moves CurrentItem, so the item must be read right after it.
                so.ResultsOfSearch.GetNthDoc(i);
                SearchResultsItem item = so.ResultsOfSearch.CurrentItem;
                if (item.IndexRetrievedFrom != null)
                {
                    pelrilor.bll.sefer ps = new pelrilor.bll.sefer();
                    if (item.IndexRetrievedFrom.Contains("rambam_idx"))
                    {
                        if (psIn == null)
                        {
                            psIn = new sefer();
                            psIn.IsRambam = true;
                            psIn.sefername = "[הרמב\"ם ופירושיו]";
                            psIn.seferID = "rambam";
                            psIn.Hitcount = 0;
                            psIn.Score = 0;
                        }
                        if (rhl == null)
                            rhl = new List<rambamHilite>();

                        // A DisplayName without '=' throws here, and the calling search's catch
                        // turns that into a null result.
                        string[] temp = item.DisplayName.Split('=');
                        string mAbsId = temp.GetValue(1).ToString();
                        if (item != null)
                        {
                            rambamHilite rh = makeRHL(item, so.ocr);
                            if (rh != null)
                                rhl.Add(rh);
                        }
                    }
                    else
                    {
                       
                       
                        // Only the first requested index name decides this mode. Hits whose
                        // goodfile field is not "1" are dropped, so a page can hold fewer than
                        // ItemsPerPage entries.
                        if (so.indexes[0] == "db")
                        {
                                if (item.UserFields["goodfile"] != "1")
                                {
                                    ps = null;
                                }
                                else
                                {
                                    ps.filename = item.UserFields["fname"];
                                    ps.subfolder = item.UserFields["subfolder"];
                                    ps.sefername = item.UserFields["sefername"];
                                    ps.EngTitle = item.UserFields["engtitle"];
                                    ps.authfullname = item.UserFields["authfullname"];
                                    ps.EngAuth = item.UserFields["engauth"];
                                    ps.pubplace = item.UserFields["pubplace"];
                                    ps.pubdate = item.UserFields["pubdate"];
                                    ps.EngPlace = item.UserFields["engplace"];
                                    ps.EngDate = item.UserFields["engyear"];
                                    ps.seferID = item.UserFields["seferid"];
                                    ps.Hitcount = item.HitCount;
                                    ps.Score = item.ScorePercent;
                                    // IDs build up as "12,34," with a trailing comma.
                                    so.IDs2Lookup += ps.seferID + ",";
                                }
                        }
                        else
                        {
                            try
                            {
                                // The encoded item is what hiliteSuffix later decodes. On failure
                                // the hit is still listed, with no Hilite.
                                ps.Hilite = so.ResultsOfSearch.UrlEncodeItem();
                            }

                            catch (Exception ex)
                            {
                                bizObject.logErrs(ex.InnerException + " - " + ex.Message + " - " + ex.StackTrace);
                            }


                            // For "...\\books\\123.pdf" this gives filename "123.pdf" and
                            // subfolder "books", and "123," is added to IDs2Lookup.
                            string[] temp = item.Filename.Split('\\');
                            ps.filename = temp[temp.Length - 1];
                            ps.subfolder = temp[temp.Length - 2];

                                    ps.Hitcount = item.HitCount;
                                    ps.Score = item.ScorePercent;
                                    so.IDs2Lookup += ps.filename.Replace(".pdf", "") + ",";
                            ps.SearchTerm = HttpContext.Current.Server.UrlEncode(so.SearchTerm);
                        }

                        if (ps != null)
                        {
                            sl.Add(ps);
                        }
                    }
                }
                else
                {
                    // Reading one item further keeps the page size when an item has no source
                    // index, as long as the results hold one more.
                    if (showlimit < so.ResultsOfSearch.Count)
                        showlimit++;
                    bizObject.logErrs("bad GetNthDoc(i):" + i + so.SearchTerm + " - " + PagerPos);
                }
            } //for seforim list

            if (psIn != null)
            {
                psIn.RambamHiliteList = rhl;
                // Hitcount here is the number of highlight records kept, not the dtSearch hit
                // count.
                psIn.Hitcount = rhl.Count;
                psIn.SearchTerm = HttpContext.Current.Server.UrlEncode(so.SearchTerm);

                sl.Insert(0, psIn);
            }
        return sl;
        }

        /// <summary>
        /// IsPeirush is set only when the item carries an mfid user field.
        /// </summary>
        private rambamHilite makeRHL(SearchResultsItem item, string searchTerms)
        {
            if (item == null)
                return null;

            rambamHilite rh = new rambamHilite();

            rh.Docid = item.DocId;
            rh.Hits = item.Hits;
            rh.Score = item.ScorePercent;
            rh.InputFile = item.Filename;
            rh.SearchTerms = searchTerms;
            rh.IndexRetrievedFrom = item.IndexRetrievedFrom;
            if (item.UserFields != null)
            {
                if (item.UserFields["mfid"] != null)
                {
                    rh.Mfid = item.UserFields["mfid"];
                    rh.IsPeirush = true;
                }
                if (item.UserFields["minrid"] != null)
                {
                    rh.Rid = item.UserFields["minrid"];
                }
            }
            return rh;
        }

        /// <summary>
        /// A negative nStart becomes 0 and a negative nEnd becomes the full result count. The
        /// report shows bold hits with ten words of exact context and at most two context blocks
        /// each.
        /// </summary>
        private void GenerateSynopsis(SearchResults res, int nStart, int nEnd)
        {
            // This function generates a search report for a specified range of documents.

            // Get a synopsis for the full set of results
            using (SearchReportJob synJob = res.NewSearchReportJob())
            {
                synJob.Flags = (ReportFlags)0xF0;

                // Select the range to be included in the synopsis
                if (nStart < 0)
                    nStart = 0;
                if (nEnd < 0)
                    nEnd = res.Count;
                synJob.SelectItems(nStart, nEnd);

                // Specify HTML output with hit hiliting
                synJob.OutputFormat = (OutputFormats)256;
                synJob.BeforeHit = "<b>";
                synJob.AfterHit = "</b>";

                // Specify constraints to ignore overly long synopsis sections
                synJob.WordsOfContextExact = 10;
                synJob.MaxContextBlocks = 2;
                synJob.ContextHeader = "...";
                synJob.ContextFooter = "...<br>";

                // Execute the synopsis generation
                synJob.Execute();
            }
        }


        /// <summary>
        /// Expects a string made by UrlEncodeItem for one item, selects that single document and
        /// returns the highlight file path, or "" after logging if that fails.
        /// </summary>
        private string hiliteSuffix(string qs)
        {
            string ret;
            //intended to take a single doc search results item, urlencoded, and return the file path for hiliting/reading it.
            using (SearchResults sr = new SearchResults())
            {
                sr.UrlDecodeItem(qs);
                sr.GetNthDoc(0);
                try
                {
                    ret = sr.MakePdfWebHighlightFile();
                }
                catch (Exception ex)
                {
                    ret = "";
                    bizObject.logErrs(ex.InnerException + " - " + ex.Message + " - " + ex.StackTrace);
                }
            }
            return ret;
        }

        /// <summary>
        /// Runs only when the first entry has no sefername, which is the non-db case where
        /// ResultsToList sets no titles. Details are matched by file name against the looked-up
        /// seferID, so "123.pdf" takes the record whose seferID is "123". An empty list is returned
        /// unchanged.
        /// </summary>
        private List<pelrilor.bll.sefer> fillSL(string p, List<pelrilor.bll.sefer> sl)
        {
            if (sl.Count>0
                &&
               (
                (sl[0].sefername == null || sl[0].sefername == "")))  //fname === seforname
            {
                List<pelrilor.bll.sefer> templst = bizObject.getFilled(p);
                foreach (pelrilor.bll.sefer s in sl)
                {
                    foreach (pelrilor.bll.sefer serfoo in templst)
                    {
                        if (s.filename == serfoo.seferID + ".pdf")
                        {
                            s.authfullname = serfoo.authfullname;
                            s.sefername = serfoo.sefername;
                            s.pubdate = serfoo.pubdate;
                            s.pubplace = serfoo.pubplace;
                            s.seferID = serfoo.seferID;
                        }
                    }
                }
            }
            return sl;
        }

        /// <summary>
        /// Hands the comma-separated ID string straight to the seforim cache.
        /// </summary>
        internal static List<pelrilor.bll.sefer> getFilled(string ids)
        {
            return pelrilor.cache.seforimCache.getFilled(ids);
        }




    }
}
