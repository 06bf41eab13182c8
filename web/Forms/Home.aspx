<%@ Page Language="C#" MasterPageFile="~/Forms/MasterPage.master" Title="Home" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div id="home">Welcome. Choose a page from the menu or from your favourites.</div>
</asp:Content>
