/*
 * Data access for site users through the "user" connection: login checks, account creation, and
 * bookmark and pamphlet lists. Every value is passed as a parameter through addParam. Each user
 * has a guid in hbuser.uguid, which bookmark.bguid and pamphlet.pguid refer to. Every list or
 * change is therefore keyed by username and joined through that guid.
 */
using System;
using System.Web;

using System.Data.SQLite;
using System.Data;
using System.Collections.Generic;
using System.Data.Common;
using pelrilor.db;
using pelrilor.user.bll;
using pelrilor.bll;

namespace pelrilor.user.mdb
{
    public class userSQL
    {
        private string userConnString="";
        public userSQL() { }
        /// <summary>
        /// Returns the username that owns the guid, or "" when no row matches.
        /// </summary>
        public string  goodGUID(string guid)
        {
            string sql = "select username from hbuser where uguid=@guid";

            string ru = "";

            using (DbConnection cn = dbprovider.getConnection("user"))
            {
                cn.Open();
                DbCommand cmd = dbprovider.getCommand(sql);
                cmd.Connection = cn;
                addParam(cmd, "@guid", guid);
                DbDataReader rdr=cmd.ExecuteReader();
                sql = "";
                if (rdr.Read())
                {
                    ru = (string)rdr["username"];
                }
            }
            return ru;
 

        }
        /// <summary>
        /// The password is compared exactly as passed, so callers must supply the already encrypted
        /// form. Returns the user's guid as a string, or "" when the pair does not match.
        /// </summary>
        public string goodLogin(string userid, string encPwd)
        {
            string sql = "select uguid from hbuser where username=@username";
            sql = sql + " and pwd=@pwd";
            string ru = "";
            
            using (DbConnection cn = dbprovider.getConnection("user"))
            {
                cn.Open();
                DbCommand cmd = dbprovider.getCommand(sql);
                cmd.Connection = cn;
                addParam(cmd, "@username", userid);
                addParam(cmd, "@pwd", encPwd);
                DbDataReader rdr=cmd.ExecuteReader();          
                if (rdr.Read())
                {
                    ru = rdr["uguid"].ToString();
                }
                
            }
            return ru;
        
        }
        /// <summary>
        /// Returns the new user's guid, or "" when the username already exists or the input is
        /// empty.
        /// </summary>
        public string createLogin(string userid, string encryptedPWD)
        {
            if (userid == "" || encryptedPWD == "")
            {
                return "";
            }
            // The guid is made before the check but is returned only if the insert runs.
            string guid = Guid.NewGuid().ToString();
            string sql = "select * from hbuser where username=@username";

            using (DbConnection cn = dbprovider.getConnection("user"))
            {
                
                cn.Open();
                DbCommand cmd = dbprovider.getCommand(sql);
                cmd.Connection = cn;
                addParam(cmd, "@username", userid);
                DbDataReader rdr=cmd.ExecuteReader();
                
                // The existence check and the insert are separate statements on the same
                // connection.
                if (!rdr.Read())
                {

                    sql = "insert into hbuser(username,pwd,ucreationdt,lastupdt,uguid) select @username,@pwd,@created,@updated,@guid";
                    cmd = dbprovider.getCommand(sql);
                    cmd.Connection = cn;
                    addParam(cmd, "@username", userid);
                    addParam(cmd, "@pwd", encryptedPWD);
                    // Creation and update dates are stored as short date strings with no time
                    // part. addBookmark stores the full DateTime.Now.ToString() instead.
                    addParam(cmd, "@created", DateTime.Now.ToShortDateString());
                    addParam(cmd, "@updated", DateTime.Now.ToShortDateString());
                    addParam(cmd, "@guid", guid);
                    cmd.ExecuteNonQuery();
 
                }
                else
                    guid = "";
            }
            return guid;
        }

        public List<bookmark> getBookmarks(string username)
        {
            // The implicit join keeps only bookmarks whose bguid is that user's uguid.
            string sql = "select * from bookmark,hbuser where bguid=uguid and username=@username";
                         
                                          
            return BookmarkList(sql, username);
        }

        public List<pamphlet> getPamphlets(string username)
        {
            string sql = "select * from pamphlet,hbuser where pguid=uguid and username=@username";

            return pamphletList(sql, username);
        }

        /// <summary>
        /// Returns whether a row was inserted; none is when the username is unknown.
        /// </summary>
        public bool addBookmark(string seferid, string pagenum, string comment, string username)
        {
            string sql = "insert into bookmark(bguid,bcreationdt,seferid,page,[desc]) select uguid,@created,@seferid,@page,@comment from hbuser where username=@username";
            using (DbConnection cn = dbprovider.getConnection("user"))
            {
                cn.Open();
                DbCommand cmd = dbprovider.getCommand(sql);
                cmd.Connection = cn;
                addParam(cmd, "@created", DateTime.Now.ToString());
                addParam(cmd, "@seferid", seferid);
                addParam(cmd, "@page", pagenum);
                addParam(cmd, "@comment", comment);
                addParam(cmd, "@username", username);
                return cmd.ExecuteNonQuery() > 0;
            }
        }
        public bool deleteBookmark(string seferid, string pagenum,string username)
        {
            // Removes only that user's bookmarks for the given sefer and page. Returns true if at
            // least one row went, and every duplicate of that pair is removed too.
            string sql = "delete from bookmark where bguid in (select uguid from hbuser where username=@username)"
                                +" and seferid=@seferid and page=@page";
            using (DbConnection cn = dbprovider.getConnection("user"))
            {
                cn.Open();
                DbCommand cmd = dbprovider.getCommand(sql);
                cmd.Connection = cn;
                addParam(cmd, "@username", username);
                addParam(cmd, "@seferid", seferid);
                addParam(cmd, "@page", pagenum);
                return cmd.ExecuteNonQuery() > 0;
            }
        }
  

        private List<pamphlet> pamphletList(string sql, string username)
        {
            using (DbConnection cn = dbprovider.getConnection("user"))
            {
                cn.Open();
                DbCommand cmd = dbprovider.getCommand(sql);
                cmd.Connection = cn;
                addParam(cmd, "@username", username);
                DbDataReader rdr = cmd.ExecuteReader();
                List<pamphlet> spl = new List<pamphlet>();
                while (rdr.Read())
                    spl.Add(GetPamphletFromReader(rdr));
                return spl;
            }
        }
        private List<bookmark> BookmarkList(string sql, string username)
        {
            using (DbConnection cn = dbprovider.getConnection("user"))
            {
                cn.Open();
                DbCommand cmd = dbprovider.getCommand(sql);
                cmd.Connection = cn;
                addParam(cmd, "@username", username);
                DbDataReader rdr = cmd.ExecuteReader();
                List<bookmark> blist = new List<bookmark>();
                while (rdr.Read())
                    blist.Add(GetBookMarkFromReader(rdr));
                return blist;
            }
        }

        /// <summary>
        /// A null value is sent as DBNull.Value, so the parameter carries SQL NULL instead of being
        /// left unset.
        /// </summary>
        private static void addParam(DbCommand cmd, string name, object value)
        {
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = value ?? DBNull.Value;
            cmd.Parameters.Add(p);
        }
                                  

        /// <summary>
        /// Runs one catalogue query per bookmark. A sefer that is missing or not marked goodfile
        /// makes s null, and the bookmark is then listed without its name and author.
        /// </summary>
        private bookmark GetBookMarkFromReader(IDataReader reader)
        {
            bookmark bm = new bookmark();
            // These columns are cast directly, so a NULL in seferid, page, desc or bcreationdt
            // throws InvalidCastException.
            bm.SeferID=(int)reader["seferid"];
            bm.PageNum = (int)  reader["page"];
            bm.Comment = (string)reader["desc"];
            bm.Creationdate = (DateTime)reader["bcreationdt"];
            sefer s=bizObject.getSeferByID(bm.SeferID.ToString());
            if (s != null)
            {
                bm.Sefername = s.sefername;
                bm.Auth = s.authfullname;
            }
            return bm;
        }

        private pamphlet GetPamphletFromReader(IDataReader reader)
        {
            //seferid,page,[desc],pcreationdt
            pamphlet p = new pamphlet();
            // As with bookmarks, the direct casts need seferid, page, desc and pcreationdt to be
            // non-null.
            p.seferID =(int)reader["seferid"];
            p.pageNum=(int)reader["page"];
            p.userDesc = (string)reader["desc"];
            p.creationdate = (DateTime)reader["pcreationdt"];

            return p;
        }
    }
}
