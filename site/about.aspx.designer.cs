public partial class about
{
    protected global::System.Web.UI.WebControls.Label lblCI;

    protected global::System.Web.UI.WebControls.Label lbladr;

    protected global::System.Web.UI.WebControls.Panel pnlHBabout;

    protected global::System.Web.UI.WebControls.Panel pnlCLBabout;
}
