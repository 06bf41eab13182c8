<%@ Control Language="C#" AutoEventWireup="true" Inherits="CONTROLS_GALNELIOText" %>
<asp:TextBox ID="GALNELIOText" runat="server"></asp:TextBox>
<cc1:FilteredTextBoxExtender ID="flt" runat="server" TargetControlID="GALNELIOText"></cc1:FilteredTextBoxExtender>
<asp:RequiredFieldValidator ID="ReqValue" runat="server" ControlToValidate="GALNELIOText" Display="None" ErrorMessage="Required" Enabled="false"></asp:RequiredFieldValidator>
<cc1:ValidatorCalloutExtender ID="Validatorcalloutextender1" runat="server" TargetControlID="ReqValue" Enabled="false"></cc1:ValidatorCalloutExtender>
<asp:Image ID="Image1" runat="server" AlternateText="Calendar" Visible="false" />
<asp:Image ID="imgFootnote" runat="server" AlternateText="Footnote" Visible="false" />
<span id="chooserSpan"></span>
