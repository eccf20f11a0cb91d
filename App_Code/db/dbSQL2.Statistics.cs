/*
 * Declares the database name that the dbSQL2 helpers use for every connection, and the statistics
 * entry points. Each statistics method here has an empty body: counts always return 0 and
 * increments and inserts do nothing, so the usage limits based on these counts never trip.
 */
using System;
using System.Web;
using pelrilor.bll;

namespace pelrilor.db
{
    public partial class dbSQL2 : IDisposable
    {
        /// <summary>
        /// Passed to dbprovider.getConnection by getScalar, execCmd and getDatatable.
        /// </summary>
        private string _dbName = "hbooks";


        internal void insertSearchbot(String ip, string desc)
        {
        }

        public int PageViewCount(string IP)
        {
            return 0;
        }

        internal int downloadCount(string ip, string sid)
        {
            return 0;
        }

        internal void IncrementDownloadCount(string ip, string sid)
        {
        }

        public void IncrementPageView(string IP, string seferid, int pnum, string refer)
        {
        }

        public int TextViewCount(string ip)
       {
            return 0;
        }
        public void IncrementRambamView(string ip, string rid, string mfid, string refer)
        {
        }

        public void IncrementGptView(string ip, string mesechta, string daf, string refer)
        {
        }

    }
}
