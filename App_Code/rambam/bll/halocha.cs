/*
 * Data holder for one halocha record: numeric rid and mfid, text fields for its location and
 * content, and a list of commentaries, all exposed as get/set properties. Instances order by rid
 * through CompareTo, so sorting a List<halocha> puts them in rid order. No other field plays any
 * part in the comparison.
 */
using System;
using System.Collections;

namespace pelrilor.rambam.bll
{
    /// <summary>
    /// Business Logic Layer for the 
    ///  Halochos 
    /// </summary>
    public class halocha:IComparable<halocha>
    {

        #region Private Member Variables
        private int rid = 0;
        private int mfid = 0;
        /// <summary>
        /// Unlike the other strings, _raavad has no initializer, so Raavad returns null until it is
        /// set.
        /// </summary>
        private string _raavad;

        private string _halocha = "";
        private string _title = "";
        private string sefer = "";
        private string hilchos = "";
        private string perek = "";
        private string rambam = "";
        private string peirush = "";
        private string shayichTo = "";
        /// <summary>
        /// Starts as an empty ArrayList. The Allpeirushim setter replaces it outright and accepts
        /// null.
        /// </summary>
        private ArrayList allpeirushim = new ArrayList();

        #endregion



        public halocha()
        {
            

        }

        /// <summary>
        /// Reads other.rid, so a null argument throws NullReferenceException. Equal rids compare as
        /// 0, and List.Sort does not keep the order of such items.
        /// </summary>
        public int CompareTo(halocha other)
        {
            return this.rid.CompareTo(other.rid);
        }

        public string Halocha
        {
            get { return _halocha; }
            set { _halocha = value; }
        }

        public int Rid
        {
            get { return rid; }
            set { rid = value; }
        }

        public int Mfid
        {
            get { return mfid; }
            set { mfid = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string Sefer
        {
            get { return sefer; }
            set { sefer = value; }
        }

        public string Hilchos
        {
            get { return hilchos; }
            set { hilchos = value; }
        }

        public string Perek
        {
            get { return perek; }
            set { perek = value; }
        }

        public string Rambam
        {
            get { return rambam; }
            set { rambam = value; }
        }

        public string Peirush
        {
            get { return peirush; }
            set { peirush = value; }
        }

        public string ShayichTo
        {
            get { return shayichTo; }
            set { shayichTo = value; }
        }

        public ArrayList Allpeirushim
        {
            get { return allpeirushim; }
            set { allpeirushim = value; }
        }

        public string Raavad
        {
            get { return _raavad; }
            set { _raavad = value; }
        }


    }
}
