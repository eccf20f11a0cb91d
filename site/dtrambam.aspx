<%@ Page Language="C#" AutoEventWireup="true" CodeFile="dtrambam.aspx.cs" Inherits="dtRambam" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>OCR results in Rambam</title>
    <%= bizObject.getCss() %>
</head>
<body style="margin:0px">
    <form id="form1" runat="server">
 
            <table width="100%" cellspacing="4">
                <tr>
                    <td style="vertical-align: top; text-align: left;width:300px">
                        <a href="home.aspx"><img src="<%= bizObject.MainLogoUrl() %>" alt="" /></a>
                    </td>
                    <td>
                                            <asp:Label ID="lblCap" runat="server" Font-Size="Smaller" Font-Bold="True" Text="Search Terms מילות חיפוש"></asp:Label>
                                            <br />
                                            <asp:Label ID="lblSearchTerm" runat="server" Font-Bold="True" Font-Size="Smaller" BackColor="Yellow"></asp:Label>
                                            &nbsp; &nbsp;
                                            </td>
                                            <td style="padding-left:20px;padding-right:20px">
                                            <asp:PlaceHolder ID="phPrevNext" runat="server"></asp:PlaceHolder>
                                            <asp:Label ID="lblIndexLocation" runat="server" Text=""></asp:Label>
                                            </td>
                                            <td>
                                            <asp:Label ID="lblJump" runat="server" Text="Go to hit עבור לתוצאה:"></asp:Label>
                                    <asp:DropDownList ID="ddlHilites" runat="server" AutoPostBack="True" CssClass="inputborder">
                                    </asp:DropDownList>
                    </td>
                </tr>
            </table>
        <asp:PlaceHolder ID="phPDFpage" runat="server"></asp:PlaceHolder>
        <asp:Panel ID="Panel1" runat="server" CssClass="dtrambam">
            <asp:Label ID="txtRambam" runat="server" Width="97%" EnableViewState="False"></asp:Label>
        </asp:Panel>
        <asp:Panel ID="Panel2" runat="server" CssClass="dtrambam">
            <asp:Label ID="txtPeirush" runat="server" Width="97%" EnableViewState="False"></asp:Label>
        </asp:Panel>
        <br />
        &nbsp;<br />
    </form>
</body>
</html>
