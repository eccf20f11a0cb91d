// Stand-in for the dtSearch engine (dtSearch.Engine), which no package registry serves.
// A plain working full-text engine over text files, with only the members that the site calls:
// an index is a folder; each *.txt file in it is one document whose leading "key: value" lines, up
// to the first blank line, are its user fields ("filename" names the document), and whose rest is
// the text, pages separated by form feeds.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace dtSearch.Engine
{
    [Flags]
    public enum SearchFlags { dtsSearchFuzzy = 0x0001 }

    [Flags]
    public enum ReportFlags { }

    public enum OutputFormats { itHTML = 2 }

    [Flags]
    public enum ConvertFlags { dtsoHighlightTableCellCoord = 0x1000 }

    public class Options : IDisposable
    {
        public string HomeDir;
        /// <summary>
        /// Save does nothing in this stub and HomeDir is never read, unlike dtSearch, where saved
        /// options take effect for the jobs that follow.
        /// </summary>
        public void Save() { }
        public void Dispose() { }
    }

    /// <summary>One document of an index folder.</summary>
    internal class Document
    {
        static readonly Regex wordReg = new Regex(@"[\w""'׳״]+");
        public string Filename;
        public int DocId;
        public NameValueCollection Fields = new NameValueCollection();
        public string Text = "";
        public List<Match> Words;

        public static List<Document> LoadIndex(string folder)
        {
            List<Document> docs = new List<Document>();
            if (folder == null || !Directory.Exists(folder))
                return docs;
            string[] files = Directory.GetFiles(folder, "*.txt");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string f in files)
                docs.Add(Load(f, docs.Count));
            return docs;
        }

        static Document Load(string path, int docId)
        {
            Document d = new Document { DocId = docId };
            string all = File.ReadAllText(path, Encoding.UTF8).Replace("\r\n", "\n");
            int end = all.IndexOf("\n\n");
            string head = end < 0 ? all : all.Substring(0, end);
            d.Text = end < 0 ? "" : all.Substring(end + 2);
            foreach (string line in head.Split('\n'))
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                    d.Fields[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            d.Filename = d.Fields["filename"] ?? Path.GetFileName(path);
            d.Words = wordReg.Matches(d.Text).Cast<Match>().ToList();
            return d;
        }

        /// <summary>Word positions of the text's words that equal one of the terms.</summary>
        public int[] HitsFor(List<string> terms)
        {
            List<int> hits = new List<int>();
            for (int i = 0; i < Words.Count; i++)
                if (terms.Contains(Clean(Words[i].Value)))
                    hits.Add(i);
            return hits.ToArray();
        }

        /// <summary>True when every term occurs as a word of the text or of a user field.</summary>
        public bool Matches(List<string> terms)
        {
            HashSet<string> words = new HashSet<string>(Words.Select(w => Clean(w.Value)));
            foreach (string key in Fields.AllKeys)
                foreach (Match m in wordReg.Matches(Fields[key]))
                    words.Add(Clean(m.Value));
            return terms.All(words.Contains);
        }

        public static string Clean(string word)
        {
            return word.Replace("\"", "").Replace("'", "").Replace("׳", "").Replace("״", "").ToLowerInvariant();
        }
    }

    /// <summary>A parsed request: its words and the optional xfilter file name ending.</summary>
    internal class Query
    {
        public readonly string Request;
        public List<string> Terms = new List<string>();
        public string FileEnding;

        public Query(string request)
        {
            Request = request;
            request = request ?? "";
            Match xf = Regex.Match(request, @"xfilter\s*\(\s*name\s*""([^""]*)""\s*\)", RegexOptions.IgnoreCase);
            if (xf.Success)
            {
                string pattern = xf.Groups[1].Value;
                FileEnding = pattern.Substring(pattern.LastIndexOf('*') + 1);
                request = request.Remove(xf.Index, xf.Length);
            }
            request = Regex.Replace(request, @"\w+\s+contains\b", " ", RegexOptions.IgnoreCase);
            request = Regex.Replace(request, @"\bw/\d+", " ", RegexOptions.IgnoreCase);
            request = Regex.Replace(request, @"[()\[\]""]", " ");
            foreach (string word in request.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string w = Document.Clean(word);
                if (w != "" && w != "and" && w != "or" && w != "not" && !Terms.Contains(w))
                    Terms.Add(w);
            }
        }

        public bool Accepts(Document d)
        {
            if (FileEnding != null && !d.Filename.EndsWith(FileEnding, StringComparison.OrdinalIgnoreCase))
                return false;
            return Terms.Count > 0 && d.Matches(Terms);
        }
    }

    public class SearchResultsItem
    {
        public string Filename;
        public string DisplayName;
        public string IndexRetrievedFrom;
        public int HitCount;
        public int[] Hits;
        public int ScorePercent;
        public int DocId;
        public NameValueCollection UserFields = new NameValueCollection();
        internal Document Doc;
        internal string Request;
    }

    public class SearchResults : IDisposable
    {
        internal List<SearchResultsItem> Items = new List<SearchResultsItem>();
        public SearchResultsItem CurrentItem;

        public int Count { get { return Items.Count; } }

        public bool GetNthDoc(int i)
        {
            CurrentItem = (i >= 0 && i < Items.Count) ? Items[i] : null;
            return CurrentItem != null;
        }

        /// <summary>The current item (index, document, request) as URL-encoded key=value pairs.</summary>
        public string UrlEncodeItem()
        {
            return "index=" + HttpUtility.UrlEncode(CurrentItem.IndexRetrievedFrom)
                + "&doc=" + HttpUtility.UrlEncode(CurrentItem.Filename)
                + "&request=" + HttpUtility.UrlEncode(CurrentItem.Request);
        }

        /// <summary>Reads back what UrlEncodeItem wrote; unknown keys are ignored.</summary>
        public void UrlDecodeItem(string s)
        {
            NameValueCollection q = HttpUtility.ParseQueryString(s ?? "");
            Items.Clear();
            string index = q["index"], doc = q["doc"];
            Document d = Document.LoadIndex(index).FirstOrDefault(x => x.Filename == doc);
            if (d != null)
                Items.Add(SearchJob.MakeItem(d, index, new Query(q["request"])));
        }

        /// <summary>One "&lt;loc pg=P pos=X len=L&gt;" per hit of the current item: P the 0-based
        /// page, X the hit's character offset in that page, L its length.</summary>
        public string MakePdfWebHighlightFile()
        {
            StringBuilder sb = new StringBuilder();
            Document d = CurrentItem.Doc;
            foreach (int h in CurrentItem.Hits)
            {
                Match w = d.Words[h];
                string before = d.Text.Substring(0, w.Index);
                int page = before.Count(c => c == '\f');
                int pos = w.Index - (before.LastIndexOf('\f') + 1);
                sb.AppendFormat("<loc pg={0} pos={1} len={2}>", page, pos, w.Length);
            }
            return sb.ToString();
        }

        public SearchReportJob NewSearchReportJob() { return new SearchReportJob(); }

        public void Dispose() { }
    }

    public class SearchJob : IDisposable
    {
        public string Request;
        public int MaxFilesToRetrieve;
        public int AutoStopLimit;
        public int TimeoutSeconds;
        public int Fuzziness;
        public SearchFlags SearchFlags;
        public StringCollection IndexesToSearch = new StringCollection();
        public SearchResults Results;
        public int FileCount;

        /// <summary>
        /// Fuzziness, SearchFlags, AutoStopLimit and TimeoutSeconds are never read in this stub,
        /// which only matches whole words exactly, unlike dtSearch, which does fuzzy matching when
        /// dtsSearchFuzzy is set and stops at the limits it is given.
        /// </summary>
        public void Execute()
        {
            Query query = new Query(Request);
            List<SearchResultsItem> found = new List<SearchResultsItem>();
            foreach (string index in IndexesToSearch)
                foreach (Document d in Document.LoadIndex(index))
                    if (query.Accepts(d))
                        found.Add(MakeItem(d, index, query));
            FileCount = found.Count;
            found = found.OrderByDescending(i => i.HitCount).ToList();
            if (MaxFilesToRetrieve > 0 && found.Count > MaxFilesToRetrieve)
                found = found.GetRange(0, MaxFilesToRetrieve);
            int best = found.Count > 0 ? found[0].HitCount : 0;
            foreach (SearchResultsItem i in found)
                i.ScorePercent = best == 0 ? 100 : i.HitCount * 100 / best;
            Results = new SearchResults { Items = found };
        }

        internal static SearchResultsItem MakeItem(Document d, string index, Query query)
        {
            int[] hits = d.HitsFor(query.Terms);
            return new SearchResultsItem
            {
                Filename = d.Filename, DisplayName = d.Filename, IndexRetrievedFrom = index,
                DocId = d.DocId, UserFields = d.Fields, Hits = hits, HitCount = hits.Length,
                ScorePercent = 100, Doc = d, Request = query.Request
            };
        }

        public void Dispose() { }
    }

    /// <summary>Writes a document's text, HTML-encoded, with the words at Hits wrapped in
    /// BeforeHit/AfterHit.</summary>
    public class FileConverter : IDisposable
    {
        public string AlphabetLocation;
        public string IndexRetrievedFrom;
        public int[] Hits;
        public string InputFile;
        public int InputDocId;
        public string BeforeHit = "";
        public string AfterHit = "";
        public OutputFormats OutputFormat;
        public int OutputStringMaxSize;
        public bool OutputToString;
        public ConvertFlags Flags;
        public string OutputString;

        /// <summary>
        /// OutputFormat and Flags are ignored in this stub, which always gives the stored text
        /// HTML-encoded with the hits marked, unlike dtSearch, which converts the document to the
        /// requested format.
        /// </summary>
        public void Execute()
        {
            Document d = Document.LoadIndex(IndexRetrievedFrom).FirstOrDefault(x => x.Filename == InputFile);
            if (d == null)
            {
                OutputString = "";
                return;
            }
            HashSet<int> hits = new HashSet<int>(Hits ?? new int[0]);
            StringBuilder sb = new StringBuilder();
            int at = 0;
            for (int i = 0; i < d.Words.Count; i++)
            {
                if (!hits.Contains(i))
                    continue;
                Match w = d.Words[i];
                sb.Append(HttpUtility.HtmlEncode(d.Text.Substring(at, w.Index - at)));
                sb.Append(BeforeHit).Append(HttpUtility.HtmlEncode(w.Value)).Append(AfterHit);
                at = w.Index + w.Length;
            }
            sb.Append(HttpUtility.HtmlEncode(d.Text.Substring(at)));
            OutputString = sb.ToString();
            if (OutputStringMaxSize > 0 && OutputString.Length > OutputStringMaxSize)
                OutputString = OutputString.Substring(0, OutputStringMaxSize);
        }

        public void Dispose() { }
    }

    /// <summary>Accepts a report's settings; nothing in the site runs a report.</summary>
    public class SearchReportJob : IDisposable
    {
        public ReportFlags Flags;
        public OutputFormats OutputFormat;
        public string BeforeHit, AfterHit, ContextHeader, ContextFooter;
        public int WordsOfContextExact, MaxContextBlocks;
        public void SelectItems(int start, int end) { }
        /// <summary>
        /// Execute produces nothing in this stub, unlike dtSearch, whose report job builds the hits
        /// of the selected items with their context.
        /// </summary>
        public void Execute() { }
        public void Dispose() { }
    }
}
