/*
 * Answers the site's usage-limit questions from settings in the configuration file's appSettings
 * section. The five fields are set by initializers, so creating a statUtil throws if a key is
 * missing, or if a numeric one does not parse. Only noDownloading reads a setting. The other limit
 * checks always return false, the increment methods do nothing, and the popular-seforim lists
 * return null.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Data.SqlClient;
using pelrilor.db;
using pelrilor.bll;

namespace pelrilor.statsUtils
{
    public class statUtil : IDisposable
    {
        /// <summary>
        /// The value is parsed before it is compared, so "01" or " 1 " also turn the limit on,
        /// while a non-numeric value throws.
        /// </summary>
        private readonly bool _limitPageViews = (int.Parse(ConfigurationManager.AppSettings["limitPageViews"])).ToString() == "1";
        private readonly int _pageViewThreshold = int.Parse(ConfigurationManager.AppSettings["pageViewThreshold"]);
        private readonly int _textViewThreshold = int.Parse(ConfigurationManager.AppSettings["textViewThreshold"].ToString());
        private readonly int _MaxDailyDownloads = int.Parse(ConfigurationManager.AppSettings["maxdailydownloads"]);
        /// <summary>
        /// Compared as raw text, so unlike limitPageViews only exactly "1" allows downloads. "01"
        /// or a trailing space turns them off.
        /// </summary>
        private readonly bool _allowDownloads = ConfigurationManager.AppSettings["allowDownloads"].ToString() == "1";

        #region constructor and disposal
        public statUtil()
        {
        }
        public void Dispose()
        {
        }
        #endregion



        public void insertSearchbot(String ip, string desc)
        {

        }

        public void IncrementDownload(String ip, string sid)
        {

        }

        public bool tooManyDownloads(string ip, string sid)
        {
            return false;

        }

        public bool noDownloading()
        {

            // True when downloads are turned off, so callers should block when this returns true.
            return !_allowDownloads;

        }

        public Boolean tooManyTextViews(string ip)
        {
            return false;
        }

        public bool tooManyPageViews(string ip)
        {
            return false;
        }

        public void IncrementPageView(string ip, string sid, int pnum, string refer)
        {
        }
        public void IncrementRambamView(string ip, string rid, string mfid, string refer)
        {
        }

        public void IncrementGptView(string ip, string mesechta, string daf, string refer)
        {
        }

        public List<pelrilor.bll.sefer> popularSeforimView()
        {
            return null;
        }

        public List<pelrilor.bll.sefer> popularSeforimDL()
        {
            return null;
        }

        public List<pelrilor.bll.sefer> popularSeforimView(int lastXmonths)
        {
            return null;
        }

        public List<pelrilor.bll.sefer> popularSeforimDL(int lastXmonths)
        {
            return null;
        }
    }
}
