<%@ Page Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true" CodeBehind="frmViewUsers.aspx.cs" Inherits="Forms_frmViewUsers" Title="Users" Theme="skinfile" StylesheetTheme="skinfile" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table id="tblMessage" runat="server" visible="false">
        <tr><td><asp:Literal ID="ltMessage" runat="server"></asp:Literal></td></tr>
    </table>
    <asp:Repeater ID="rptOscarNominees" runat="server" OnItemDataBound="rptOscarNominees_ItemDataBound">
        <HeaderTemplate>
            <table>
                <tr><th>User Name</th><th>First Name</th><th>Last Name</th><th></th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("sLoginId") %></td>
                    <td><%# Eval("sUserFirstName") %></td>
                    <td><%# Eval("sUserLastName") %></td>
                    <td>
                        <asp:ImageButton ID="imgSelect" runat="server" AlternateText="View" CausesValidation="false" CommandArgument='<%# Eval("nUserId") %>' OnClick="imgSelect_Click" />
                        <asp:ImageButton ID="imgEdit" runat="server" AlternateText="Edit" CausesValidation="false" CommandArgument='<%# Eval("nUserId") %>' OnClick="imgEdit_Click" />
                        <asp:ImageButton ID="imgDelete" runat="server" AlternateText="Delete" CausesValidation="false" CommandArgument='<%# Eval("nUserId") %>' OnClick="imgDelete_Click" />
                    </td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <asp:Button ID="btnAddUser" runat="server" Text="Add User" SkinID="BtnBlue" CausesValidation="false" OnClick="btnAddUser_Click" />
</asp:Content>
