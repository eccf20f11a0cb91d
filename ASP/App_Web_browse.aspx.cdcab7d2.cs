/*
 * Builds the browse page's control tree in code. The page class derives from browse, and its
 * FrameworkInitialize sets the shared string resource, calls __BuildControlTree, attaches file
 * dependencies and output-cache settings, and turns on request validation. The tree is a
 * master-page content template holding two link placeholders, a paging checkbox, a results panel
 * with a header label and a four-column GridView, and an ObjectDataSource whose select method
 * receives the req query value. Static fields hold the string resource, dependencies and cache
 * settings, so the first constructed instance computes them and later instances reuse them. The
 * grid's event handlers and the row template's getPreview call go into the browse class.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    
    
    /// <summary>
    ///browse 的ASP.browse_aspx类。
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class browse_aspx : global::browse, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set after the first constructor run has filled the string resource and file
        /// dependencies, so later instances skip that block and reuse the static values.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Page text read once from the string resource; FrameworkInitialize points each instance
        /// at it so resource-based literal controls can take their markup from it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the four files the page depends on: the page, the master page and both
        /// code files. FrameworkInitialize attaches it to every instance.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public browse_aspx() {
            // The app-relative path is assigned on every instance, before the once-only static
            // setup below.
            this.AppRelativeVirtualPath = "~/browse.aspx";
            // The first instance builds the static data. The flag is set last, after both static
            // fields hold their values.
            if ((global::ASP.browse_aspx.@__initialized == false)) {
                global::ASP.browse_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[4];
                dependencies[0] = "~/browse.aspx";
                dependencies[1] = "~/MasterPage.master";
                dependencies[2] = "~/MasterPage.master.cs";
                dependencies[3] = "~/browse.aspx.cs";
                global::ASP.browse_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.browse_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds and is set on every instance, outside the once-only
            // block.
            this.Server.ScriptTimeout = 30000000;
            // Cache settings are built once and shared. Responses are kept for 86400 seconds (24
            // hours) on both server and client.
            if ((global::ASP.browse_aspx.@__outputCacheSettings == null)) {
                System.Web.UI.OutputCacheParameters outputCacheSettings;
                outputCacheSettings = new System.Web.UI.OutputCacheParameters();
                outputCacheSettings.Duration = 86400;
                outputCacheSettings.Location = System.Web.UI.OutputCacheLocation.ServerAndClient;
                // VaryByCustom makes ASP.NET ask the application for a custom string named domain
                // when it picks the cache entry. VaryByParam req keeps a separate entry for each
                // distinct req query value, so req=a and req=b are cached apart.
                outputCacheSettings.VaryByCustom = "domain";
                outputCacheSettings.VaryByParam = "req";
                global::ASP.browse_aspx.@__outputCacheSettings = outputCacheSettings;
            }
        }
        
        /// <summary>
        /// Null until the first constructor run fills it; InitOutputCache reads it in
        /// FrameworkInitialize.
        /// </summary>
        private static System.Web.UI.OutputCacheParameters @__outputCacheSettings;
        
        /// <summary>
        /// Creates the phHebs placeholder and stores it in the inherited field, so Page_Load's
        /// addBrowser can later add the link bar into it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.PlaceHolder @__BuildControlphHebs() {
            System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.PlaceHolder();
            this.phHebs = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "phHebs";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the paging checkbox. Its Checked state and client onclick handler are set later
        /// by setPaging in the base class.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlcbUsePaging() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.cbUsePaging = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "cbUsePaging";
            @__ctrl.Text = "Use Paging";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the phCats placeholder, which receives the category link bar from addBrowser.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.PlaceHolder @__BuildControlphCats() {
            System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.PlaceHolder();
            this.phCats = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "phCats";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the result header label, 778 pixels wide. showResultHeader replaces its
        /// placeholder text ... after the grid binds.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllblSeferDetail() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblSeferDetail = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(778D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ID = "lblSeferDetail";
            @__ctrl.CssClass = "header";
            @__ctrl.Text = "...";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the header panel: a whitespace literal followed by the lblSeferDetail label, so
        /// the label is the panel's second child.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Panel @__BuildControlPanel1() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.Panel1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.ID = "Panel1";
            @__ctrl.CssClass = "header";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
                        "));
            System.Web.UI.WebControls.Label @__ctrl1;
            @__ctrl1 = this.@__BuildControllblSeferDetail();
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }
        
        /// <summary>
        /// Each style setter fills one style object of the grid. __BuildControlGridView2 calls them
        /// with its footer, selected-row, pager, header and alternating-row styles, in that order.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control2(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.Tan;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control3(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.DarkSlateBlue;
            @__ctrl.ForeColor = System.Drawing.Color.GhostWhite;
        }
        
        /// <summary>
        /// Pager style: bold, borderless, medium font, centred, in the RGB colour 175, 61, 3. The
        /// pager shows only when setPaging turns paging on.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control4(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Font.Bold = true;
            @__ctrl.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Medium;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(175, 61, 3);
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control5(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.Tan;
            @__ctrl.Font.Bold = true;
        }
        
        /// <summary>
        /// Alternating rows get the CSS class oddrow, so every second data row is styled by the
        /// stylesheet rather than inline.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control6(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "oddrow";
        }
        
        /// <summary>
        /// Builds the literal that renders each row's link. A DataBoundLiteralControl with 4 static
        /// and 3 bound strings renders them interleaved: static 0, bound 0, static 1, bound 1,
        /// static 2, bound 2, static 3.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control10() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(4, 3);
            @__ctrl.TemplateControl = this;
            // A row with seferid 12 and getPreview result c-12 yields an anchor whose href is 12
            // and whose mouseover calls preview with c-12. The anchor's text is the row's
            // sefername.
            @__ctrl.SetStaticString(0, @"
                                    &nbsp;<a href='");
            @__ctrl.SetStaticString(1, "\'\r\n                                        onmouseover=\"return preview(\'");
            @__ctrl.SetStaticString(2, "\')\"\r\n                                        onmouseout=\"nd(); return true;\">");
            @__ctrl.SetStaticString(3, @"</a>
                                ");
            // The bound strings stay empty until __DataBind__control10 fills them when the row's
            // DataBinding event fires.
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control10);
            return @__ctrl;
        }
        
        /// <summary>
        /// Runs once per grid row during binding. Eval reads fields of the row's data item and
        /// formats each with {0}, so null fields become empty strings.
        /// </summary>
        public void @__DataBind__control10(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.IDataItemContainer container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Eval("seferid", "{0}"), System.Globalization.CultureInfo.CurrentCulture));
            // The mouseover argument comes from getPreview in the base class. It turns subfolder
            // and seferid into a code-seferid string, or an empty string when no code is found.
            @__ctrl.SetDataBoundString(1, System.Convert.ToString(this.getPreview(this.Eval("subfolder", "{0}"), this.Eval("seferid", "{0}")), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(2, System.Convert.ToString(this.Eval("sefername", "{0}"), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        /// <summary>
        /// Template body for each row: adds the bound link literal to the cell the template is
        /// instantiated in.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control9(System.Web.UI.Control @__ctrl) {
            System.Web.UI.DataBoundLiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control10();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control11(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Font.Bold = true;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
        }
        
        /// <summary>
        /// First grid column: a template field with no header, built from __BuildControl__control9
        /// for every row and styled right-aligned and bold.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control8() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            System.Web.UI.CompiledBindableTemplateBuilder @__parser1;
            // The null extraction method means the template only renders and returns no values for
            // two-way binding.
            @__parser1 = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control9), null);
            @__ctrl.ItemTemplate = @__parser1;
            @__ctrl.ShowHeader = false;
            this.@__BuildControl__control11(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control13(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Font.Bold = true;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
        }
        
        /// <summary>
        /// Second column shows authfullname as read-only. Unlike the next two columns, it has no
        /// sort expression.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control12() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "authfullname";
            @__ctrl.ReadOnly = true;
            this.@__BuildControl__control13(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control15(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
        }
        
        /// <summary>
        /// Third column shows pubplace right-aligned, with a sort expression of the same name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control14() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "pubplace";
            @__ctrl.SortExpression = "pubplace";
            this.@__BuildControl__control15(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control17(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control16() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "pubdate";
            @__ctrl.SortExpression = "pubdate";
            this.@__BuildControl__control17(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the four columns in display order: link template, author, place, date.
        /// AutoGenerateColumns is false, so these are the only columns shown.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control7(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.TemplateField @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control8();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.BoundField @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control12();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.BoundField @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control14();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.WebControls.BoundField @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control16();
            @__ctrl.Add(@__ctrl4);
        }
        
        /// <summary>
        /// Builds the results grid. View state is off, so the grid keeps nothing between requests
        /// and rebinds through odsSeforimList on each one. The header row is hidden, and PageSize
        /// 20 matters only once setPaging sets AllowPaging.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.GridView @__BuildControlGridView2() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.GridView2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "GridView2";
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.DataSourceID = "odsSeforimList";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.BackColor = System.Drawing.Color.White;
            @__ctrl.BorderColor = System.Drawing.Color.Tan;
            @__ctrl.BorderWidth = new System.Web.UI.WebControls.Unit(0D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.CellPadding = 2;
            @__ctrl.ForeColor = System.Drawing.Color.Black;
            @__ctrl.GridLines = System.Web.UI.WebControls.GridLines.None;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.ShowHeader = false;
            @__ctrl.EnableViewState = false;
            @__ctrl.PageSize = 20;
            this.@__BuildControl__control2(@__ctrl.FooterStyle);
            this.@__BuildControl__control3(@__ctrl.SelectedRowStyle);
            this.@__BuildControl__control4(@__ctrl.PagerStyle);
            this.@__BuildControl__control5(@__ctrl.HeaderStyle);
            this.@__BuildControl__control6(@__ctrl.AlternatingRowStyle);
            this.@__BuildControl__control7(@__ctrl.Columns);
            // All three handlers live in the browse class. DataBound is the one that fills the
            // header label with the record count.
            @__ctrl.PreRender += new System.EventHandler(this.GridView2_PreRender);
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.GridView2_RowDataBound);
            @__ctrl.DataBound += new System.EventHandler(this.GridView2_DataBound);
            return @__ctrl;
        }
        
        /// <summary>
        /// Results panel: the header panel, then the grid, separated by whitespace literals.
        /// Page_Load hides it for a numeric req and sets its height when req is absent.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Panel @__BuildControlPanelSeforim() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.PanelSeforim = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.BorderWidth = new System.Web.UI.WebControls.Unit(0D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ID = "PanelSeforim";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.ScrollBars = System.Web.UI.WebControls.ScrollBars.None;
            @__ctrl.EnableViewState = false;
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
                    "));
            System.Web.UI.WebControls.Panel @__ctrl1;
            @__ctrl1 = this.@__BuildControlPanel1();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
                    "));
            System.Web.UI.WebControls.GridView @__ctrl2;
            @__ctrl2 = this.@__BuildControlGridView2();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
                "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Maps the req query-string value onto the select method's parameter named title, as a
        /// string. When req is missing, the parameter value is null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.QueryStringParameter @__BuildControl__control19() {
            System.Web.UI.WebControls.QueryStringParameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.QueryStringParameter();
            @__ctrl.Name = "title";
            @__ctrl.QueryStringField = "req";
            @__ctrl.Type = System.TypeCode.String;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control18(System.Web.UI.WebControls.ParameterCollection @__ctrl) {
            System.Web.UI.WebControls.QueryStringParameter @__parameter1;
            @__parameter1 = this.@__BuildControl__control19();
            @__ctrl.Add(@__parameter1);
        }
        
        /// <summary>
        /// Data source that GridView2 finds by its ID. On each select it calls browseSeforim on the
        /// type bizObject with the title parameter.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ObjectDataSource @__BuildControlodsSeforimList() {
            System.Web.UI.WebControls.ObjectDataSource @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ObjectDataSource();
            this.odsSeforimList = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "odsSeforimList";
            @__ctrl.SelectMethod = "browseSeforim";
            @__ctrl.TypeName = "bizObject";
            this.@__BuildControl__control18(@__ctrl.SelectParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the cpMstr content. It starts with 604 characters of markup from the string
        /// resource at offset 0, then adds the Hebs placeholder, paging checkbox, category
        /// placeholder, results panel and data source, with literal HTML closing the table between
        /// them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(0, 604, true));
            System.Web.UI.WebControls.PlaceHolder @__ctrl1;
            @__ctrl1 = this.@__BuildControlphHebs();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
                &nbsp;&nbsp;
                "));
            System.Web.UI.WebControls.CheckBox @__ctrl2;
            @__ctrl2 = this.@__BuildControlcbUsePaging();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
                <br />
                "));
            System.Web.UI.WebControls.PlaceHolder @__ctrl3;
            @__ctrl3 = this.@__BuildControlphCats();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
            </td>
        </tr>
        <tr>
            <td align=""center"">
                "));
            System.Web.UI.WebControls.Panel @__ctrl4;
            @__ctrl4 = this.@__BuildControlPanelSeforim();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
            </td>
        </tr>
    </table>
    "));
            System.Web.UI.WebControls.ObjectDataSource @__ctrl5;
            @__ctrl5 = this.@__BuildControlodsSeforimList();
            @__parser.AddParsedSubObject(@__ctrl5);
            // Empty, absolutely positioned div that starts hidden.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
    <div id=""overDiv"" style=""position: absolute; visibility: hidden; z-index: 1;"">
    </div>
"));
        }
        
        /// <summary>
        /// Sets the master page and an empty title, and applies culture before any content is
        /// built. It then registers the content builder under the master's placeholder ID cpMstr,
        /// so the content is instantiated from that template rather than here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.browse_aspx @__ctrl) {
            @__ctrl.MasterPageFile = "~/MasterPage.master";
            @__ctrl.Title = "";
            this.InitializeCulture();
            this.AddContentTemplate("cpMstr", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
"));
        }
        
        /// <summary>
        /// Order matters. The string resource pointer must be set before __BuildControlTree,
        /// because the content's resource-based literal reads from it. Dependencies and output
        /// cache are attached next, and ValidateInput turns on validation of request values when
        /// they are first accessed.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.browse_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.browse_aspx.@__fileDependencies);
            this.InitOutputCache(global::ASP.browse_aspx.@__outputCacheSettings);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 865007672;
        }
        
        /// <summary>
        /// Delegates to Page.ProcessRequest, which runs the page life cycle.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}


namespace __ASP {
    using System;
    
    
    /// <summary>
    /// Holds a static creator that returns a new page instance. The private constructor keeps the
    /// class itself from being instantiated.
    /// </summary>
    internal class FastObjectFactory_app_web_browse_aspx_cdcab7d2 {
        
        private FastObjectFactory_app_web_browse_aspx_cdcab7d2() {
        }
        
        private static object Create_ASP_browse_aspx() {
            return new ASP.browse_aspx();
        }
    }
}
#pragma warning restore 1591
