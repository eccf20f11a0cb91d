/*
 * Plain data holder with public integer fields page, pos, length.
 */
using System.Web;


namespace pelrilor.hiliter
{
    public class hilite
    {
        public int page;
        public int pos;
        public int length;
   
    }

  
}
