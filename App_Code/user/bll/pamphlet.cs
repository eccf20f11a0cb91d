using System;
using System.Web;

namespace pelrilor.user.bll
{
    /// <summary>
    /// Plain data record linking a user name to a sefer page, with a date and a description.
    /// </summary>
    public class pamphlet
    {
        public string userName;
        public int seferID;
        public int pageNum;
        public DateTime creationdate;
        public string userDesc;


    }
}
