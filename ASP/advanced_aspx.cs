/*
 * Builds the advanced search page: a form for title, author, description and OCR text, search
 * type, fuzziness, word-form and collection choices, and a paged grid of results. The constructor
 * loads a shared string resource once, and FrameworkInitialize attaches it, picks the master page
 * and registers BuildContent as the content of the "cpMstr" placeholder. When the master
 * instantiates that template, BuildContent adds HTML literals and controls in page order, and each
 * Build method creates one control and stores it in a field. The two ObjectDataSource controls
 * feed the grid and the checkbox list, and they find their input and target controls by the IDs
 * set in the Build methods.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ASP
{
    public class advanced_aspx : global::_home
    {
        /// <summary>
        /// Static, so one instance of the resource is shared by every instance of the page: the
        /// first constructor reads it and later constructors see it is not null and reuse it.
        /// </summary>
        private static object stringResource;

        public advanced_aspx()
        {
            AppRelativeVirtualPath = "~/advanced.aspx";
            if (stringResource == null)
            {
                stringResource = ReadStringResource();
            }
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // Must run before BuildContent, because the CreateResourceBasedLiteralControl calls
            // there read from this resource by offset and length.
            SetStringResourcePointer(stringResource, 0);

            // The master page has to be known while the page is being set up, because
            // AddContentTemplate below only takes effect when that master instantiates the
            // "cpMstr" content placeholder.
            MasterPageFile = "~/MasterPage.master";
            Title = "";
            InitializeCulture();
            AddContentTemplate("cpMstr", new CompiledTemplateBuilder(BuildContent));
            ((IParserAccessor)this).AddParsedSubObject(new LiteralControl("\r\n"));

            // Turns on request validation, so reading the form, query string or cookies throws if
            // they hold markup-like input. The page's ControlParameters read posted text boxes
            // this way.
            Request.ValidateInput();
        }

        /// <summary>
        /// Applies the setup that every WebControl on this page shares: owner template, theme skin,
        /// then ID. It returns the same control so callers can assign and configure it in one
        /// expression. The data sources are not WebControls, so they set TemplateControl themselves
        /// and get no skin.
        /// </summary>
        private T Prepare<T>(T control, string id) where T : WebControl
        {
            control.TemplateControl = this;
            control.ApplyStyleSheetSkin(this);
            control.ID = id;
            return control;
        }

        /// <summary>
        /// The add order is the render order: each literal closes or opens table cells and rows
        /// around the next control, so moving or removing one call breaks the HTML nesting. The two
        /// resource literals are slices of the shared string, the first 1648 characters and then
        /// 689 characters starting at offset 1648.
        /// </summary>
        private void BuildContent(Control container)
        {
            IParserAccessor parser = container;

            parser.AddParsedSubObject(CreateResourceBasedLiteralControl(0, 1648, false));
            parser.AddParsedSubObject(BuildKeyboard());
            parser.AddParsedSubObject(new LiteralControl("\r\n                        </td>\r\n                        <td style=\"text-align: left;\">\r\n                            Title כותר</td>\r\n                        <td>\r\n                            "));
            parser.AddParsedSubObject(BuildTitleBox());
            parser.AddParsedSubObject(new LiteralControl("</td>\r\n                        <td style=\"text-align:left;padding-left:50px\">\r\n                            "));
            parser.AddParsedSubObject(BuildOcrBox());
            parser.AddParsedSubObject(new LiteralControl("</td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td style=\"text-align: left;\">\r\n                            Author מחבר</td>\r\n                        <td>\r\n                            "));
            parser.AddParsedSubObject(BuildAuthorBox());
            parser.AddParsedSubObject(new LiteralControl("</td>\r\n                        <td style=\"text-align:left;padding-left:50px\">Type סוג\r\n                            "));
            parser.AddParsedSubObject(BuildSearchType());
            parser.AddParsedSubObject(new LiteralControl("</td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td style=\"text-align: left;\">\r\n                            "));
            parser.AddParsedSubObject(BuildDescLabel());
            parser.AddParsedSubObject(new LiteralControl("</td>\r\n                        <td>\r\n                            "));
            parser.AddParsedSubObject(BuildDescBox());
            parser.AddParsedSubObject(new LiteralControl("</td>\r\n                        <td nowrap style=\"text-align:left;padding-left:50px\">\r\n                            Fuzzy מילים דומות"));
            parser.AddParsedSubObject(BuildFuzz());
            parser.AddParsedSubObject(new LiteralControl("&nbsp;&nbsp;&nbsp;\r\n                            "));
            parser.AddParsedSubObject(BuildHilishnaLabel());
            parser.AddParsedSubObject(new LiteralControl("\r\n                            "));
            parser.AddParsedSubObject(BuildHilishna());
            parser.AddParsedSubObject(new LiteralControl("</td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td rowspan=\"2\" style=\"text-align: left\">\r\n                            "));
            parser.AddParsedSubObject(BuildSearchButton());
            parser.AddParsedSubObject(new LiteralControl("\r\n                            <br />\r\n                            "));
            parser.AddParsedSubObject(BuildClearButton());
            parser.AddParsedSubObject(new LiteralControl("</td>\r\n                        <td colspan=\"3\" rowspan=\"2\" style=\"text-align: left\" dir=\"ltr\">\r\n                            <div id=\"forChks\">\r\n                                "));
            // The checkbox list is added before odsIndexes exists. This works because DataSourceID
            // is only resolved when the list data-binds, after the whole tree is built.
            parser.AddParsedSubObject(BuildIndexes());
            parser.AddParsedSubObject(CreateResourceBasedLiteralControl(1648, 689, false));
            parser.AddParsedSubObject(BuildNeed2CharsLabel());
            parser.AddParsedSubObject(new LiteralControl("\r\n            </td>\r\n        </tr>\r\n        <tr style=\"height: 200px\">\r\n            <td valign=\"top\">\r\n                <div id=\"dbresults\" style=\"width: 100%\">\r\n                    "));
            parser.AddParsedSubObject(BuildResultsPanel());
            parser.AddParsedSubObject(new LiteralControl("\r\n                    "));
            parser.AddParsedSubObject(BuildGrid());
            parser.AddParsedSubObject(new LiteralControl("\r\n                    \r\n                    "));
            parser.AddParsedSubObject(BuildHeightPanel());
            parser.AddParsedSubObject(new LiteralControl("\r\n\r\n                    "));
            parser.AddParsedSubObject(BuildSeforimSource());
            parser.AddParsedSubObject(new LiteralControl("\r\n                    "));
            parser.AddParsedSubObject(BuildIndexesSource());
            parser.AddParsedSubObject(new LiteralControl("\r\n                    &nbsp;\r\n                </div>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    <div id=\"overDiv\" style=\"position: absolute; visibility: hidden; z-index: 1;\">\r\n    </div>\r\n"));
        }

        private keyboard_ascx BuildKeyboard()
        {
            keyboard_ascx keyboard = new keyboard_ascx();
            Keyboard1 = keyboard;
            // InitializeAsUserControl ties the user control to this page before it gets its ID.
            // The field is set first so other code can reach the keyboard through Keyboard1.
            keyboard.InitializeAsUserControl(Page);
            keyboard.ID = "Keyboard1";
            return keyboard;
        }

        private TextBox BuildTitleBox()
        {
            txtsefer = Prepare(new TextBox(), "txtsefer");
            txtsefer.CssClass = "inputborder";
            txtsefer.Width = Unit.Pixel(180);
            return txtsefer;
        }

        private TextBox BuildOcrBox()
        {
            ocrRequest = Prepare(new TextBox(), "ocrRequest");
            ocrRequest.CssClass = "inputborder";
            ocrRequest.Width = Unit.Pixel(318);
            // Positive tab indexes come before unset ones in browser tab order, so the search
            // button (50) comes first, then this box (100), then the other fields.
            ocrRequest.TabIndex = 100;
            return ocrRequest;
        }

        private TextBox BuildAuthorBox()
        {
            txtAuth = Prepare(new TextBox(), "txtAuth");
            txtAuth.CssClass = "inputborder";
            txtAuth.Width = Unit.Pixel(180);
            return txtAuth;
        }

        private DropDownList BuildSearchType()
        {
            searchType = Prepare(new DropDownList(), "searchType");
            searchType.Enabled = true;
            searchType.CssClass = "inputborder";
            // The values, not the display texts, reach the search as "searchtype". No item is
            // marked selected, so the first one, "eph", is the default.
            searchType.Items.Add(new ListItem("Exact Phrase ביטוי מדוייק", "eph"));
            searchType.Items.Add(new ListItem("All Words כל המילים", "all"));
            searchType.Items.Add(new ListItem("Any Word חלק מהמילים", "any"));
            searchType.Items.Add(new ListItem("Boolean בוליאני", "bln"));
            return searchType;
        }

        private Label BuildDescLabel()
        {
            lblDesc = Prepare(new Label(), "lblDesc");
            lblDesc.Text = "Desc תוכן";
            return lblDesc;
        }

        private TextBox BuildDescBox()
        {
            txtDesc = Prepare(new TextBox(), "txtDesc");
            txtDesc.CssClass = "inputborder";
            txtDesc.Width = Unit.Pixel(180);
            txtDesc.Visible = true;
            return txtDesc;
        }

        private DropDownList BuildFuzz()
        {
            fuzz = Prepare(new DropDownList(), "fuzz");
            fuzz.CssClass = "inputborder";
            // Each item's text is also its value, so SelectedValue is one of "0" to "3" and
            // becomes the "fuzziness" parameter. "0" is preselected.
            ListItem none = new ListItem("0");
            none.Selected = true;
            fuzz.Items.Add(none);
            fuzz.Items.Add(new ListItem("1"));
            fuzz.Items.Add(new ListItem("2"));
            fuzz.Items.Add(new ListItem("3"));
            return fuzz;
        }

        private Label BuildHilishnaLabel()
        {
            lblHilishna = Prepare(new Label(), "lblHilishna");
            lblHilishna.Text = "Word Forms מורפולוגי";
            return lblHilishna;
        }

        private DropDownList BuildHilishna()
        {
            hilishna = Prepare(new DropDownList(), "hilishna");
            hilishna.CssClass = "inputborder";
            hilishna.Items.Add(new ListItem("N", "N"));
            // The search gets the item value rather than its text: "N" for N and "8208" for Y. "N"
            // is the default because it is first.
            hilishna.Items.Add(new ListItem("Y", "8208"));
            return hilishna;
        }

        private Button BuildSearchButton()
        {
            btnSearch = Prepare(new Button(), "btnSearch");
            btnSearch.CssClass = "inputborder";
            btnSearch.Text = "Search חיפוש";
            btnSearch.Width = Unit.Pixel(146);
            btnSearch.TabIndex = 50;
            // btnSearch_Click comes from the base page. The postback it causes also lets the grid
            // rebind with the new parameter values.
            btnSearch.Click += btnSearch_Click;
            return btnSearch;
        }

        private Button BuildClearButton()
        {
            btnClr = Prepare(new Button(), "btnClr");
            btnClr.CssClass = "inputborder";
            btnClr.Text = "Clear ניקוי";
            btnClr.Width = Unit.Pixel(146);
            // Renders as a plain button that posts back through client script instead of
            // submitting the form. No Click handler is attached here.
            btnClr.UseSubmitBehavior = false;
            // Goes straight into the rendered tag's style attribute, on top of the CSS class.
            btnClr.Attributes["Style"] = "margin-top: 2px";
            return btnClr;
        }

        private CheckBoxList BuildIndexes()
        {
            cblIndexes = Prepare(new CheckBoxList(), "cblIndexes");
            cblIndexes.DataSourceID = "odsIndexes";
            // Items fill across rows of four. For example, 10 collections give three rows, with 4,
            // 4 and 2 items.
            cblIndexes.RepeatColumns = 4;
            cblIndexes.RepeatLayout = RepeatLayout.Table;
            cblIndexes.RepeatDirection = RepeatDirection.Horizontal;
            cblIndexes.DataTextField = "Display";
            // Each checkbox's value is the record's "Checked" field rendered as a string, not an
            // identifier. The DataBound handler from the base page runs after all items exist.
            cblIndexes.DataValueField = "Checked";
            cblIndexes.DataBound += cblIndexes_DataBound;
            return cblIndexes;
        }

        private Label BuildNeed2CharsLabel()
        {
            lblNeed2chars = Prepare(new Label(), "lblNeed2chars");
            lblNeed2chars.Text = "At least 2 characters (3 for OCR) and 1 collection required for search";
            // Hidden at first. It only shows if other code makes it visible when a search is
            // refused.
            lblNeed2chars.Visible = false;
            lblNeed2chars.Width = Unit.Percentage(100);
            return lblNeed2chars;
        }

        private Panel BuildResultsPanel()
        {
            rpan = Prepare(new Panel(), "rpan");
            rpan.Width = Unit.Percentage(100);
            rpan.CssClass = "header";

            // Not set up through Prepare, so TemplateControl is not set here, but it still gets
            // the theme skin. It lives inside rpan, not directly in the content container.
            lblResults = new Label();
            lblResults.ApplyStyleSheetSkin(this);
            lblResults.ID = "lblResults";
            lblResults.CssClass = "header";
            lblResults.Text = "Results תוצאות";
            lblResults.Width = Unit.Percentage(100);

            IParserAccessor parser = rpan;
            parser.AddParsedSubObject(new LiteralControl("\r\n                        "));
            parser.AddParsedSubObject(lblResults);
            return rpan;
        }

        private GridView BuildGrid()
        {
            GridView1 = Prepare(new GridView(), "GridView1");
            GridView1.BackColor = Color.White;
            GridView1.CellPadding = 2;
            GridView1.DataSourceID = "odsSeforim";
            GridView1.ForeColor = Color.Black;
            GridView1.GridLines = GridLines.None;
            GridView1.PageSize = 20;
            GridView1.Width = Unit.Percentage(100);
            // With view state off, rows are not restored on postback. The grid rebinds from
            // odsSeforim on each request, so results always reflect the current form values and
            // cache.
            GridView1.EnableViewState = false;
            GridView1.AutoGenerateColumns = false;
            GridView1.ShowHeader = false;
            // Paging happens in the grid, over the whole list returned by the select method. For
            // example, 45 rows give pages 0 to 2 holding 20, 20 and 5 rows.
            GridView1.AllowPaging = true;

            GridView1.PagerSettings.PageButtonCount = 20;
            // Up to 20 page numbers show at once. First and last links are added when there are
            // more pages than that.
            GridView1.PagerSettings.Mode = PagerButtons.NumericFirstLast;

            GridView1.FooterStyle.BackColor = Color.Tan;

            TemplateField titleField = new TemplateField();
            // The cell content comes from BuildTitleCell, which runs once for each row. Data
            // values are filled in during that row's data binding.
            titleField.ItemTemplate = new CompiledBindableTemplateBuilder(BuildTitleCell, null);
            titleField.ShowHeader = false;
            titleField.ItemStyle.Wrap = false;
            titleField.ItemStyle.Font.Bold = true;
            GridView1.Columns.Add(titleField);

            BoundField authorField = new BoundField();
            authorField.DataField = "authfullname";
            authorField.ReadOnly = true;
            authorField.ItemStyle.Font.Bold = true;
            GridView1.Columns.Add(authorField);

            BoundField placeField = new BoundField();
            placeField.DataField = "pubplace";
            placeField.SortExpression = "pubplace";
            GridView1.Columns.Add(placeField);

            BoundField dateField = new BoundField();
            dateField.DataField = "pubdate";
            dateField.SortExpression = "pubdate";
            GridView1.Columns.Add(dateField);

            BoundField scoreField = new BoundField();
            scoreField.DataField = "Score";
            // Formats the raw score, so 87 is shown as "87%". The header text is never shown,
            // because ShowHeader is false on the grid.
            scoreField.DataFormatString = "{0}%";
            scoreField.HeaderText = "Score";
            scoreField.SortExpression = "Score";
            scoreField.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
            GridView1.Columns.Add(scoreField);

            TemplateField viewField = new TemplateField();
            viewField.ItemTemplate = new CompiledBindableTemplateBuilder(BuildViewCell, null);
            viewField.ItemStyle.CssClass = "padLeft";
            viewField.ItemStyle.HorizontalAlign = HorizontalAlign.Left;
            GridView1.Columns.Add(viewField);

            GridView1.PagerStyle.BorderStyle = BorderStyle.None;
            GridView1.PagerStyle.Font.Bold = true;
            GridView1.PagerStyle.Font.Size = FontUnit.Medium;
            GridView1.PagerStyle.HorizontalAlign = HorizontalAlign.Center;

            GridView1.SelectedRowStyle.BackColor = Color.DarkSlateBlue;
            GridView1.SelectedRowStyle.ForeColor = Color.GhostWhite;

            GridView1.AlternatingRowStyle.CssClass = "oddrow";

            // Both handlers come from the base page. RowDataBound fires once for each row and
            // DataBound fires once after all rows are bound.
            GridView1.RowDataBound += GridView1_RowDataBound;
            GridView1.DataBound += GridView1_DataBound;
            return GridView1;
        }

        private void BuildTitleCell(Control container)
        {
            // Holds 4 static strings interleaved with 3 bound strings, rendered as s0 b0 s1 b1 s2
            // b2 s3. The result is one anchor: the href is seferid, the mouseover calls preview
            // with getPreview's result, and the link text is sefername.
            DataBoundLiteralControl link = new DataBoundLiteralControl(4, 3);
            link.TemplateControl = this;
            link.SetStaticString(0, "\r\n                                    &nbsp;<a href='");
            link.SetStaticString(1, "' \r\n                                    onmouseover=\"return preview('");
            link.SetStaticString(2, "')\"\r\n                                    onmouseout=\"nd(); return true;\">");
            link.SetStaticString(3, "</a>\r\n                                ");
            link.DataBinding += TitleCell_DataBinding;
            ((IParserAccessor)container).AddParsedSubObject(link);
        }

        private void TitleCell_DataBinding(object sender, EventArgs e)
        {
            DataBoundLiteralControl link = (DataBoundLiteralControl)sender;
            // Eval with "{0}" formats the current row's field as a string. For seferid 123, the
            // href becomes '123'. The indexes 0 to 2 must match the bound slots between the static
            // strings.
            link.SetDataBoundString(0, Convert.ToString(Eval("seferid", "{0}"), CultureInfo.CurrentCulture));
            // The row's subfolder and seferid go to getPreview. Its result is placed inside the
            // quoted argument of the client-side preview call.
            link.SetDataBoundString(1, Convert.ToString(getPreview(Eval("subfolder", "{0}"), Eval("seferid", "{0}")), CultureInfo.CurrentCulture));
            link.SetDataBoundString(2, Convert.ToString(Eval("sefername", "{0}"), CultureInfo.CurrentCulture));
        }

        private void BuildViewCell(Control container)
        {
            // Every row gets a link with ID "HyperLink1". The IDs stay distinct in the page
            // because each grid row is its own naming container.
            HyperLink viewLink = Prepare(new HyperLink(), "HyperLink1");
            viewLink.Text = "View";
            viewLink.DataBinding += ViewLink_DataBinding;

            IParserAccessor parser = container;
            parser.AddParsedSubObject(new LiteralControl("\r\n                                    "));
            parser.AddParsedSubObject(viewLink);
            parser.AddParsedSubObject(new LiteralControl("\r\n                                "));
        }

        private void ViewLink_DataBinding(object sender, EventArgs e)
        {
            HyperLink viewLink = (HyperLink)sender;
            // Runs when the row binds. The link's target is the row's ViewDownload field,
            // formatted as a string.
            viewLink.NavigateUrl = Convert.ToString(Eval("ViewDownload", "{0}"), CultureInfo.CurrentCulture);
        }

        private Panel BuildHeightPanel()
        {
            phheight = Prepare(new Panel(), "phheight");
            phheight.Height = Unit.Pixel(200);
            phheight.Width = Unit.Pixel(900);
            // Hidden at first; it keeps a fixed 200 by 900 pixel block when code elsewhere shows
            // it.
            phheight.Visible = false;
            return phheight;
        }

        private ObjectDataSource BuildSeforimSource()
        {
            odsSeforim = new ObjectDataSource();
            odsSeforim.TemplateControl = this;
            odsSeforim.ID = "odsSeforim";
            // Calls advancedOCRsearch on the type named bizObject. The method is chosen by
            // matching the names of the select parameters below, so renaming a parameter here
            // means renaming the method argument too.
            odsSeforim.SelectMethod = "advancedOCRsearch";
            odsSeforim.TypeName = "bizObject";
            odsSeforim.CacheKeyDependency = "advKey";
            // Results are cached per set of parameter values and are dropped when the cache item
            // under "advKey" changes or is removed. Without touching that key, a repeated search
            // returns the cached rows.
            odsSeforim.EnableCaching = true;

            ParameterCollection parameters = odsSeforim.SelectParameters;
            // Each ControlParameter reads a property of the control with the given ID when the
            // select runs. An empty text box is passed as null, because empty strings become null
            // by default.
            parameters.Add(new ControlParameter("ocr", TypeCode.String, "ocrRequest", "Text"));
            parameters.Add(new ControlParameter("searchtype", TypeCode.String, "searchType", "SelectedValue"));
            parameters.Add(new ControlParameter("fuzziness", TypeCode.String, "fuzz", "SelectedValue"));
            parameters.Add(new ControlParameter("hilishna", TypeCode.String, "hilishna", "SelectedValue"));
            parameters.Add(new ControlParameter("title", TypeCode.String, "txtsefer", "Text"));
            parameters.Add(new ControlParameter("auth", TypeCode.String, "txtAuth", "Text"));
            parameters.Add(new ControlParameter("desc", TypeCode.String, "txtDesc", "Text"));
            // Bound to no control and given no default value here, so it passes null unless its
            // value is set before the select runs.
            parameters.Add(new Parameter("filespec", TypeCode.String));
            // No type code is given, so the grid's current PageIndex is passed as its own value.
            // Page 0 is the first page.
            parameters.Add(new ControlParameter("PagerPos", "GridView1", "PageIndex"));
            return odsSeforim;
        }

        private ObjectDataSource BuildIndexesSource()
        {
            odsIndexes = new ObjectDataSource();
            odsIndexes.TemplateControl = this;
            odsIndexes.ID = "odsIndexes";
            // Takes no parameters and has no caching. getCategories is called each time cblIndexes
            // binds, and its records fill the collection checkboxes.
            odsIndexes.SelectMethod = "getCategories";
            odsIndexes.TypeName = "bizObject";
            return odsIndexes;
        }
    }
}
