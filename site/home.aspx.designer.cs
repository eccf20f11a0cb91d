public partial class _home
{
    protected global::ASP.keyboard_ascx Keyboard1;

    protected global::System.Web.UI.WebControls.TextBox txtsefer;

    protected global::System.Web.UI.WebControls.TextBox ocrRequest;

    protected global::System.Web.UI.WebControls.TextBox author;

    protected global::System.Web.UI.WebControls.Button btnClr;

    protected global::System.Web.UI.WebControls.Button btnSearch;

    protected global::System.Web.UI.WebControls.Label lblNeed2chars;

    protected global::System.Web.UI.WebControls.Label lblResults;

    protected global::System.Web.UI.WebControls.Panel rpan;

    protected global::System.Web.UI.WebControls.GridView GridView1;

    protected global::System.Web.UI.WebControls.Panel phheight;

    protected global::System.Web.UI.WebControls.ObjectDataSource odsHome;

    protected global::System.Web.UI.WebControls.HiddenField hfNumRows;
}
