<%@ Page Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true" CodeBehind="FrmMailConfigrationView.aspx.cs" Inherits="Forms_FrmMailConfigrationView" Title="Mail Configurations" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="Label1" runat="server" Text="Mail Configurations"></asp:Label>
    <table id="tblMessage" runat="server" visible="false">
        <tr><td><asp:Label ID="ltMessage" runat="server"></asp:Label></td></tr>
    </table>
    <asp:Button ID="btnAddUser" runat="server" Text="Add" OnClick="btnAddUser_Click" />
    <table>
        <asp:Repeater ID="rptOscarNominees" runat="server">
            <ItemTemplate>
                <tr>
                    <td><%# Eval("sSmtpServer") %></td>
                    <td><%# Eval("nPort") %></td>
                    <td><%# Eval("sFromEmail") %></td>
                    <td><asp:ImageButton ID="imgEdit" runat="server" AlternateText="Edit" ImageUrl="~/images/OpenClose.gif" CommandArgument='<%# Eval("nMailConfigId") %>' OnClick="imgEdit_Click" /></td>
                    <td><asp:ImageButton ID="imgDelete" runat="server" AlternateText="Delete" ImageUrl="~/images/OpenClose.gif" CommandArgument='<%# Eval("nMailConfigId") %>' OnClick="imgDelete_Click" /></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</asp:Content>
