/*
 * Holds the settings of one dtSearch query and its SearchResults: term, search type, fuzziness,
 * index list, page size and results page. The constructor copies the term into both SearchTerm and
 * ocr. When a file spec is given, it narrows indexes to one entry and appends an xfilter clause to
 * ocr only. Three private helpers rewrite a term into dtSearch boolean syntax for phrase, any-word
 * and all-words searches.
 */
namespace pelrilor.dts {
    #region usings

    using System;
    using System.Web;
    using System.Collections.Generic;
    using System.Web.Configuration;
    using System.Web.Caching;



    using System.Data.Common;

    using dtSearch.Engine;

    using pelrilor.rambam.bll;

    #endregion

    #region SearchObject

    public class SearchObject : DisposableObject
    {
        //
        // Summary:
        //     Represents a search string
        public string SearchTerm;
        /// <summary>
        /// Query text that gains the xfilter clause when fileSpec is set. SearchTerm keeps the
        /// caller's raw term.
        /// </summary>
        public string ocr;
        /// <summary>
        /// Fixed at 20 by the constructor.
        /// </summary>
        public int ItemsPerPage;
        public string SearchType;
        //search in hilishna option
        public string hilishna;
        //set if searching only one book in depts. of aharonim.
        public string fileSpec;
        public string fuzz;
        public List<string> indexes;
        public int whichResultsPage;
        public int DocCount;
        public SearchResults ResultsOfSearch;

        public Object session;

        public string IDs2Lookup = null;

        public SearchObject(string p_ocr, string p_searchtype, string p_hilishna, string p_fuzziness, List<string> p_indexes, string p_filespec)
        {
            this.SearchTerm = p_ocr;
            this.ItemsPerPage = 20;
            this.SearchType = p_searchtype;
            this.hilishna = p_hilishna;
            this.fuzz = p_fuzziness;
            indexes = p_indexes;
            this.fileSpec = p_filespec;
            if (this.fileSpec == null)
                fileSpec = "";
            ocr = p_ocr;


            // For fileSpec "123\a.txt", indexes becomes ["123"] and ocr becomes term + " and
            // xfilter(name \"*\123\a.txt\")". This replaces any passed index list.
            if (fileSpec != "")
            {
                string[] FileParts = fileSpec.Split('\\');
                indexes = new List<string>();
                indexes.Add(FileParts[0]);//only the seferid for the index - this makes sure it is a search.
                ocr = ocr + " and xfilter(name \"*\\" + fileSpec + "\")";
            }
        }

        /// <summary>
        /// Collapses spaces and drops quotes, then matches the words as a phrase, as the reversed
        /// phrase, or within 25 words in either order. For example, "a b" gives ("a b") or ("b a")
        /// or (a w/25 b) or (b w/25 a).
        /// </summary>
        private string makePhrase(string ocr)
        {
            ocr = ocr.Trim();
            while (ocr.Contains("  "))
                ocr = ocr.Replace("  ", " ");
            while (ocr.Contains("\""))
                ocr = ocr.Replace("\"", "");
            string[] words = ocr.Split(' ');
            string rvOCR = string.Join(" w/25 ", words);

            Array.Reverse(words);
            string ReverseOCR = string.Join(" ", words);
            string precedence = string.Join(" w/25 ", words);
            return "(\"" + ocr + "\") or (\"" + ReverseOCR + "\") or (" + rvOCR + ") or (" + precedence + ")";
        }

        /// <summary>
        /// Joins words with or, so "a  b" gives (a or b). An empty or blank term gives "()".
        /// </summary>
        private string makeAny(string ocr)
        {
            ocr = ocr.Trim();
            while (ocr.Contains("  "))
                ocr = ocr.Replace("  ", " ");
            while (ocr.Contains("\""))
                ocr = ocr.Replace("\"", "");
            string[] words = ocr.Split(' ');
            string rvOCR = string.Join(" or ", words);
            return "(" + rvOCR + ")";

        }

        /// <summary>
        /// Requires each word within 500 words of the next, so "a b c" gives (a w/500 b w/500 c).
        /// </summary>
        private string makeAll(string ocr)
        {
            ocr = ocr.Trim();
            while (ocr.Contains("  "))
                ocr = ocr.Replace("  ", " ");
            while (ocr.Contains("\""))
                ocr = ocr.Replace("\"", "");
            string[] words = ocr.Split(' ');
            string rvOCR = string.Join(" w/500 ", words);
            return "(" + rvOCR + ")";
        }
    }   
    #endregion
}
