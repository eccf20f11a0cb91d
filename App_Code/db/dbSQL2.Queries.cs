/*
 * Holds the read-side queries of dbSQL2 and the shared helpers that run them against the database
 * named by _dbName. Each table query builds SQL text and passes it to getDatatable. getDatatable
 * opens a fresh connection through dbprovider, loads every row into a DataTable, and on any
 * exception logs the message with the SQL and returns null. getScalar and execCmd follow the same
 * pattern for single values and non-queries. Callers must therefore treat null as failure.
 */
using System;
using System.Data;
using System.Data.Common;
using pelrilor.bll;
using pelrilor.shas;

namespace pelrilor.db
{
    public partial class dbSQL2 : IDisposable
    {
        #region "search"
        #region search stuff
        public DataTable getTable()
        {
            String sql = "SELECT * from sefer WHERE goodfile='1'";
            return getDatatable(sql);
        }
        /// <summary>
        /// The SQL is run exactly as given, with no screening, so the caller is responsible for
        /// what it contains.
        /// </summary>
        public DataTable getTable(string sql)
        {

            return getDatatable(sql);
        }

      
        public DataTable getNumbers()
        {
            // Keeps rows with engnum below 5200, leaves out the three listed hebdate values, and
            // sorts by the hebdate text.
            string sql = "SELECT * from dtnums where engnum<5200 and hebdate not in ('קיו','קיה','יו') order by hebdate";
            return this.getDatatable(sql);
        }

        internal DataTable getMesechtas()
        {
            string sql = "SELECT msnum,hbmesechta,startpage,seferid,maxdaf from seforimshas order by msnum";
            return this.getDatatable(sql);
        }

        internal DataTable getDafYomi()
        {
            // Builds a display label per row with || and strftime, which is SQLite syntax. The
            // label joins the Hebrew date description, the date as MM/DD/YYYY, the tractate name
            // and the Hebrew page. The window runs from 14 days before today through 5 days after,
            // so it spans 20 calendar days. The yyyy-MM-dd format lets the BETWEEN compare the
            // bounds as text in date order.
            string sql = "SELECT msnum,daf,seculardate,hbdtdesc||' / '||strftime('%m/%d/%Y',seculardate)||' - '||hbmesechta||' דף '||hebdaf from seforimshas,dafyomi where mnum=msnum  and seculardate between '"
                + DateTime.Now.AddDays(-14).ToString("yyyy-MM-dd") + "' and '"
                + DateTime.Now.AddDays(5).ToString("yyyy-MM-dd") + "' order by seculardate";
            return this.getDatatable(sql);
        }

        internal DataTable getReferring(int mnum, string daf)
        {
            // A daf that trips the injection check returns null, the same value a failed query
            // returns.
            if (bizObject.hasInjection(daf))
            {
                return null;
            }
            // mnum is an int, so its text is only digits and a sign. daf is quoted with single
            // quotes doubled, so an embedded quote stays inside the string literal.
            string sql = "select rhbid,rstartpage,rendpage,sefername from referring ,sefer where seferid=rhbid and rmnum="
                + mnum.ToString() + " and rdaf='" + daf.Replace("'", "''") + "'";
            return this.getDatatable(sql);
        }

        public DataTable getShas()
        {
            string sql = "SELECT * from seforimshas";
            return this.getDatatable(sql);
        }
        #endregion



        /// <summary>
        /// scalar result from sql
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public object getScalar(string sql)
        {
            // Stays null when the query returns no rows or fails. A row whose first column is NULL
            // gives DBNull.Value instead, so callers can see both.
            object returnnum = null;
            try
            {
                using (DbConnection objConn = dbprovider.getConnection(_dbName))
                {
                    using (DbCommand objCmd = dbprovider.getCommand(sql))
                    {
                        objConn.Open();
                        objCmd.Connection = objConn;
                        using (DbDataReader rdr = objCmd.ExecuteReader())
                        {

                            // Only the first column of the first row is read, and any further rows
                            // are ignored.
                            if (rdr.Read())
                            {
                                returnnum = rdr.GetValue(0);

                            }

                        }
                    }
                }
                return returnnum;
            }
            catch (Exception ex)
            {
                bizObject.logErrs(ex.Message + " - " + sql);
                return null;
            }
        }

        /// <summary>
        /// Errors are logged and swallowed, so callers cannot tell whether the command ran.
        /// </summary>
        private void execCmd(string sql)
        {
            try
            {
                using (DbConnection objConn = dbprovider.getConnection(_dbName))
                {
                    using (DbCommand objCmd = dbprovider.getCommand(sql))
                    {
                        objConn.Open();
                        objCmd.Connection = objConn;
                        objCmd.ExecuteNonQuery();
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                bizObject.logErrs(ex.Message + " - " + sql);
            }
        }

        private DataTable getDatatable(string sql)
        {
            try
            {
                DataTable dtbl = null;
                using (DbConnection objConn = dbprovider.getConnection(_dbName))
                {
                    using (DbCommand objCmd = dbprovider.getCommand(sql))
                    {
                        objConn.Open();
                        objCmd.Connection = objConn;
                        using (DbDataReader rdr = objCmd.ExecuteReader())
                        {
                            dtbl = new DataTable();
                            // Load reads the reader to the end and takes its column schema, so the
                            // table has one column per selected field even when no rows come back.
                            dtbl.Load(rdr);
                        }
                    }
                }
                return dtbl;
            }
            catch (Exception ex)
            {
                bizObject.logErrs(ex.Message + " - " + sql);
                return null;
            }
        }
        #endregion

        #region "disposal"
        public void Dispose()
        {
        }
        #endregion

    }
}
