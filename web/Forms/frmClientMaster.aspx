<%@ Page Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true" CodeBehind="App_Web_frmclientmaster.aspx.ba00be51.cs" Inherits="Forms_frmClientMaster" Title="Company" Theme="skinfile" StylesheetTheme="skinfile" %>
<%@ Register Src="~/Controls/txtDate.ascx" TagName="txtDate" TagPrefix="uc1" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="Label1" runat="server" Text="Company"></asp:Label>
    <asp:Label ID="lblAvailable" runat="server"></asp:Label>
    <table>
        <tr>
            <td>Taxonomy</td>
            <td>
                <asp:DropDownList ID="ddlTaxonomyList" runat="server"></asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" ControlToValidate="ddlTaxonomyList" InitialValue="0" ErrorMessage="Please Select Taxonomy" Display="None"></asp:RequiredFieldValidator>
                <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender17" runat="server" TargetControlID="RequiredFieldValidator11" />
            </td>
        </tr>
        <tr>
            <td>Client Code</td>
            <td>
                <asp:TextBox ID="txtClientCode" runat="server"></asp:TextBox>
                <asp:LinkButton ID="lnkCheckCode" runat="server" CausesValidation="false" OnClick="lnkCheckCode_Click">Check Availability</asp:LinkButton>
                <asp:RequiredFieldValidator ID="rfvClientCode" runat="server" ControlToValidate="txtClientCode" ErrorMessage="Please Enter Client Code" Display="None"></asp:RequiredFieldValidator>
                <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender" runat="server" TargetControlID="rfvClientCode" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtClientCode" ValidationExpression="^\S+$" ErrorMessage="Client Code must not contain spaces" Display="None"></asp:RegularExpressionValidator>
                <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender15" runat="server" TargetControlID="RegularExpressionValidator4" />
            </td>
        </tr>
    </table>
    <asp:UpdatePanel ID="test" runat="server">
        <ContentTemplate>
            <table>
                <tr>
                    <td>CIN</td>
                    <td>
                        <asp:TextBox ID="txtCinNummber" runat="server" MaxLength="21"></asp:TextBox>
                        <asp:LinkButton ID="LinkButton1" runat="server" CausesValidation="false" OnClick="LinkButton1_Click">Check Availability</asp:LinkButton>
                        <asp:LinkButton ID="lnkGetDetail" runat="server" CausesValidation="false" OnClick="lnkGetDetail_Click">Get Details</asp:LinkButton>
                        <asp:RequiredFieldValidator ID="rfvCinNumber" runat="server" ControlToValidate="txtCinNummber" ErrorMessage="Please Enter CIN" Display="None"></asp:RequiredFieldValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="rfvCinNumber" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtCinNummber" ValidationExpression="^[LUlu]\d{5}[A-Za-z]{2}\d{4}[A-Za-z]{3}\d{6}$" ErrorMessage="Please Enter a valid CIN" Display="None"></asp:RegularExpressionValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender13" runat="server" TargetControlID="RegularExpressionValidator2" />
                    </td>
                </tr>
                <tr>
                    <td>Company Name</td>
                    <td>
                        <asp:TextBox ID="txtClientCompanyName" runat="server"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtClientCompanyName" ErrorMessage="Please Enter Company Name" Display="None"></asp:RequiredFieldValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender2" runat="server" TargetControlID="RequiredFieldValidator1" />
                    </td>
                </tr>
                <tr>
                    <td>Address Line 1</td>
                    <td>
                        <asp:TextBox ID="txtAddress1" runat="server"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtAddress1" ErrorMessage="Please Enter Address" Display="None"></asp:RequiredFieldValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender3" runat="server" TargetControlID="RequiredFieldValidator2" />
                    </td>
                </tr>
                <tr>
                    <td>Address Line 2</td>
                    <td><asp:TextBox ID="txtAddress2" runat="server"></asp:TextBox></td>
                </tr>
            </table>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdProgress" runat="server" AssociatedUpdatePanelID="test">
        <ProgressTemplate>Please wait...</ProgressTemplate>
    </asp:UpdateProgress>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <table>
                <tr>
                    <td>Country</td>
                    <td>
                        <asp:DropDownList ID="ddlCountryList" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlCountryList_SelectedIndexChanged"></asp:DropDownList>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="ddlCountryList" InitialValue="0" ErrorMessage="Please Select Country" Display="None"></asp:RequiredFieldValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender4" runat="server" TargetControlID="RequiredFieldValidator3" />
                    </td>
                </tr>
                <tr>
                    <td>State</td>
                    <td>
                        <asp:DropDownList ID="ddlState" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlState_SelectedIndexChanged"></asp:DropDownList>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="ddlState" InitialValue="0" ErrorMessage="Please Select State" Display="None"></asp:RequiredFieldValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender5" runat="server" TargetControlID="RequiredFieldValidator4" />
                    </td>
                </tr>
                <tr>
                    <td>District</td>
                    <td>
                        <asp:DropDownList ID="ddlDistrict" runat="server"></asp:DropDownList>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" ControlToValidate="ddlDistrict" InitialValue="0" ErrorMessage="Please Select District" Display="None"></asp:RequiredFieldValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender16" runat="server" TargetControlID="RequiredFieldValidator10" />
                    </td>
                </tr>
                <tr>
                    <td>City</td>
                    <td>
                        <asp:TextBox ID="txtCity" runat="server"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtCity" ErrorMessage="Please Enter City" Display="None"></asp:RequiredFieldValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender6" runat="server" TargetControlID="RequiredFieldValidator5" />
                    </td>
                </tr>
                <tr>
                    <td>PIN Code</td>
                    <td>
                        <asp:TextBox ID="txtPinCode" runat="server" MaxLength="6"></asp:TextBox>
                        <cc1:FilteredTextBoxExtender ID="FilteredTextBox1" runat="server" TargetControlID="txtPinCode" ValidChars="0123456789" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txtPinCode" ErrorMessage="Please Enter PIN Code" Display="None"></asp:RequiredFieldValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender7" runat="server" TargetControlID="RequiredFieldValidator7" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtPinCode" ValidationExpression="^\d{6}$" ErrorMessage="PIN Code must have 6 digits" Display="None"></asp:RegularExpressionValidator>
                        <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender8" runat="server" TargetControlID="RegularExpressionValidator1" />
                    </td>
                </tr>
            </table>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1">
        <ProgressTemplate>Please wait...</ProgressTemplate>
    </asp:UpdateProgress>
    <table>
        <tr>
            <td>E-mail</td>
            <td>
                <asp:TextBox ID="txtEmailId" runat="server"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtEmailId" ErrorMessage="Please Enter E-mail" Display="None"></asp:RequiredFieldValidator>
                <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender9" runat="server" TargetControlID="RequiredFieldValidator6" />
                <asp:RegularExpressionValidator ID="regexpName" runat="server" ControlToValidate="txtEmailId" ValidationExpression="^[^@\s]+@[^@\s]+\.[^@\s]+$" ErrorMessage="Please Enter a valid E-mail" Display="None"></asp:RegularExpressionValidator>
                <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender10" runat="server" TargetControlID="regexpName" />
            </td>
        </tr>
        <tr>
            <td>PAN</td>
            <td>
                <asp:TextBox ID="txtAccountNumber" runat="server" MaxLength="10"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="txtAccountNumber" ErrorMessage="Please Enter PAN" Display="None"></asp:RequiredFieldValidator>
                <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender11" runat="server" TargetControlID="RequiredFieldValidator8" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtAccountNumber" ValidationExpression="^[A-Za-z]{5}\d{4}[A-Za-z]$" ErrorMessage="Please Enter a valid PAN" Display="None"></asp:RegularExpressionValidator>
                <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender14" runat="server" TargetControlID="RegularExpressionValidator3" />
            </td>
        </tr>
        <tr>
            <td>Type of Company</td>
            <td>
                <asp:DropDownList ID="ddlTypeofCompany" runat="server"></asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator12" runat="server" ControlToValidate="ddlTypeofCompany" InitialValue="0" ErrorMessage="Please Select Type of Company" Display="None"></asp:RequiredFieldValidator>
                <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender18" runat="server" TargetControlID="RequiredFieldValidator12" />
            </td>
        </tr>
        <tr>
            <td>Share Capital</td>
            <td>
                <asp:DropDownList ID="ddlHavingShareCapital" runat="server"></asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator13" runat="server" ControlToValidate="ddlHavingShareCapital" InitialValue="0" ErrorMessage="Please Select Share Capital" Display="None"></asp:RequiredFieldValidator>
                <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender19" runat="server" TargetControlID="RequiredFieldValidator13" />
            </td>
        </tr>
        <tr>
            <td>Class of Company</td>
            <td>
                <asp:RadioButtonList ID="rbClassofCompany" runat="server" RepeatDirection="Horizontal"></asp:RadioButtonList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator14" runat="server" ControlToValidate="rbClassofCompany" ErrorMessage="Please Select Class of Company" Display="None"></asp:RequiredFieldValidator>
                <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender20" runat="server" TargetControlID="RequiredFieldValidator14" />
            </td>
        </tr>
        <tr>
            <td>Date of Incorporation</td>
            <td><uc1:txtDate ID="DateofIncorporation" runat="server" /></td>
        </tr>
        <tr>
            <td>Company Type</td>
            <td>
                <asp:DropDownList ID="ddlCompanyType" runat="server"></asp:DropDownList>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="ddlCompanyType" InitialValue="0" ErrorMessage="Please Select Company Type" Display="None"></asp:RequiredFieldValidator>
                <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender12" runat="server" TargetControlID="RequiredFieldValidator9" />
            </td>
        </tr>
    </table>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:Button ID="btnSave" runat="server" Text="Save" SkinID="BtnBlue" OnClick="btnSave_Click" />
            <asp:Button ID="btnReset" runat="server" Text="Reset" SkinID="BtnBlue" CausesValidation="false" OnClick="btnReset_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" SkinID="BtnBlue" CausesValidation="false" OnClientClick="location.href='frmSelectClientMaster.aspx'; return false;" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress2" runat="server" AssociatedUpdatePanelID="UpdatePanel2">
        <ProgressTemplate>Please wait...</ProgressTemplate>
    </asp:UpdateProgress>
    <asp:UpdatePanel ID="up1" runat="server">
        <ContentTemplate>
            <asp:HiddenField ID="hfId" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
