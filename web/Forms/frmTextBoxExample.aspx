<%@ Page Language="C#" MasterPageFile="~/Forms/MasterPage.master" Title="Text boxes (example)" %>
<%-- An example of the two input controls that no page of the program uses: GALNELIOText as a
     Data, a Float and a Date box, and txtDateReq, a date that must be filled in. --%>
<%@ Register Src="~/CONTROLS/GALNELIOText.ascx" TagName="GALNELIOText" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/txtDateReq.ascx" TagName="txtDateReq" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    Data <uc1:GALNELIOText ID="txtData" runat="server" Type="Data" /><br />
    Float <uc1:GALNELIOText ID="txtFloat" runat="server" Type="Float" Text="12.50000" /><br />
    Date <uc1:GALNELIOText ID="txtDate" runat="server" Type="Date" /><br />
    Required date <uc1:txtDateReq ID="txtDateReq" runat="server" />
    (read: <%= txtDateReq.SelectedDate.ToString("yyyy-MM-dd") %>)<br />
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" />
</asp:Content>
