/*
 * Holds one user's search session data: result count and paging, the current sefer, selected
 * indexes, and two hashtables. The hashtables map generated guid keys to highlight data for PDF
 * results and for Rambam results.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web.UI.WebControls;

using pelrilor.hiliter;
using pelrilor.rambam.bll;

namespace pelrilor.bll
{
    [Serializable]
    public class state
    {
        public int numFound;
        public int currPage;
        public string SID;
        public string searchTerm;
        public string userName = "";
        public string uGuid = "";
        public sefer currSefer;
        public bool invalidSearch;
        public List<string> selectedIndexes;

        public Hashtable hiliteTable;

        public Hashtable rambamHiliteTable;


        /// <summary>
        /// The collections are created here so callers can add to them without null checks.
        /// </summary>
        public state()
        {
            hiliteTable = new Hashtable();
            rambamHiliteTable = new Hashtable();
            selectedIndexes = new List<string>();

        }


    }
}
