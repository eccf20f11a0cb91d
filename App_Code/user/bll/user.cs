/*
 * Empty user class with only a parameterless constructor; it holds no data.
 */
using System.Web;

namespace pelrilor.user.bll
{
    public class user
    {

        public user()
        { }
    }
}
