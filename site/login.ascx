<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="login.ascx.cs" Inherits="login" %>
<asp:Panel ID="pnlLogin" runat="server" Visible="False">
                <table style="margin-top:1em;width:300px;margin-left:auto;margin-right:auto">
                    <tr>
                        <td align="center" colspan="3">
                            <asp:Label ID="lblnotfound" runat="server" Text="Incorrect Login" Visible="False" ForeColor="#C00000"></asp:Label></td>
                    </tr>
                    <tr>
                        <td>
                            User ID:</td>
                        <td align="left">
                            <asp:TextBox ID="txtUserID" runat="server" CssClass="inputborder" Width="120px"></asp:TextBox></td>
                    </tr>
                    <tr>
                        <td>
                        </td>
                        <td align="left">
                            <asp:TextBox ID="txtPwd" runat="server" TextMode="Password" CssClass="inputborder" Width="120px"></asp:TextBox></td>
                    </tr>
                    <tr>
                        <td>
                        </td>
                        <td align="left">
                            <asp:CheckBox ID="cbCookie" runat="server" Text="Keep me logged in on this computer" /></td>
                    </tr>
                    <tr>
                        <td>
                        </td>
                        <td style="white-space: nowrap" align="left">
                            <asp:Button ID="btnLogin" runat="server" Text="Login" OnClick="btnLogin_Click" />
                            <asp:Button ID="btnNewUser" runat="server" Text="Register" OnClick="btnNewUser_Click" /></td>
                    </tr>
                </table>
</asp:Panel>
