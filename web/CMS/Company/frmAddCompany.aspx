<%@ Page Language="C#" MasterPageFile="~/CMS/CMS_MasterPage.master" AutoEventWireup="true" CodeBehind="frmAddCompany.aspx.cs"
    Inherits="CMS_Company_frmAddCompany" Title="Add New Company" EnableEventValidation="false" Theme="skinfile" StylesheetTheme="skinfile" %>

<%@ Register Src="Controls/links.ascx" TagName="links" TagPrefix="uc1" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc2" %>

<asp:Content ID="Content1" ContentPlaceHolderID="CH1" runat="server">
    Company Manager
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="CH2" runat="server">
    <uc1:links ID="Links1" runat="server" />
</asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <table cellpadding="0" cellspacing="0" class="gridText" width="93%">
                <tr>
                    <td class="gridText">
                        <asp:Label ID="lblMessage" runat="server" ForeColor="red"></asp:Label>
                    </td>
                </tr>
                <tr>
                    <td class="gridText">
                        Company Name:
                        <font color="red">*</font>
                    </td>
                    <td class="gridText">
                        <asp:TextBox ID="txtCompanyName" runat="server" CssClass="textbox"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" Display="None"
                            ErrorMessage="Please enter Company Name" ControlToValidate="txtCompanyName" SetFocusOnError="True"></asp:RequiredFieldValidator>
                        <cc2:ValidatorCalloutExtender ID="ValidatorCalloutExtender" runat="server" TargetControlID="RequiredFieldValidator1">
                        </cc2:ValidatorCalloutExtender>
                        <cc2:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender1" runat="server" TargetControlID="txtCompanyName"
                            WatermarkText="Please enter Company Name">
                        </cc2:TextBoxWatermarkExtender>
                    </td>
                </tr>
                <tr>
                    <td class="gridText">
                        Company ID:<font color="Red">*</font>
                    </td>
                    <td class="gridText">
                        <asp:TextBox ID="txtCompanyId" runat="server" CssClass="textbox"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" Display="None"
                            ErrorMessage="Please enter Company ID" ControlToValidate="txtCompanyId" SetFocusOnError="True"></asp:RequiredFieldValidator>
                        <cc2:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="RequiredFieldValidator2">
                        </cc2:ValidatorCalloutExtender>
                        <cc2:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender2" runat="server" TargetControlID="txtCompanyId"
                            WatermarkText="Please enter Company ID">
                        </cc2:TextBoxWatermarkExtender>
                    </td>
                </tr>
                <tr>
                    <td class="gridText">
                        Office No:<font color="Red">*</font>
                    </td>
                    <td class="gridText">
                        <asp:TextBox ID="txtOfficeNo" runat="server" CssClass="textbox"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" Display="None"
                            ErrorMessage="Please enter Office No" ControlToValidate="txtOfficeNo" SetFocusOnError="True"></asp:RequiredFieldValidator>
                        <cc2:ValidatorCalloutExtender ID="ValidatorCalloutExtender2" runat="server" TargetControlID="RequiredFieldValidator3">
                        </cc2:ValidatorCalloutExtender>
                        <cc2:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender3" runat="server" TargetControlID="txtOfficeNo"
                            WatermarkText="Please enter Office No">
                        </cc2:TextBoxWatermarkExtender>
                    </td>
                </tr>
                <tr>
                    <td class="gridText">
                        Building No:
                    </td>
                    <td class="gridText">
                        <asp:TextBox ID="txtBuildingNo" runat="server" CssClass="textbox"></asp:TextBox>
                        <cc2:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender4" runat="server" TargetControlID="txtBuildingNo"
                            WatermarkText="Please enter Building No">
                        </cc2:TextBoxWatermarkExtender>
                    </td>
                </tr>
                <tr>
                    <td class="gridText">
                        Building Name:
                    </td>
                    <td class="gridText">
                        <asp:TextBox ID="txtBuildingName" runat="server" CssClass="textbox"></asp:TextBox>
                        <cc2:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender5" runat="server" TargetControlID="txtBuildingName"
                            WatermarkText="Please enter Building Name">
                        </cc2:TextBoxWatermarkExtender>
                    </td>
                </tr>
                <tr>
                    <td class="gridText">
                        Area:<font color="red">*</font>
                    </td>
                    <td class="gridText">
                        <asp:TextBox ID="txtArea" runat="server" CssClass="textbox"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" Display="None"
                            ErrorMessage="Please enter Area" ControlToValidate="txtArea" SetFocusOnError="True"></asp:RequiredFieldValidator>
                        <cc2:ValidatorCalloutExtender ID="ValidatorCalloutExtender3" runat="server" TargetControlID="RequiredFieldValidator4">
                        </cc2:ValidatorCalloutExtender>
                        <cc2:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender6" runat="server" TargetControlID="txtArea"
                            WatermarkText="Please enter Area">
                        </cc2:TextBoxWatermarkExtender>
                    </td>
                </tr>
                <tr>
                    <td class="gridText">
                        &nbsp;&nbsp;Country:<font color="Red">*</font>
                    </td>
                    <td class="gridText">
                        <asp:DropDownList ID="ddlCountry" runat="server" Width="200px">
                        </asp:DropDownList>
                    </td>
                </tr>
                <tr>
                    <td class="gridText">
                        &nbsp;&nbsp;State:<font color="red">*</font>
                    </td>
                    <td class="gridText">
                        <asp:DropDownList ID="ddlState" runat="server" Width="200px" AutoPostBack="True"
                            OnSelectedIndexChanged="ddlState_SelectedIndexChanged">
                        </asp:DropDownList>
                    </td>
                </tr>
                <tr>
                    <td class="gridText">
                        &nbsp;&nbsp;City:<font color="red">*</font>
                    </td>
                    <td class="gridText">
                        <asp:DropDownList ID="ddlCity" runat="server" Width="200px">
                        </asp:DropDownList>
                    </td>
                </tr>
                <tr>
                    <td class="gridText">
                        &nbsp;&nbsp;PIN:<font color="red">*</font>
                    </td>
                    <td class="gridText">
                        <asp:TextBox ID="txtPin" runat="server" Width="200px"></asp:TextBox>
                        <cc2:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender8" runat="server" TargetControlID="txtPin"
                            WatermarkText="Please enter PIN Number">
                        </cc2:TextBoxWatermarkExtender>
                    </td>
                </tr>
                <tr>
                    <td class="title">
                        <center>
                            <hr />
                        </center>
                    </td>
                </tr>
                <tr>
                    <td>
                        &nbsp;&nbsp;
                    </td>
                    <td align="center">
                        <table>
                            <tr>
                                <td>
                                    <table>
                                        <tr>
                                            <td width="130px" colspan="0">
                                                <asp:Button ID="btnsave" runat="server" CssClass="but2" Text="Save" OnClick="btnsave_Click" />
                                            </td>
                                        </tr>
                                    </table>
                                </td>
                            </tr>
                        </table>
                    </td>
                </tr>
            </table>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
