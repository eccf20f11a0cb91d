/*
 * Acts as a static layer between the pages and the seforim cache and search layer. The static
 * constructor reads the application settings, resolves the data, pdf and work folders, and builds
 * the fixed category table. It also numbers the pdf subfolders, and every later call reads that
 * shared state. The search entry points take the indexes to search from a per-session state
 * object. They run the query through seforimCache, or through a SearchObject with dtObj, then trim
 * the results, add view links and wrap them in a BindingList. Other helpers build thumbnail paths,
 * choose site branding from the request host, check input and append to an error log in the work
 * folder.
 */
using System;
using System.IO;
using System.Drawing;
using System.Web;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Web.Caching;
using System.Text.RegularExpressions;
using System.Data;
using System.Configuration;
using pelrilor.bll;
using pelrilor.cache;
using pelrilor.dts;
using pelrilor.hiliter;
using pelrilor.encryption;
using System.Globalization;

/// <summary>
/// Summary description for bizObject
/// </summary>
public static class bizObject
{
    /// <summary>
    /// Key passed to EncDec in encryptUrl and decryptUrl. The Musher setter can replace it at run
    /// time, which changes every later encryption and decryption.
    /// </summary>
    private static string _musher;
    public static readonly string newLinkTerm;
    public static readonly int maxUIResults;
    public static readonly int maxRambamResults;
    public static readonly string extIcon;
    public static readonly bool Hilishna;
    public static readonly bool showEngRambamLink;
    public static readonly bool logTraffic;
    private static string publishLink;
    private static string chabadLink;

    /// <summary>
    /// Category table built by Convert2DS. Each entry holds the index subfolders, the display text
    /// and the URL word. It is read by the search, browse and URL-check methods.
    /// </summary>
    private static BindingList<category> _BlCats;
    private static string _appDataPath;
    private static string _idxPath;
    private static string _pdfPath;
    /// <summary>
    /// Work folder that logErrs writes into. It stays null when the folder is missing at start-up.
    /// </summary>
    private static string _writeDir;
    private static string _dtHomeDir;
    private static string _rambamIndexLocation;
    private static bool _useBookmarks = false;
    private static bool _singlePagePDFs = false;
    /// <summary>
    /// A field initializer, so it runs before the static constructor body. If the key is missing,
    /// the ToString call throws and the type fails to initialize.
    /// </summary>
    private static string _singlePagePath = ConfigurationManager.AppSettings["singlePagePath"].ToString();

    private static bool _showshas = false;
    private static bool _LogErrs = false;
    private static string _cssVersion;

    /// <summary>
    /// Parallel to hebsUrl. The letter at index i belongs to the URL name at the same index, and
    /// both lists hold 22 entries.
    /// </summary>
    public static readonly List<string> hebsReal;
    public static readonly List<string> hebsUrl;
    public static readonly long DLSpeed;
    public static readonly bool useDdos;
    public static readonly int ddosDuration;
    public static readonly int ddosMaxHits;
    public static readonly bool throttleRequests;
    public static readonly int throttleSpan;
    public static readonly int maxOCRresults;
    public static readonly int dtsTimeout;
    public static readonly int maxSearchDocs;
    public static readonly bool UseDTDB;
    private static bool _logSearches = false;
    /// <summary>
    /// Pairs of a numeric code ("1", "2", ...) and a pdf subfolder name, filled by
    /// fillKVPsubfolders. It stays null if start-up fails before that call.
    /// </summary>
    private static List<KeyValuePair> _kvpSubfolders = null;
   
    
    /// <summary>
    /// Runs once, on first use of the type. It reads HttpContext.Current, so that first use must
    /// happen inside a request.
    /// </summary>
    static bizObject()
    {
        // The settings read before the try block are not guarded. A missing key gives a
        // NullReferenceException from ToString or an ArgumentNullException from Int32.Parse, and
        // the type then fails to initialize.
        _musher = ConfigurationManager.AppSettings["musher"];
        newLinkTerm = ConfigurationManager.AppSettings["newLinkTerm"].ToString();
        maxUIResults = Int32.Parse(ConfigurationManager.AppSettings["maxUIresults"]);
        maxRambamResults = Int32.Parse(ConfigurationManager.AppSettings["maxRambamResults"]);        
        extIcon = ConfigurationManager.AppSettings["extIcon"];
        Hilishna = (ConfigurationManager.AppSettings["hilishna"].ToString() == "1") ? true : false;
        showEngRambamLink = (ConfigurationManager.AppSettings["showEngRambamLink"].ToString() == "1") ? true : false;
        logTraffic = (ConfigurationManager.AppSettings["logTraffic"].ToString() == "1") ? true : false;
        publishLink = ConfigurationManager.AppSettings["publishyoursefer"].ToString();
       
        chabadLink = ConfigurationManager.AppSettings["chabadlibrarylink"].ToString();
        // The table is built before the try block, so the category lists are available even when
        // the folder checks below fail.
        _BlCats = Convert2DS("");   
        hebsReal = new List<string>(new string[] { "א", "ב", "ג", "ד", "ה", "ו", "ז", "ח", "ט", "י", "כ", "ל", "מ", "נ", "ס", "ע", "פ", "צ", "ק", "ר", "ש", "ת" });
        hebsUrl = new List<string>(new string[] { "aleph", "beis", "gimel", "dalet", "hei", "vov", "zayin", "ches", "tes", "yud", "chof", "lamed", "mem", "nun", "samech", "ayin", "pei", "tzadi", "kuf", "reish", "shin", "tof" });
        DLSpeed = Int64.Parse(ConfigurationManager.AppSettings["downloadSpeed"]);
        useDdos = ConfigurationManager.AppSettings["useDdos"].ToString() == "1" ? true : false;
        ddosDuration = Int32.Parse(ConfigurationManager.AppSettings["ddosDuration"]);
        ddosMaxHits = Int32.Parse(ConfigurationManager.AppSettings["ddosMaxHits"]);
        throttleRequests = ConfigurationManager.AppSettings["throttleRequests"].ToString() == "1" ? true : false;
        throttleSpan = Int32.Parse(ConfigurationManager.AppSettings["throttleSpan"].ToString());
        maxOCRresults = Int32.Parse(ConfigurationManager.AppSettings["maxOCRresults"].ToString());
        dtsTimeout = Int32.Parse(ConfigurationManager.AppSettings["dtsTimeout"].ToString());
        maxSearchDocs = Int32.Parse(ConfigurationManager.AppSettings["maxSearchDocs"].ToString());
        UseDTDB = ConfigurationManager.AppSettings["useDTDB"].ToString() == "1" ? true : false;
       
        try
        {
            // Set first inside the try, so that later logErrs calls in this block can already
            // write.
            _LogErrs = (ConfigurationManager.AppSettings["logErrs"].ToString() == "1") ? true : false;
            string sDtHomeDir = HttpContext.Current.Server.MapPath(@"~\bin\");
            string appData = ConfigurationManager.AppSettings["dataFolder"].ToString();
            string sAppData = "";
            // A setting containing "~" is treated as app-relative and mapped to a physical path;
            // any other value is used as given.
            if (appData.Contains("~"))
            { sAppData = HttpContext.Current.Server.MapPath(appData); }
            else
            { sAppData = appData; }
            _appDataPath = sAppData; // store this to make accessible to other methods
            string sWebRoot = System.Web.Hosting.HostingEnvironment.ApplicationPhysicalPath;
            string sIdxPath = sAppData;
            // Plain concatenation, so dataFolder must end with a backslash. For example,
            // "D:\data\" gives "D:\data\pdfs\" and "D:\data\work\".
            string sPdfPath = string.Format(@"{0}pdfs\", sAppData);
            string sWriteDir = string.Format(@"{0}work\", sAppData);
            _cssVersion = ConfigurationManager.AppSettings["cssVersion"].ToString();
            // A folder that does not exist leaves its field null and only logs. Code that later
            // concatenates with that field then builds a path starting from the empty string.
            if (Directory.Exists(sWriteDir))
            { _writeDir = sWriteDir; }
            else
            { logErrs("writeDir err"); }

            if (Directory.Exists(sIdxPath))
            { _idxPath = sIdxPath; }
            else
            { logErrs("idxPath1 err"); }
            if (Directory.Exists(sPdfPath))
            { _pdfPath = sPdfPath; }
            else
            { logErrs("pdfPath1 err"); }
            
            _dtHomeDir = sDtHomeDir;
            if (!Directory.Exists(_dtHomeDir))
            { logErrs("_dtHomeDir err"); }
            _rambamIndexLocation = "rambam_idx";
            // The seforim cache is initialized after the paths are resolved and before the feature
            // flags are read.
            pelrilor.cache.seforimCache.init();
            int iBmarks = Int32.Parse(ConfigurationManager.AppSettings["showBookMarks"].ToString());
            if (iBmarks == 1)
                _useBookmarks = true;
            int iShas = Int32.Parse(ConfigurationManager.AppSettings["showShas"].ToString());
            if (iShas == 1)
                _showshas = true;
            int iSPP = Int32.Parse(ConfigurationManager.AppSettings["singlePagePDFs"].ToString());
            if (iSPP == 1)
                _singlePagePDFs = true;
            // This start-up line is written only if the work folder exists, because logErrs
            // appends inside _writeDir.
            logErrs(string.Format("Initializing for home path {0}", sAppData));
            // Called last because it lists _pdfPath. If the pdfs folder was missing, _pdfPath is
            // null and GetDirectories throws. The catch below logs it and leaves _kvpSubfolders
            // null.
            fillKVPsubfolders();
        }
        catch (Exception ex)
        {
            // log errors to the internal application log file
          logErrs(ex.Message);
        }
    } // end init

    internal static List<sefer> getFilled(string ids)
    {
        return seforimCache.getFilled(ids);
    }
  /// <summary>
  /// A linear search over the code and folder pairs that returns "" when no code matches. It throws
  /// NullReferenceException if _kvpSubfolders was never filled.
  /// </summary>
  public static string getSubfolderFromCode(string code)
    {
      for (int i = 0; i < _kvpSubfolders.Count; i++)
      {
        KeyValuePair k =  _kvpSubfolders[i];
        if(k.Key == code) 
          return _kvpSubfolders[i].Value;
      }
      return "";
    }
  /// <summary>
  /// The reverse lookup of getSubfolderFromCode. It returns the first code whose folder name
  /// matches exactly, or "" when none does.
  /// </summary>
  public static string getCodeFromSubfolder(string subfolder)
  {
    for (int i = 0; i < _kvpSubfolders.Count; i++)
    {
      KeyValuePair k = _kvpSubfolders[i];
      if (k.Value == subfolder)
        return _kvpSubfolders[i].Key;
    }
    return "";
  }
    public static string SinglePagePath
    {
        get { return _singlePagePath; }
    }

    public static sefer getShas(string seferid)
    {
        return seforimCache.GetShasVol(seferid); 
        
    }
    /// <summary>
    /// Looks i up in the number table from seforimCache. A key missing from that table makes ht[i]
    /// null, and the ToString call then throws.
    /// </summary>
    internal static string getHebrewNum(int i)
    {
        Hashtable ht = seforimCache.smallNumbers();
        return ht[i].ToString();
    }
    /// <summary>
    /// Accepts either a plain sefer ID such as "125" or a "code-file" pair such as "3-125". It
    /// returns a jpg path under the pdfs folder, or "" when the input is not numeric, the sefer or
    /// code is unknown, or a lookup throws.
    /// </summary>
    public static string getThumbnailPath(string thumbPath, bool isSmall)
    {
        string  scode = thumbPath ;
        char[] delim = new char[] { '-' };
        string[] tp = scode.Split(delim);
        // With no dash the whole value is a sefer ID. The subfolder comes from the sefer record,
        // and the file name is the ID itself.
        if (tp.Length < 2)
        {
            if (!IsNumeric(thumbPath))
            { return ""; }
            try
            {
                    sefer sf = getSeferByIDnoState(thumbPath);
                    if (sf == null)
                    {
                        return "";
                    }
                // The small thumbnail is used only when it exists on disk. Otherwise, and whenever
                // isSmall is false, the regular thumbs path is returned without checking that the
                // file exists.
                if (isSmall)
                    {
                        if (System.IO.File.Exists(_pdfPath + sf.subfolder + "\\thumbsmall\\" + thumbPath + ".jpg"))
                        {
                            return _pdfPath + sf.subfolder + "\\thumbsmall\\" + thumbPath + ".jpg";
                        }
                }                
                return _pdfPath + sf.subfolder + "\\thumbs\\" + thumbPath + ".jpg";             

            }
            catch
            {
                return "";
            }
        }
        else
        {
            // For "3-125", code "3" is looked up in _kvpSubfolders. If it maps to folder F, the
            // result is _pdfPath + F + "\thumbs\125.jpg" (or thumbsmall). Parts after a second
            // dash are ignored.
            if (!IsNumeric(tp[0])||!IsNumeric(tp[1]))
            {
                return "";
            }
            try
            {                
                string subfolder = getSubfolderFromCode(tp[0]);
                if(subfolder != "")
                {
                    if (isSmall)
                        {
                        if (System.IO.File.Exists(_pdfPath + subfolder + "\\thumbsmall\\" + tp[1] + ".jpg"))
                            {
                            return _pdfPath + subfolder + "\\thumbsmall\\" + tp[1] + ".jpg";
                            }                    
                        }
                    return _pdfPath + subfolder + "\\thumbs\\" + tp[1] + ".jpg";                   
                }
            }
            catch
            {
            }
     
        }
       
        return "";
    }
 
    public static string RambamIndex
    {
        get { return _rambamIndexLocation; }         
    }

    public static bool UseBookmarks
    {
        get { return _useBookmarks; }
    }

    public static bool ShowShas
    {
        get { return _showshas; }
    }
    public static bool singlePagePDFs
    {
        get { return _singlePagePDFs; }
    }
  
    public static string Musher
    {
      get { return _musher; }
      set { _musher = value; }
    }
  
    public static string appDataPath
    {
      get { return _appDataPath; }
    }

    public static string idxPath
    {
        get { return _idxPath; }
    }

  public static string pdfPath
  {
    get { return _pdfPath; }    
  }

  public static string DtHomeDir
  {
    get { return _dtHomeDir; }
  }

    /// <summary>
    /// Returns the session's state object and stores a new one when none exists. Failures to reach
    /// the session are swallowed, so without a session a fresh state is returned that is not kept
    /// between calls.
    /// </summary>
    public static state currState()
    {
        state st = null;
        try
        {
            st = (state)HttpContext.Current.Session["state"];
        }
        catch
        { } 
        if (st == null)
        {
            st = new state();
            try
            {
                HttpContext.Current.Session.Add("state", st);
            }
            catch
            { }
        }
        return st;
    }

    /// <summary>
    /// Same as the parameterless overload, but it uses the given context and does not catch. A
    /// context without a session throws here.
    /// </summary>
    public static state currState(HttpContext htc)
    {
        state st = (state)htc.Session["state"];
        if (st == null)
        {
            st = new state();
            htc.Session.Add("state", st);
        }
        return st;
    }


    /// <summary>
    /// Replaces any existing session state with a new object carrying the current SessionID, then
    /// passes the context to ddosMgr.isSearchBot.
    /// </summary>
    public static void newSession()
    {
        state states = new state();
        states.SID = HttpContext.Current.Session.SessionID;

        HttpContext.Current.Session["state"] = states;
        ddosMgr.isSearchBot(HttpContext.Current);


    }

    /// <summary>
    /// Adds a placeholder cache entry keyed by the session ID only if none exists. It has a
    /// 20-minute sliding expiration, High priority, and RemovedCallback as its removal handler.
    /// </summary>
    private static void addCacheForCallBack(string sid)
    {
        CacheItemRemovedCallback onRemove = new CacheItemRemovedCallback(RemovedCallback);
        if (HttpRuntime.Cache[sid] == null)
        {
            HttpRuntime.Cache.Add(sid, "Value 1", null,
                Cache.NoAbsoluteExpiration,new TimeSpan(0,20,0),CacheItemPriority.High,onRemove);          
        }
    }

    /// <summary>
    /// The removal handler for addCacheForCallBack entries. Its body is empty, so removal has no
    /// effect.
    /// </summary>
    public static void RemovedCallback(String k, Object v, CacheItemRemovedReason r)
    {
    }
    public static BindingList<category> getCategories()
    {
        return _BlCats;

    }
    /// <summary>
    /// Returns the URL words in table order. getCatDisplays returns the display texts in the same
    /// order, so the two lists line up by index.
    /// </summary>
    public static List<string> getCatUrls()
    {
        List<string> outlist = new List<string>();
        foreach (category cat in _BlCats)
        {
            outlist.Add(cat.Url);
        }
        return outlist;
        
    }

    public static bool LogSearches
    {
        get { return _logSearches; }
    }
 
    /// <summary>
    /// The branding helpers below all test the same condition: whether the lower-cased request host
    /// contains the checked substring. They then choose between two fixed names, stylesheets, logos
    /// or colours.
    /// </summary>
    public static string getSiteName()
    {
        if (HttpContext.Current.Request.Url.Host.ToLower().Contains("chabad"))
        {
            return "MimeVia.example";
        }
        return "AldeRo.example";
    }
    /// <summary>
    /// _cssVersion is appended to the file name. For example, version "7" gives media/hball7.css on
    /// the default host.
    /// </summary>
    public static string getCss()
    {
        if (HttpContext.Current.Request.Url.Host.ToLower().Contains("chabad"))
        {
            return "<link type=\"text/css\" href=\"media/clbo" + _cssVersion + ".css\" rel=\"stylesheet\" />";
        }
        return "<link type=\"text/css\" href=\"media/hball" + _cssVersion + ".css\" rel=\"stylesheet\" />";
    }
    public static string MainLogoUrl()
    {
        if (HttpContext.Current.Request.Url.Host.ToLower().Contains("chabad"))
        {
            return "images/clbo.bg.gif";
        }
        return "images/pelrilor.bg2.gif"; 
    }

    public static Color siteColor()
    {
        string sCol = "";
        if (HttpContext.Current.Request.Url.Host.ToLower().Contains("chabad"))
        {
            sCol = "#4e4fad";
        }
        else
            sCol = "#AF3D03";
        
        
        return ColorTranslator.FromHtml(sCol);

    }
    public static Color siteColorPale()
    {
       string sCol = "";
        if (HttpContext.Current.Request.Url.Host.ToLower().Contains("chabad"))
        {
            sCol = "#526bc2";
        }
        else
            sCol = "#ce9474";
        
        return ColorTranslator.FromHtml(sCol);
    }
    public static List<string> getCatDisplays()
    {
        List<string> outlist = new List<string>();
        foreach (category cat in _BlCats)
        {
            outlist.Add(cat.Display);
        }
        return outlist;
        
    }

    /// <summary>
    /// Gives the session state a new empty selection list. Callers that then Add to selectedIndexes
    /// rely on this having run first.
    /// </summary>
    public static void clearIndexes()
    {
        state states = currState();
        if (states != null)
        {
            states.selectedIndexes = new System.Collections.Generic.List<string>();
        }
        
    }
    /// <summary>
    /// Rebuilds the selection from the entries that exactly match a category's IndexSubfolders, in
    /// selection order. Unknown entries are dropped, and an entry selected twice appears twice.
    /// </summary>
    public static void resolveIndexes()
    {
        state states = currState();

        if (states == null)
        {return;}
        if (states.selectedIndexes == null)
        { return; }
        if (states.selectedIndexes.Count < 1)
        { return; }

        string sIndexList = "";
        for(int i = 0; i < states.selectedIndexes.Count; i++)
        {
            foreach (category cat in _BlCats)
            {
              if (states.selectedIndexes[i] == cat.IndexSubfolders)
              {
                sIndexList += cat.IndexSubfolders + "~";
              }
            }
        }
        // Strips the trailing "~" so the Split below does not make an empty last item. If nothing
        // matched, sIndexList is "" and the Split still yields a list holding one empty string.
        if (sIndexList.Length > 0)
        {
            if (sIndexList.Substring(sIndexList.Length - 1, 1) == "~")
            {
                sIndexList = sIndexList.Substring(0, sIndexList.Length - 1);
            }
          
        }
        states.selectedIndexes = new List<string>(sIndexList.Split('~'));
        
        
    }
    /// <summary>
    /// Returns an empty list when all four search fields are null, or when the state is flagged
    /// invalid (not null: Mono's ObjectDataSource binds a null result as one empty row). The
    /// flag is reset as it is consumed, so it blocks only one search.
    /// </summary>
    public static BindingList<sefer> getSeforim(string title, string auth, string desc, string ocr, string fuzz,string filespec,int PagerPos)
    {
        // The fuzz argument is normalized here but not passed on by either search path below.
        int found = 0;
        if (fuzz == null || fuzz == "")
        {
            fuzz = "0";
        }        
        state states = currState();
        if (title == null && auth == null && desc == null && ocr == null)
        { return new BindingList<sefer>(); }
        // invalidSearch is checked after the all-null test, so a request with all four fields null
        // does not consume the flag.
        if (states.invalidSearch)
        {
            states.invalidSearch = false;
            return new BindingList<sefer>();
        }

        List<sefer> sfList;
        // Any non-null ocr, even "", takes the OCR path. That path replaces the user's selection
        // with every category and starts from the session's current results page.
        if (ocr != null)
        {
                      
            //always search all indexes for OCR searches
            clearIndexes();
            foreach (category cat in _BlCats)
            {
                states.selectedIndexes.Add(cat.IndexSubfolders);
            }
           
            using (SearchObject so = new SearchObject(ocr, "eph", "N", "0", states.selectedIndexes,filespec))
            {
                so.whichResultsPage = states.currPage;
                using (dtObj dto = new dtObj())
                {
                    sfList = dto.getSeforim(so, PagerPos);
                    found = so.DocCount;
                    // Angle brackets are removed before the term is stored for display and
                    // highlighting.
                    states.searchTerm = ocr.Replace("<", "").Replace(">","");
                }
            }
        }
        else
        {
            // A null selection means everything is searched. An empty but non-null list is passed
            // through unchanged.
            if (states.selectedIndexes == null)
            {
                //select all indexes
                clearIndexes();
                foreach (category cat in _BlCats)
                {
                    states.selectedIndexes.Add(cat.IndexSubfolders);
                }
            }
            sfList = seforimCache.getSeforim(title, auth, desc, states.selectedIndexes);                            
        }

        if (sfList != null)
        {
            // numFound records the count after trimming to maxUIResults, not the raw hit count.
            sfList = limitResults(sfList);
            found = sfList.Count;
            states.numFound = found;

            // OCR results keep the search engine's order and get view links only for the page at
            // PagerPos. Title, author and description results are sorted instead, without view
            // links being set here.
            if (ocr != null && ocr != "")
            {
                sfList = fixForUI(sfList, PagerPos);
            }
            else
            {
                sfList.Sort();
            }
            BindingList<sefer> bl = new BindingList<sefer>(sfList);
            return bl;
        }
        return new BindingList<sefer>();
    }
    /// <summary>
    /// A full-text search with caller-chosen search type, fuzziness and hilishna flag. Unlike
    /// getSeforim, it searches the session's current selectedIndexes rather than forcing all
    /// categories.
    /// </summary>
    public static BindingList<sefer> advancedOCRsearch(string ocr, string searchtype, string fuzziness, string hilishna, string title, string auth, string desc,string filespec,int PagerPos)
    {
        state states = currState();
        if (states.invalidSearch)
        {
            states.invalidSearch = false;
            return new BindingList<sefer>();
        }

        // The invalidSearch flag has already been reset above, so the getSeforim call made here
        // does not see it a second time.
        if (ocr == null || ocr == "")
        {
            //just do a normal search
            return getSeforim(title, auth, desc, null, fuzziness, null,PagerPos);        
        }
        states.searchTerm = ocr.Replace("<", "").Replace(">", "");
        //else do an OCR search, need cutoffs
        List<sefer> sfList;
        using (SearchObject so = new SearchObject(ocr, searchtype, hilishna, fuzziness, states.selectedIndexes,filespec))
        {
            using (dtObj dto = new dtObj())
            {
                sfList = dto.getSeforim(so, PagerPos);
                if (sfList != null)
                {
                    sfList = limitResults(sfList);
                    states.numFound = sfList.Count;
                    sfList = fixForUI(sfList, PagerPos);                    
                    BindingList<sefer> bl = new BindingList<sefer>(sfList);
                    return bl;
                }
            }
        }
            return new BindingList<sefer>();    
    }
    /// <summary>
    /// Browses by a URL word. A letter name maps to its Hebrew letter, a category URL word maps to
    /// that category's index subfolders, and anything else is passed to the cache unchanged.
    /// </summary>
    public static BindingList<sefer> browseSeforim(string title)
    {
         int found = 0;
        state states = currState();
       

        if (title == null || title == "" || title == "browse")
        { return new BindingList<sefer>(); }

        // For example, "gimel" is found at index 2 of hebsUrl and becomes "ג". The category URLs
        // are then not checked.
        string s = isAlephBeis(title);
        if (s != "")
        {
            title = s;
        }
        else
        {
            foreach (category cat in _BlCats)
            {
                if (cat.Url.ToLower() == title.ToLower())
                {
                    title = cat.IndexSubfolders;
                    break;
                }
            }
        }
        List<sefer> sfList = seforimCache.browseSeforim(title);
        if (sfList != null)
        {
            found = sfList.Count;
            states.numFound = found;

            // PagerPos -1 makes fixForUI set view links on every result, not on a single page.
            sfList = fixForUI(sfList, -1);
            sfList.Sort();
            BindingList<sefer> bl = new BindingList<sefer>(sfList);
            return bl;
        }
        return new BindingList<sefer>();
                   
    }

    /// <summary>
    /// The same lookup as getSeferByID but without touching session state. Links are set on the
    /// cached sefer, but no view link is added.
    /// </summary>
    public static sefer getSeferByIDnoState(string seferid)
    {
        sefer sf = null;
        if (!IsNumeric(seferid))
        {
            return null;
        }
        sf = seforimCache.getSeferByID(seferid);
        if (sf != null)
        { getExternalLinks(sf);
        }
        return sf;
       
    }
    /// <summary>
    /// The session state is fetched before the ID check, so a non-numeric ID still creates session
    /// state when none exists. A found sefer gets its view link, is stored as the session's
    /// currSefer and receives its external links.
    /// </summary>
    public static sefer getSeferByID(string seferid)
    {

        state st =  currState();
        if (!IsNumeric(seferid))
        {
            return null;
        }
        sefer sf = seforimCache.getSeferByID(seferid);
        if (sf != null)
        {
            st.currSefer = fillViewDownload(sf);   
            getExternalLinks(sf);       
            return st.currSefer;            
        }
        return null;
        
    }
    public static string getHiliteHash(string hilite)
    {
        return bizHilite.createHilites(hilite);
       
    }

    public static List<hilite> getHiliteList(string hilite)
    {
        return bizHilite.createHiliteList(hilite);
    }

    public static string getRambamHiliteHash(sefer sf)
    {
        return bizHilite.createRambamHilites(sf.RambamHiliteList);
        
    }

    /// <summary>
    /// Builds host plus application folder from SCRIPT_NAME. For "/app/sub/page.aspx" the split
    /// gives "", "app", "sub", "page.aspx"; the loop keeps the middle parts, and the result is host
    /// + "/app/sub/". For "/page.aspx" the root is "" and becomes "/".
    /// </summary>
    public static string getRoot()
    {
        string root = "";
        string[] sw = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"].ToString().Split('/');
        for (int i = 1; i < sw.Length - 1; i++)
        {
            root += "/" + sw.GetValue(i);
        }
        if (root.LastIndexOf('/') != root.Length - 1 || root == "")
        {
            root = root + "/";
        }
        return HttpContext.Current.Request.ServerVariables["HTTP_HOST"].ToString() + root;
    }
    public static sefer getSeferByName(string filename,string subfolder)
    { 
        return seforimCache.getSeferByName(filename,subfolder);        
    }
    /// <summary>
    /// A case-insensitive substring test for a fixed set of words and symbols. Note the spaces
    /// around " or " and before " null".
    /// </summary>
    public static bool hasInjection(string sql)
    {
        if (sql.ToLower().Contains("select")
            || sql.ToLower().Contains(" null")
            || sql.ToLower().Contains("update")
            || sql.ToLower().Contains("--")
            || sql.ToLower().Contains("delete")
            || sql.ToLower().Contains(" or ")
            )
        {
            return true;
        }
        return false;
        }
    /// <summary>
    /// Reports whether the Guid constructor accepts the string. Any exception, including one for
    /// null, gives false.
    /// </summary>
    public static bool IsGuid(string guidString)
    {
        bool ret = false;
        try
        {
            Guid g = new Guid(guidString);
            ret = true;
        }
        catch
        {
            ret = false;
        }
        return ret;
    }
    /// <summary>
    /// Double.TryParse with NumberStyles.Any and the invariant culture, so values such as "1.5",
    /// "1,000", "-3" and "1e3" all count as numeric, not only whole IDs.
    /// </summary>
    public static bool IsNumeric(object Expression)
    {
        bool isNum;
        double retNum;

        isNum = Double.TryParse(Convert.ToString(Expression), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out retNum);
        return isNum;
    } 

    /// <summary>
    /// Decodes the URL text, encrypts it with the current _musher key, then URL-encodes the result
    /// so it can sit in a query string.
    /// </summary>
    public static string encryptUrl(string src)
    {
        src = HttpContext.Current.Server.UrlDecode(src);
        src = EncDec.Encrypt(src, _musher);
        return HttpContext.Current.Server.UrlEncode(src);

    }

    /// <summary>
    /// Follows the same decode, transform and encode order as encryptUrl, so the returned plain
    /// text is also URL-encoded.
    /// </summary>
    public static string decryptUrl(string src)
    {
        src = HttpContext.Current.Server.UrlDecode(src);
        src = EncDec.Decrypt(src, _musher);
        return HttpContext.Current.Server.UrlEncode(src);

    }

    public static string getPhysicalPath()
    {
        return HttpContext.Current.Server.MapPath("");
    }
    public static void setUserName(string username)
    {
        state st = currState();
        st.userName = username;
    }
    /// <summary>
    /// Clears only the "myHilites" session entry. The state object in Session["state"] is left as
    /// it is.
    /// </summary>
    public static void clearHilites()
    {
        HttpContext.Current.Session["myHilites"] = null;
    }
    /// <summary>
    /// True when lastParam matches, ignoring case, either a category URL word or one of the Hebrew
    /// letter names in hebsUrl.
    /// </summary>
    public static bool goodRequestParam(string lastParam)
    {
        foreach (category c in _BlCats)
        {
            if (c.Url.ToLower() == lastParam.ToLower())
            {
                return true;
            }        
        }
        foreach(string s in hebsUrl)
        {
            if (s.ToLower() == lastParam.ToLower())
            {
                return true;
            }
        }
        return false;
    }

  /// <summary>
  /// Treats DBNull and null alike, returning the fallback for both. Any other value, including an
  /// empty string, is returned unchanged.
  /// </summary>
  public static object isnull(object maybenull, object val)
  {
    if(maybenull == System.DBNull.Value || maybenull == null)
      return val;
    return maybenull;
  }

    /// <summary>
    /// Messages mentioning the three listed pages or the given error code are dropped before
    /// anything else is checked.
    /// </summary>
    public static void logErrs(string sErr)
    { 
        if (sErr.Contains("dlsefer.aspx") ||
            sErr.Contains("order.aspx") ||
            sErr.Contains("notfound.aspx"))
        { return; }

        if (sErr.Contains("0x80072746"))
        { return; }



        try
        {
            // Writing happens only when the logErrs setting is "1". Every failure, including a
            // missing request context or a missing work folder, is swallowed, so logging never
            // throws.
            if (_LogErrs)
            {

                string strpath = HttpContext.Current.Request.PhysicalPath;
                string[] hits = strpath.Split('\\');


                // Each call opens the file in append mode, writes one timestamped line and closes
                // it again.
                StreamWriter outfile = new StreamWriter(_writeDir + "\\dterror8.txt", true);
                outfile.Write(DateTime.Now.ToString() + " - " + sErr + System.Environment.NewLine);
                outfile.Close();

            }
        }
        catch (Exception e)
        { }
    }

    //search for url that begins with the characters after the newlinkterm
    public static BindingList<sefer> getSeforimByField(string req, string field,int PagerPos)
    {

        List<sefer> sfList = new List<sefer>();
        state states = currState();

        switch (field)
        {
            case "usp001":
            case "usp002"://by author
                 sfList = DTDB("",req,"",states,"2","","",PagerPos);
                break;
            case "usp003":
            case "usp004"://by title
                sfList = DTDB(req, "", "", states, "2", "", "",PagerPos);
                break;
            case "usp005":
            case "usp006"://by pubplace
                sfList = DTDB("", "", "", states, "2", req, "",PagerPos);
                break;
            case "usp007": //by pub dt
                sfList = DTDB("", "", "", states, "0", "", req,PagerPos);
                break;

        }
        sfList.Sort();
        BindingList<sefer> bl = new BindingList<sefer>(sfList);
        return bl;

    }

    /// <summary>
    /// Builds a query from the non-empty fields, joins the clauses with " and ", and runs it
    /// against the "db" index. The session's current index selection is turned into a subfolder
    /// filter first, because clearIndexes then replaces the selection with just "db".
    /// </summary>
    private static List<sefer> DTDB(string title, string auth, string desc,state st, string fuzz, string place,string hbpubdt,int PagerPos)
    {
      
    
      List<sefer> sfList;
        string selInd = "";
        string sql = "";
        bool hasHb = false;
        bool hasEng = false;
        string engSql = "";
        string hebSql = "";
        string SelIndSubs = "";
        // getsubs must run before clearIndexes, which resets the session's selection. In the shown
        // caller st is that same session state object.
        if (st.selectedIndexes.Count > 0)
        {
            SelIndSubs = getsubs(st.selectedIndexes);
        }
        //search the database 
        clearIndexes();
        st.selectedIndexes.Add("db");

        if (auth == null)
        {
            auth = "";
        }
        if (title == null)
        {
            title = "";
        }
        if (desc == null)
        {
            desc = "";
        }
        // separateTerms rewrites hasHb and hasEng on each call, so each field's flags are read
        // right after its own call.
        title = separateTerms(title, ref hasHb, ref hasEng);
        if (title != "")
        {
            if (hasEng)
            {
                engSql = "(engtitle contains(" + title + "))";
            }
            if (hasHb)
            {
                hebSql = "(sefername contains(" + title + "))";
            }
            // With both scripts present, title "Tanya תניא" gives "((engtitle contains(Tanya and
            // תניא)) or (sefername contains(Tanya and תניא)))". With one script, only that
            // column's clause is used.
            if (hasEng)
            {
                if (hasHb)
                {
                    engSql = "(" + engSql + " or ";
                    hebSql = hebSql + ")";
                }
            }

            sql = engSql + hebSql;
        }

        engSql = "";
        hebSql = "";

        auth = separateTerms(auth, ref hasHb, ref hasEng);
        if (auth != "")
        {
            if (hasEng)
            {

                engSql = "(engauth contains(" + auth + "))";
            }
            if (hasHb)
            {
                hebSql = "(authfullname contains(" + auth + "))";
            }
            if (hasEng)
            {
                if (hasHb)
                {
                    engSql = "(" + engSql + " or ";
                    hebSql = hebSql + ")";
                }
            }
            if (sql != "")
            {
                sql = sql + " and " + engSql + hebSql;
            }
            else
            {
                sql = engSql + hebSql;
            }
        }

                
        desc = separateTerms(desc, ref hasHb, ref hasEng);
        if (desc != "")
        {
          // The description text is searched in three columns at once, joined with "or" and
          // without regard to script.
          desc = " ((categories contains(" + desc + ")) or (description1 contains(" + desc + ")) or (libdesc contains("+desc+")))";

          if (sql != "")
          {
            sql = sql + " and " + desc;
          }
          else
          {
            sql = desc;
          }
        }

        place = separateTerms(place, ref hasHb, ref hasEng);
        if (place != "")
        {
            place = " ((pubplace contains(" + place + ")) or (engplace contains(" + place + ")))";

            if (sql != "")
            {
                sql = sql + " and " + place;
            }
            else
            {
                sql = place;
            }
        }
        hbpubdt = separateTerms(hbpubdt, ref hasHb, ref hasEng);
        if (hbpubdt != "")
        {
            hbpubdt = " (pubdate contains(" + hbpubdt + "))";
            if (sql != "")
            {
                sql = sql + " and " + hbpubdt;
            }
            else
            {
                sql = hbpubdt;
            }
        }
        // The subfolder filter and the goodfile condition are added only when there was a
        // selection to convert.
        if (SelIndSubs != "")
        {
          sql = sql + " and (subfolder contains(" + SelIndSubs + ")) and (goodfile contains(1))";
        } 

        using (SearchObject so = new SearchObject(sql, "db", "", fuzz, st.selectedIndexes,""))
        {
            so.whichResultsPage = st.currPage;
            using (dtObj dto = new dtObj())
            {
                sfList = dto.getSeforim(so,PagerPos);
            }
        }
        return sfList;

    }
    /// <summary>
    /// Removes quotes and parentheses, sets the script flags from the whole text, then keeps the
    /// words longer than one character that are not "and" or "or", joined by " and ". For example,
    /// "Tanya (Likutei) or a" becomes "Tanya and Likutei".
    /// </summary>
    private static string separateTerms(string param, ref bool hasHeb, ref bool hasEng)
    {
            param = param.Replace("\"","");
            param = param.Replace("(", "");
            param = param.Replace(")", "");
            string outparam = "";

            Regex hebReg = new Regex("[א-ת]");
            MatchCollection hebMC = hebReg.Matches(param);
           
            // The flags come from the cleaned text before words are dropped, so a single-letter
            // Hebrew word still sets hasHeb.
            hasHeb = hebMC.Count > 0 ? true : false;

            Regex engReg = new Regex("[a-zA-Z]");
            MatchCollection engMC = engReg.Matches(param);
            hasEng = engMC.Count > 0 ? true : false;

            string[] terms = param.Split(' ');
            foreach (string term in terms)
            {
                if (term.ToLower() != "and" && term.ToLower() != "or")
                {
                    if (term.Length > 1)
                    {
                        outparam = outparam + term + " and ";
                    }
                }
            }
            if (outparam.Length > 5)
            {
                if (outparam.Substring(outparam.Length - 5, 5) == " and ")
                {
                    outparam = outparam.Substring(0, outparam.Length - 5);
                }
            }
            return outparam;
        
    }
    /// <summary>
    /// Joins the entries with " or ". "~" inside an entry is also turned into " or ", so ["SA~SA2",
    /// "rambam"] gives "SA or SA2 or rambam". Callers must pass a non-empty list, or Substring is
    /// given a negative length.
    /// </summary>
    private static string getsubs(List<string> list)
    {
        string ret = "";
        foreach (string ind in list)
        {
            ret = ret + ind + "~";
        }
        ret = ret.Replace("~", " or ");
        return ret.Substring(0, ret.Length - 4);
    }
   /// <summary>
   /// Returns a new list holding only the sefers for which fillSeferDetails returns true, in their
   /// original order.
   /// </summary>
   private static List<sefer> popFromDB(List<sefer> sl)
    {
        List<sefer> ret = new List<sefer>();
        foreach (sefer s in sl)
        {
          
            // need to know if a badfile.
            if(seforimCache.fillSeferDetails(s, false))
                ret.Add(s);
        }
        return ret;
    }
    /// <summary>
    /// Returns the Hebrew letter whose URL name matches the title, ignoring case, or "" when none
    /// matches.
    /// </summary>
    private static string isAlephBeis(string title)
    {
        string ret = "";
        for (int i = 0; i < hebsUrl.Count; i++)
        {
            if (hebsUrl[i].ToLower() == title.ToLower())
            {
                ret = hebsReal[i];
                break;
            }
        }
        return ret;
    }
    /// <summary>
    /// Pages are 20 results long. PagerPos 2 sets view links on items 40 to 59, stopping early at
    /// the list end, while a negative PagerPos covers every item.
    /// </summary>
    private static List<sefer> fixForUI(List<sefer> sl, int PagerPos)
    {
        if (PagerPos < 0)
        {
            foreach (sefer sf in sl)
            {
                fillViewDownload(sf);
            }
        }
        else
        {
            for(int i = PagerPos * 20; (i < PagerPos * 20 + 20)&&(i<sl.Count);i++)
            {
                fillViewDownload(sl[i]);
            }
        }
       
        return sl;
    }

    /// <summary>
    /// Sets the view link in place and returns the same object. Rambam entries get a link without a
    /// query string.
    /// </summary>
    private static sefer fillViewDownload(sefer sf)
    {
        if (!sf.IsRambam)
        {
            sf.ViewDownload = "pdfpager.aspx?req=" + sf.seferID;
        }
        else
        {
            sf.ViewDownload = "dtrambam.aspx?";
        }
        return sf;

    }
    /// <summary>
    /// The publish link is the configured prefix plus the sefer ID. A non-empty SrcID is
    /// overwritten with the prefixed URL, so calling this twice on the same cached sefer prefixes
    /// it twice.
    /// </summary>
    private static void getExternalLinks(sefer sf)
    {        
        sf.PublishUrl = publishLink + sf.seferID;        
        if (sf.SrcID != null && sf.SrcID !="")
            sf.SrcID = chabadLink + sf.SrcID;
    }
    /// <summary>
    /// Drops items from the end until at most maxUIResults remain. It changes the list passed in as
    /// well as returning it.
    /// </summary>
    private static List<sefer> limitResults(List<sefer> sl)
    { 

        while (sl.Count > maxUIResults)
        {
            sl.RemoveAt(sl.Count - 1);
        }
        if (sl.Count > 0)
        {
            if (sl[0].IsRambam)
            {//rambams all all in one class, so if we are searching Rambam, we must cap the number of Hilights, not results
                while (sl[0].RambamHiliteList.Count > maxRambamResults)
                {
                        sl[0].RambamHiliteList.RemoveAt(sl[0].RambamHiliteList.Count - 1);
                }
            }
        }
        return sl;
    }

    
    /// <summary>
    /// Builds the categories from the embedded table rather than from the file named by the
    /// argument. Each row holds three tab-separated columns: index subfolders joined by "~",
    /// display text, and URL word.
    /// </summary>
    private static BindingList<category> Convert2DS(string File)
    {
        string tsv =
                 "AS\tAmerican אמריקאים\tamerican\r\nAvos\tAvos אבות\tavos\r\nkehos~sichos~20081208lahak~2009FEB0002\tChabad חבד\tchabad\r\nSC\tChassidus חסידות\tchassidus\r\nCommon\tCommon כללי\tcommon\r\nHG~chabadHagada\tHagada הגדה\thagada\r\nHaorosUbiurim~yarchon01212009~yarchon1105~yarchon\tPeriodicals כתבי עת\tjournals\r\nkadmonim\tRishonim קדמונים\trishonim\r\nmh~mk~misc~misc2007~CPCR~misc3\tMisc שונות\tmisc\r\nChabadRare\tRare נדירים\trare\r\nSA~SA2~20081208sa\tShulchan Aruch הלכה\tShulchanAruch\r\nSHUT~shut2007\tShut שו\"ת\tshut\r\nrambam\tRambam רמב\"ם\trambam\r\n2009APReng~english~sichosenglish\tEnglish אנגלית\tenglish\r\nmg~misc3~ch~20081208chab~20081208chab2\tupdates 2008 חדש\tupdt2008a\r\nbibliographiesOCR01022009\tBiography ביוגרפיה\tbiojan09\r\n01162009regcbx~regjrnl01092009cb~regularOCR12122008~regularOCR12262008~skokieOCRD01132009\tSeforim Jan 2009 ספרים\tsefjan09\r\n2009FEB0001~2009FEB0002~2009FEB0003~2009FEB0004~2009FEBJNL1~2009FEB005~2009FEB0006\tSeforim Feb 2009 ספרים\tfeb09\r\n2009MAR0001\tMarch 2009 ספרים\tmar09\r\n2009APRjournals~2009APRregular~2009APRviznits\tApril 2009 ספרים\tapr09\r\nMAY2009001\tMay 2009 ספרים\tmay09\r\nMAY2009002ch~MAY2009002priv~MAY2009003ch\tMay part II ספרים\tmay09b\r\njune2009001priv~june2009001reg\tJune 2009 ספרים\tjun09\r\n2009jun002priv~2009jun002reg\tJune 2009 II ספרים\tjun09b\r\njuly2009001\tJuly 2009 ספרים\tjul09\r\nmishna_shas\tMishna-Shas משנה-ש\"ס\tmishnashas\r\njuly2009002\tJuly 2009 II ספרים\tjul09b\r\nAUG2009001\tAugust 2009 ספרים\taug09\r\nsept2009001\tSeptember 2009 ספרים\tsep09";
        // The split is on '\r' and '\n' separately, so an empty string appears between each pair.
        // The three-cell check below discards those empty strings.
        string[] all = tsv.Split("\r\n".ToCharArray());
        BindingList<category> BlInd = new BindingList<category>();
        foreach (string line in all)
        {
            string[] cell = line.Split("\t".ToCharArray());
            if (cell.Length == 3)
            {
                category ci = new category();
                ci.Display = cell.GetValue(1).ToString();
                ci.IndexSubfolders = cell.GetValue(0).ToString();
                ci.Url = cell.GetValue(2).ToString();
                BlInd.Add(ci);
            }
        }
        return BlInd;

    }


    /// <summary>
    /// Numbers the pdf subfolders from 1, in the order the directory listing returns them, so a
    /// folder's code depends on its position in that listing.
    /// </summary>
    private static void fillKVPsubfolders()
    {
        _kvpSubfolders = new List<KeyValuePair>();
        int i = 0;

        string[] dirs = Directory.GetDirectories(_pdfPath);
        foreach (string dir in dirs)
        {
            //NOTE: foolery because of translogic limits, no inline initializers for collections
            _kvpSubfolders.Add(new KeyValuePair(((i += 1)).ToString(), Path.GetFileName(dir)));
        }
    }

    /// <summary>
    /// Holds a title that is set only through the constructor and can then only be read.
    /// </summary>
    public class periodical
    {
        public string Title
        {
            get { return _title; }
        }
        private string _title = "";
        public periodical(string init)
        {
            _title = init; 
        }
    }
}
