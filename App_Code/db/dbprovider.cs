/*
 * Hands out SQLite connections and commands from a single SQLiteFactory. The static constructor
 * builds a list of two connection strings, one for hbooks.db and one for user.db, both under
 * bizObject.appDataPath. getConnection picks a string by substring match, and getCommand creates a
 * command that the caller attaches to an opened connection.
 */
using System;
using System.Web;    // HttpContext
using System.Collections.Generic;// ICollection, IDictionaryEnumerator,
using System.Web.Configuration;
using System.Data.Common;
using System.Data.SQLite;

using pelrilor;
using pelrilor.bll;

namespace pelrilor.db
{
    /// <summary>
    /// Summary description for dbprovider
    /// </summary>
    public static class dbprovider
    {

        static List<KeyValuePair> _providerList;
        /// <summary>
        /// Reported by ProviderName only. The factory in use is always the SQLiteFactory created
        /// below.
        /// </summary>
        static string _pname = "System.Data.SQLite";
        static DbProviderFactory _dpf = null;

        static dbprovider()
        {
                _providerList = new List<KeyValuePair>();
                _dpf = new SQLiteFactory();

                KeyValuePair kv = new KeyValuePair("System.Data.SQLite", string.Format("Data Source={0}hbooks.db;Pooling=true;", bizObject.appDataPath));
                _providerList.Add(kv);
                _providerList.Add(new KeyValuePair("System.Data.SQLite", string.Format("Data Source={0}user.db;Pooling=true;DateTimeFormat=CurrentCulture;", bizObject.appDataPath)));
        }
        public static string ProviderName
        {
            get
            {
                return _pname;
            }
        }

        public static DbConnection getConnection(string DBname)
        {
            DbConnection conn = _dpf.CreateConnection();
             // Takes the first entry whose connection string contains DBname, so "user" finds
             // user.db. If none matches, the connection comes back with no connection string set.
             foreach (KeyValuePair kv in _providerList)
            {
                if (kv.Value.Contains(DBname) == true)
                {
                    conn.ConnectionString = kv.Value;
                    break;
                }
            }
            return conn;
        }
        public static DbCommand getCommand()
        {
            DbCommand comm = _dpf.CreateCommand();
            return comm;
        }
        /// <summary>
        /// Sets only the command text. The caller must assign Connection and parameters before
        /// executing.
        /// </summary>
        public static DbCommand getCommand(string sql)
        {
            DbCommand comm = _dpf.CreateCommand();
            comm.CommandText = sql;
            return comm;
        }        
    }
}
