public partial class rambam
{
    protected global::System.Web.UI.WebControls.Image imgMainURLlogo;

    protected global::System.Web.UI.WebControls.Label lblCap;

    protected global::System.Web.UI.WebControls.Label lblSearchTerm;

    protected global::System.Web.UI.WebControls.PlaceHolder phNext;

    protected global::System.Web.UI.WebControls.DropDownList ddlHilites;

    protected global::System.Web.UI.WebControls.PlaceHolder phPrev;

    protected global::System.Web.UI.WebControls.Panel mastHead;

    protected global::System.Web.UI.WebControls.DropDownList ddlSefer;

    protected global::System.Web.UI.WebControls.DropDownList ddlHilchos;

    protected global::System.Web.UI.WebControls.DropDownList ddlPerek;

    protected global::System.Web.UI.WebControls.DropDownList ddlHalocha;

    protected global::System.Web.UI.WebControls.PlaceHolder plNext;

    protected global::System.Web.UI.WebControls.PlaceHolder plPrev;

    protected global::System.Web.UI.WebControls.PlaceHolder plRambam;

    protected global::System.Web.UI.WebControls.PlaceHolder plPeirushimlist;

    protected global::System.Web.UI.WebControls.PlaceHolder plPeirush;
}
