<%@ Page Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true" CodeBehind="frnAddNewGroup.aspx.cs" Inherits="Forms_frnAddNewGroup" Title="Group" Theme="skinfile" StylesheetTheme="skinfile" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lblgroup" runat="server"></asp:Label>
    <asp:Label ID="lblMessage" runat="server"></asp:Label>
    <table>
        <tr>
            <td>Group Name</td>
            <td>
                <asp:TextBox ID="txtGroupName" runat="server"></asp:TextBox>
                <asp:LinkButton ID="lbkbtnCheckGroupId" runat="server" CausesValidation="false" OnClick="lbkbtnCheckGroupId_Click">Check Availability</asp:LinkButton>
                <asp:Label ID="lblAvailable" runat="server"></asp:Label>
            </td>
        </tr>
        <tr>
            <td>Description</td>
            <td><asp:TextBox ID="txtDesc" runat="server" TextMode="MultiLine"></asp:TextBox></td>
        </tr>
        <tr>
            <td>Users</td>
            <td>
                <asp:ListBox ID="lstboxGroup" runat="server" SelectionMode="Multiple"></asp:ListBox>
                <asp:Button ID="btnAdd" runat="server" Text="&gt;" CausesValidation="false" OnClick="btnAdd_Click" />
                <asp:Button ID="btnAddAll" runat="server" Text="&gt;&gt;" CausesValidation="false" OnClick="btnAddAll_Click" />
                <asp:Button ID="btnRemove" runat="server" Text="&lt;" CausesValidation="false" OnClick="btnRemove_Click" />
                <asp:Button ID="btnRemoveAll" runat="server" Text="&lt;&lt;" CausesValidation="false" OnClick="btnRemoveAll_Click" />
                <asp:ListBox ID="lstboxGroup1" runat="server" SelectionMode="Multiple"></asp:ListBox>
            </td>
        </tr>
    </table>
    <asp:Repeater ID="rptSettingPermission" runat="server">
        <HeaderTemplate><table><tr><th>Right</th><th>Allow</th><th>Deny</th></tr></HeaderTemplate>
        <ItemTemplate>
            <tr>
                <td><asp:Label ID="lblRightId" runat="server" Visible="false" Text='<%# Eval("nRightId") %>'></asp:Label><%# Eval("sRightName") %></td>
                <td><asp:CheckBox ID="chkAllow" runat="server" AutoPostBack="true" Checked='<%# Convert.ToBoolean(Eval("bAllow")) %>' OnCheckedChanged="chkAllow_CheckedChanged" /></td>
                <td><asp:CheckBox ID="chkDeny" runat="server" AutoPostBack="true" Checked='<%# Convert.ToBoolean(Eval("bDeny")) %>' OnCheckedChanged="chkDeny_CheckedChanged" /></td>
            </tr>
        </ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <asp:Repeater ID="rptCompanyClient" runat="server" OnItemDataBound="rptCompanyClient_ItemDataBound">
        <HeaderTemplate><table><tr><th><asp:CheckBox ID="chkCheckAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkCheckAll_CheckedChanged" /></th><th>Client Code</th><th>Company Name</th><th>CIN</th></tr></HeaderTemplate>
        <ItemTemplate>
            <tr>
                <td><asp:CheckBox ID="chkCheckClient" runat="server" Checked='<%# Convert.ToBoolean(Eval("bCheck")) %>' /><asp:Label ID="lblClientID" runat="server" Visible="false" Text='<%# Eval("nClientId") %>'></asp:Label></td>
                <td><asp:Label ID="lnkBtnClientCode" runat="server" Text='<%# Eval("sClientCode") %>'></asp:Label></td>
                <td><asp:Label ID="lblCompanyName" runat="server" Text='<%# Eval("sCompanyName") %>'></asp:Label></td>
                <td><asp:Label ID="lblCIN" runat="server" Text='<%# Eval("sCIN") %>'></asp:Label></td>
            </tr>
        </ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <asp:Repeater ID="rptDescription" runat="server" OnItemDataBound="rptDescription_ItemDataBound">
        <HeaderTemplate><table><tr><th>Page</th><th>Read</th><th>Edit</th></tr></HeaderTemplate>
        <ItemTemplate>
            <tr>
                <td><asp:Label ID="lblMenuId" runat="server" Visible="false" Text='<%# Eval("nMenuId") %>'></asp:Label><%# Eval("sMenuName") %></td>
                <td><asp:CheckBox ID="chkRead" runat="server" AutoPostBack="true" Checked='<%# Convert.ToBoolean(Eval("bRead")) %>' OnCheckedChanged="chkRead_CheckedChanged" /></td>
                <td><asp:CheckBox ID="chkEdit" runat="server" AutoPostBack="true" Checked='<%# Convert.ToBoolean(Eval("bEdit")) %>' OnCheckedChanged="chkEdit_CheckedChanged" /></td>
            </tr>
        </ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <asp:Button ID="btnSave" runat="server" Text="Save" SkinID="BtnBlue" OnClick="btnSave_Click" />
    <asp:Button ID="btnReset" runat="server" Text="Reset" SkinID="BtnBlue" CausesValidation="false" OnClick="btnReset_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" SkinID="BtnBlue" CausesValidation="false" OnClick="btnCancel_Click" />
</asp:Content>
