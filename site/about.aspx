<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="about" Title="About" %>
<asp:Content ID="Content1" ContentPlaceHolderID="cpMstr" runat="server">
    <div class="about">
        <h2>About</h2>
        <p>A catalogue and reader of scanned seforim: search by title, author and full text, browse
        by category or letter, read each sefer page by page online.</p>
        <asp:Panel ID="pnlHBabout" runat="server">
            <p>The collection is built from scanned seforim of public and private libraries.</p>
        </asp:Panel>
        <asp:Panel ID="pnlCLBabout" runat="server">
            <p>The collection is built from the scanned seforim of the library.</p>
        </asp:Panel>
        <p><asp:Label ID="lblCI" runat="server" Text="Contact information"></asp:Label></p>
        <p><asp:Label ID="lbladr" runat="server" Text="info@example.com"></asp:Label></p>
    </div>
</asp:Content>
