/*
 * Builds the ASP.NET page served at ~/home.aspx. The page is a search form and a paged results
 * grid: the form has title, OCR text and author boxes, Clear and Search buttons, and a
 * keyboard_ascx user control, and an ObjectDataSource feeds the grid. The constructor fills static
 * caches once. FrameworkInitialize then points each instance at the cached string resource and
 * assembles the control tree, and __BuildControlTree registers that tree as the content for the
 * master page's cpMstr placeholder. The data source reads the three text boxes and the grid's page
 * index as select parameters and calls getSeforim on bizObject, and the grid shows the returned
 * rows in six fixed columns.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// home_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class home_aspx : global::_home, System.Web.IHttpHandler {
        
        #region Fields
        
        /// <summary>
        /// Shared by every instance; it is false until the first constructed page has filled the
        /// two static caches below, after which later constructors skip that work.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the string resource read by the first instance; FrameworkInitialize hands it to
        /// each page so CreateResourceBasedLiteralControl can cut static markup spans out of it.
        /// </summary>
        private static object __stringResource;

        /// <summary>
        /// Wrapped list of the six source files the page depends on, built once and attached to
        /// every instance in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        #endregion
        
        /// <summary>
        /// home_aspx constructor.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public home_aspx() {
            this.AppRelativeVirtualPath = "~/home.aspx";
            // Only the first instance reads the resource and wraps the dependency list; all later
            // instances reuse the static results.
            if ((global::ASP.home_aspx.__initialized == false)) {
                global::ASP.home_aspx.__stringResource = this.ReadStringResource();
                // The array size must match the entries: adding another included file means adding
                // a slot here as well as an assignment.
                string[] dependencies = new string[6];
                dependencies[0] = "~/home.aspx";
                dependencies[1] = "~/MasterPage.master";
                dependencies[2] = "~/MasterPage.master.cs";
                dependencies[3] = "~/home.aspx.cs";
                dependencies[4] = "~/keyboard.ascx";
                dependencies[5] = "~/keyboard.ascx.cs";
                global::ASP.home_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after both caches are assigned, so a constructor that sees true can
                // rely on them.
                global::ASP.home_aspx.__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so each request for this page may run for
            // 30,000,000 seconds, about 347 days, before the runtime may stop it; this runs on
            // every construction, not only the first.
            this.Server.ScriptTimeout = 30000000;
        }
        
        #region Control Tree Building
        
        /// <summary>
        /// Build and return the control <c>Keyboard1</c>.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::ASP.keyboard_ascx __BuildControlKeyboard1() {
            ASP.keyboard_ascx @__ctrl;
            @__ctrl = new ASP.keyboard_ascx();
            this.Keyboard1 = @__ctrl;
            // Ties the user control to this page so it runs its own initialization and builds its
            // own children under the page's lifecycle.
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "Keyboard1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Build and return the control <c>txtsefer</c>.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.TextBox __BuildControltxtsefer() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            // Each builder stores the new control in the field of the same name before configuring
            // it, which is how page code reaches it after the tree is built.
            this.txtsefer = @__ctrl;
            @__ctrl.TemplateControl = this;
            // The theme skin is applied before the explicit properties below, so the values set
            // here override anything the skin sets.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtsefer";
            @__ctrl.CssClass = "inputborder";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(180);
            return @__ctrl;
        }
        
        /// <summary>
        /// Build and return the control <c>ocrRequest</c>.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.TextBox __BuildControlocrRequest() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.ocrRequest = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ocrRequest";
            @__ctrl.CssClass = "inputborder";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(218);
            // Browsers visit positive tabindex values in ascending order, so Tab reaches the
            // Search button (50) before this box (100), and both before fields with no tabindex.
            @__ctrl.TabIndex = 100;
            return @__ctrl;
        }
        
        /// <summary>
        /// Build and return the control <c>author</c>.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.TextBox __BuildControlauthor() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.author = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "author";
            @__ctrl.CssClass = "inputborder";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(180);
            return @__ctrl;
        }
        
        /// <summary>
        /// Build and return the control <c>btnClr</c>.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Button __BuildControlbtnClr() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnClr = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnClr";
            @__ctrl.CssClass = "inputborder";
            @__ctrl.Text = "Clear ניקוי";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(66);
            // With UseSubmitBehavior false the button renders as a plain button that posts back
            // through client script rather than a native submit, so pressing Enter in a text box
            // does not press it; this builder attaches no server Click handler.
            @__ctrl.UseSubmitBehavior = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Build and return the control <c>btnSearch</c>.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Button __BuildControlbtnSearch() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnSearch = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnSearch";
            @__ctrl.CssClass = "inputborder";
            @__ctrl.Text = "Search חיפוש";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(146);
            @__ctrl.TabIndex = 50;
            // Clicking Search posts back and raises btnSearch_Click on this page during event
            // handling.
            @__ctrl.Click += new System.EventHandler(this.btnSearch_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Build and return the control <c>lblNeed2chars</c>.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Label __BuildControllblNeed2chars() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblNeed2chars = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblNeed2chars";
            @__ctrl.Text = "At least 2 characters (3 for OCR) required for search";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(920);
            // Starts hidden, so the minimum-length hint (two characters, three for OCR) shows only
            // if Visible is set true later in the request.
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Build and return the control <c>lblResults</c>.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Label __BuildControllblResults() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblResults = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblResults";
            @__ctrl.CssClass = "header";
            @__ctrl.Text = "Results תוצאות";
            // Percentage(100) makes the label span the width of its container, the rpan panel.
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(100);
            return @__ctrl;
        }
        
        /// <summary>
        /// Build and return the control <c>rpan</c>.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Panel __BuildControlrpan() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.rpan = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(100);
            @__ctrl.ID = "rpan";
            @__ctrl.CssClass = "header";
            // Children added through IParserAccessor render in the order added: a whitespace
            // literal, then lblResults, so the label renders inside the panel's div.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.WebControls.Label __ctrl1 = this.__BuildControllblResults();
            @__parser.AddParsedSubObject(__ctrl1);
            return @__ctrl;
        }
        
        /// <summary>
        /// Tan background for the grid's FooterStyle.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control3(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.BackColor = System.Drawing.Color.Tan;
        }
        
        /// <summary>
        /// Selected-row style: ghost-white text on dark slate blue; it shows only while a row is
        /// selected.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control4(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.BackColor = System.Drawing.Color.DarkSlateBlue;
            __ctrl.ForeColor = System.Drawing.Color.GhostWhite;
        }
        
        /// <summary>
        /// Pager-row style; FromArgb with three arguments builds an opaque colour from red 175,
        /// green 61 and blue 3, shown in bold medium text centred with no border.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control5(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Font.Bold = true;
            __ctrl.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
            __ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Medium;
            __ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(61)))), ((int)(((byte)(3)))));
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// RowStyle here and AlternatingRowStyle next alternate by row position on the current
        /// page: row 0 gets evenrow, row 1 oddrow, row 2 evenrow again.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control6(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.CssClass = "evenrow";
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control7(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.CssClass = "oddrow";
        }
        
        /// <summary>
        /// Builds the first column's cell content: four static strings and three data-bound slots,
        /// rendered interleaved as static 0, bound 0, static 1, bound 1, static 2, bound 2, static
        /// 3.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.DataBoundLiteralControl __BuildControl__control11() {
            global::System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(4, 3);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\r\n                    &nbsp;<a href=\'");
            @__ctrl.SetStaticString(1, "\' \r\n                    onmouseover=\"return preview(\'");
            @__ctrl.SetStaticString(2, "\')\"\r\n                    onmouseout=\"nd(); return true;\">");
            @__ctrl.SetStaticString(3, "</a>\r\n                ");
            // The bound slots stay empty until DataBinding fires for the row, which runs
            // __DataBind__control11.
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBind__control11);
            return @__ctrl;
        }

        /// <summary>
        /// Fills the three slots from the row being bound: slot 0 is the href, slot 1 the argument
        /// to the client preview function, slot 2 the link text. For seferid 12 and sefername X the
        /// result reads &lt;a href='12' onmouseover="return preview('…')" ...&gt;X&lt;/a&gt;, with
        /// the middle taken from getPreview.
        /// </summary>
        public void __DataBind__control11(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            // Eval resolves against the data item currently being bound, so it works only during
            // row binding; the "{0}" format yields a string, and Convert.ToString uses the current
            // culture.
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Eval("seferid", "{0}"), System.Globalization.CultureInfo.CurrentCulture));
            // getPreview receives subfolder and seferid already formatted by Eval, and its return
            // value is converted with the current culture.
            @__ctrl.SetDataBoundString(1, System.Convert.ToString(this.getPreview(this.Eval("subfolder", "{0}"), this.Eval("seferid", "{0}")), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(2, System.Convert.ToString(this.Eval("sefername", "{0}"), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        /// <summary>
        /// Run by the template builder once for each data row; it makes the bound link literal the
        /// only child of that row's cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control10(System.Web.UI.Control __ctrl) {
            System.Web.UI.DataBoundLiteralControl __ctrl1 = this.__BuildControl__control11();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control12(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Wrap = false;
            __ctrl.Font.Bold = true;
        }
        
        /// <summary>
        /// First column: a template column for the linked title, with no header and bold,
        /// non-wrapping cells. The null second argument means no values are extracted back out of
        /// the template, so the column is display-only.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.TemplateField __BuildControl__control9() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control10), null);
            @__ctrl.ShowHeader = false;
            this.__BuildControl__control12(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control14(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Font.Bold = true;
        }
        
        /// <summary>
        /// Second column shows authfullname as read-only bold text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.BoundField __BuildControl__control13() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "authfullname";
            @__ctrl.ReadOnly = true;
            this.__BuildControl__control14(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Third and fourth columns show pubplace and pubdate, each carrying a sort expression of
        /// the same name.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.BoundField __BuildControl__control15() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "pubplace";
            @__ctrl.SortExpression = "pubplace";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.BoundField __BuildControl__control16() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "pubdate";
            @__ctrl.SortExpression = "pubdate";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control18(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Score column: DataFormatString "{0}%" appends a percent sign, so a value of 87 renders
        /// as 87%; cells are centred.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.BoundField __BuildControl__control17() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "Score";
            @__ctrl.DataFormatString = "{0}%";
            @__ctrl.HeaderText = "Score";
            @__ctrl.SortExpression = "Score";
            this.__BuildControl__control18(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the View link for the last column. Every row gets its own copy with ID
        /// HyperLink1, and because each grid row is a naming container the rendered IDs do not
        /// clash.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.HyperLink __BuildControl__control21() {
            System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HyperLink();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "HyperLink1";
            @__ctrl.Text = "View";
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBinding__control21);
            return @__ctrl;
        }

        /// <summary>
        /// Sets the link target from the ViewDownload field of the row being bound, formatted with
        /// "{0}" in the current culture.
        /// </summary>
        public void __DataBinding__control21(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.HyperLink Target = ((System.Web.UI.WebControls.HyperLink)(sender));
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(Target.BindingContainer));
            Target.NavigateUrl = System.Convert.ToString(this.Eval("ViewDownload", "{0}"), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        /// <summary>
        /// Template body for the last column: whitespace, the link, then whitespace, added in that
        /// order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control20(System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
            System.Web.UI.WebControls.HyperLink __ctrl1 = this.__BuildControl__control21();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control22(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.CssClass = "padLeft";
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        /// <summary>
        /// Last column holds the View link template, left-aligned with the padLeft class.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.TemplateField __BuildControl__control19() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control20), null);
            this.__BuildControl__control22(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// The grid's columns follow the order of these Add calls: title link, author, place, date,
        /// score, view link; reordering the calls reorders the rendered cells.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control8(System.Web.UI.WebControls.DataControlFieldCollection __ctrl) {
            System.Web.UI.WebControls.TemplateField __ctrl1 = this.__BuildControl__control9();
            __ctrl.Add(__ctrl1);
            System.Web.UI.WebControls.BoundField __ctrl2 = this.__BuildControl__control13();
            __ctrl.Add(__ctrl2);
            System.Web.UI.WebControls.BoundField __ctrl3 = this.__BuildControl__control15();
            __ctrl.Add(__ctrl3);
            System.Web.UI.WebControls.BoundField __ctrl4 = this.__BuildControl__control16();
            __ctrl.Add(__ctrl4);
            System.Web.UI.WebControls.BoundField __ctrl5 = this.__BuildControl__control17();
            __ctrl.Add(__ctrl5);
            System.Web.UI.WebControls.TemplateField __ctrl6 = this.__BuildControl__control19();
            __ctrl.Add(__ctrl6);
        }
        
        /// <summary>
        /// NumericFirstLast with PageButtonCount 20 lists at most 20 numbered page links at a time,
        /// plus first and last links when there are more pages; with 45 pages only a window of 20
        /// numbers shows.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control23(System.Web.UI.WebControls.PagerSettings __ctrl) {
            __ctrl.PageButtonCount = 20;
            __ctrl.Mode = System.Web.UI.WebControls.PagerButtons.NumericFirstLast;
        }
        
        /// <summary>
        /// Results grid bound through DataSourceID to odsHome, so the framework asks the data
        /// source for rows whenever binding is needed. Because odsHome does not enable paging, each
        /// select returns the full result set and the grid cuts out the current page: with PageSize
        /// 20, 45 rows give pages of 20, 20 and 5.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.GridView __BuildControlGridView1() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.GridView1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "GridView1";
            @__ctrl.BackColor = System.Drawing.Color.White;
            @__ctrl.CellPadding = 2;
            @__ctrl.DataSourceID = "odsHome";
            @__ctrl.ForeColor = System.Drawing.Color.Black;
            @__ctrl.GridLines = System.Web.UI.WebControls.GridLines.None;
            @__ctrl.PageSize = 20;
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(100);
            // With AutoGenerateColumns off, only the six columns added in __BuildControl__control8
            // appear, whatever other fields the rows carry.
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.ShowHeader = false;
            @__ctrl.AllowPaging = true;
            // The style helpers modify the grid's existing style objects in place rather than
            // replacing them.
            this.__BuildControl__control3(@__ctrl.FooterStyle);
            this.__BuildControl__control4(@__ctrl.SelectedRowStyle);
            this.__BuildControl__control5(@__ctrl.PagerStyle);
            this.__BuildControl__control6(@__ctrl.RowStyle);
            this.__BuildControl__control7(@__ctrl.AlternatingRowStyle);
            this.__BuildControl__control8(@__ctrl.Columns);
            this.__BuildControl__control23(@__ctrl.PagerSettings);
            // RowDataBound fires once per row after that row's template bindings; DataBound fires
            // after the whole grid binds, and PageIndexChanged fires after a pager click has
            // changed the page.
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.GridView1_RowDataBound);
            @__ctrl.DataBound += new System.EventHandler(this.GridView1_DataBound);
            @__ctrl.PageIndexChanged += new System.EventHandler(this.GridView1_PageIndexChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Build and return the control <c>phheight</c>.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Panel __BuildControlphheight() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.phheight = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "phheight";
            // A hidden 900 by 300 pixel panel; invisible server controls render nothing, so it
            // takes no space unless Visible is set true.
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Pixel(300);
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(900);
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// ObjectDataSource chooses the getSeforim overload whose parameter names match this
        /// collection, so renaming title, auth, desc, ocr, fuzz, filespec or PagerPos requires the
        /// same change in the method's signature.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ControlParameter __BuildControl__control25() {
            System.Web.UI.WebControls.ControlParameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ControlParameter();
            // The title argument is read from txtsefer's Text property when the data source
            // selects.
            @__ctrl.ControlID = "txtsefer";
            @__ctrl.Name = "title";
            @__ctrl.PropertyName = "Text";
            @__ctrl.Type = System.TypeCode.String;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ControlParameter __BuildControl__control26() {
            System.Web.UI.WebControls.ControlParameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ControlParameter();
            @__ctrl.ControlID = "author";
            @__ctrl.Name = "auth";
            @__ctrl.PropertyName = "Text";
            @__ctrl.Type = System.TypeCode.String;
            return @__ctrl;
        }
        
        /// <summary>
        /// desc is tied to no control and has no default, so it supplies no value from the page
        /// unless one is assigned before selecting.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Parameter __BuildControl__control27() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "desc";
            @__ctrl.Type = System.TypeCode.String;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ControlParameter __BuildControl__control28() {
            System.Web.UI.WebControls.ControlParameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ControlParameter();
            @__ctrl.ControlID = "ocrRequest";
            @__ctrl.Name = "ocr";
            @__ctrl.PropertyName = "Text";
            @__ctrl.Type = System.TypeCode.String;
            return @__ctrl;
        }
        
        /// <summary>
        /// fuzz is passed as the string "0" unless the parameter is changed before selecting.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Parameter __BuildControl__control29() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "fuzz";
            @__ctrl.Type = System.TypeCode.String;
            @__ctrl.DefaultValue = "0";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Parameter __BuildControl__control30() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "filespec";
            @__ctrl.Type = System.TypeCode.String;
            @__ctrl.DefaultValue = "";
            return @__ctrl;
        }
        
        /// <summary>
        /// PagerPos has no Type set, so the grid's PageIndex is passed as read; changing pages
        /// therefore changes the select arguments.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ControlParameter __BuildControl__control31() {
            System.Web.UI.WebControls.ControlParameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ControlParameter();
            @__ctrl.ControlID = "GridView1";
            @__ctrl.Name = "PagerPos";
            @__ctrl.PropertyName = "PageIndex";
            return @__ctrl;
        }
        
        /// <summary>
        /// Add order fixes the order inside the collection, but matching to the method's parameters
        /// goes by name.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control24(System.Web.UI.WebControls.ParameterCollection __ctrl) {
            System.Web.UI.WebControls.ControlParameter __ctrl1 = this.__BuildControl__control25();
            __ctrl.Add(__ctrl1);
            System.Web.UI.WebControls.ControlParameter __ctrl2 = this.__BuildControl__control26();
            __ctrl.Add(__ctrl2);
            System.Web.UI.WebControls.Parameter __ctrl3 = this.__BuildControl__control27();
            __ctrl.Add(__ctrl3);
            System.Web.UI.WebControls.ControlParameter __ctrl4 = this.__BuildControl__control28();
            __ctrl.Add(__ctrl4);
            System.Web.UI.WebControls.Parameter __ctrl5 = this.__BuildControl__control29();
            __ctrl.Add(__ctrl5);
            System.Web.UI.WebControls.Parameter __ctrl6 = this.__BuildControl__control30();
            __ctrl.Add(__ctrl6);
            System.Web.UI.WebControls.ControlParameter __ctrl7 = this.__BuildControl__control31();
            __ctrl.Add(__ctrl7);
        }
        
        /// <summary>
        /// EnableCaching keeps select results in the application cache. With CacheKeyDependency set
        /// to homeKey, those cached results are expired whenever the cache item under that key is
        /// changed or removed.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ObjectDataSource __BuildControlodsHome() {
            System.Web.UI.WebControls.ObjectDataSource @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ObjectDataSource();
            this.odsHome = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "odsHome";
            @__ctrl.SelectMethod = "getSeforim";
            @__ctrl.TypeName = "bizObject";
            @__ctrl.MaximumRowsParameterName = "";
            @__ctrl.StartRowIndexParameterName = "";
            @__ctrl.EnableCaching = true;
            @__ctrl.CacheKeyDependency = "homeKey";
            this.__BuildControl__control24(@__ctrl.SelectParameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Build and return the control <c>hfNumRows</c>.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.HiddenField __BuildControlhfNumRows() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.hfNumRows = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "hfNumRows";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the content that goes into the master page's cpMstr placeholder. Children render
        /// in the order they are added, so moving an AddParsedSubObject call moves that markup or
        /// control on the page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control2(System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // The first two arguments are an offset and a length into the string resource, and the
            // flag marks the span as ASCII-only. The spans run back to back: 0+572 = 572 starts
            // the second span and 572+794 = 1366 starts the third.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(0, 572, true));
            ASP.keyboard_ascx __ctrl1 = this.__BuildControlKeyboard1();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(572, 794, false));
            System.Web.UI.WebControls.TextBox __ctrl2 = this.__BuildControltxtsefer();
            @__parser.AddParsedSubObject(__ctrl2);
            // Shorter static markup is added as inline literals; these close and open the table
            // cells around each input control.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                            <td valign=\"top\">\r\n                            </td>\r\n                 " +
                        "           <td colspan=\"3\" valign=\"top\">\r\n                                "));
            System.Web.UI.WebControls.TextBox __ctrl3 = this.__BuildControlocrRequest();
            @__parser.AddParsedSubObject(__ctrl3);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(1366, 280, false));
            System.Web.UI.WebControls.TextBox __ctrl4 = this.__BuildControlauthor();
            @__parser.AddParsedSubObject(__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                            <td valign=\"top\">\r\n                            </td>\r\n                  " +
                        "          <td valign=\"top\">\r\n                                "));
            System.Web.UI.WebControls.Button __ctrl5 = this.__BuildControlbtnClr();
            @__parser.AddParsedSubObject(__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                            <td style=\"width: 3px\" valign=\"top\">\r\n                      " +
                        "      </td>\r\n                            <td valign=\"top\">\r\n                        " +
                        "        "));
            System.Web.UI.WebControls.Button __ctrl6 = this.__BuildControlbtnSearch();
            @__parser.AddParsedSubObject(__ctrl6);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                        </tr>\r\n                    </table>\r\n             " +
                        "   </td>\r\n            </tr>\r\n        </table>\r\n        "));
            System.Web.UI.WebControls.Label __ctrl7 = this.__BuildControllblNeed2chars();
            @__parser.AddParsedSubObject(__ctrl7);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    </div>\r\n    <div style=\"min-height: 200px; width: 100%\">\r\n        <div id=\"dbre" +
                        "sults\" style=\"width: 100%\">\r\n            "));
            // The panel with the Results label comes before the grid, so the heading renders above
            // the rows.
            System.Web.UI.WebControls.Panel __ctrl8 = this.__BuildControlrpan();
            @__parser.AddParsedSubObject(__ctrl8);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n         \r\n                "));
            System.Web.UI.WebControls.GridView __ctrl9 = this.__BuildControlGridView1();
            @__parser.AddParsedSubObject(__ctrl9);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    \r\n    "));
            System.Web.UI.WebControls.Panel __ctrl10 = this.__BuildControlphheight();
            @__parser.AddParsedSubObject(__ctrl10);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n        </div>\r\n    </div>\r\n    "));
            // odsHome is added after the grid that names it in DataSourceID; the grid looks it up
            // by ID when it binds, not when it is built, so this order works.
            System.Web.UI.WebControls.ObjectDataSource __ctrl11 = this.__BuildControlodsHome();
            @__parser.AddParsedSubObject(__ctrl11);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));
            System.Web.UI.WebControls.HiddenField __ctrl12 = this.__BuildControlhfNumRows();
            @__parser.AddParsedSubObject(__ctrl12);
            // Last child: an absolutely positioned, hidden div with id overDiv.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <div id=\"overDiv\" style=\"position: absolute; visibility: hidden; z-" +
                        "index: 1;\">\r\n    </div>\r\n    \r\n"));
        }
        
        /// <summary>
        /// Build the control tree.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(global::ASP.home_aspx __ctrl) {
            // Master page and title are set before the content template is registered.
            __ctrl.MasterPageFile = "~/MasterPage.master";
            __ctrl.Title = "";
            this.InitializeCulture();
            // The template is not built here; the master page later instantiates it into cpMstr,
            // calling __BuildControl__control2 at that point.
            this.AddContentTemplate("cpMstr", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control2)));
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // With a master page, the page's own top-level child is only this whitespace literal.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        #endregion
        
        /// <summary>
        /// FrameworkInitialize.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must come before the tree is built, because CreateResourceBasedLiteralControl reads
            // from the resource set here; offset 0 means span offsets count from the resource's
            // start.
            this.SetStringResourcePointer(global::ASP.home_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            // Attaches the shared dependency list built in the constructor to this instance.
            this.AddWrappedFileDependencies(global::ASP.home_aspx.__fileDependencies);
            // Turns on request validation, so form, query-string and cookie values are checked
            // when first read and a value judged potentially dangerous raises an exception.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Return a hash code for the class.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed value that the framework uses as this page type's identity; every
            // instance returns the same number.
            return -1809452740;
        }
        
        /// <summary>
        /// ProcessRequest.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the request straight to the base page, which runs the full page lifecycle.
            base.ProcessRequest(context);
        }
    }
}

namespace __ASP {
    
    /// <summary>
    /// FastObjectFactory class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    internal class FastObjectFactory_app_web_home_aspx_cdcab7d2 {
        
        /// <summary>
        /// The private constructor means no instance of the factory can be made; only its static
        /// member is reachable.
        /// </summary>
        private FastObjectFactory_app_web_home_aspx_cdcab7d2() {
        }
        
        /// <summary>
        /// Returns a new page on each call; the first page built this way also runs the
        /// constructor's one-time static setup.
        /// </summary>
        private static object Create_ASP_home_aspx() {
            return new global::ASP.home_aspx();
        }
    }
}
#pragma warning restore 1591
