/*
 * Supplies Talmud navigation data to pages as BindingLists. Tractate lists, daf-yomi entries and
 * the sefarim referring to a daf come from seforimCache, and the parts of an amud come from
 * dbGPT.getAmud. dafim builds the list of daf choices for a tractate itself, pairing each page id
 * with its Hebrew numeral from bizObject.getHebrewNum. The nested classes are plain records
 * carried by those lists, and dafyomi and referring build link text from their own fields.
 */
using pelrilor.db;
using System;
using System.ComponentModel;
using System.Web;
using pelrilor.cache;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace pelrilor.shas
{
    public static class bizShas
    {
        static bizShas()
        {
            
        }
        public static void incrementView(string ip, string mesechta, string daf, string refer)
        {
            
            
        }

        public static bool tooManyViews(string ip)
        {
            return false;
        }
      
        public static BindingList<AmudPart> getAmud( string msechta, string daf, string amud)
        {
            // Wraps the parts that dbGPT.getAmud returns for one amud of a daf in a BindingList
            // for data binding.
            return new BindingList<AmudPart>(dbGPT.getAmud(msechta, daf, amud));
            
            
        }

        public static BindingList<mesechta> mesechtaList()
        {
            List<mesechta> b = seforimCache.mesechtas();
            BindingList<mesechta> bl = new BindingList<mesechta>(b);
            return bl;
        }

        public static BindingList<KeyValuePair> dafim(string maxDaf)
        {
            BindingList<KeyValuePair> bl = new BindingList<KeyValuePair>();
           
            // maxDaf is the last page, with a trailing b when that page's second side exists. The
            // b is removed before parsing, so any other non-digit text makes int.Parse throw.
            int mx = int.Parse(maxDaf.Replace("b",""));

            // Numbering starts at daf 2. Each daf gives an entry for its first side and one for
            // its b side, marked with a colon in the Hebrew text. The last daf gets a b entry only
            // when maxDaf has a b. For 3 the ids are 2, 2b, 3; for 3b they are 2, 2b, 3, 3b.
            for (int i = 2; i <= mx;i++ )
            {
                bl.Add(new KeyValuePair(i.ToString(), bizObject.getHebrewNum(i)));
                if (i < mx || maxDaf.Contains("b"))
                    bl.Add(new KeyValuePair(i.ToString()+"b", bizObject.getHebrewNum(i)+":"));
            }
          
            return bl;
        }

      

       
         public class mesechta
        {
           
             private int _MesechtaID;
             public int MesechtaID
             {
                 get { return _MesechtaID; }
                 set { _MesechtaID = value; }
             }
             private string _Name;
             public string Name
             {
                 get { return _Name; }
                 set { _Name = value; }
             }

             public string MaxDaf;

             public int StartPage;

             public int seferID;
            
        }

         public class dafyomi
         {
             public int MesechtaID;
             public string Daf;
             public string cachedDate;
             public string dfDate;
             public bool isTodays;
             private string _description;

             public string Url
             {
                 // Joins the tractate id and the daf with a dash, so tractate 5, daf 12b gives
                 // 5-12b.
                 get { return MesechtaID.ToString() + "-" + this.Daf; }
             }
             public string Description{
                 get{return this._description;}
                 set{this._description=value;}
             }
         }
         public static BindingList<dafyomi> dafYomiList()
         {
             List<dafyomi> b = seforimCache.dafyomiList();
             BindingList<dafyomi> bl = new BindingList<dafyomi>(b);
             return bl;
         }

        public class AmudPart
        {
            private int _mesechtaID;
            public int MesechtaID
            {
                get { return _mesechtaID; }
                set { _mesechtaID = value; }
            }
            private string _mesechtaName;
            public string MesechtaName
            {
                get { return _mesechtaName; }
                set { _mesechtaName = value; }
            }
            private string _daf;
            public string Daf
            {
                get { return _daf; }
                set { _daf = value; }
            }
            private string _amud;
            public string Amud
            {
                get { return _amud; }
                set { _amud = value; }
            }
            private string _partNum;
            public string PartNum
            {
                get { return _partNum; }
                set { _partNum = value; }
            }
            private string _partText;
            public string PartText
            {
                get { return _partText; }
                set { _partText = value; }
            }
            private string _partTitle;
            public string PartTitle
            {
                get { return _partTitle; }
                set { _partTitle = value; }
            }
           
            
           
        }

        public class referring
        {
            public string seferID;
            public string seferName;
            public int startPage;
            public int endPage;
            public string URL
            {
                // Links to pdfpager.aspx with the sefer id and its starting page; endPage is not
                // part of the link.
                get {return "pdfpager.aspx?req=" + seferID + "&pgnum=" + startPage.ToString();}
            }
            public string Description
            {
                get { return seferName; }}
        }

        public static BindingList<referring> referringSeforim(int mnum, string daf)
        {
            // mnum and daf are passed unchanged to seforimCache.referringList.
            List<referring> b = seforimCache.referringList(mnum, daf);
            BindingList<referring> bl = new BindingList<referring>(b);
            return bl;
        }
    }
}
