<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="login.aspx.cs" Inherits="Login" EnableEventValidation="false" Theme="skinfile" StylesheetTheme="skinfile" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Login</title>
    <script type="text/javascript">
        var sep = '\u251C';
        function CallServer(arg) {
            <%= Page.ClientScript.GetCallbackEventReference(this, "arg", "showResult", "null") %>;
        }
        function Login() {
            if (typeof (Page_ClientValidate) == 'function' && !Page_ClientValidate()) return false;
            CallServer('login' + sep + document.getElementById('<%= txtLoginId.ClientID %>').value + sep + document.getElementById('<%= txtPassword.ClientID %>').value);
            return false;
        }
        function showResult(result) {
            var message = document.getElementById('<%= lblMessage.ClientID %>');
            if (result == 'true') {
                window.location = 'Forms/Home.aspx';
            } else if (result == 'already') {
                if (confirm('This user is already logged in. Log out the other session and log in here?')) {
                    CallServer('already' + sep + document.getElementById('<%= txtLoginId.ClientID %>').value + sep + document.getElementById('<%= txtPassword.ClientID %>').value);
                }
            } else {
                message.innerHTML = 'Invalid login id or password.';
            }
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <div>
        <asp:Image ID="compType" runat="server" />
        <table>
            <tr>
                <td>Login Id</td>
                <td>
                    <asp:TextBox ID="txtLoginId" runat="server" SkinID="SmallTextBox"></asp:TextBox>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtLoginId" ErrorMessage="Please Enter Login Id" Display="None"></asp:RequiredFieldValidator>
                    <cc1:ValidatorCalloutExtender ID="vce" runat="server" TargetControlID="RequiredFieldValidator2" />
                </td>
            </tr>
            <tr>
                <td>Password</td>
                <td>
                    <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" SkinID="SmallTextBox"></asp:TextBox>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtPassword" ErrorMessage="Please Enter Password" Display="None"></asp:RequiredFieldValidator>
                    <cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender2" runat="server" TargetControlID="RequiredFieldValidator3" />
                </td>
            </tr>
            <tr>
                <td></td>
                <td>
                    <asp:Button ID="btnSubmit" runat="server" Text="Login" SkinID="BtnBlue" OnClientClick="return Login();" />
                    <asp:HiddenField ID="hfvalue" runat="server" />
                </td>
            </tr>
        </table>
        <asp:Label ID="lblMessage" runat="server"></asp:Label>
        <asp:HyperLink ID="Registration" runat="server" NavigateUrl="~/Registration.aspx"></asp:HyperLink>
    </div>
    </form>
</body>
</html>
