/*
 * Reads the hbooks database for Rambam text, commentaries, biographies, lookup tables and English
 * lecture links. Public lookups first check their string arguments with bizObject.IsNumeric or
 * bizObject.hasInjection, and return null or an empty string when a check fails. They then hand
 * the SQL and an argument array to one of a few helpers. Each helper opens its own connection and
 * runs the query through getODR, which binds the arguments by position as @p0, @p1 and so on. The
 * helper then maps the rows into a SortedList, a string list, a single string or a halocha, and
 * getHalocha adds a second query for the linked commentaries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Web;
using System.Data.Common;
using pelrilor.db;
using pelrilor.rambam.bll;

namespace pelrilor.rambam.db
{
    public class rambamMDB
    {
        //db_name
        private string _dbName = "hbooks";

        /// <summary>
        /// Keys are hname values, and SortedList.Add throws on a repeated key, so the table must
        /// hold each name only once.
        /// </summary>
        public SortedList allHilchos()
        {
            using (DbConnection cnn = dbprovider.getConnection(_dbName))
            {
                cnn.Open();
                using (DbDataReader dr = getODR("select * from allhilchos",cnn))
                {
                    SortedList sl = new SortedList();

                    while (dr.Read())
                    {
                        sl.Add(dr["hname"].ToString(), dr["hnum"].ToString());
                    }
                    return sl;
                }
            }
        }

        public SortedList allNumbers()
        {
            using (DbConnection cnn = dbprovider.getConnection(_dbName))
            {
                cnn.Open();
                using (DbDataReader dr = getODR("select * from hebnums", cnn))
                {
                    SortedList sl = new SortedList();

                    while (dr.Read())
                    {
                        // Maps ois to osval; as in allHilchos, a repeated ois throws.
                        sl.Add(dr["ois"].ToString(), dr["osval"].ToString());
                    }
                    return sl;
                }
            }
        }

        public halocha getRambamByID(string rowid)
        {
            if (!bizObject.IsNumeric(rowid))
                return null;
            string sql = "select * from rambam where rid=@p0";
            // Only the first matching row is used, and no match gives null.
            return getHalocha(sql, false, new object[] { rowid });
        }

        public List<string> getHilchosList(string seferName)
        {
            if (bizObject.hasInjection(seferName))
                return null;
            string sql = "SELECT distinct hilchos from rambam where sefer=@p0";
            return simpleList(sql, "hilchos", new object[] { seferName });
        }

        public int getMaxRambam() {
            using (DbConnection cnn = dbprovider.getConnection(_dbName))
            {
                cnn.Open();
                // An aggregate query returns a single row, so one Read positions on it and its
                // first column is read.
                using (DbDataReader dr = getODR("SELECT max(rid)from rambam", cnn))
                {
                    dr.Read();
                    return dr.GetInt32(0);
                }
            }
        }
        
        public List<string> getPerokimList(string hilchos)
        {
            if (bizObject.hasInjection(hilchos))
                return null;
            string sql = "SELECT distinct perek from rambam where hilchos=@p0";
            return simpleList(sql, "perek", new object[] { hilchos });
        }

        public List<string> getHalochaList(string hilchos, string perek)
        {
            if (bizObject.hasInjection(hilchos + perek))
                return null;
            string sql = "SELECT distinct halocha from rambam where hilchos=@p0 and perek=@p1";
            return simpleList(sql, "halocha", new object[] { hilchos, perek });
        }

        public halocha getRambamByPeirushID(string mfid, string rid)
        {
            if (!bizObject.IsNumeric(mfid) || !bizObject.IsNumeric(rid))
                return null;
            // Joins the text row to one commentary through prelinked, so a result needs a link row
            // whose rrow is rid and whose mrow is mfid. Passing true makes getHalocha also read
            // the commentary columns from this joined row.
            string sql = "select * from rambam,meforshim,prelinked where rrow=rid and mrow=mfid and mfid=@p0 and rid=@p1";
            return getHalocha(sql, true, new object[] { mfid, rid });
        }

        public halocha getRambamByParams(string sefer, string hilchos, string perek, string hlch)
        {
            if(bizObject.hasInjection(sefer+hilchos+perek+hlch))
                return null;
            string sql = "select * from rambam where sefer=@p0 and hilchos=@p1 and perek=@p2 and halocha=@p3";
            return getHalocha(sql, false, new object[] { sefer, hilchos, perek, hlch });
        }


        public string getPeirushByID(string id)
        {
            if (!bizObject.IsNumeric(id))
                return "";
            string sql = "select mcopy from meforshim where mfid=@p0";
            // A missing row gives null, unlike the empty string returned for a non-numeric id.
            return getSingleRecord(sql, new object[] { id });
        }


        public SortedList getBioIDs()
        {
            // Lists only biographies whose title is longer than two characters, keyed by title; a
            // repeated title throws on Add.
            string sql = "select * from bios where length(meftitle)>2";
            using (DbConnection cnn=dbprovider.getConnection(_dbName))
            {
                cnn.Open();
                using(DbDataReader dr = getODR(sql, cnn)){
                    SortedList sl=new SortedList();
                    while(dr.Read()){
                        sl.Add(dr["meftitle"].ToString(),dr["bid"].ToString());
                    }
                    return sl;
                }
            }
        }

        public string getBio(Object id)
        {
            if(!(bizObject.IsNumeric(id)))
                return "";
            string sql="select biotxt from bios where bid=@p0";
            // id may be any object; it is checked as given and bound in its string form.
            return getSingleRecord(sql, new object[] { id.ToString() });

        }

        public string getEngshiurLink(string hilchos, string perek, string halocha)
        {
            if (bizObject.hasInjection(hilchos + perek + halocha))
                return null;
            if (!bizObject.IsNumeric(perek) || !bizObject.IsNumeric(halocha))
                return null;
            // Finds the recording whose perek and halocha range covers the requested one, and
            // returns null when none does. Arguments fill @p0 to @p6 in order, so perek and
            // halocha repeat. For a range from 3:5 to 4:2, a request for 3:7 matches through
            // starthalocha 5<=7 and endperek 4>3. A request for 4:3 fails both parts of the last
            // clause.
            string sql = "select mp3link from engshiurim ";
            sql += "where halachoname=@p0 and startperek<= @p1 and endperek>=@p2";
            sql += " and (startperek<@p3 or starthalocha<=@p4) and (endperek>@p5 or endhalocha>=@p6)";
            return getSingleRecord(sql, new object[] { hilchos, perek, perek, perek, halocha, perek, halocha });
        }
            
        private DbDataReader getODR(string sql, DbConnection cdbc)
        {//connection should already be open!
            return getODR(sql, cdbc, new object[0]);
        }

        private DbDataReader getODR(string sql, DbConnection cdbc, object[] args)
        {//connection should already be open!
            DbDataReader odr = null;
            using (DbCommand ocmd = dbprovider.getCommand())
            {
                ocmd.CommandText = sql;
                ocmd.Connection = cdbc;
                for (int i = 0; i < args.Length; i++)
                {
                    DbParameter prm = ocmd.CreateParameter();
                    prm.ParameterName = "@p" + i.ToString();
                    prm.Value = args[i];
                    ocmd.Parameters.Add(prm);
                }
                odr = ocmd.ExecuteReader();
                return odr;
            }
        }
                
        private ArrayList getPeirushList(string rambamID)
        {
            if (!(bizObject.IsNumeric(rambamID)))
                return null;
            // Lists the title and id of each commentary linked to this text row through prelinked.
            string sql = "SELECT mtitle,mfid from meforshim m,prelinked where rrow=@p0 and mrow=mfid";
            return peirushList(sql, new object[] { rambamID });
        }

        private string getSingleRecord(string sql)
        {
            return getSingleRecord(sql, new object[0]);
        }

        private string getSingleRecord(string sql, object[] args)
        {
            string rec = null;
            using (DbConnection ocdbc = dbprovider.getConnection(_dbName))
            {
                ocdbc.Open();
                using (DbDataReader odr = getODR(sql, ocdbc, args))
                {
                    // Only the first column of the first row is read; with no row, rec stays null.
                    if (odr.Read())
                    {
                        rec = odr[0].ToString();
                    }
                    
                }
            }
            return rec;
        }

        private halocha getHalocha(string sql, bool includePeirush)
        {
            return getHalocha(sql, includePeirush, new object[0]);
        }

        private halocha getHalocha(string sql, bool includePeirush, object[] args)
        {
            halocha hl = null;
            using (DbConnection ocdbc = dbprovider.getConnection(_dbName))
            {
                ocdbc.Open();
                using (DbDataReader odr = getODR(sql, ocdbc, args))
                {
                    // Only the first row is mapped; any further rows are ignored.
                    if (odr.Read())
                    {
                        hl = GetRambamfromReader(odr);
                        // The commentary columns exist only in the joined query, so this flag must
                        // be set only for queries that select them.
                        if (includePeirush)
                        {
                            hl = GetPeirushfromReader(odr, hl);
                        }
                        // Loads the full commentary list with its own query and connection, keyed
                        // by the rid just read.
                        hl.Allpeirushim = this.getPeirushList( hl.Rid.ToString());
                        return hl;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }

        private ArrayList peirushList(string sql)
        {
            return peirushList(sql, new object[0]);
        }

        private ArrayList peirushList(string sql, object[] args)
        {
            using (DbConnection ocdbc=dbprovider.getConnection(_dbName))
            {
                ocdbc.Open();
                using (DbDataReader odr = getODR(sql, ocdbc, args))
                {
                    ArrayList allnames = new ArrayList();
                    while (odr.Read())
                    {
                        // Each entry pairs mfid with mtitle; ArrayList.Sort then orders the
                        // entries by the comparison KeyValuePair provides.
                        allnames.Add(new KeyValuePair(odr["mfid"].ToString(), odr["mtitle"].ToString()));
                    }
                    allnames.Sort();
                    return allnames;
                }
            }
        }

        private halocha GetRambamfromReader(IDataReader reader)
        {
            halocha hl = new halocha();
            // rid is read through its string form and then parsed, with 0 passed to
            // bizObject.isnull as the fallback.
            string s = bizObject.isnull(reader["rid"],0).ToString();
            hl.Rid = int.Parse(s);
            hl.Sefer = (string)bizObject.isnull(reader["sefer"],"");
            hl.Hilchos = (string)bizObject.isnull(reader["hilchos"],"");
            hl.Perek = (string)bizObject.isnull(reader["perek"],"");
            hl.Halocha = (string)bizObject.isnull(reader["halocha"],"");
            hl.Rambam = (string)bizObject.isnull(reader["rcopy"],"");
            return hl;

        }
        private halocha GetPeirushfromReader(IDataReader reader, halocha hl)
        {
            hl.Peirush=(string)bizObject.isnull(reader["mcopy"],"");
            hl.Title = (string)bizObject.isnull(reader["mtitle"],"");
            // mfid takes the same string-then-parse route, with an empty string as the fallback.
            hl.Mfid=int.Parse(bizObject.isnull(reader["mfid"],"").ToString());
            hl.ShayichTo = (string)bizObject.isnull(reader["mhalocha"],"");
            return hl;
        }

        private List<string> simpleList(string sql, string fieldName)
        {
            return simpleList(sql, fieldName, new object[0]);
        }

        private List<string> simpleList(string sql, string fieldName, object[] args)
        {
            using (DbConnection cnn = dbprovider.getConnection(this._dbName))
            {
                cnn.Open();
                using (DbDataReader odr = getODR(sql, cnn, args))
                {
                    List<string> liItems = new List<string>();
                    while (odr.Read())
                    {

                        // fieldName must match a column the query selects, such as hilchos or
                        // perek.
                        liItems.Add(odr[fieldName].ToString());
                    }

                    return liItems;
                }
            }
        }
    }
}
