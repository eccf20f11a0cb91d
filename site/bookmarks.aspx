<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Title="Bookmarks" %>
<%@ Register TagPrefix="hb" TagName="login" Src="~/login.ascx" %>
<%-- The login control's host: the login panel for a visitor who is not logged in, the user's
     bookmarks for one who is. Decided at PreRender, after a login click has run. --%>
<script runat="server">
    protected void Page_PreRender(object sender, EventArgs e)
    {
        string user = bizObject.currState().userName;
        loginBox.FindControl("pnlLogin").Visible = (user == "");
        pnlBookmarks.Visible = (user != "");
        if (user != "")
        {
            gvBookmarks.DataSource = pelrilor.user.bll.bizUser.getBookmarks(user);
            gvBookmarks.DataBind();
        }
    }
</script>
<asp:Content ID="Content1" ContentPlaceHolderID="cpMstr" runat="server">
    <hb:login ID="loginBox" runat="server" />
    <asp:Panel ID="pnlBookmarks" runat="server">
        <h3>Bookmarks</h3>
        <asp:GridView ID="gvBookmarks" runat="server" AutoGenerateColumns="false" EmptyDataText="No bookmarks">
            <Columns>
                <asp:HyperLinkField HeaderText="Sefer" DataTextField="Sefername" DataNavigateUrlFields="SeferID,PageNum" DataNavigateUrlFormatString="pdfpager.aspx?req={0}&amp;pgnum={1}" />
                <asp:BoundField HeaderText="Author" DataField="Auth" />
                <asp:BoundField HeaderText="Page" DataField="PageNum" />
                <asp:BoundField HeaderText="Comment" DataField="Comment" />
            </Columns>
        </asp:GridView>
    </asp:Panel>
</asp:Content>
