<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="App_Web_clientloginhistory.aspx.cs" Inherits="Admin_ClientLoginHistory" Title="Client Login History" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Client Login History</title>
</head>
<body>
    <form id="form1" runat="server">
    <cc1:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" />
    <table id="trMessage" runat="server" visible="false">
        <tr><td><asp:Literal ID="ltMessage" runat="server"></asp:Literal></td></tr>
    </table>
    <asp:Label ID="Label1" runat="server" Text="Client Login History"></asp:Label>
    <asp:UpdatePanel ID="updhistory" runat="server">
        <ContentTemplate>
            <asp:GridView ID="grdeXbace" runat="server" AllowSorting="true" OnSorting="grdeXbace_Sorting" OnPageIndexChanged="grdeXbace_PageIndexChanged"></asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
    </form>
</body>
</html>
