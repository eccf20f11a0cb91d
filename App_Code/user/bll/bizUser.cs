/*
 * Handles user sign-in, session identity and bookmarks, and passes all storage to one shared
 * userSQL instance. A user is identified either by id and password, with the password encrypted by
 * EncDec before the check, or by a GUID kept in the hbLogin cookie. Either success records a user
 * name in bizObject's current state. Bookmark changes read that name from the state and report
 * their outcome as short messages.
 */
using System;
using System.Web;
using System.ComponentModel;
using System.Collections.Generic;

using pelrilor.user.mdb;
using pelrilor.encryption;
using pelrilor.cache;

namespace pelrilor.user.bll
{
    public static class bizUser
    {
        private static userSQL _userSQL = new userSQL();

        public static string goodLogin(string userid, string pwd)
        {
            // Passwords are compared in encrypted form, so createLogin must encrypt with the same
            // key for logins to match. A non-empty name means success, and the state then records
            // the login id rather than the returned name.
            pwd = EncDec.Encrypt(pwd, bizObject.Musher);
            string name=_userSQL.goodLogin(userid, pwd);
            if (name != "")
            {
                //successful login, set up state stuff.
                bizObject.setUserName(userid);
            }
            return name;
            
        }

        public static string goodGUID(string guid)
        {
            // When the state already holds a name, that name is returned without checking the
            // GUID.
            if(bizObject.currState().userName=="")
            {
                string name= _userSQL.goodGUID(guid);
                if (name != "")
                {//successful login, set up state stuff.
                    bizObject.setUserName(name);
                }
                return name;
            }
            else
            {
                return bizObject.currState().userName;
            }
        }

        public static string createLogin(string userid, string pwd)
        {
            string pwdX = EncDec.Encrypt(pwd, bizObject.Musher);
            return _userSQL.createLogin(userid, pwdX);
        }

       

        public static string addBookmark(string seferid,string pagenum, string comment)
        {
            // A null comment is stored as an empty string; with no current state, the result is
            // Session Expired.
            if (comment == null) comment = "";
            if (bizObject.currState() != null)
            {
                if (_userSQL.addBookmark(seferid, pagenum, comment, bizObject.currState().userName))
                {
                    return "Bookmark Added";
                }
                return "Bookmark was not added";
            }
            else
                return "Session Expired";
        }

        public static string deleteBookmark(string seferid, string pagenum)
        {
            if (bizObject.currState() != null)
            {
                if (_userSQL.deleteBookmark(seferid,pagenum,bizObject.currState().userName))
                {
                    return  "Bookmark Deleted";
                }
                else
                    return "Bookmark not deleted";
            }
            return "Session Expired";
        }

        public static BindingList<bookmark> getBookmarks(string guid)
        {
            List<bookmark> b=_userSQL.getBookmarks(guid);
            BindingList<bookmark> bl = new BindingList<bookmark>(b);
            return bl;
        }

        public static BindingList<pamphlet> getPamphlets(string guid)
        {
            List<pamphlet> b=_userSQL.getPamphlets(guid);
            BindingList<pamphlet> bl = new BindingList<pamphlet>(b);
            return bl;
        }
       
        


        public static bool userFromCookie(HttpCookie hc)
        {//assumes cookie exists
            // The cookie value is the GUID; an empty lookup result calls doLogout, which ends with
            // a redirect.
            string liuname=goodGUID(hc.Value);
            if (liuname == "")
                doLogout();
            return liuname !="";
        }
        public static void doLogout()
        {//want to use in more than one place. IIS logout not complete to avoid re-login with cookie
            bizObject.currState().userName = "";
            HttpCookie localCookie=new HttpCookie("hbLogin", "");
            // A past expiry date makes the browser drop the hbLogin cookie.
            localCookie.Expires = System.DateTime.Now.AddDays(-1);
            HttpContext currContext=HttpContext.Current;
            currContext.Response.Cookies.Add(localCookie);
            // Sends the user back to the referring page, or to the current URL when there is no
            // referer.
            currContext.Response.Redirect(currContext.Request.ServerVariables["HTTP_REFERER"] ?? currContext.Request.RawUrl);
        
        }
        //added for individual pages which set user field in master page
        public static bool checkCookie()
        {
         // The && makes userFromCookie run only when the cookie is present.
         return HttpContext.Current.Request.Cookies["hbLogin"] != null && bizUser.userFromCookie(HttpContext.Current.Request.Cookies["hbLogin"]);
        }


        public static void incrementTraffic(long p)
        {
        }
    }
}
