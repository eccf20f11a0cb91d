/*
 * Holds one selectable entry with a display label, a URL, an index subfolder string and a checked
 * flag, as a property bag with no logic of its own.
 */
namespace pelrilor.bll
{
    /// <summary>
    /// Summary description for category
    /// </summary>
    public class category
    {
        
        private string _indexSubfolders;
        private string _display;
        private string _url;
        /// <summary>
        /// Starts as true, so a new category counts as checked until Checked is set false.
        /// </summary>
        private bool _checked = true;


        public category()
        {

        }

        public string IndexSubfolders
        {
            get { return _indexSubfolders; }
            set { _indexSubfolders = value; }
        }

        public string Display
        {
            get { return _display; }
            set { _display = value; }
        }

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; }
        }
    }
}
