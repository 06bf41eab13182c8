<%@ Page Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true" CodeBehind="AuditorMaster.aspx.cs" Inherits="Forms_AuditorMaster" Title="Auditors" Theme="skinfile" StylesheetTheme="skinfile" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="Label1" runat="server" Text="Auditors"></asp:Label>
    <table id="tblMessage" runat="server" visible="false">
        <tr>
            <td><asp:Label ID="ltMessage" runat="server"></asp:Label></td>
        </tr>
    </table>
    <asp:Button ID="btnAddNew" runat="server" Text="Add New" SkinID="BtnBlue" OnClick="btnAddNew_Click1" />
    <asp:Button ID="btnROC" runat="server" Text="Import Settings" SkinID="BtnBlue" OnClick="btnROC_Click" />
    <table>
        <tr>
            <th>Membership No.</th>
            <th>Auditor Name</th>
            <th>Audit Firm</th>
            <th>PAN</th>
            <th>Address</th>
            <th></th>
        </tr>
        <asp:Repeater ID="rptOscarNominees" runat="server">
            <ItemTemplate>
                <tr>
                    <td><%# Eval("MembershipNo") %></td>
                    <td><%# Eval("AuditorName") %></td>
                    <td><%# Eval("NameOfAuditFirm") %></td>
                    <td><%# Eval("PAN") %></td>
                    <td><%# Eval("AddressAuditor") %></td>
                    <td>
                        <asp:ImageButton ID="imgEdit" runat="server" ImageUrl="~/Images/edit.png" AlternateText="Edit" CommandArgument='<%# Eval("nId") %>' OnClick="imgEdit_Click" />
                        <asp:ImageButton ID="imgDelete" runat="server" ImageUrl="~/Images/delete.png" AlternateText="Delete" CommandArgument='<%# Eval("nId") %>' OnClick="imgDelete_Click" OnClientClick="return confirm('Delete this auditor?');" />
                    </td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</asp:Content>
