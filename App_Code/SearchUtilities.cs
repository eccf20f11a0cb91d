/*
 * Records the parameters of a search in one of two ways: as a row in the searchhist table of the
 * user SQLite database, or as one " --- " separated text line passed to bizObject.logErrs. It also
 * defines a string key/value struct that sorts by its value. Both logging methods flatten the
 * collection list the same way and catch exceptions from their own work.
 */
#region using
using System;
using System.Web;
using System.Collections;// ICollection, IDictionaryEnumerator,
using System.Collections.Generic;// ICollection, IDictionaryEnumerator,
using System.Web.Configuration;

using System.Data.Common;
using pelrilor;
using pelrilor.db;
#endregion

public static class searchlogger
{

    static searchlogger()
    {
    }

    /// <summary>
    /// Wraps a string as a named parameter, storing a null value as DBNull.Value so the column
    /// receives SQL NULL.
    /// </summary>
    private static void addParam(DbCommand comm, string name, string value)
    {
        DbParameter p = comm.CreateParameter();
        p.ParameterName = name;
        p.Value = (object)value ?? DBNull.Value;
        comm.Parameters.Add(p);
    }

    public static void logSearchDB(string ocr, string title, string auth, string hlishna, string fuzzy, List<string> colls)
    {
        try
        {
            // Collections are joined with a trailing space, so ["a", "b"] becomes "a b ". A null
            // list throws here and lands in the catch.
            string localcolls = "";
            foreach (string s in colls)
            {
                localcolls += s + " ";
            }
            // With no column list, the seven values must line up with the column order of
            // searchhist. The time goes in as DateTime.Now text in the current culture's format.
            string sql = "insert searchhist values (@ocr,@fuzzy,@hlishna,@title,@auth,@colls,@time)";
            // Selects the connection string that contains "user", which is the user.db entry built
            // by dbprovider.
            using (DbConnection conn = dbprovider.getConnection("user"))
            {
                conn.Open();
                var comm = dbprovider.getCommand(sql);
                comm.Connection = conn;
                addParam(comm, "@ocr", ocr);
                addParam(comm, "@fuzzy", fuzzy);
                addParam(comm, "@hlishna", hlishna);
                addParam(comm, "@title", title);
                addParam(comm, "@auth", auth);
                addParam(comm, "@colls", localcolls);
                addParam(comm, "@time", DateTime.Now.ToString());
                comm.ExecuteNonQuery();
            }
        }
        catch(Exception ex)
        {
            bizObject.logErrs(ex.Message);
        }
    }

    public static void logSearch(string ocr, string title, string auth, string hlishna, string fuzzy, List<string> colls)
    {
        try
        {
            // Any exception here, including one from logErrs, is swallowed without a trace.
            string localcolls = "";
            foreach (string s in colls)
            {
                localcolls += s + " ";
            }
            //writing to date file for backup
            {
                string data = ocr + " --- " + fuzzy + " --- " + hlishna + " --- " + title + " --- " + auth + " --- " + localcolls;
                bizObject.logErrs(data);
            }
        }
        catch { }
    }
}
public struct KeyValuePair : IComparable
{
    private string theKey;
    private string theValue;
    public string Key
    {
        get { return theKey; }
    }

    public string Value
    {
        get { return theValue; }
    }

    public KeyValuePair(string key, string value)
    {
        theKey = key;
        theValue = value;
    }
    #region IComparable Members

    public int CompareTo(object obj)
    {
        if (obj == null)
            return 1;

        // Orders by Value, not Key, and a null argument sorts this instance after it. A boxed
        // object of another type makes the unboxing cast throw InvalidCastException.
        KeyValuePair other = (KeyValuePair)obj;
        return (this.Value.CompareTo(other.Value));
    }
    #endregion
}
