<%@ Page Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true" CodeBehind="FrmImportClient.aspx.cs" Inherits="Forms_FrmImportClient" Title="" EnableEventValidation="false" Theme="skinfile" StyleSheetTheme="skinfile" %>

<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <script type="text/javascript">
        function test() {
            if (Page_ClientValidate() == true) {
                flag = false;
                var chkListaTipoModificaciones = document.getElementById('<%= chkImportList.ClientID %>');
                var chkLista = chkListaTipoModificaciones.getElementsByTagName("input");
                for (var i = 0; i < chkLista.length; i++) {
                    if (chkLista[i].checked) {
                        flag = true;
                    }
                }
                if (flag == false) {
                    alert('Select data to import.');
                    return false;
                }
                if (document.getElementById('<%= CmbClientNameFrom.ClientID %>').value == document.getElementById('<%= CmbClientNameTo.ClientID %>').value) {
                    if (document.getElementById('<%= ddlReportTypeFrom.ClientID %>').value == document.getElementById('<%= ddlReportTypeTo.ClientID %>').value) {
                        alert('Data cannot be imported into the same company and nature of report.');
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
    </script>
    <div>
        <table width="100%">
            <tr>
                <td colspan="4" class="formtxt">
                    <asp:Label ID="Label1" runat="server" Text="Import Data from other Company"></asp:Label>
                </td>
            </tr>          
            <tr>
                <td colspan="4" align="right" class="formtxt" >
                    <asp:CheckBox ID="ChkWithPreYear" runat="server" Text="Current Year(2010-2011) With Previous Year" Checked="true" Enabled="false" />
                </td>
            </tr>
            <tr>
                <td class="formtxt">
                    Import To Company <span style="color: Red">*</span>
                </td>
                <td class="formtxt">
                    <asp:DropDownList ID="CmbClientNameTo" runat="server" CssClass="_comboboxList" Enabled="false" ValidationGroup="a">
                    </asp:DropDownList>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="CmbClientNameTo" Display="None" ErrorMessage="Select Company" InitialValue="0" ValidationGroup="a"></asp:RequiredFieldValidator>
                    <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender2" runat="server" TargetControlID="RequiredFieldValidator1">
                    </cc1:ValidatorCalloutExtender>
                </td>
                <td class="formtxt">
                    Nature of report <span style="color: Red">*</span>
                </td>
                <td class="formtxt">
                    <asp:DropDownList ID="ddlReportTypeTo" runat="server" CssClass="_comboboxList" Width="100px">
                        <asp:ListItem Text="Select One" Value="-1"></asp:ListItem>
                        <asp:ListItem Text="Standalone" Value="0"></asp:ListItem>
                        <asp:ListItem Text="Consolidated" Value="1"></asp:ListItem>
                    </asp:DropDownList>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="ddlReportTypeTo" Display="None" ErrorMessage="Select Nature of report To" InitialValue="-1" ValidationGroup="a"></asp:RequiredFieldValidator>
                    <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender3" runat="server" TargetControlID="RequiredFieldValidator3" PopupPosition="Left">
                    </cc1:ValidatorCalloutExtender>
                </td>
            </tr>
            <tr>
                <td class="formtxt">
                    Import From Company <span style="color: Red">*</span>
                </td>
                <td class="formtxt">
                    <asp:DropDownList ID="CmbClientNameFrom" runat="server" CssClass="_comboboxList" ValidationGroup="a">
                    </asp:DropDownList>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="CmbClientNameFrom" Display="None" ErrorMessage="Select Company" InitialValue="0" ValidationGroup="a" SetFocusOnError="true"></asp:RequiredFieldValidator>
                    <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender" runat="server" TargetControlID="RequiredFieldValidator2">
                    </cc1:ValidatorCalloutExtender>
               
                </td>
                <td class="formtxt">
                    Nature of report <span style="color: Red">*</span>
                </td>
                <td class="formtxt">
                    <asp:DropDownList ID="ddlReportTypeFrom" runat="server" CssClass="_comboboxList" Width="100px">
                        <asp:ListItem Text="Select One" Value="-1"></asp:ListItem>
                        <asp:ListItem Text="Standalone" Value="0"></asp:ListItem>
                        <asp:ListItem Text="Consolidated" Value="1"></asp:ListItem>
                    </asp:DropDownList>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="ddlReportTypeFrom" Display="None" ErrorMessage="Select Nature of report From" InitialValue="-1" ValidationGroup="a"></asp:RequiredFieldValidator>
                    <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender4" runat="server" PopupPosition="Left" TargetControlID="RequiredFieldValidator4">
                    </cc1:ValidatorCalloutExtender>
                </td>
            </tr>
            <tr>
                <td colspan="4" class="formtxt">
                    Select data to import <span style="color: Red">*</span>
                </td>
            </tr>
            <tr>
                <td colspan="4" class="formtxt">
                    <asp:CheckBoxList ID="chkImportList" runat="server" RepeatDirection="Horizontal" RepeatColumns="1">
                        <asp:ListItem Text="Auditors’ Report" Value="620000"></asp:ListItem>
                        <asp:ListItem Text="Directors’ Report" Value="630000"></asp:ListItem>
                        <asp:ListItem Text="Accounting Policies & Basis of Presentation " Value="400100"></asp:ListItem>
                        <asp:ListItem Text="Changes in Accounting Policies & Estimates" Value="400200"></asp:ListItem>
                    </asp:CheckBoxList>
                </td>
            </tr>
            <tr>
                <td colspan="4" align="center" class="formtxt">
                    <asp:Button ID="BtnProceed" runat="server" SkinID="BtnBlue" Text="Import" OnClientClick="return test();" ValidationGroup="a" OnClick="BtnProceed_Click" />
                    <asp:Button ID="BtnCancel" runat="server" SkinID="BtnBlue" Text="Cancel" OnClick="BtnCancel_Click" />
                </td>
            </tr>
        </table>
    </div>
</asp:Content>
