<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="txtDate.ascx.cs" Inherits="Controls_txtDate" %>
<asp:TextBox ID="TextBox1" runat="server"></asp:TextBox>
<asp:Image ID="Image1" runat="server" AlternateText="Calendar" />
<span id="chooserSpan"></span>
