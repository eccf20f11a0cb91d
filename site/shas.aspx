<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeFile="shas.aspx.cs"
    Inherits="_shas" StylesheetTheme="hblib" Title="" %>
<%@ OutputCache Duration="2592000" Location="Client" VaryByParam="*" %>
<%@ Import Namespace="System.Drawing" %>
    <asp:Content ID="ctMstr" ContentPlaceHolderID="cpMstr" Runat="Server">
    <script type="text/javascript">
        ddlMesechtas=document.getElementById('<%=ddlMesechtas.ClientID%>');
        ddldafim=document.getElementById('<%=ddlDafim.ClientID%>');
        ddldafyomi=document.getElementById('<%=ddldafyomi.ClientID%>');
        ddlReferring=document.getElementById('<%=ddlReferring.ClientID%>');

        function hiliteNow(pg)
        {
            var sefer = document.getElementById('<%=ddlMesechtas.ClientID%>').value;
            var format="<%=_savedParams%>";
            var url="../myhilite.aspx?hiliteobj=page&sefer=" + sefer + "&page1=" + pg + "&display="+format;
            popqs(url);
            return false;
        }
        var displayFormat="<%=_savedParams%>";
        
    </script>
    <div style="float: right; width: 190px">
        <asp:Panel ID="searchParams" runat="server"  >
            <div style="float: right; padding: 4px">
                <asp:DropDownList ID="ddlMesechtas" runat="server">
                </asp:DropDownList>&nbsp;&nbsp;
                <asp:PlaceHolder ID="phPrev" runat="server" />
                &nbsp;
                <asp:DropDownList ID="ddlDafim" runat="server">
                </asp:DropDownList>
                &nbsp;
                <asp:PlaceHolder ID="phNext" runat="server" />
                &nbsp;
                <asp:DropDownList ID="ddldafyomi" runat="server">
                </asp:DropDownList>
                &nbsp;
                <asp:DropDownList ID="ddlReferring" runat="server">
                </asp:DropDownList>
                <asp:PlaceHolder ID="phFollow" Visible="true" runat="server" />
                </div>
            <div style="padding-top: 2px; float: left; padding-left: 10px; padding-right: 10px;
                text-align: center; vertical-align: bottom; 
                border-bottom: 1px solid <%=ColorTranslator.ToHtml(bizObject.siteColorPale()) %>;">
                <table><tr><td><asp:PlaceHolder ID="plPDF" runat="server" /></td>
                <td style="width:2px"></td>
                <td><asp:PlaceHolder ID="plTxt" runat="server" /></td></tr></table>
            </div>
            <div style="clear: both">
            </div>
        </asp:Panel>
    </div>
    <div style="height:100%;width: 918px; text-align: center;min-height:500px">
        <asp:PlaceHolder ID="phPDFpage" runat="server"></asp:PlaceHolder>
        <asp:Repeater ID="gptRepeater" Visible="false" runat="server">
            <ItemTemplate>
                <fieldset style="width: 98%; border-top: 1px solid gray; border-left: none; border-bottom: none;
                    border-right: none; padding: 2px">
                    <legend style="color: gray; font-weight: bold; font-size: 14px;">
                        <%# Convert.ToString(DataBinder.Eval(Container.DataItem, "PartTitle")) %>
                    </legend>
                    <div class="shastext<%# Convert.ToString(DataBinder.Eval(Container.DataItem, "PartNum")) %>">
                        <%# Convert.ToString(DataBinder.Eval(Container.DataItem, "PartText")) %>
                    </div>
                </fieldset>
            </ItemTemplate>
        </asp:Repeater>
        <asp:Panel ID="textsponsor" runat="server" Visible="false">
            <!--Shas Text provided by <a href="media/shasxyz.pdf" target="_blank">....</a>-->
        </asp:Panel>
       <asp:Panel ID="pdfsponsor" runat="server" Visible="false" Direction="LeftToRight">
            <a href="http://www.mozaeim.com" style="color:<%=ColorTranslator.ToHtml(bizObject.siteColor()) %>',HEIGHT,30,DRAGGABLE,CLOSECLICK,STICKY);">
            Moznaim הוצאת ח. וגשל</a>. Provided with their kind permission.
        </asp:Panel>
    </div>
</asp:Content>
