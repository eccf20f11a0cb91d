<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Title="" Inherits="detail" %>
<asp:Content ID="Content1" ContentPlaceHolderID="cpMstr" runat="server">
    <asp:Label ID="lblNotfound" runat="server" Width="920px" Visible="false" Text="Sefer Not Found" CssClass="aligncenter"></asp:Label>
    <asp:Panel ID="pnlDetails" runat="server" Width="920px">
        <table style="width: 100%">
            <tr>
                <td style="vertical-align: top">
                    <div>
                    <table>
                        <tr>
                            <td class="detaillabel">
                                ספר</td>
                            <td class="detailcontent">
                                <asp:Label CssClass="sefername" ID="lblHebSefername" runat="server"></asp:Label></td>
                        </tr>
                        <tr>
                            <td class="detaillabel">
                                מחבר</td>
                            <td class="detailcontent">
                                <asp:Label CssClass="authorname" ID="lblHebAuth" runat="server"></asp:Label></td>
                        </tr>
                        <tr>
                            <td class="detaillabel">
                                Title</td>
                            <td class="detailcontent">
                                <asp:Label CssClass="sefernameeng" ID="lblSefername" runat="server"></asp:Label></td>
                        </tr>
                        <tr>
                            <td class="detaillabel">
                                Author</td>
                            <td class="detailcontent">
                                <asp:Label CssClass="authornameeng" ID="lblAuth" runat="server"></asp:Label><asp:PlaceHolder ID="phOpen" runat="server"></asp:PlaceHolder><div id="sitsdiv" runat="server" style="margin-bottom: 2px; direction: ltr">
                            <a href="javascript:void();" onclick="return sits()">Search in this Sefer חפש בתוך ספר
                                זה</a>
                        </div><asp:Label ID="lblHebPlace" runat="server" CssClass="detailtext"></asp:Label><asp:Label ID="lblHebDate" runat="server"></asp:Label><asp:Label ID="lblPlace" runat="server" CssClass="detailtext"></asp:Label><asp:Label ID="lblDate" runat="server" CssClass="detailtext"></asp:Label><asp:Label ID="lblPages" runat="server" CssClass="detailtext"></asp:Label><asp:HyperLink rel="nofollow" ID="hlOCLC" runat="server"></asp:HyperLink><asp:HyperLink rel="nofollow" ID="hlULI" runat="server"></asp:HyperLink><asp:Label ID="lblSrc" runat="server" CssClass="detailtext"></asp:Label>
                                <asp:HyperLink rel="nofollow" ID="hlExtern" runat="server"></asp:HyperLink><asp:Label ID="lblCat" runat="server" CssClass="detailtext"></asp:Label><asp:Label ID="lblDesc" runat="server" CssClass="detailtext"></asp:Label><asp:PlaceHolder ID="phPublish" runat="server"></asp:PlaceHolder>
                        <asp:HyperLink Font-Size="Small" ID="hlFeedback" runat="server">
                    Feedback on this Sefer רשום תגובה על ספר זה</asp:HyperLink>
                        <br />
                        <asp:HyperLink Font-Size="Small" ID="hlUPload" runat="server">Upload Seforim Here העלה ספרים כאן</asp:HyperLink>
                    </div>
                </td>
                <td style="width: 600px; vertical-align: top">
                    <asp:PlaceHolder ID="phThumbnail" runat="server" Visible="true"></asp:PlaceHolder>
                </td>
            </tr>
        </table>
        <br />
        <br />
        <asp:Panel ID="pnlBookmarker" runat="server" Visible="false" BorderStyle="Solid" BorderWidth="1px" BorderColor="Brown" Direction="LeftToRight" Width="100%" Height="20px">
            <asp:Image ID="Image1" runat="server" ImageUrl="~/images/bookmark.gif" />&nbsp;
            <asp:TextBox ID="tbComment" runat="server" Text="Add comment for Bookmark - optional" Width="269px" ForeColor="Gray" OnLoad="tbComment_Load"></asp:TextBox>
            <asp:LinkButton ID="lbBM" runat="server">Bookmark This page</asp:LinkButton>
            <span id="successmsg" style="display: none">This page has been bookmarked</span>
        </asp:Panel>
        <asp:Panel ID="pnlLL" runat="server" Visible="false" Width="100%">
            <asp:LinkButton ID="lbLogin" runat="server" PostBackUrl="bookmarks">Login to Bookmark this page</asp:LinkButton>
        </asp:Panel>
    </asp:Panel>

    <script type="text/javascript">
    var sysDark='<%= System.Drawing.ColorTranslator.ToHtml(bizObject.siteColor()) %>'
        ,sysLite='<%= System.Drawing.ColorTranslator.ToHtml(bizObject.siteColorPale()) %>';
    // "Search in this Sefer": asks for a term and opens the reader on this sefer with it.
    function cClick() {
    }
    function sits() {
        var el = { value: window.prompt('Search in this Sefer חפש בתוך ספר זה', '') };
        if (!el.value) return false;
        window.open('pdfpager.aspx?req=<%= _seferid %>'+'&st='+escape(el.value));
        cClick();
    }    
    </script>

</asp:Content>
