/*
 * Loads the parts of one Talmud page side from the "hbooks" database as a list of AmudPart
 * objects. getAmud first screens its arguments with bizObject.hasInjection and returns null on a
 * hit, which callers must tell apart from an empty list (no matching rows). The query joins the
 * gpt text table to partorder for ordering and to hebnum for the page-number mapping. addParameter
 * binds each argument as a command parameter.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Web;
using pelrilor.bll;
using pelrilor.db;
using pelrilor.shas;
using dtSearch.Engine;

namespace pelrilor.db
{
    public static class dbGPT
    {
        private static string _dbName = "hbooks";
        #region "amudim"
        public static List<bizShas.AmudPart> getAmud(string mesechta, string daf, string amud)
        {
            // The three arguments are checked as one joined string, so a match anywhere in any of
            // them rejects the whole call.
            if(bizObject.hasInjection(mesechta+daf+amud)){
                return null;
            }
            string sql = "SELECT msechta, abspage, spart, daf, amud, sorder, gptcopy"
            + " FROM gpt, partorder, hebnum"
            + " WHERE spart=part and msechtanum=@mesechta and daf=heb and sec=@daf and secamud=@amud"
            + " ORDER BY msechta, abspage, sorder";
            List<bizShas.AmudPart> returnList = new List<bizShas.AmudPart>();
            using (DbConnection objConn = dbprovider.getConnection(_dbName))
            {
                // The connection is opened before the command is created and attached. The using
                // blocks close the reader, command and connection in reverse order, even if
                // reading throws.
                objConn.Open();
                using (DbCommand objCmd = dbprovider.getCommand(sql))
                {
                    objCmd.Connection = objConn;
                    addParameter(objCmd, "@mesechta", mesechta);
                    addParameter(objCmd, "@daf", daf);
                    addParameter(objCmd, "@amud", amud);
                    using (DbDataReader rdr = objCmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            bizShas.AmudPart temp = new bizShas.AmudPart();
                            // Reader columns follow the SELECT order: 0 msechta, 2 spart, 3 daf, 4
                            // amud, 5 sorder, 6 gptcopy. Reordering the SELECT list would shift
                            // these indexes.
                            temp.Amud = rdr[4].ToString();
                            temp.Daf = rdr[3].ToString();
                            temp.PartNum = rdr[5].ToString();
                            temp.MesechtaName = rdr[0].ToString();
                            temp.PartTitle = rdr[2].ToString();
                            temp.PartText = rdr[6].ToString();
                            returnList.Add(temp);
                        }
                    }
                }
            }
            return returnList;
        }

        private static void addParameter(DbCommand cmd, string name, string value)
        {
            DbParameter param = cmd.CreateParameter();
            param.ParameterName = name;
            // A null argument is sent as DBNull.Value, so the provider gets SQL NULL instead of a
            // parameter with no value.
            param.Value = (object)value ?? DBNull.Value;
            cmd.Parameters.Add(param);
        }
        #endregion
    }
}
