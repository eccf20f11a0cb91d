/*
 * Serializable record of one Rambam search hit: string Rid and Mfid, a document id, an int array
 * of hits, score, search terms, and where it was found. Every member is a plain get/set property.
 */
using System;
using System.Web;

namespace pelrilor.rambam.bll
{
    /// <summary>
    /// Lists of these objects are stored in state.rambamHiliteTable, and state is also marked
    /// serializable. Without this attribute, serializing that state would fail.
    /// </summary>
    [Serializable]
    public class rambamHilite
    {
        /// <summary>
        /// Rid and Mfid are strings here, while halocha holds them as ints, so matching the two
        /// needs a conversion.
        /// </summary>
        private string _rid;
        private string _mfid;
        private int _docid;
        /// <summary>
        /// Hits hands out the same array the field holds, so changing its elements changes this
        /// object. It is null until set.
        /// </summary>
        private int[] _hits;
        private bool _isPeirush;
        private string _searchTerms;
        private int _score;

        private string _IndexRetrievedFrom;
        private string _alphabetLocation;

        private string _InputFile;

        public string Rid
        {
            get { return _rid; }
            set { _rid = value; }
        }

        public string Mfid
        {
            get { return _mfid; }
            set { _mfid = value; }
        }

        public int Docid
        {
            get { return _docid; }
            set { _docid = value; }
        }

        public int[] Hits
        {
            get { return _hits; }
            set { _hits = value; }
        }

        public bool IsPeirush
        {
            get { return _isPeirush; }
            set { _isPeirush = value; }
        }

        public string SearchTerms
        {
            get { return _searchTerms; }
            set { _searchTerms = value; }
        }

        public int Score
        {
            get { return _score; }
            set { _score = value; }
        }

        public string IndexRetrievedFrom
        {
            get { return _IndexRetrievedFrom; }
            set { _IndexRetrievedFrom = value; }
        }

        public string AlphabetLocation
        {
            get { return _alphabetLocation; }
            set { _alphabetLocation = value; }
        }



        public string InputFile
        {
            get { return _InputFile; }
            set { _InputFile = value; }
        }
    }
}
