<%@ Page Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true" CodeBehind="frmAddNewUser.aspx.cs" Inherits="Forms_frmAddNewUser" Title="User" Theme="skinfile" StylesheetTheme="skinfile" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="Panel1" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblUSer" runat="server"></asp:Label>
            <asp:Label ID="lblMessage" runat="server"></asp:Label>
            <table>
                <tr>
                    <td>User Name</td>
                    <td>
                        <asp:TextBox ID="txtUserId" runat="server"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtUserId" ErrorMessage="Please Enter User Name" Display="None"></asp:RequiredFieldValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="RequiredFieldValidator2" />
                        <asp:LinkButton ID="lbkbtnCheckComanyId" runat="server" CausesValidation="false" OnClick="lbkbtnCheckComanyId_Click">Check Availability</asp:LinkButton>
                        <asp:Label ID="lblAvailable" runat="server"></asp:Label>
                    </td>
                </tr>
                <tr>
                    <td>First Name</td>
                    <td>
                        <asp:TextBox ID="txtFirstName" runat="server"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtFirstName" ErrorMessage="Please Enter First Name" Display="None"></asp:RequiredFieldValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender4" runat="server" TargetControlID="RequiredFieldValidator5" />
                    </td>
                </tr>
                <tr>
                    <td>Last Name</td>
                    <td><asp:TextBox ID="txtLastName" runat="server"></asp:TextBox></td>
                </tr>
                <tr>
                    <td>Groups</td>
                    <td>
                        <asp:ListBox ID="lstboxGroup" runat="server" SelectionMode="Multiple"></asp:ListBox>
                        <asp:Button ID="btnAdd" runat="server" Text="&gt;" CausesValidation="false" OnClick="btnAdd_Click" />
                        <asp:Button ID="btnAddAll" runat="server" Text="&gt;&gt;" CausesValidation="false" OnClick="btnAddAll_Click" />
                        <asp:Button ID="btnRemove" runat="server" Text="&lt;" CausesValidation="false" OnClick="btnRemove_Click" />
                        <asp:Button ID="btnRemoveAll" runat="server" Text="&lt;&lt;" CausesValidation="false" OnClick="btnRemoveAll_Click" />
                        <asp:ListBox ID="lstboxGroup1" runat="server" SelectionMode="Multiple"></asp:ListBox>
                    </td>
                </tr>
                <tr>
                    <td>Password</td>
                    <td>
                        <asp:TextBox ID="txtPassword" runat="server" TextMode="Password"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator16" runat="server" ControlToValidate="txtPassword" ErrorMessage="Please Enter Password" Display="None"></asp:RequiredFieldValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender15" runat="server" TargetControlID="RequiredFieldValidator16" />
                    </td>
                </tr>
                <tr>
                    <td>Confirm Password</td>
                    <td>
                        <asp:TextBox ID="txtConfirmPass" runat="server" TextMode="Password"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator17" runat="server" ControlToValidate="txtConfirmPass" ErrorMessage="Please Confirm Password" Display="None"></asp:RequiredFieldValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender16" runat="server" TargetControlID="RequiredFieldValidator17" />
                        <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtConfirmPass" ControlToCompare="txtPassword" ErrorMessage="Password and Confirm Password do not match" Display="None"></asp:CompareValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender21" runat="server" TargetControlID="CompareValidator1" />
                    </td>
                </tr>
                <tr>
                    <td></td>
                    <td>
                        <asp:Button ID="btnSave" runat="server" Text="Save" SkinID="BtnBlue" OnClick="btnSave_Click" />
                        <asp:Button ID="btnReset" runat="server" Text="Reset" SkinID="BtnBlue" CausesValidation="false" OnClick="btnReset_Click" />
                        <asp:Button ID="btnCancel" runat="server" Text="Cancel" SkinID="BtnBlue" CausesValidation="false" OnClick="btnCancel_Click" />
                    </td>
                </tr>
            </table>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
