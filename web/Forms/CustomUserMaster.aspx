<%@ Page Language="C#" MasterPageFile="~/Forms/MasterPage.master" AutoEventWireup="true" CodeBehind="CustomUserMaster.aspx.cs" Inherits="Forms_CustomUserMaster" Title="Custom Report Settings" Theme="skinfile" StylesheetTheme="skinfile" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:GridView ID="grdeXbace" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:TemplateField HeaderText="Form">
                <ItemTemplate>
                    <asp:Label ID="lblFormId" runat="server" Text='<%# Eval("FormId") %>'></asp:Label>
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Name">
                <ItemTemplate>
                    <asp:Label ID="lblFormName" runat="server" Text='<%# Eval("FormName") %>'></asp:Label>
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Status">
                <ItemTemplate>
                    <asp:DropDownList ID="ddlStatus" runat="server" SelectedValue='<%# Eval("Status") %>'>
                        <asp:ListItem Value="1" Text="Show"></asp:ListItem>
                        <asp:ListItem Value="0" Text="Hide"></asp:ListItem>
                    </asp:DropDownList>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:Button ID="btnApply" runat="server" Text="Apply" OnClick="btnApply_Click" />
    <asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
</asp:Content>
