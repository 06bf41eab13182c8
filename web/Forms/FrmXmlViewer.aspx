<%@ Page Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true" CodeBehind="FrmXmlViewer.aspx.cs" Inherits="Forms_FrmXmlViewer" Title="" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="LblError" runat="server" ForeColor="Red"></asp:Label>
    <asp:FileUpload ID="ofdAttachment1" runat="server" />
    <asp:Button ID="BtnView" runat="server" SkinID="BtnBlue" Text="View" OnClick="BtnView_Click" />
    <asp:DataGrid ID="Datagrid1" runat="server"></asp:DataGrid>
</asp:Content>
