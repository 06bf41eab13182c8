<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="txtDateReq.ascx.cs" Inherits="Controls_txtDateReq" %>
<asp:TextBox ID="TextBox1" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator ID="RqDate" runat="server" ControlToValidate="TextBox1" ErrorMessage="Please Enter Date" Display="None"></asp:RequiredFieldValidator>
<cc1:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="RqDate" />
<asp:Image ID="Image1" runat="server" AlternateText="Calendar" />
<span id="chooserSpan"></span>
