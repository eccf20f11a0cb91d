/*
 * Carries one book record: identifiers, Hebrew and English bibliographic text, file and folder
 * location, page and word counts, and search-hit data such as score, hit count, highlight text and
 * an optional list of rambamHilite entries. Every property reads and writes its backing field
 * directly, with no validation or conversion, so unset strings stay null and numbers stay zero.
 * Ordering through IComparable uses only sefername, which lets a list of these be sorted by title.
 * [Serializable] means every field type, including List<rambamHilite>, must itself be serializable
 * for runtime serialization to succeed.
 */
using System;
using System.Collections.Generic;
using pelrilor.rambam.bll;

namespace pelrilor.bll
{
    /// <summary>
    /// Summary description for sefer
    /// </summary>
    [Serializable]
    public class sefer : IComparable
    {
        private int _wordcount;
        /// <summary>
        /// All six are free text. pubdate is kept as a string and is never parsed into a date.
        /// </summary>
        private string _seferID, _sefername, _filename, _pubdate, _pubplace, _subfolder;
        private int _sfsize;
        /// <summary>
        /// numpages is text, unlike the integer sfsize and _wordcount, so page counts are not
        /// checked as numbers.
        /// </summary>
        private string _numpages, _authfullname, _categories;
        private string _description1;
        private string _externalUrl;
        private string _Synopsis, _viewDownload, _hilite, _publishUrl, searchTerm;
        private int hitcount;

        private bool _isRambam;
        /// <summary>
        /// Stays null until the setter is called, so readers must handle a missing list when
        /// IsRambam is false.
        /// </summary>
        List<rambamHilite> _rambamHiliteList;

        /// <summary>
        /// Search relevance value. It defaults to 0 and takes no part in CompareTo.
        /// </summary>
        private int _score;
        /// <summary>
        /// English-language counterparts of the Hebrew fields plus catalogue identifiers, all plain
        /// strings with no cross-checking between them.
        /// </summary>
        private string _source, _ULI, _OCLC, _libDesc, _EngDate, _EngPlace, _EngTitle, _EngAuth,_srcID,_srcCode;

        public sefer()
        {
        }

        #region IComparable Members

        /// <summary>
        /// Compares titles with culture-sensitive String.CompareTo. A null sefername on the other
        /// object sorts before this one, while a null or non-sefer argument fails the type test and
        /// throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is sefer)
            {
                sefer temp = (sefer)obj;
                return this.sefername.CompareTo(temp.sefername);
            }
            throw new ArgumentException("Object is not a sefer");
        }

        #endregion
        public int Wordcount
        {
            get { return _wordcount; }
            set { _wordcount = value; }
        }

        public string seferID
        {
            get { return _seferID; }
            set { _seferID = value; }
        }
        
        public string sefername
        {
            get { return _sefername; }
            set { _sefername = value; }
        }
        
        public string filename
        {
            get { return _filename; }
            set { _filename = value; }
        }

        public string pubdate
        {
            get { return _pubdate; }
            set { _pubdate = value; }
        }
        
        public string pubplace
        {
            get { return _pubplace; }
            set { _pubplace = value; }
        }

        public string subfolder
        {
            get { return _subfolder; }
            set { _subfolder = value; }
        }

        public int sfsize
        {
            get { return _sfsize; }
            set { _sfsize = value; }
        }

        public string numpages
        {
            get { return _numpages; }
            set { _numpages = value; }
        }

        public string authfullname
        {
            get { return _authfullname; }
            set { _authfullname = value; }
        }

        public string categories
        {
            get { return _categories; }
            set { _categories = value; }
        }

        public string description1
        {
            get { return _description1; }
            set { _description1 = value; }
        }

        public string externalUrl
        {
            get { return _externalUrl; }
            set { _externalUrl = value; }
        }

        public string synopsis
        {
            get { return _Synopsis; }
            set { _Synopsis = value; }
        }

        public string ViewDownload
        {
            get { return _viewDownload; }
            set { _viewDownload = value; }
        }

        public string Hilite
        {
            get { return _hilite; }
            set { _hilite = value; }
        }

        public string PublishUrl
        {
            get { return _publishUrl; }
            set { _publishUrl = value; }
        }

        public string SearchTerm
        {
            get { return searchTerm; }
            set { searchTerm = value; }
        }

        public int Hitcount
        {
            get { return hitcount; }
            set { hitcount = value; }
        }

        public bool IsRambam
        {
            get { return _isRambam; }
            set { _isRambam = value; }
        }

        public List<rambamHilite> RambamHiliteList
        {
            get { return _rambamHiliteList; }
            set { _rambamHiliteList = value; }
        }

        public int Score
        {
            get { return _score; }
            set { _score = value; }
        }
        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }
        public string ULI
        {
            get { return _ULI; }
            set { _ULI = value; }
        }
        public string OCLC
        {
            get { return _OCLC; }
            set { _OCLC = value; }
        }
        public string LibDesc
        {
            get { return _libDesc; }
            set { _libDesc = value; }
        }
        public string EngDate
        {
            get { return _EngDate; }
            set { _EngDate = value; }
        }
        public string EngPlace
        {
            get { return _EngPlace; }
            set { _EngPlace = value; }
        }
        public string EngTitle
        {
            get { return _EngTitle; }
            set { _EngTitle = value; }
        }
        public string EngAuth
        {
            get { return _EngAuth; }
            set { _EngAuth = value; }
        }
        public string SrcID
        {
            get { return _srcID; }
            set { _srcID = value; }
        }

        public string SrcCode
        {
            get { return _srcCode; }
            set { _srcCode = value; }
        }

    }
}
