<%@ Page Language="C#" MasterPageFile="~/CMS/CMS_MasterPage.master" AutoEventWireup="true" CodeBehind="frmImageUpload.aspx.cs" Inherits="CMS_Forms_Advertise_frmImageUpload" Title="" EnableEventValidation="false" Theme="skinfile" StylesheetTheme="skinfile" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
    <table>
       
        <tr>
            <td colspan="2" style="text-align: center">
                <asp:Label ID="lblMessage" runat="server" ForeColor="Red" Font-Bold="True"></asp:Label>
            </td>
        </tr>
        <tr>
            <td style="width: 50%; text-align: right">
            </td>
            <td style="width: 50%; text-align: left">
                <asp:DropDownList ID="ddlCompany" runat="server" CssClass="dropfield">
                </asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" SetFocusOnError="True" ControlToValidate="ddlCompany" Display="None" ErrorMessage="Select Company" InitialValue="0"></asp:RequiredFieldValidator>
                <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender6" runat="server" TargetControlID="RequiredFieldValidator1">
                </cc1:ValidatorCalloutExtender>
            </td>
        </tr>
        <tr>
            <td style="width: 50%; text-align: right"> File Upload
            </td>
            <td style="width: 50%; text-align: left">
                <asp:FileUpload ID="file1" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" SetFocusOnError="True" ControlToValidate="file1" Display="None" ErrorMessage="Select file"></asp:RequiredFieldValidator>
                <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="RequiredFieldValidator2">
                </cc1:ValidatorCalloutExtender>
            </td>
        </tr>
        <tr>
            <td style="width: 50%; text-align: left">
            </td>
            <td style="width: 50%; text-align: left">
                <asp:Image ID="img1" runat="server" />
            </td>
        </tr>
        
        <tr>
            <td style="width: 50%; text-align: right">  Description
            </td>
            <td style="width: 50%; text-align: left"> <asp:TextBox ID="txtDescription" runat="server" MaxLength="100" TextMode="MultiLine"></asp:TextBox>
                
            </td>
        </tr>

        <tr>
            <td style="width: 50%; text-align: left">
            </td>
            <td style="width: 50%; text-align: left">
                <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
            </td>
        </tr>
    </table>
</asp:Content>
