/*
 * Holds one saved bookmark: the sefer id and name, the page number, the user's comment, the auth
 * value and when it was created. Each property reads and writes its field directly, with no
 * checks.
 */
using System;

namespace pelrilor.user.bll
{
    public class bookmark
    {
        #region private variables
        private String _comment;
        private int _seferID;
        /// <summary>
        /// Left unset, this is DateTime.MinValue, and the two int fields are 0.
        /// </summary>
        private DateTime _creationdate;
        private string _sefername;
        private string _auth;
        /// <summary>
        /// Stored as given, with no check that the page exists in the sefer.
        /// </summary>
        private int _pageNum;
        #endregion

        public bookmark()
        {
        }

        #region properties
        public String Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        public int SeferID
        {
            get { return _seferID; }
            set { _seferID = value; }
        }

        public DateTime Creationdate
        {
            get { return _creationdate; }
            set { _creationdate = value; }
        }

        public string Sefername
        {
            get { return _sefername; }
            set { _sefername = value; }
        }

        public string Auth
        {
            get { return _auth; }
            set { _auth = value; }
        }

        public int PageNum
        {
            get { return _pageNum; }
            set { _pageNum = value; }
        }
        #endregion
    }
}
