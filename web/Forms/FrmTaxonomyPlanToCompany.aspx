<%@ Page Title="" Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true"
    CodeBehind="FrmTaxonomyPlanToCompany.aspx.cs" Inherits="Forms_FrmTaxonomyPlanToCompany"
    EnableEventValidation="false" Theme="skinfile" StylesheetTheme="skinfile" %>

<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
            <table width="100%" cellpadding="2" cellspacing="2">
                <tr>
                    <td colspan="3" align="left" class="heading">
                        <asp:Label ID="Label1" runat="server" Text="Taxonomay Plan assign to company "></asp:Label>
                    </td>
                </tr>
                <tr>
                    <td colspan="3" align="left" class="heading">
                        <asp:Label ID="lblAvailable" runat="server" ForeColor="Red" Text=""></asp:Label>
                    </td>
                </tr>
                <tr>
                    <td align="left">
                        Taxonomy
                    </td>
                    <td>
                        :
                    </td>
                    <td align="left">
                        <asp:DropDownList ID="CmbTaxonomy" runat="server" CssClass="_comboboxList" AutoPostBack="true"
                            OnSelectedIndexChanged="CmbTaxonomy_SelectedIndexChanged" OnDataBound="CmbTaxonomy_DataBound">
                        </asp:DropDownList>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" InitialValue="0"
                            ControlToValidate="CmbTaxonomy" Display="None" ValidationGroup="RFV" ErrorMessage="Select Taxonomy"
                            SetFocusOnError="true"></asp:RequiredFieldValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender17" runat="server" TargetControlID="RequiredFieldValidator11">
                        </cc1:ValidatorCalloutExtender>
                    </td>
                </tr>
                <tr>
                    <td align="left">
                        Plan
                    </td>
                    <td>
                        :
                    </td>
                    <td align="left">
                        <asp:DropDownList ID="cmbPlan" runat="server" CssClass="_comboboxList" OnSelectedIndexChanged="cmbPlan_SelectedIndexChanged">
                        </asp:DropDownList>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator12" runat="server" InitialValue="0"
                            ControlToValidate="cmbPlan" Display="None" ValidationGroup="RFV" ErrorMessage="Select Plan"
                            SetFocusOnError="true"></asp:RequiredFieldValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender19" runat="server" TargetControlID="RequiredFieldValidator12">
                        </cc1:ValidatorCalloutExtender>
                    </td>
                </tr>
                <tr>
                    <td align="left">
                        Company Name
                    </td>
                    <td>
                        :
                    </td>
                    <td align="left">
                        <asp:DropDownList ID="CmbCompany" runat="server" CssClass="_comboboxList">
                        </asp:DropDownList>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" InitialValue="0"
                            ControlToValidate="CmbCompany" Display="None" ValidationGroup="RFV" ErrorMessage="Select Company Name"
                            SetFocusOnError="true"></asp:RequiredFieldValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="RequiredFieldValidator1">
                        </cc1:ValidatorCalloutExtender>
                    </td>
                </tr>
                <tr>
                    <td colspan="3" align="right">
                        <asp:Button ID="btnSave" runat="server" SkinID="BtnBlue" Text="Save" ValidationGroup="RFV"
                            OnClick="BtnSave_Click" />
                        <asp:Button ID="BtnCancel" runat="server" SkinID="BtnBlue" Text="Cancel" OnClick="BtnCancel_Click" />
                    </td>
                </tr>
                <tr>
                    <td colspan="3" align="left">
                        <asp:Repeater ID="Repeater1" runat="server">
                            <HeaderTemplate>
                                <table width="100%" cellpadding="2" cellspacing="1">
                                    <thead>
                                        <tr>
                                            <th style="width: 10%">
                                            </th>
                                            <th align="left">
                                                Company Name
                                            </th>
                                            <th align="left" style="width: 20%">
                                                Plan
                                            </th>
                                        </tr>
                                    </thead>
                                    <tbody>
                            </HeaderTemplate>
                            <ItemTemplate>
                            <tr>
                                <td style="width: 10%">
                                    <table>
                                        <tr>
                                            <td>
                                                <asp:ImageButton ID="imgEdit" runat="server" ImageUrl="~/Images/edit.png" ToolTip="Edit Company "
                                                    CommandArgument='<%# Eval("nId") %>' OnClick="imgEdit_Click" />
                                            </td>
                                            <td>
                                                <asp:ImageButton ID="imgDelete" runat="server" ImageUrl="~/Images/delete.png"
                                                    OnClientClick="return confirm('Are you sure you want to Delete?')" ToolTip="Delete Company"
                                                    CommandArgument='<%# Eval("nId") %>' OnClick="imgDelete_Click" />
                                                <asp:HiddenField ID="hfnId" runat="server" Value='<%# Eval("nId") %>' />
                                                <asp:HiddenField ID="hfPlanID" runat="server" Value='<%# Eval("nPlanID") %>' />
                                                <asp:HiddenField ID="hfCompID" runat="server" Value='<%# Eval("uCompID") %>' />
                                            </td>
                                        </tr>
                                    </table>
                                </td>
                                <td align="left">
                                    <asp:Label ID="lblTaxonomyFullname" runat="server" Text='<%# Eval("sCompanyName") %>'></asp:Label>
                                </td>
                                <td style="width: 20%">
                                    <asp:Label ID="lblPlanName" runat="server" Text='<%# Eval("sPlanFullName") %>'></asp:Label>
                                </td>
                            </tr>
                        </ItemTemplate>
                            <FooterTemplate>
                            </tbody> </table>
                        </FooterTemplate>
                        </asp:Repeater>
                    </td>
                </tr>
                
            </table>
        
</asp:Content>
