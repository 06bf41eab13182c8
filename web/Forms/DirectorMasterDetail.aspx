<%@ Page Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true" CodeBehind="DirectorMasterDetail.aspx.cs" Inherits="Forms_DirectorMasterDetail" Title="Director" Theme="skinfile" StylesheetTheme="skinfile" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table>
        <tr>
            <td>DIN</td>
            <td>
                <asp:TextBox ID="txtDIN" runat="server"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtDIN" ErrorMessage="Please Enter DIN" Display="None"></asp:RequiredFieldValidator>
                <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="RequiredFieldValidator1" />
            </td>
        </tr>
        <tr>
            <td>First Name</td>
            <td>
                <asp:TextBox ID="txtFirstName" runat="server"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtFirstName" ErrorMessage="Please Enter First Name" Display="None"></asp:RequiredFieldValidator>
                <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender2" runat="server" TargetControlID="RequiredFieldValidator2" />
            </td>
        </tr>
        <tr>
            <td>Middle Name</td>
            <td><asp:TextBox ID="txtMiddleName" runat="server"></asp:TextBox></td>
        </tr>
        <tr>
            <td>Last Name</td>
            <td><asp:TextBox ID="txtLastName" runat="server"></asp:TextBox></td>
        </tr>
        <tr>
            <td>Date of Birth (dd/MMM/yyyy)</td>
            <td><asp:TextBox ID="TextBox1" runat="server"></asp:TextBox></td>
        </tr>
        <tr>
            <td>Designation</td>
            <td>
                <asp:TextBox ID="txtDesignation" runat="server"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtDesignation" ErrorMessage="Please Enter Designation" Display="None"></asp:RequiredFieldValidator>
                <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender3" runat="server" TargetControlID="RequiredFieldValidator3" />
            </td>
        </tr>
        <tr>
            <td>Qualification</td>
            <td><asp:TextBox ID="txtQualification" runat="server"></asp:TextBox></td>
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
</asp:Content>
