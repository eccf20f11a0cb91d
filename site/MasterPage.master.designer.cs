public partial class MasterPage {
    protected System.Web.UI.HtmlControls.HtmlHead mshead;
    protected System.Web.UI.WebControls.Image imgMainLogo;
    protected System.Web.UI.WebControls.Panel pnlhome;
    protected System.Web.UI.WebControls.Panel pnladvanced;
    protected System.Web.UI.WebControls.Panel pnlbrowse;
    protected System.Web.UI.WebControls.Panel pnlrambam;
    protected System.Web.UI.WebControls.Panel pnlshas;
    protected System.Web.UI.WebControls.Panel pnlabout;
    protected System.Web.UI.WebControls.Panel pnlMenubar;
    protected System.Web.UI.WebControls.ContentPlaceHolder cpMstr;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
