<%@ Page Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true" CodeBehind="frmImportExcelNew.aspx.cs" Inherits="Forms_frmImportExcelNew" Title="" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Literal ID="ltTitle" runat="server"></asp:Literal>
    <table id="trMessage" runat="server">
        <tr>
            <td><asp:Literal ID="Literal1" runat="server"></asp:Literal></td>
        </tr>
    </table>
    <asp:LinkButton ID="lnkDonwload" runat="server" OnClick="lnkDonwload_Click">Download</asp:LinkButton>
    <asp:LinkButton ID="LinkButton1" runat="server"></asp:LinkButton>
    <asp:Button ID="Button1" runat="server" />
</asp:Content>
