<%@ Page Title="" Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true" CodeBehind="FrmTaxonomyMaster.aspx.cs" Inherits="Forms_FrmTaxonomyMaster" StylesheetTheme="skinfile" EnableEventValidation="false" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    
           
            <table width="100%" border="0" bgcolor="#f5f5f5" class="formTable">
                            
                <tr>
                    <td colspan="3" align="left">
                        <asp:Label ID="Label1" runat="server" Text="Taxonomay Creation "></asp:Label>
                    </td>
                </tr>
                <tr>
                    <td colspan="3" align="left" class="heading">
                        <asp:Label ID="lblAvailable" runat="server" Text="" ForeColor="Red"></asp:Label>
                        </td>
                    <tr>
                    <td style="width: 25%">
                        ShortName :
                    </td>
                    <td colspan="2" style="width: 75%">
                        <asp:TextBox runat="server" ID="txtShortName" ValidationGroup="RFV" MaxLength="75"
                            CssClass="formfields"></asp:TextBox>
                        <asp:RequiredFieldValidator runat="server" ID="RequiredFieldValidator11" ControlToValidate="txtShortName"
                            Display="None" ValidationGroup="RFV" ErrorMessage="Short name required" SetFocusOnError="true"></asp:RequiredFieldValidator>
                        <cc1:ValidatorCalloutExtender runat="server" ID="ValidatorCalloutExtender17" TargetControlID="RequiredFieldValidator11">
                        </cc1:ValidatorCalloutExtender>
                    </td>
                </tr>
                <tr>
                    <td>
                        Full Name :
                    </td>
                    <td colspan="2">
                        <asp:TextBox runat="server" ID="txtFullName" ValidationGroup="RFV" MaxLength="75"
                            CssClass="formfields"></asp:TextBox>
                        <asp:RequiredFieldValidator runat="server" ID="RequiredFieldValidator12" ControlToValidate="txtFullName"
                            Display="None" ValidationGroup="RFV" ErrorMessage="Full Name required " SetFocusOnError="true"></asp:RequiredFieldValidator>
                        <cc1:ValidatorCalloutExtender runat="server" ID="ValidatorCalloutExtender19" TargetControlID="RequiredFieldValidator12">
                        </cc1:ValidatorCalloutExtender>
                    </td>
                </tr>
                <tr>
                    <td colspan="3" align="right">
                        <asp:Button SkinID="BtnBlue" runat="server" ID="btnSave" Text="Save" OnClick="BtnSave_Click" ValidationGroup="RFV" />
                        <asp:Button SkinID="BtnBlue" runat="server" ID="BtnCancel" Text="Cancel" OnClick="BtnCancel_Click" />
                    </td>
                </tr>
                <tr>
                    <td colspan="3" align="center" bgcolor="#f5f5f5">
                        <asp:Repeater ID="Repeater1" runat="server">
                            <HeaderTemplate>
                                    <table width="100%" class="gridview" >
                                <tbody>
                            </HeaderTemplate>

                        <ItemTemplate>

                        <tr style="background-color:#CCFFCC">
                                <td style="width: 50%">
                                    <asp:ImageButton ID="imgEdit" runat="server" ImageUrl="~/Images/edit.png" OnClick="imgEdit_Click"
                                                        ToolTip="Edit Company " CommandArgument='<%# Eval("nTaxonomyID") %>' />
                                </td>
                                <td>
                                    <asp:ImageButton ID="imgDelete" runat="server" ImageUrl="~/Images/delete.png" OnClick="imgDelete_Click"
                                                        ToolTip="Delete Company" OnClientClick="return confirm('Are you sure you want to Delete?')" CommandArgument='<%# Eval("nTaxonomyID") %>' />
                                    <asp:HiddenField ID="hfPIdGrid" runat="server" Value='<%# Eval("nTaxonomyID") %>' />
                                    
                                </td>
                                <td style="width: 50%">
                                    <asp:Label ID="lblTaxonomyShortname" runat="server" Text='<%# HttpUtility.HtmlEncode(Convert.ToString(Eval("sTaxonomyShortName"))) %>'></asp:Label>
                                </td>
                                <td style="width: 50%">
                                    <asp:Label ID="lblTaxonomyFullname" runat="server" Text='<%# HttpUtility.HtmlEncode(Convert.ToString(Eval("sTaxonomyFullName"))) %>'></asp:Label>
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
