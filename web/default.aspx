<%@ Page Language="C#" AutoEventWireup="true" Inherits="_Default" EnableEventValidation="false" Theme="skinfile" StylesheetTheme="skinfile" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Login</title>
    <script type="text/javascript">
        var sep = '\u251C';
        function CallServer(arg) {
            <%= Page.ClientScript.GetCallbackEventReference(this, "arg", "showResult", "null") %>;
        }
        function Credentials(step) {
            return step + sep + document.getElementById('<%= txtCompanyId.ClientID %>').value + sep +
                document.getElementById('<%= txtLoginId.ClientID %>').value + sep +
                document.getElementById('<%= txtPassword.ClientID %>').value;
        }
        function Login() {
            if (typeof (Page_ClientValidate) == 'function' && !Page_ClientValidate()) return false;
            CallServer(Credentials('login'));
            return false;
        }
        function showResult(result) {
            if (result == 'true') {
                window.location = 'Forms/Home.aspx';
            } else if (result == 'already') {
                if (confirm('This user is already logged in. Log out the other session and log in here?')) {
                    CallServer(Credentials('already'));
                }
            } else {
                var message = document.getElementById('<%= lblMessage.ClientID %>');
                message.innerHTML = 'Invalid company code, login id or password.';
            }
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <table>
        <tr id="trCompany" runat="server">
            <td>Company Code</td>
            <td>
                <asp:TextBox ID="txtCompanyId" runat="server"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCompanyId" ErrorMessage="Please Enter Company Code" Display="None"></asp:RequiredFieldValidator>
                <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender" runat="server" TargetControlID="RequiredFieldValidator1" />
            </td>
        </tr>
        <tr id="tr1" runat="server">
            <td colspan="2"></td>
        </tr>
        <tr>
            <td>Login Id</td>
            <td>
                <asp:TextBox ID="txtLoginId" runat="server"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtLoginId" ErrorMessage="Please Enter Login Id" Display="None"></asp:RequiredFieldValidator>
                <cc1:ValidatorCalloutExtender ID="vce" runat="server" TargetControlID="RequiredFieldValidator2" />
            </td>
        </tr>
        <tr>
            <td>Password</td>
            <td>
                <asp:TextBox ID="txtPassword" runat="server" TextMode="Password"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtPassword" ErrorMessage="Please Enter Password" Display="None"></asp:RequiredFieldValidator>
                <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender2" runat="server" TargetControlID="RequiredFieldValidator3" />
            </td>
        </tr>
        <tr>
            <td><asp:CheckBox ID="chkBxSign" runat="server" Text="Remember me" /></td>
            <td>
                <asp:Button ID="btnSubmit" runat="server" Text="Login" SkinID="BtnBlue" OnClientClick="return Login();" />
                <asp:HiddenField ID="hfvalue" runat="server" />
            </td>
        </tr>
        <tr>
            <td><asp:LinkButton ID="lnkbtnForgetPass" runat="server" CausesValidation="false" OnClick="lnkbtnForgetPass_Click">Forgot Password</asp:LinkButton></td>
            <td><asp:LinkButton ID="btnSignUp" runat="server" CausesValidation="false" OnClick="btnSignUp_Click">Sign Up</asp:LinkButton></td>
        </tr>
    </table>
    <asp:Label ID="lblMessage" runat="server"></asp:Label>
    </form>
</body>
</html>
