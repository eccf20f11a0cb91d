/*
 * Declares an empty search class with only a parameterless constructor.
 */
using System.Data.Common;
using pelrilor.bll;
using pelrilor.db;
using dtSearch.Engine;


namespace pelrilor.user.bll
{
    public class userSearch
    {
        public userSearch()
        {
        }
    }
}
