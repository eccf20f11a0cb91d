/*
 * Builds the control tree and markup for the rambam.aspx page and places it in the master page's
 * cpMstr region; the page's behaviour comes from the rambam base class. The first instance loads
 * the string resource, file dependency list and client-side output cache settings into static
 * fields, and every later instance reuses them. FrameworkInitialize then points the page at that
 * resource, builds the tree, registers dependencies and caching, and turns on request validation.
 * The content region holds a hidden masthead panel, four dropdowns and five placeholders. Its
 * render delegate writes them in a fixed order between literal HTML and script, and the script
 * embeds encoded page state.
 */
namespace ASP {
    using System.Diagnostics;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Security.Permissions;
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
    
    
    /// <summary>
    /// Takes its page logic from rambam and also implements IHttpHandler directly; ProcessRequest
    /// below only forwards to the Page pipeline.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class rambam_aspx : global::rambam, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor run; it guards the one-time load of the string resource and
        /// the dependency list.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Handle to the page's string resource. FrameworkInitialize hands it to
        /// SetStringResourcePointer, so resource-based literals and WriteUTF8ResourceString can
        /// read slices of it by offset and length.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the four dependency paths; each instance registers it in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Null until the first constructor builds it; after that it is shared by all instances.
        /// </summary>
        private static global::System.Web.UI.OutputCacheParameters @__outputCacheSettings;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public rambam_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/rambam.aspx";
            // Only the first constructor run reaches this block; later instances skip the resource
            // read and reuse the statics.
            if ((global::ASP.rambam_aspx.@__initialized == false)) {
                global::ASP.rambam_aspx.@__stringResource = this.ReadStringResource();
                // The page, the master page and both code files. Listing the master and its code
                // file ties this page to them as dependencies too.
                dependencies = new string[4];
                dependencies[0] = "~/rambam.aspx";
                dependencies[1] = "~/MasterPage.master";
                dependencies[2] = "~/MasterPage.master.cs";
                dependencies[3] = "~/rambam.aspx.cs";
                global::ASP.rambam_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.rambam_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 allows about 347 days (30000000 / 86400 ≈
            // 347.2). It is set on every instance, not just the first.
            this.Server.ScriptTimeout = 30000000;
            // Built once like the statics above, but it is guarded by a null check rather than by
            // the initialized flag.
            if ((global::ASP.rambam_aspx.@__outputCacheSettings == null)) {
                global::System.Web.UI.OutputCacheParameters cacheSettings;
                cacheSettings = new global::System.Web.UI.OutputCacheParameters();
                // Duration is in seconds: 2592000 / 86400 = 30 days.
                cacheSettings.Duration = 2592000;
                // With Client location only the browser may cache the response; the server keeps
                // no cached copy.
                cacheSettings.Location = global::System.Web.UI.OutputCacheLocation.Client;
                // '*' keys the cache on all GET and POST parameters, so a different rid or hilite
                // gives a separate entry.
                cacheSettings.VaryByParam = "*";
                cacheSettings.VaryByControl = null;
                cacheSettings.VaryByCustom = null;
                global::ASP.rambam_aspx.@__outputCacheSettings = cacheSettings;
            }
        }
        
        /// <summary>
        /// Creates the logo image for the masthead. The field is assigned before any property is
        /// set, so the base class refers to the same instance that goes into the tree.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Image @__BuildControlimgMainURLlogo() {
            global::System.Web.UI.WebControls.Image @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Image();
            this.imgMainURLlogo = @__ctrl;
            // The skin is applied before BorderStyle and ID, so the values set explicitly after it
            // win over any skin value.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.BorderStyle = global::System.Web.UI.WebControls.BorderStyle.None;
            @__ctrl.ID = "imgMainURLlogo";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblCap() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblCap = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblCap";
            @__ctrl.Text = "Search\u00a0מילות\u00a0חיפוש";
            // 9pt font, set after the skin so it overrides any skin font size.
            @__ctrl.Font.Size = new global::System.Web.UI.WebControls.FontUnit(new global::System.Web.UI.WebControls.Unit(9, global::System.Web.UI.WebControls.UnitType.Point));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the yellow-backed label that the masthead places on the line after the caption.
        /// No text is set here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblSearchTerm() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblSearchTerm = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblSearchTerm";
            @__ctrl.BackColor = global::System.Drawing.Color.Yellow;
            @__ctrl.Font.Size = new global::System.Web.UI.WebControls.FontUnit(new global::System.Web.UI.WebControls.Unit(9, global::System.Web.UI.WebControls.UnitType.Point));
            return @__ctrl;
        }
        
        /// <summary>
        /// A PlaceHolder renders only its children, so phNext emits nothing unless controls are
        /// added to it; it sits before the highlight dropdown.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.PlaceHolder @__BuildControlphNext() {
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.PlaceHolder();
            this.phNext = @__ctrl;
            @__ctrl.ID = "phNext";
            return @__ctrl;
        }
        
        /// <summary>
        /// AutoPostBack is false, so changing the selection does not submit the form by itself.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlddlHilites() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.ddlHilites = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlHilites";
            @__ctrl.AutoPostBack = false;
            @__ctrl.CssClass = "inputborder";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.PlaceHolder @__BuildControlphPrev() {
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.PlaceHolder();
            this.phPrev = @__ctrl;
            @__ctrl.ID = "phPrev";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the masthead and adds its children in document order: literal, logo, literal,
        /// caption, line break, search-term label, literal, phNext, literal, ddlHilites, literal,
        /// phPrev, literal. Resource literals are read by offset and length, and the slices are
        /// contiguous: 0+274=274, 274+943=1217, 1217+379=1596, 1596+594=2190. The render method's
        /// first slice starts at 2190.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Panel @__BuildControlmastHead() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.mastHead = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "mastHead";
            // Hidden by default, so neither the panel nor any of its children render unless
            // Visible is set to true before rendering.
            @__ctrl.Visible = false;
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(0, 274, true));
            global::System.Web.UI.WebControls.Image @__ctrl1 = this.@__BuildControlimgMainURLlogo();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(274, 943, false));
            global::System.Web.UI.WebControls.Label @__ctrl2 = this.@__BuildControllblCap();
            @__parser.AddParsedSubObject(@__ctrl2);
            // This line break puts lblSearchTerm under lblCap.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<br />\r\n                                                    "));
            global::System.Web.UI.WebControls.Label @__ctrl3 = this.@__BuildControllblSearchTerm();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(1217, 379, true));
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl4 = this.@__BuildControlphNext();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                            </td>\r\n                                                            <td>\r\n                                                                "));
            global::System.Web.UI.WebControls.DropDownList @__ctrl5 = this.@__BuildControlddlHilites();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                            </td>\r\n                                                            <td>\r\n                                                                "));
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl6 = this.@__BuildControlphPrev();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(1596, 594, true));
            // The caller adds this panel as child 0 of the content region, the index the render
            // method uses for it.
            return @__ctrl;
        }
        
        /// <summary>
        /// When data-bound, each item's text and value both come from the Rsefer column. Without
        /// AutoPostBack, changing it does not post the form; getRambam reads its value instead.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlddlSefer() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.ddlSefer = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlSefer";
            @__ctrl.DataTextField = "Rsefer";
            @__ctrl.DataValueField = "Rsefer";
            return @__ctrl;
        }
        
        /// <summary>
        /// AutoPostBack submits the form when the selection changes. Because view state is off for
        /// the page, the item list is not restored from view state on that postback.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlddlHilchos() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.ddlHilchos = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlHilchos";
            @__ctrl.AutoPostBack = true;
            @__ctrl.DataTextField = "Hilchos";
            @__ctrl.DataValueField = "Hilchos";
            return @__ctrl;
        }
        
        /// <summary>
        /// Same pattern as ddlHilchos, bound to the Perek column for both text and value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlddlPerek() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.ddlPerek = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlPerek";
            @__ctrl.AutoPostBack = true;
            @__ctrl.DataTextField = "Perek";
            @__ctrl.DataValueField = "Perek";
            return @__ctrl;
        }
        
        /// <summary>
        /// Same pattern again, bound to the Halocha column; it is the last of the four dropdowns,
        /// child 4.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlddlHalocha() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.ddlHalocha = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlHalocha";
            @__ctrl.AutoPostBack = true;
            @__ctrl.DataTextField = "Halocha";
            @__ctrl.DataValueField = "Halocha";
            return @__ctrl;
        }
        
        /// <summary>
        /// plNext and plPrev are separate from the masthead's phNext and phPrev. They render as
        /// children 5 and 6 inside a left-to-right span in the dropdown row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.PlaceHolder @__BuildControlplNext() {
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.PlaceHolder();
            this.plNext = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "plNext";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.PlaceHolder @__BuildControlplPrev() {
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.PlaceHolder();
            this.plPrev = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "plPrev";
            return @__ctrl;
        }
        
        /// <summary>
        /// Child 7. plPeirushimlist and plPeirush follow as children 8 and 9, and the last one
        /// renders inside the div with id peirush.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.PlaceHolder @__BuildControlplRambam() {
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.PlaceHolder();
            this.plRambam = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "plRambam";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.PlaceHolder @__BuildControlplPeirushimlist() {
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.PlaceHolder();
            this.plPeirushimlist = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "plPeirushimlist";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.PlaceHolder @__BuildControlplPeirush() {
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.PlaceHolder();
            this.plPeirush = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "plPeirush";
            return @__ctrl;
        }
        
        /// <summary>
        /// Template body for cpMstr. The render delegate reaches these children only by index, so
        /// adding, removing or reordering a control here needs the same change to the Controls[n]
        /// indexes in __RenderContent1. Otherwise each slot renders the wrong control.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.WebControls.Panel @__ctrl1 = this.@__BuildControlmastHead();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.WebControls.DropDownList @__ctrl2 = this.@__BuildControlddlSefer();
            @__parser.AddParsedSubObject(@__ctrl2);
            global::System.Web.UI.WebControls.DropDownList @__ctrl3 = this.@__BuildControlddlHilchos();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::System.Web.UI.WebControls.DropDownList @__ctrl4 = this.@__BuildControlddlPerek();
            @__parser.AddParsedSubObject(@__ctrl4);
            global::System.Web.UI.WebControls.DropDownList @__ctrl5 = this.@__BuildControlddlHalocha();
            @__parser.AddParsedSubObject(@__ctrl5);
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl6 = this.@__BuildControlplNext();
            @__parser.AddParsedSubObject(@__ctrl6);
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl7 = this.@__BuildControlplPrev();
            @__parser.AddParsedSubObject(@__ctrl7);
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl8 = this.@__BuildControlplRambam();
            @__parser.AddParsedSubObject(@__ctrl8);
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl9 = this.@__BuildControlplPeirushimlist();
            @__parser.AddParsedSubObject(@__ctrl9);
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl10 = this.@__BuildControlplPeirush();
            @__parser.AddParsedSubObject(@__ctrl10);
            // From now on the container renders only through __RenderContent1, which writes the
            // children itself between its literal markup.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Writes the region's script and layout. Server values placed inside single-quoted
        /// JavaScript strings go through JavaScriptStringEncode, so quotes or line breaks in them
        /// cannot end the string early; ClientIDs are written as they are. Resource slices continue
        /// contiguously from 2190: 2190+299=2489, 2489+344=2833, 2833+518=3351, 3351+386=3737.
        /// </summary>
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write(@"

    <script>

        var hb_xhr=null;
        var sysDark='");
            // ColorTranslator.ToHtml yields a #RRGGBB string or a known color name, which becomes
            // the sysDark value.
            @__w.Write(global::System.Drawing.ColorTranslator.ToHtml(global::bizObject.siteColor()));
            this.WriteUTF8ResourceString(@__w, 2190, 299, true);
            // Convert.ToString turns _currRid into text first, so a null becomes an empty string
            // before encoding.
            @__w.Write(global::System.Web.HttpUtility.JavaScriptStringEncode(global::System.Convert.ToString(this._currRid)));
            @__w.Write(@"';
            if(rid!='' && !isNaN(rid))
                callServer('hbaws.aspx?rid='+rid,'',null,'');*/
        }
        
        function showbio(bid,rid)
        {
            location='rambam.aspx?rid='+rid+'&bid='+bid+'&hilite=");
            // The current highlight goes into the bio link's query string, so it carries over to
            // the next page.
            @__w.Write(global::System.Web.HttpUtility.JavaScriptStringEncode(this._currHilite));
            @__w.Write(@"';
            return false;
        }
        
        function getRambam(src,p)
        {
        
            var url='rambam.aspx?sefer='+escape(document.getElementById('");
            // getRambam always sends sefer and adds deeper levels by src: 'l' adds hilchos, 'p'
            // adds hilchos and perek, 'h' adds halocha as well, and any other src sends only
            // sefer. For example, src 'p' with p=3 gives
            // rambam.aspx?sefer=..&hilchos=..&perek=..&p=3&hilite=... Every value is read by
            // ClientID from the rendered dropdowns.
            @__w.Write(this.ddlSefer.ClientID);
            @__w.Write("\').value);\r\n            if(src==\'l\' || src==\'p\' || src==\'h\')\r\n            " +
                    "{\r\n                url+=\'&hilchos=\'+escape(document.getElementById(\'");
            @__w.Write(this.ddlHilchos.ClientID);
            @__w.Write("\').value);\r\n                if(src==\'p\' || src==\'h\')\r\n                {\r\n    " +
                    "                url+=\'&perek=\'+escape(document.getElementById(\'");
            @__w.Write(this.ddlPerek.ClientID);
            @__w.Write("\').value);\r\n                    if(src==\'h\')\r\n                        url+=\'&" +
                    "halocha=\'+escape(document.getElementById(\'");
            @__w.Write(this.ddlHalocha.ClientID);
            @__w.Write(@"').value);
                }
            }
            if(p!=null)
                url+='&p='+p;
            location=url+'&hilite=");
            @__w.Write(global::System.Web.HttpUtility.JavaScriptStringEncode(this._currHilite));
            this.WriteUTF8ResourceString(@__w, 2489, 344, true);
            @__w.Write(global::System.Web.HttpUtility.JavaScriptStringEncode(this._currHilite));
            this.WriteUTF8ResourceString(@__w, 2833, 518, true);
            // Child 0 is the masthead panel, which renders nothing while it is hidden.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write(@"
    <div style=""vertical-align:middle;width:98%;padding:3px"">
    <div style=""float: right; text-align: right; font-weight: bold;"">
        ספר&nbsp;
        ");
            // Children 1 to 4 are the four dropdowns, each preceded by its Hebrew caption and
            // separated by non-breaking spaces.
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("&nbsp;&nbsp; הלכות&nbsp;");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("&nbsp;&nbsp; פרק&nbsp;");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("&nbsp;&nbsp; הלכה&nbsp;");
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("\r\n        &nbsp;&nbsp; <span dir=\"ltr\">\r\n            ");
            // Children 5 and 6, plNext then plPrev, sit in an ltr span, so they stay in
            // left-to-right order inside the right-aligned block.
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("\r\n            &nbsp;&nbsp;");
            parameterContainer.Controls[6].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 3351, 386, false);
            parameterContainer.Controls[7].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 3737, 259, true);
            parameterContainer.Controls[8].RenderControl(@__w);
            @__w.Write(@"
                </div>
            </td>
            <td style=""vertical-align: top; text-align: right; width: auto"">
                <div id=""peirush"" class=""peirush"">
                    ");
            parameterContainer.Controls[9].RenderControl(@__w);
            @__w.Write("\r\n                    &nbsp;</div>\r\n            </td>\r\n        </tr>\r\n    </ta" +
                    "ble>\r\n");
        }
        
        /// <summary>
        /// Sets page directives and registers the content template. The template's controls are not
        /// built here; they are built when the master page instantiates cpMstr through the
        /// CompiledTemplateBuilder.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.rambam_aspx @__ctrl) {
            @__ctrl.MasterPageFile = "~/MasterPage.master";
            // View state is off for the whole page, so values set on controls in code are not
            // carried across postbacks through view state.
            @__ctrl.EnableViewState = false;
            @__ctrl.Title = "";
            this.InitializeCulture();
            this.AddContentTemplate("cpMstr", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        /// <summary>
        /// Order matters here. The string resource pointer must be set before the tree is built,
        /// because resource-based literals read from it during construction.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.rambam_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.rambam_aspx.@__fileDependencies);
            this.InitOutputCache(global::ASP.rambam_aspx.@__outputCacheSettings);
            // Marks Form, QueryString and Cookies for validation. Reading a value that looks like
            // markup then throws HttpRequestValidationException when it is first accessed.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 152643082;
        }
        
        /// <summary>
        /// Only forwards to Page.ProcessRequest, which runs the whole page lifecycle.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

namespace __ASP {
    using System.Diagnostics;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Security.Permissions;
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
    
    
    /// <summary>
    /// The private constructor keeps this class from being instantiated outside itself; its only
    /// other member creates pages.
    /// </summary>
    internal class @FastObjectFactory_app_web_rambam_aspx_cdcab7d2 {
        
        private @FastObjectFactory_app_web_rambam_aspx_cdcab7d2() {
        }
        
        /// <summary>
        /// Each call runs the page constructor, so the first call also does the one-time static
        /// setup for resources, dependencies and cache settings.
        /// </summary>
        private static object Create_ASP_rambam_aspx() {
            return new global::ASP.rambam_aspx();
        }
    }
}
