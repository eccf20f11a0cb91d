/*
 * Turns a list of hilite records, whose page numbers are zero-based, into one-based page numbers
 * and an XML highlight block for each page. getfirstPage and allHilitPages report which pages to
 * show. getPageHilite takes one of those one-based numbers and adds a loc element, built by
 * buildHilite, for each record on that page.
 */
using System.Collections.Generic;
using System.Text;

namespace pelrilor.hiliter
{
    public static class PDFdocHilites
    {
        public static int getfirstPage(List<hilite> _hlColl)
        {
            // An empty list leaves the start value in place, so the result is 10001.
            int pageNum=10000;
            foreach (hilite hl in _hlColl)
            {
                if (hl.page < pageNum)
                    pageNum = hl.page;
            }
            return pageNum+1;
        }
        public static string getPageHilite(int pagenum,List<hilite> _hlColl)
        { 
            StringBuilder strHilite=new StringBuilder();
            strHilite.Append("<XML>\r\n<Body units=characters color=#ff00ff mode=active version=2>\r\n");

            strHilite.Append("<Highlight>\r\n");
            for (int i = 0; i < _hlColl.Count; i++)
            {
                // pagenum is one-based, so page 3 matches records whose page is 2.
                if (_hlColl[i].page == pagenum - 1)
                {
                    strHilite.Append(buildHilite(_hlColl[i]));
                }
            }
            strHilite.Append("</Highlight>\r\n</Body>\r\n</XML>\r\n");
            return strHilite.ToString();
        }
        public static List<string> allHilitPages(List<hilite> _hlColl)
        {
            List<string> pgs = new List<string>();
            int lPage=-1;
            foreach(hilite hl in _hlColl)
            {
                // A page is added only when it is above every earlier one, so sorted input gives
                // each page once; pages 0,0,2,1 give 1 and 3.
                if (hl.page > lPage)
                {
                    pgs.Add((hl.page + 1).ToString());
                    lPage = hl.page;
                }
            }
            return pgs;
        }

        private static string buildHilite(hilite hl)
        {
            return "<loc pg=0 pos=" + hl.pos + " len=" + hl.length + ">\r\n";
        }
        
        
        
        
    }
}
