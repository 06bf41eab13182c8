<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="key.aspx.cs" Inherits="key" EnableEventValidation="false" Theme="skinfile" StyleSheetTheme="skinfile" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
    <style type="text/css">
        .style1
        {
            width: 100%;
        }
    </style>
</head>
<body>
    <form id="form1" runat="server">
    <div>
        <table class="style1">
            <tr>
                <td>
                    systemId&nbsp;
                </td>
                <td>
                    <asp:TextBox ID="txtsys" runat="server"></asp:TextBox>
                </td>
            </tr>
            <tr>
                <td>
                    Key
                </td>
                <td>
                    <asp:TextBox ID="txtkey" runat="server"></asp:TextBox>
                </td>
            </tr>
            <tr>
                <td>
                    &nbsp;
                </td>
                <td>
                    <asp:Button ID="Button1" runat="server" Text="Button" OnClick="Button1_Click" />
                    <asp:Button ID="Button2" runat="server" Text="clear" OnClick="Button2_Click" />
                </td>
            </tr>
            <tr>
                <td>
                    year
                </td>
                <td>
                    <asp:Label ID="lblyear" runat="server" Text="Label"></asp:Label>
                </td>
            </tr>
            <tr>
                <td>
                    Query
                </td>
                <td>
                    <asp:Label ID="lblQuery" runat="server" Text="Label"></asp:Label>
                </td>
            </tr>
        </table>
    </div>
    </form>
</body>
</html>
