<%@ Page Language="C#" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>Product Registration</title>
</head>
<body>
    <div>
        <p id="msgUnregistered">This copy of the product is not registered.</p>
        <a id="lnkLogin" href="Login.aspx">Continue to login</a>
    </div>
</body>
</html>
