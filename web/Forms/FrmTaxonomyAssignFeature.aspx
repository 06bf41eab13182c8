<%@ Page Title="" Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true" CodeBehind="FrmTaxonomyAssignFeature.aspx.cs" Inherits="Forms_FrmTaxonomyAssignFeature" EnableEventValidation="false" Theme="skinfile" StylesheetTheme="skinfile" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
            <table width="100%">
                <tr>
                    <td colspan="3" align="left" class="heading">
                        <asp:Label ID="Label1" runat="server" Text="Taxonomay Plan Creation "></asp:Label>
                    </td>
                </tr>
                <tr>
                    <td colspan="3" align="left" class="heading">
                        <asp:Label ID="lblAvailable" runat="server" ForeColor="Red" Text=""></asp:Label>
                    </td>
                </tr>
                <tr>
                    <td>
                        Taxonomy
                    </td>
                    <td colspan="2">
                        <asp:DropDownList ID="CmbTaxonomy" runat="server" CssClass="_comboboxList" AutoPostBack="true"
                            OnSelectedIndexChanged="CmbTaxonomy_SelectedIndexChanged" OnDataBound="CmbTaxonomy_DataBound">
                        </asp:DropDownList>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" ControlToValidate="CmbTaxonomy"
                            Display="None" ValidationGroup="RFV" ErrorMessage="Short name required" SetFocusOnError="true"></asp:RequiredFieldValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender17" runat="server" TargetControlID="RequiredFieldValidator11">
                        </cc1:ValidatorCalloutExtender>
                    </td>
                </tr>
                <tr>
                    <td>
                        Plan
                    </td>
                    <td colspan="2">
                        <asp:DropDownList ID="CmbPlan" runat="server" CssClass="_comboboxList" AutoPostBack="true"
                            OnDataBound="CmbPlan_DataBound" OnSelectedIndexChanged="CmbPlan_SelectedIndexChanged">
                        </asp:DropDownList>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator12" runat="server" ControlToValidate="CmbPlan"
                            InitialValue="0" Display="None" ValidationGroup="RFV" ErrorMessage="Full Name required "
                            SetFocusOnError="true"></asp:RequiredFieldValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender19" runat="server" TargetControlID="RequiredFieldValidator12">
                        </cc1:ValidatorCalloutExtender>
                    </td>
                </tr>
                <tr>
                    <td colspan="3">
                        <asp:Repeater ID="Repeater1" runat="server">
                            <HeaderTemplate>
                                <table width="100%">
                                    <thead>
                                        <tr>
                                            <th style="width: 5%">
                                            </th>
                                            <th>
                                                Feature
                                            </th>
                                            <th style="width: 10%">
                                                Plan Name
                                            </th>
                                            <th style="width: 10%">
                                                Plan Value
                                            </th>
                                        </tr>
                                    </thead>
                                    <tbody>
                            </HeaderTemplate>
                            <ItemTemplate>
                            <tr>
                                <td style="width: 5%">
                                                <asp:ImageButton ID="imgDelete" runat="server" ImageUrl="~/Images/delete.png"
                                                    OnClientClick="return confirm('Are you sure you want to Delete?')" ToolTip="Delete Company"
                                                    CommandArgument='<%# Eval("nId") %>' OnClick="imgDelete_Click" />
                                                <asp:HiddenField ID="hfPIdGrid" runat="server" Value='<%# Eval("nId") %>' />
                                </td>
                                <td>
                                    <asp:Label ID="lblTaxonomyFullname" runat="server" Text='<%# Eval("sFeaturesFullName") %>'></asp:Label>
                                    <asp:HiddenField ID="hfFeatureId" runat="server" Value='<%# Eval("nFeaturesID") %>' />
                                </td>
                                <td style="width: 10%">
                                    <asp:TextBox ID="txtPlanName" runat="server" SkinID="SmallTextBox" Font-Names="verdana"
                                        Font-Size="9px" Text='<%# DataBinder.Eval(Container.DataItem, "sPlanName").ToString() %>'></asp:TextBox>
                                </td>
                                <td style="width: 10%">
                                    <asp:TextBox ID="txtPlanValue" runat="server" SkinID="SmallTextBox" Font-Names="verdana"
                                        Font-Size="9px" CssClass="_InputBox" Text='<%# DataBinder.Eval(Container.DataItem, "sPlanValue").ToString() %>'></asp:TextBox>
                                </td>
                            </tr>
                            </ItemTemplate>
                            <FooterTemplate>
                            </tbody> </table>
                            </FooterTemplate>
                        </asp:Repeater>
                    </td>
                </tr>
                <tr>
                    <td colspan="3" align="right">
                        <asp:Button ID="btnSave" runat="server" SkinID="BtnBlue" Text="Save" ValidationGroup="RFV"
                            OnClick="BtnSave_Click" />
                        <asp:Button ID="BtnCancel" runat="server" SkinID="BtnBlue" Text="Cancel" OnClick="BtnCancel_Click" />
                    </td>
                </tr>
            </table>
</asp:Content>
