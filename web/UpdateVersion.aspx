<%@ Page Language="C#" AutoEventWireup="true" Inherits="UpdateVersion" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>New Version</title>
</head>
<body>
    <form id="form1" runat="server">
    <table>
        <tr>
            <td><asp:Image ID="Image1" runat="server" /></td>
        </tr>
        <tr>
            <td>A new version of the program is available.</td>
        </tr>
        <tr id="rowsubmit" runat="server">
            <td><asp:Button ID="btnSubmit" runat="server" Text="OK" SkinID="BtnBlue" OnClientClick="window.close(); return false;" /></td>
        </tr>
        <tr id="rowsubmitEVROTEC" runat="server">
            <td><asp:Button ID="btnSubmitEVROTEC" runat="server" Text="OK" SkinID="BtnBlue" OnClientClick="window.close(); return false;" /></td>
        </tr>
    </table>
    </form>
</body>
</html>
