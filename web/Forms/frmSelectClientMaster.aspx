<%@ Page Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true" CodeBehind="frmSelectClientMaster.aspx.cs" Inherits="Forms_frmSelectClientMaster" Title="Select Company" Theme="skinfile" StylesheetTheme="skinfile" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table id="tblMessage" runat="server" visible="false">
        <tr><td><asp:Literal ID="ltMessage" runat="server"></asp:Literal></td></tr>
    </table>
    <asp:LinkButton ID="lnkGoHome" runat="server" CausesValidation="false" OnClick="lnkGoHome_Click">Product Registration</asp:LinkButton>
    <table id="clients">
        <tr><th>Code</th><th>Company</th><th>CIN</th><th></th><th></th></tr>
        <asp:Repeater ID="rptOscarNominees" runat="server">
            <ItemTemplate>
                <tr>
                    <td><%# Eval("sClientCode") %></td>
                    <td><asp:LinkButton ID="lnkSelect" runat="server" CausesValidation="false" CommandArgument='<%# Eval("nClientId") %>' Text='<%# Eval("sCompanyName") %>' OnClick="lnkSelect_Click" /></td>
                    <td><%# Eval("sCIN") %></td>
                    <td><asp:ImageButton ID="imgEdit" runat="server" ImageUrl="~/Images/edit.png" AlternateText="Edit" CausesValidation="false" CommandArgument='<%# Eval("nClientId") %>' OnClick="imgEdit_Click" /></td>
                    <td><asp:ImageButton ID="imgDelete" runat="server" ImageUrl="~/Images/delete.png" AlternateText="Delete" CausesValidation="false" CommandArgument='<%# Eval("nClientId") %>' OnClick="imgDelete_Click" OnClientClick="return confirm('Delete this company?');" /></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <asp:Button ID="btnAddNew" runat="server" Text="Add New" SkinID="BtnBlue" CausesValidation="false" OnClick="btnAddNew_Click1" />
</asp:Content>
