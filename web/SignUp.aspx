<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="signup.aspx.cs" Inherits="frmSign_Up" Title="Sign Up" %>
<%@ Register Assembly="MSCaptcha" Namespace="MSCaptcha" TagPrefix="cc2" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Sign Up</title>
    <script type="text/javascript">
        function Reset() { document.getElementById('txtVerify').value = ''; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <cc1:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" />
    <table id="tbStep" runat="server"><tr><td>Company, address, administrator</td></tr></table>
    <asp:Label ID="lblMessage" runat="server" ForeColor="Red"></asp:Label>
    <table>
        <tr><td>Company Name</td><td><asp:TextBox ID="txtCompanyName" runat="server"></asp:TextBox></td></tr>
        <tr><td>Company ID</td><td><asp:TextBox ID="txtCompanyId" runat="server"></asp:TextBox>
            <asp:LinkButton ID="lbkbtnCheckComanyId" runat="server" CausesValidation="false" OnClick="lbkbtnCheckComanyId_Click">Check Availability</asp:LinkButton></td></tr>
        <tr id="trCheck" runat="server" visible="false"><td></td><td><asp:Label ID="lblAvailable" runat="server"></asp:Label></td></tr>
        <tr><td>Office No</td><td><asp:TextBox ID="txtOfficeNo" runat="server"></asp:TextBox></td></tr>
        <tr><td>Building Name</td><td><asp:TextBox ID="txtBuildingName" runat="server"></asp:TextBox></td></tr>
        <tr><td>Building No</td><td><asp:TextBox ID="txtBuildingNo" runat="server"></asp:TextBox></td></tr>
        <tr><td>Area</td><td><asp:TextBox ID="txtArea" runat="server"></asp:TextBox></td></tr>
        <tr><td>Country</td><td><asp:DropDownList ID="ddlCountry" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCountry_SelectedIndexChanged"></asp:DropDownList></td></tr>
        <tr><td>State</td><td><asp:DropDownList ID="ddlState" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlState_SelectedIndexChanged"></asp:DropDownList></td></tr>
        <tr><td>City</td><td><asp:DropDownList ID="ddlCity" runat="server"></asp:DropDownList></td></tr>
        <tr><td>PIN</td><td><asp:TextBox ID="txtPin" runat="server"></asp:TextBox>
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtPin" Display="None" ErrorMessage="Enter a valid PIN" Enabled="false"></asp:RegularExpressionValidator>
            <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender20" runat="server" TargetControlID="RegularExpressionValidator2" Enabled="false"></cc1:ValidatorCalloutExtender></td></tr>
        <tr><td>First Name</td><td><asp:TextBox ID="txtFirstName" runat="server"></asp:TextBox></td></tr>
        <tr><td>Last Name</td><td><asp:TextBox ID="txtLastName" runat="server"></asp:TextBox></td></tr>
        <tr><td>User Name</td><td><asp:TextBox ID="txtUserName" runat="server"></asp:TextBox></td></tr>
        <tr><td>Password</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password"></asp:TextBox></td></tr>
        <tr><td>Secret Question</td><td><asp:DropDownList ID="ddlSecreatQuestion" runat="server"></asp:DropDownList></td></tr>
        <tr><td>Answer</td><td><asp:TextBox ID="txtAnswer" runat="server"></asp:TextBox></td></tr>
        <tr><td>Phone</td><td><asp:TextBox ID="txtPhone" runat="server"></asp:TextBox></td></tr>
        <tr><td>Mobile</td><td><asp:TextBox ID="txtMobile" runat="server"></asp:TextBox></td></tr>
        <tr><td>Email</td><td><asp:TextBox ID="txtEmail" runat="server"></asp:TextBox></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkTermsConditions" runat="server" Text="I accept the terms and conditions" /></td></tr>
        <tr><td>Word Verification</td><td><cc2:CaptchaControl ID="ccJoin" runat="server" />
            <asp:ImageButton ID="lnlbtnCaptch" runat="server" AlternateText="Refresh" ImageUrl="~/images/OpenClose.gif" CausesValidation="false" OnClick="lnlbtnCaptch_Click" />
            <asp:TextBox ID="txtVerify" runat="server"></asp:TextBox></td></tr>
        <tr><td></td><td><asp:Button ID="btnsave" runat="server" Text="Sign Up" OnClick="btnsave_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="false" OnClick="btnCancel_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
