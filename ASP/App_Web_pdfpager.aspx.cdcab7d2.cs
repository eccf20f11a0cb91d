/*
 * Serves one sefer viewer page at ~/pdfpager.aspx: it builds the page's control tree in code and
 * renders it inside an XHTML document shell. The constructor loads a string resource and a
 * file-dependency list once into static fields. FrameworkInitialize builds the tree on every
 * instance: a head with styles and script includes, then form1, which interleaves literal table
 * markup with the search, download, hit-jump, navigation, tagging, feedback and page-content
 * controls. Each builder stores its control in a field inherited from pdfPagerx, so code in that
 * base class can fill them at runtime. The render delegate writes the head and form by index, then
 * emits inline scripts built from bizObject's site colours and the _seferid value.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.Linq;
    
    
    /// <summary>
    /// Page handler that derives from pdfPagerx, whose fields receive the controls built below. It
    /// implements IHttpHandler, so each request enters through ProcessRequest.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class pdfpager_aspx : global::pdfPagerx, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first instance after it has loaded the string resource and dependency list.
        /// Later instances in the same application domain skip that work because the fields are
        /// static.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// String resource read from the page's assembly on first construction. FrameworkInitialize
        /// attaches it to each instance.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of files whose changes invalidate this page. All instances share it, and
        /// FrameworkInitialize registers it on each one.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the app-relative path on every instance. Only while __initialized is false does it
        /// read the resource and build the dependency list.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public pdfpager_aspx() {
            this.AppRelativeVirtualPath = @"~/pdfpager.aspx";
            if ((@__initialized == false)) {
                @__stringResource = this.ReadStringResource();
                string[] dependencies;
                // Exactly two dependencies, the markup file and its code file, so an edit to
                // either one is tracked.
                dependencies = new string[2];
                dependencies[0] = "~/pdfpager.aspx";
                dependencies[1] = "~/pdfpager.aspx.cs";
                @__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                @__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 allows roughly 347 days per request
            // (30000000 / 86400 ≈ 347). It runs on every construction, unlike the guarded block
            // above.
            Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Empty title element with no text set here. Anything the browser shows as the title must
        /// be assigned to the page or this control at runtime.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            return @__ctrl;
        }
        
        /// <summary>
        /// Meta tag declaring the response as UTF-8 HTML. The Hebrew text in the labels and literal
        /// markup relies on this charset to display correctly.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlMeta @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlMeta();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("http-equiv", "Content-Type");
            @__ctrl.Content = "text/html; charset=utf-8";
            return @__ctrl;
        }
        
        /// <summary>
        /// Meta tag asking Internet Explorer to use its IE7 document mode. The head builder places
        /// it before the stylesheets and scripts.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlMeta @__BuildControl__control5() {
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlMeta();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("http-equiv", "X-UA-Compatible");
            @__ctrl.Content = "IE=7";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the head with its children in this order: title, both meta tags, then one literal
        /// block. Children render in the order they are added, so this order is the order written
        /// to the response.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl3 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl3);
            // The literal is written verbatim. It defines the favicon, the stylesheets, the
            // highlight classes hilite1 to hilite3, the absolute-positioned Top and Bottom
            // classes, and script includes that the browser loads top to bottom before any body
            // script runs.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
    <link href=""favicon.ico"" rel=""SHORTCUT ICON"" />
    <link href=""basic.css"" rel=""stylesheet"" />
    <style type=""text/css"">
        .hilite1
        {
            background-color: #ccffcc;
        }
        .hilite2
        {
            background-color: orange;
        }
        .hilite3
        {
            background-color: blue;
        }
        .Top
        {
            position:absolute; 
            padding:0px;
            
            border:1px solid #999;
            z-index:1000;
            /*top:expression(document.getElementById('outer').offsetTop);*/    
        }
        .Bottom
        {
        width: 100%;
        position:absolute; 
        padding:0px;
        border:1px solid #999; 
        z-index:1000;
        /*top:expression(document.getElementById('outer').offsetTop+document.getElementById('outer').offsetHeight-this.offsetHeight);*/    
        }
    </style>
    <script type=""text/javascript"" src=""jquery-1.2.6/jquery.min.js""></script>
    <script type=""text/javascript"" src=""jpdfseferBasic.js?v3""></script>

    <link href=""JCrop/css/jquery.Jcrop.css"" rel=""stylesheet"" />

     <script src=""JCrop/js/jquery.min.js""></script>
     <script src=""JCrop/js/jquery.Jcrop.js""></script>

    <link rel=""stylesheet"" type=""text/css"" href=""js-image-slider.css"" media=""screen"" />
    <script type=""text/javascript"" src=""js-image-slider.js""></script>

<script type=""text/javascript"" src=""facebox/facebox.js""></script>
   <link rel=""Stylesheet"" type=""text/css"" href=""facebox/facebox.css"" media=""screen"" />
   <link rel=""Stylesheet"" type=""text/css"" href=""basic.css"" media=""screen"" />

    <script language=""JavaScript"" type=""text/javascript"" src=""xtras.1.2.js""></script>
"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the logo image and stores it in imgMainLogo. ApplyStyleSheetSkin runs before the
        /// property assignments, so values set here override any stylesheet-theme skin. Every
        /// builder below that calls it keeps the same order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Image @__BuildControlimgMainLogo() {
            System.Web.UI.WebControls.Image @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Image();
            this.imgMainLogo = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
            @__ctrl.AlternateText = "Main Logo";
            @__ctrl.ImageUrl = "images/hb.bg2.gif";
            @__ctrl.ID = "imgMainLogo";
            return @__ctrl;
        }
        
        /// <summary>
        /// Bold caption for the search area. Label text is not HTML-encoded, so the trailing &lt;br
        /// /&gt; renders as a line break rather than as literal text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblCap() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblCap = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblCap";
            @__ctrl.Font.Bold = true;
            @__ctrl.Text = "Search חיפוש:<br />";
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Small;
            return @__ctrl;
        }
        
        /// <summary>
        /// Search-term label with no text here. It renders empty unless code elsewhere sets its
        /// Text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblSearchTerm() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblSearchTerm = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblSearchTerm";
            @__ctrl.Font.Bold = true;
            @__ctrl.Font.Italic = true;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Small;
            return @__ctrl;
        }
        
        /// <summary>
        /// Server-side span exposed as the sitsdiv field, wrapping a link that calls sits(). That
        /// function is defined in the inline script written at the end of the body by
        /// __Render__control1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlsitsdiv() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("span");
            this.sitsdiv = @__ctrl;
            @__ctrl.ID = "sitsdiv";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<a href=\"javascript:void();\" onclick=\"return sits()\">Search in this Sefer<br " +
                        "/>חפש בתוך ספר זה</a>\r\n                                        "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption placed before the download link inside the floated span.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControldlLable() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.dlLable = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "dlLable";
            @__ctrl.Text = "Download הורד קובץ שלם:";
            return @__ctrl;
        }
        
        /// <summary>
        /// Download link with no URL or text set here. It renders as an anchor without an href
        /// until NavigateUrl is assigned.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HyperLink @__BuildControldlLink() {
            System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HyperLink();
            this.dlLink = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "dlLink";
            return @__ctrl;
        }
        
        /// <summary>
        /// Empty placeholder whose output comes only from controls added at runtime. With none
        /// added, it renders nothing.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.PlaceHolder @__BuildControlphTitleAuth() {
            System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.PlaceHolder();
            this.phTitleAuth = @__ctrl;
            @__ctrl.ID = "phTitleAuth";
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the hit list. Its text ends with a non-breaking space (U+00A0), which keeps
        /// it visually apart from the list that follows.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblJump() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblJump = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblJump";
            @__ctrl.Text = "Jump to OCR hit on page:\u00A0";
            return @__ctrl;
        }
        
        /// <summary>
        /// Hit list that starts with no items. AutoPostBack is on, so choosing an entry submits
        /// form1 and lets the server act on the new selection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlHilites() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlHilites = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlHilites";
            @__ctrl.AutoPostBack = true;
            @__ctrl.CssClass = "inputborder";
            return @__ctrl;
        }
        
        /// <summary>
        /// Placeholder in its own table cell between the hit list and the contents panel. Like the
        /// other placeholders, it is empty until filled at runtime.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.PlaceHolder @__BuildControlphPrevNext() {
            System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.PlaceHolder();
            this.phPrevNext = @__ctrl;
            @__ctrl.ID = "phPrevNext";
            return @__ctrl;
        }
        
        /// <summary>
        /// Contents list with no items here. It lives inside pnlContents, so it shows only when
        /// that panel is visible.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlContents() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlContents = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlContents";
            return @__ctrl;
        }
        
        /// <summary>
        /// Panel holding the contents list. Visible is false, so neither the panel nor ddlContents
        /// renders until server code sets Visible to true.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Panel @__BuildControlpnlContents() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.pnlContents = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "pnlContents";
            @__ctrl.Visible = false;
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                        &nbsp;&nbsp;\r\n                                                        "));
            System.Web.UI.WebControls.DropDownList @__ctrl1 = this.@__BuildControlddlContents();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                    "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Link whose text comes from its literal child. No NavigateUrl is set here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HyperLink @__BuildControlhlTag() {
            System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HyperLink();
            this.hlTag = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "hlTag";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Tag this Sefer"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Feedback link whose bilingual text comes from a literal child. No NavigateUrl is set
        /// here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HyperLink @__BuildControlhlFeedback() {
            System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HyperLink();
            this.hlFeedback = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "hlFeedback";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Page Feedback רשום תגובה "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Placeholder placed after the instructions link in the right-floated div. It is empty
        /// until filled at runtime.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.PlaceHolder @__BuildControlphBookmark() {
            System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.PlaceHolder();
            this.phBookmark = @__ctrl;
            @__ctrl.ID = "phBookmark";
            return @__ctrl;
        }
        
        /// <summary>
        /// Placeholder for the page content itself. The form builder places it in a full-height div
        /// below the header table.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.PlaceHolder @__BuildControlphPDFpage() {
            System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.PlaceHolder();
            this.phPDFpage = @__ctrl;
            @__ctrl.ID = "phPDFpage";
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden field that starts as an empty string. Because it sits inside form1, its current
        /// value is posted back with every submit.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlhilitehash() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.hilitehash = @__ctrl;
            @__ctrl.ID = "hilitehash";
            @__ctrl.Value = "";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds form1 by alternating literal table markup with the controls above. This sequence
        /// fixes the HTML layout: moving a builder call moves that control in the output, and the
        /// literal fragments only form valid table and div nesting in this order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            <table width=\"100%\" cellspacing=\"0\" cellpadding=\"0\">\r\n                <tr>\r\n                    <td style=\"vertical-align: top; text-align: left; width: 300px\">\r\n                        "));
            System.Web.UI.WebControls.Image @__ctrl1 = this.@__BuildControlimgMainLogo();
            @__parser.AddParsedSubObject(@__ctrl1);
            // Adds the inline search box st and its button inside sittextdiv, which starts hidden
            // with display:none. Both the button and the sitsdiv link call sits(), which reads the
            // term from the element with id st.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
                    </td>
                    <td style=""vertical-align: top; text-align: right;"">
                        <span id=""sittextdiv"" style=""display: none;"">
                            <input type=""text"" name=""st"" id=""st"" value=""""
                                onkeypress=""checkenter(event);"" /><input id=""sitbutton"" name=""sitbutton"" type=""button""
                                    value=""חיפוש"" onclick=""return sits()"" /><span style=""text-align:right; float:right""> "));
            System.Web.UI.WebControls.Label @__ctrl2 = this.@__BuildControllblCap();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            System.Web.UI.WebControls.Label @__ctrl3 = this.@__BuildControllblSearchTerm();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        <br />\r\n                                        "));
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl4 = this.@__BuildControlsitsdiv();
            @__parser.AddParsedSubObject(@__ctrl4);
            // Adds the checkbox chk as a plain input with an id but no name, not a server control.
            // Its state is therefore not posted to the server; only its click handler reacts to
            // it.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@" |
                                        <span style=""display: block; float: right; padding-right: 5px"">
                                            <input id=""chk"" type=""checkbox"" " +
                        "onclick=\"chkclick()\" />\r\n                                        "));
            System.Web.UI.WebControls.Label @__ctrl5 = this.@__BuildControldlLable();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                            "));
            System.Web.UI.WebControls.HyperLink @__ctrl6 = this.@__BuildControldlLink();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        </span>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;\r\n                                        "));
            System.Web.UI.WebControls.PlaceHolder @__ctrl7 = this.@__BuildControlphTitleAuth();
            @__parser.AddParsedSubObject(@__ctrl7);
            // Closes the right-aligned cell and opens the left-aligned cell that holds the hit
            // list, navigation, contents panel and links.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    </span>\r\n                        " +
                        "        </td>\r\n                    <td style=\"vertical-align: top; text-align: left\">\r\n                        <div"+
                        " style=\"float: left\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;\r\n                            "));
            System.Web.UI.WebControls.Label @__ctrl8 = this.@__BuildControllblJump();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                    "));
            System.Web.UI.WebControls.DropDownList @__ctrl9 = this.@__BuildControlddlHilites();
            @__parser.AddParsedSubObject(@__ctrl9);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td>\r\n                                                    "));
            System.Web.UI.WebControls.PlaceHolder @__ctrl10 = this.@__BuildControlphPrevNext();
            @__parser.AddParsedSubObject(@__ctrl10);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                </td>\r\n                                                <td>\r\n                                                    "));
            System.Web.UI.WebControls.Panel @__ctrl11 = this.@__BuildControlpnlContents();
            @__parser.AddParsedSubObject(@__ctrl11);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
                                    <span style=""float: left"">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;"));
            System.Web.UI.WebControls.HyperLink @__ctrl12 = this.@__BuildControlhlTag();
            @__parser.AddParsedSubObject(@__ctrl12);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    </div>\r\n                                    <div style=\"float: right\">\r\n                                        &nbsp;&nbsp;\r\n                                        "));
            System.Web.UI.WebControls.HyperLink @__ctrl13 = this.@__BuildControlhlFeedback();
            @__parser.AddParsedSubObject(@__ctrl13);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        &nbsp;&nbsp;&nbsp;\r\n                " +
                        "                        <a href=\"Instructions.htm\">Instructions HelpOnline</a>\r\n             " +
                        "                           "));
            System.Web.UI.WebControls.PlaceHolder @__ctrl14 = this.@__BuildControlphBookmark();
            @__parser.AddParsedSubObject(@__ctrl14);
            // Closes the header table and opens a full-height div so that the page content in
            // phPDFpage can fill the remaining height.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </td>\r\n                </tr>\r\n            </table>\r\n            <div style=\"height:100%;\">\r\n            "));
            System.Web.UI.WebControls.PlaceHolder @__ctrl15 = this.@__BuildControlphPDFpage();
            @__parser.AddParsedSubObject(@__ctrl15);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </div>\r\n        "));
            // The hidden field is the last control in the form, after the page content.
            System.Web.UI.WebControls.HiddenField @__ctrl16 = this.@__BuildControlhilitehash();
            @__parser.AddParsedSubObject(@__ctrl16);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the top-level children in a fixed order: the head at index 0, then form1 at index
        /// 1. __Render__control1 reads them by those indexes, so inserting another top-level
        /// control ahead of them would change what it renders. InitializeCulture runs first, before
        /// any control is created.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.pdfpager_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            // Replaces the default child rendering with __Render__control1. That delegate wraps
            // the two children in the doctype, body and trailing scripts.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole document in this order: doctype and html element, the head, the body
        /// with the outer div and the form, a clearing div, an external tracking script, then an
        /// inline script with the colour variables and the sits() function.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http:/" +
                "/www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w" +
                "3.org/1999/xhtml\">\r\n");
            // Index 0 is the head added first in __BuildControlTree.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n<body>\r\n        <div id=\"outer\" style=\"text-align: center;height:100%;margin:" +
                "0px;padding:0px\">\r\n    ");
            // Index 1 is form1, rendered inside the full-height outer div.
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\r\n        </div>\r\n<div style=\"clear:both\"></div>\r\n\r\n    ");
            // Loads an external tracking script and calls urchinTracker with a fixed account
            // string. Nothing in this page reads values back from it.
            @__w.Write("\r\n\r\n    <script src=\"http://www.google-analytics.com/urchin.js\" type=\"text/javascript\"></script>\r\n\r\n" +
                "    <script type=\"text/javascript\">_uacct = \"UA-0000000-0\";urchinTracker();</script>\r\n\r\n    ");
            @__w.Write("\r\n\r\n   <script type=\"text/javascript\">\r\n    var sysDark='");
            // ColorTranslator.ToHtml returns a colour name for named colours and #RRGGBB
            // otherwise. For example, an unnamed colour with RGB 0, 51, 102 becomes #003366,
            // written between single quotes as sysDark.
            @__w.Write(System.Drawing.ColorTranslator.ToHtml(global::bizObject.siteColor()));
            @__w.Write("'\r\n        ,sysLite='");
            // sysLite uses the same conversion for the pale site colour, so the script gets both
            // values as strings.
            @__w.Write(System.Drawing.ColorTranslator.ToHtml(global::bizObject.siteColorPale()));
            @__w.Write(@"'
    var el = document.getElementById('st');
            
    function sits() {
        var el = document.getElementById('st');
        // load search frame
        top.document.getElementById(""rightframe"").src='pdfsearch.aspx?seferid=");
            // Writes the base class's _seferid into the script text. For seferid 12 and a typed
            // term abc, the frame URL becomes pdfsearch.aspx?seferid=12&st=abc. The term goes
            // through escape() in the browser, and the URL is set on the element with id
            // rightframe in the top window.
            @__w.Write(this._seferid);
            @__w.Write("'+'&st='+escape(el.value);\r\n        //cClick();\r\n    }    \r\n    </script>\r\n    \r\n</body>\r\n</html>\r\n");
        }
        
        /// <summary>
        /// Runs once per page instance before the lifecycle events. It attaches the shared string
        /// resource, builds the control tree so every control field is set, and registers the file
        /// dependencies. Last, it enables request validation, so later reads of form, query-string
        /// and cookie values are checked.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Fixed value identifying this page type. The framework uses it when checking posted view
        /// state, so changing it makes view state from pages rendered with the old value fail that
        /// check.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1975955102;
        }
        
        /// <summary>
        /// Hands the request to the base Page pipeline, which runs the lifecycle and calls the
        /// render delegate set in __BuildControlTree.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    /// <summary>
    /// Holds a static method that returns a new pdfpager_aspx. The private constructor stops code
    /// outside this class from creating the class itself.
    /// </summary>
    internal class FastObjectFactory_app_web_pdfpager_aspx_cdcab7d2 {
        
        private FastObjectFactory_app_web_pdfpager_aspx_cdcab7d2() {
        }
        
        private static object Create_ASP_pdfpager_aspx() {
            return new ASP.pdfpager_aspx();
        }
    }
}
