<%@ Page Title="Page not found" Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeFile="message.aspx.cs" Inherits="notfound" %>

<asp:Content ID="Content1" ContentPlaceHolderID="cpMstr" Runat="Server">    
    <div style="text-align:center"><br />
    <asp:Label ID="lblMSG" runat="server"></asp:Label>
    </div>
</asp:Content>
