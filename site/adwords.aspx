<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Title="Search" %>
<%-- Field search: Global.asax.cs transfers /usp00N-term here with searchField and searchTerm. --%>
<asp:Content ID="Content1" ContentPlaceHolderID="cpMstr" runat="server">
    <asp:GridView ID="gvResults" runat="server" DataSourceID="odsField" AutoGenerateColumns="false"
        ShowHeader="false" Width="100%" EmptyDataText="No Seforim found">
        <Columns>
            <asp:HyperLinkField DataTextField="sefername" DataNavigateUrlFields="seferID" DataNavigateUrlFormatString="{0}" />
            <asp:BoundField DataField="authfullname" />
            <asp:BoundField DataField="pubplace" />
            <asp:BoundField DataField="pubdate" />
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="odsField" runat="server" TypeName="bizObject" SelectMethod="getSeforimByField">
        <SelectParameters>
            <asp:QueryStringParameter Name="req" QueryStringField="searchTerm" Type="String" />
            <asp:QueryStringParameter Name="field" QueryStringField="searchField" Type="String" />
            <asp:Parameter Name="PagerPos" Type="Int32" DefaultValue="0" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
