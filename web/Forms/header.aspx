<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="header.aspx.cs" Inherits="Header" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    <table width="100%">
        <tr>
            <td><asp:Image ID="compType" runat="server" /></td>
            <td>
                Company: <asp:Label ID="lblCompanyName" runat="server"></asp:Label>
                Client: <asp:Label ID="lblSelectClientName" runat="server"></asp:Label>
                Year: <asp:Label ID="lblYear" runat="server"></asp:Label>
            </td>
            <td>
                User: <asp:Label ID="lblusername" runat="server"></asp:Label>
                <span id="version"><asp:Literal ID="ltVersion" runat="server"></asp:Literal><asp:Literal ID="ltVersion1" runat="server"></asp:Literal></span>
            </td>
            <td>
                <asp:LinkButton ID="lnkGoHome" runat="server" OnClick="lnkGoHome_Click">Home</asp:LinkButton> |
                <asp:LinkButton ID="lblSignout" runat="server" OnClick="lblSignout_Click">Sign Out</asp:LinkButton>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
