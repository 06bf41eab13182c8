<%@ Page Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true" CodeBehind="FrmTaxonomyPlan.aspx.cs" Inherits="Forms_FrmTaxonomyPlan" Title="" EnableEventValidation="false" Theme="skinfile" StyleSheetTheme="skinfile" %>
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
                        <asp:DropDownList ID="CmbTaxonomy" runat="server" CssClass="_comboboxList" AutoPostBack="True"
                            OnSelectedIndexChanged="CmbTaxonomy_SelectedIndexChanged" OnDataBound="CmbTaxonomy_DataBound">
                        </asp:DropDownList>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" ControlToValidate="CmbTaxonomy"
                            Display="None" ValidationGroup="RFV" ErrorMessage="Short name required" SetFocusOnError="True"></asp:RequiredFieldValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender17" runat="server" TargetControlID="RequiredFieldValidator11">
                        </cc1:ValidatorCalloutExtender>
                    </td>
                </tr>
                <tr>
                    <td>
                        Full Name
                    </td>
                    <td colspan="2">
                        <asp:TextBox ID="txtFullName" runat="server" ValidationGroup="RFV" MaxLength="75" CssClass="formfields"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator12" runat="server" ControlToValidate="txtFullName"
                            Display="None" ValidationGroup="RFV" ErrorMessage="Full Name required " SetFocusOnError="True"></asp:RequiredFieldValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender19" runat="server" TargetControlID="RequiredFieldValidator12">
                        </cc1:ValidatorCalloutExtender>
                    </td>
                </tr>
                <tr>
                    <td colspan="3" align="right">
                        <asp:Button ID="btnSave" runat="server" SkinID="BtnBlue" Text="Save" ValidationGroup="RFV" OnClick="BtnSave_Click" />
                        <asp:Button ID="BtnCancel" runat="server" SkinID="BtnBlue" Text="Cancel" OnClick="BtnCancel_Click" />
                    </td>
                </tr>
                <tr>
                    <td colspan="3">
                        <asp:Repeater ID="Repeater1" runat="server">
                            <HeaderTemplate>
                                <table width="100%">
                                    <thead>
                                        <tr>
                                            <th colspan="2">
                                            </th>
                                            <th>
                                                Full Name
                                            </th>
                                        </tr>
                                    </thead>
                                    <tbody>
                            </HeaderTemplate>
                            <ItemTemplate>
                                <tr>
                                    <td>
                                        <table>
                                            <tr>
                                                <td>
                                                    <asp:ImageButton ID="imgEdit" runat="server" ImageUrl="~/Images/edit.png" ToolTip="Edit Company "
                                                        CommandArgument='<%# Eval("nPlanID") %>' OnClick="imgEdit_Click" />
                                                </td>
                                                <td>
                                                    <asp:ImageButton ID="imgDelete" runat="server" ImageUrl="~/Images/delete.png"
                                                        OnClientClick="return confirm('Are you sure you want to Delete?')" ToolTip="Delete Company"
                                                        CommandArgument='<%# Eval("nPlanID") %>' OnClick="imgDelete_Click" />
                                                    <asp:HiddenField ID="hfPIdGrid" runat="server" Value='<%# Eval("nPlanID") %>' />
                                                </td>
                                            </tr>
                                        </table>
                                    </td>
                                    <td>
                                    </td>
                                    <td>
                                        <asp:Label ID="lblTaxonomyFullname" runat="server" Text='<%# Server.HtmlEncode(Convert.ToString(Eval("sPlanFullName"))) %>'></asp:Label>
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
