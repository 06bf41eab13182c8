<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EVROTECWelcome.aspx.cs" Inherits="EVROTECWelcome" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Welcome</title>
</head>
<body>
    <form id="form1" runat="server">
    <div>
        <h2>Welcome</h2>
        <a id="lnkLogin" href="Login.aspx">Continue to login</a>
    </div>
    </form>
</body>
</html>
