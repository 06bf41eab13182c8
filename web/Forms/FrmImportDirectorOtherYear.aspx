<%@ Page Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true" CodeBehind="FrmImportDirectorOtherYear.aspx.cs" Inherits="Forms_FrmImportDirectorOtherYear" Title="Import Directors from Other Year" Theme="skinfile" StylesheetTheme="skinfile" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table>
        <tr>
            <td>Import into</td>
            <td><asp:DropDownList ID="ddlSourceYear" runat="server"></asp:DropDownList></td>
        </tr>
        <tr>
            <td>Directors of</td>
            <td><asp:DropDownList ID="ddlDestinationYear" runat="server"></asp:DropDownList></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:ListBox ID="lstDirectors" runat="server" SelectionMode="Multiple" Rows="10"></asp:ListBox></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:Button ID="btnImport" runat="server" Text="Import" SkinID="BtnBlue" OnClick="btnImport_Click" /></td>
        </tr>
    </table>
</asp:Content>
