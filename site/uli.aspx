<%@ Page Language="C#" AutoEventWireup="true" CodeFile="uli.aspx.cs" Inherits="uli" %>

<html>
<head>
<title>Bookshelf.example - ULI lookup</title>
</head>
<body>

    Unable to locate ULI page.<br />
    Please lookup ULI Control Number <b>
    <asp:Label ID="lblULI" runat="server" /></b> manually <a href="http://aleph3.libnet.ac.il/F/">here</a>.

</body>
</html>
