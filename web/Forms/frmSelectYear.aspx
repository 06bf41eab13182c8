<%@ Page Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true" CodeBehind="App_Web_frmselectyear.aspx.ba00be51.cs" Inherits="Forms_frmSelectYear" Title="Select Year" Theme="skinfile" StylesheetTheme="skinfile" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="Label1" runat="server" Text="Select Financial Year"></asp:Label>
    <table>
        <tr>
            <td>Financial Year</td>
            <td>
                <asp:DropDownList ID="ddlYear" runat="server"></asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator" runat="server" ControlToValidate="ddlYear" InitialValue="-1" ErrorMessage="Please Select Financial Year" Display="None"></asp:RequiredFieldValidator>
                <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender4" runat="server" TargetControlID="RequiredFieldValidator" />
            </td>
        </tr>
        <tr>
            <td>Report Type</td>
            <td>
                <asp:DropDownList ID="ddlReportType" runat="server"></asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddlReportType" InitialValue="-1" ErrorMessage="Please Select Report Type" Display="None"></asp:RequiredFieldValidator>
                <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="RequiredFieldValidator1" />
            </td>
        </tr>
    </table>
    <asp:Button ID="btnSave" runat="server" Text="Save" SkinID="BtnBlue" OnClick="btnSave_Click" />
</asp:Content>
