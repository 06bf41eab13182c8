<%@ Page Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true" CodeBehind="Mesage.aspx.cs" Inherits="Forms_Mesage" Title="Message" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div id="message"><asp:Literal ID="ltMessage" runat="server"></asp:Literal></div>
    <asp:LinkButton ID="lnkGoHome" runat="server" CausesValidation="false" OnClick="lnkGoHome_Click">Product Registration</asp:LinkButton>
    <asp:LinkButton ID="lnkPermission" runat="server" CausesValidation="false" Visible="false" OnClick="lnkPermission_Click">Grant folder permission</asp:LinkButton>
</asp:Content>
