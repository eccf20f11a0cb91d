/*
 * Reads the content index of one sefer from the hbooks database. It returns an ArrayList of
 * strings, one for each row that has a page number, ordered by pkey.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using System.Data.Common;
using System.Collections;
using pelrilor.bll;

namespace pelrilor.db
{
    public static class dbContents
    {

        private static string _dbName = "hbooks";

  
        public static ArrayList getContents(string seferid)
        {
            // A non-numeric id returns null before the id is concatenated into the SQL.
            if (!bizObject.IsNumeric(seferid))
                return null;

            string sql = "SELECT pgnum,hnum,pkey from sefercontent where sfrid=" + seferid
            + " and pgnum is not null order by pkey";
            ArrayList rez = new ArrayList();
            using (DbConnection cn = dbprovider.getConnection(_dbName))
            {
                cn.Open();
                using (DbCommand cmd = dbprovider.getCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Connection = cn;
                    using (DbDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            string page = rdr[0].ToString();
                            string perek = (bizObject.isnull(rdr[1], "")).ToString();
                            string phead = (bizObject.isnull(rdr[2], "")).ToString();
                            // Each entry is "page~perek~pkey". Tildes inside perek become spaces
                            // so they cannot be taken for separators. A null hnum leaves the
                            // middle empty: page 12, hnum null and pkey 40 give "12~~40".
                            rez.Add(
                                page + '~' + perek.Replace("~", " ") + '~' + phead
                                );
        

                        }

                    }
                }
            }
            return rez;
        }

        

    }
}
