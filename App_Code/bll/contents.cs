/*
 * Loads the table of contents for one sefer. The constructor fetches strings from the data layer
 * by sefer id and splits each one on '~' into an entry. The entries are kept in fetch order in a
 * list, exposed through the getter-only ContentList.
 */
using System;
using System.Collections;
namespace pelrilor.bll
{


    /// <summary>
    /// Summary description for contents
    /// </summary>
    public class contents
    {
        #region Private Member Variables



        private ArrayList _seferContents = new ArrayList();
        public ArrayList ContentList
        {
            get { return _seferContents; }

        }



        public contents(string seferid)
        {

            ArrayList contentStrings = pelrilor.db.dbContents.getContents(seferid);

            foreach (Object o in contentStrings)
            {

                string[] valpairs = o.ToString().Split('~');

                // Field order in each string is page, description, key. For "12~Intro~345" the
                // entry gets pgnum 12, valDesc "Intro" and pkey 345. A string with fewer than
                // three parts throws here, and a non-numeric page or key throws from Int32.Parse
                // in entry.
                entry sce = new entry(valpairs.GetValue(0).ToString(), valpairs.GetValue(1).ToString(), valpairs.GetValue(2).ToString());

                _seferContents.Add(sce);

            }



        }



        #endregion


        public class entry
        {
            public int pkey;
            public int pgnum;
            public string valDesc;
            public entry(string pn, string vd, string pk)
            {
                pkey = Int32.Parse(pk);
                pgnum = Int32.Parse(pn);
                valDesc = vd;
            }

        }

    }
}
