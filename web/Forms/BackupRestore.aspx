<%@ Page Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true" CodeBehind="App_Web_backuprestore.aspx.ba00be51.cs" Inherits="Forms_BackupRestore" Title="Backup and Restore" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        function showMsg() { alert('Backup restored successfully !'); }
    </script>
    <h3><asp:Literal ID="ltTitle" runat="server"></asp:Literal></h3>
    <table id="trMessage" runat="server" visible="false">
        <tr><td><asp:Literal ID="ltMessage" runat="server"></asp:Literal></td></tr>
    </table>
    <table>
        <tr id="trBackup" runat="server">
            <td><asp:Image ID="Image1" runat="server" ImageUrl="~/images/OpenClose.gif" /></td>
            <td>Database <asp:Literal ID="dbNameB" runat="server"></asp:Literal> on server <asp:Literal ID="ServerB" runat="server"></asp:Literal></td>
            <td><asp:Button ID="btnBackupRestore" runat="server" Text="Take Backup" OnClick="btnBackupRestore_Click" /></td>
        </tr>
        <tr id="trRestore" runat="server">
            <td><asp:Image ID="Image2" runat="server" ImageUrl="~/images/OpenClose.gif" /></td>
            <td>Database <asp:Literal ID="dbNameR" runat="server"></asp:Literal> on server <asp:Literal ID="ServerR" runat="server"></asp:Literal>
                <asp:FileUpload ID="fuBackupFile" runat="server" /></td>
            <td><asp:Button ID="btnRestore" runat="server" Text="Restore" OnClick="btnRestore_Click" /></td>
        </tr>
    </table>
</asp:Content>
