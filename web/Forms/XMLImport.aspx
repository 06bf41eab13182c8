<%@ Page Title="" Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true"
    CodeBehind="XMLImport.aspx.cs" Inherits="Forms_XMLImport" EnableEventValidation="false"
    Theme="skinfile" StylesheetTheme="skinfile" %>

<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div style="text-align: center; width: 100%">
        <table style="text-align: left; width: 99%; margin-left: auto; margin-right: auto">
            <tr>
                <td align="left" class="heading">
                    <asp:Label ID="Label1" runat="server" Text="Xml Import"></asp:Label>
                </td>
            </tr>
            <tr>
                <td>
                    Select File :&nbsp;&nbsp;&nbsp;
                    <asp:FileUpload ID="ofdAttachment1" runat="server" Style="width: 400px;" />
                </td>
            </tr>
            <tr>
                <td>
                </td>
            </tr>
            <tr>
                <td>
                    Client Code:<span style="color: Red">*</span>
                    <asp:TextBox ID="txtClientCode" runat="server" MaxLength="150"></asp:TextBox>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" Display="None"
                        ErrorMessage="Please enter Client Code." ControlToValidate="txtClientCode" SetFocusOnError="true"></asp:RequiredFieldValidator>
                    <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender" runat="server" PopupPosition="TopRight"
                        TargetControlID="RequiredFieldValidator1">
                    </cc1:ValidatorCalloutExtender>
                </td>
            </tr>
            <tr>
                <td align="center">
                    <asp:Button ID="btnImport" runat="server" SkinID="BtnBlue" Text="Import" OnClick="btnImport_Click" />
                </td>
            </tr>
        </table>
    </div>
</asp:Content>
