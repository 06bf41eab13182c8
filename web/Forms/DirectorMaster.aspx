<%@ Page Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true" CodeBehind="DirectorMaster.aspx.cs" Inherits="Forms_DirectorMaster" Title="Directors" Theme="skinfile" StylesheetTheme="skinfile" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table id="tblMessage" runat="server" visible="false">
        <tr>
            <td><asp:Label ID="ltMessage" runat="server"></asp:Label></td>
        </tr>
    </table>
    <asp:Button ID="btnAddNew" runat="server" Text="Add New" SkinID="BtnBlue" OnClick="btnAddNew_Click1" />
    <asp:Button ID="btnImportOtherYear" runat="server" Text="Import from Other Year" SkinID="BtnBlue" Visible="false" OnClick="btnImportOtherYear_Click" />
    <asp:Button ID="btnImport" runat="server" Text="Import from Other Client" SkinID="BtnBlue" OnClick="btnImport_Click" />
    <asp:Button ID="btnPrefill" runat="server" Text="Prefill from Registry" SkinID="BtnBlue" OnClick="btnPrefill_Click" />
    <asp:Button ID="btnROC" runat="server" Text="Import Settings" SkinID="BtnBlue" OnClick="btnROC_Click" />
    <table>
        <tr>
            <th>DIN</th>
            <th>First Name</th>
            <th>Middle Name</th>
            <th>Last Name</th>
            <th>Designation</th>
            <th></th>
        </tr>
        <asp:Repeater ID="rptOscarNominees" runat="server">
            <ItemTemplate>
                <tr>
                    <td><%# Eval("DIN") %></td>
                    <td><%# Eval("DirectorFirstName") %></td>
                    <td><%# Eval("DirectorMiddleName") %></td>
                    <td><%# Eval("DirectorLastName") %></td>
                    <td><%# Eval("Designation") %></td>
                    <td>
                        <asp:ImageButton ID="imgEdit" runat="server" ImageUrl="~/Images/edit.png" AlternateText="Edit" CommandArgument='<%# Eval("nId") %>' OnClick="imgEdit_Click" />
                        <asp:ImageButton ID="imgDelete" runat="server" ImageUrl="~/Images/delete.png" AlternateText="Delete" CommandArgument='<%# Eval("nId") %>' OnClick="imgDelete_Click" OnClientClick="return confirm('Delete this director?');" />
                    </td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</asp:Content>
