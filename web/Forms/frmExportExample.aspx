<%@ Page Language="C#" MasterPageFile="~/Forms/MasterPage.master" Title="Export (example)" %>
<%-- An example of the validation before a report and of the two exports, which no page of the
     program calls: checks the figures of the selected client and year (clsCheckValidation), then
     makes the report with clsPDFExport.CreatePDF or clsWordExport.CreateDocx and sends it. --%>
<script runat="server">
    void Export(object sender, EventArgs e)
    {
        string sArg = ((Button)sender).CommandArgument;
        string sRepType = sArg.Substring(4);
        clsCheckValidation objValidation = new clsCheckValidation();
        System.Data.DataSet dsError = objValidation.GetBLoginError(Convert.ToString(Session["CompID"]), Convert.ToString(Session["ClientId"]), Convert.ToString(Session["FinYear"]), Convert.ToString(Session["IsConsolidated"]), sRepType);
        if (objValidation.IsBLoginError(dsError))
        {
            grdError.DataSource = dsError;
            grdError.DataBind();
            return;
        }
        string sFile = sArg.StartsWith("PDF")
            ? new clsPDFExport().CreatePDF(Convert.ToString(Session["CompID"]), Convert.ToString(Session["ClientId"]), Convert.ToString(Session["FinYear"]), Convert.ToString(Session["IsConsolidated"]), sRepType)
            : new clsWordExport().CreateDocx(Convert.ToString(Session["CompID"]), Convert.ToString(Session["ClientId"]), Convert.ToString(Session["FinYear"]), Convert.ToString(Session["IsConsolidated"]), sRepType);
        if (sFile == "")
        {
            lblMessage.Text = "Select a client first.";
            return;
        }
        // The result is "<file in ~/attachments>*<name to download it as>".
        Response.Clear();
        Response.ContentType = "application/octet-stream";
        Response.AddHeader("Content-Disposition", "attachment; filename=" + sFile.Split('*')[1]);
        Response.TransmitFile(Server.MapPath("~/attachments/" + sFile.Split('*')[0]));
        Response.End();
    }
</script>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lblMessage" runat="server"></asp:Label>
    <asp:GridView ID="grdError" runat="server"></asp:GridView>
    <asp:Button ID="btnPdfBS" runat="server" Text="Balance Sheet (PDF)" CommandArgument="PDF_BS" OnClick="Export" />
    <asp:Button ID="btnPdfPL" runat="server" Text="Profit and Loss (PDF)" CommandArgument="PDF_PL" OnClick="Export" />
    <asp:Button ID="btnDocxBS" runat="server" Text="Balance Sheet (Word)" CommandArgument="DOC_BS" OnClick="Export" />
    <asp:Button ID="btnDocxPL" runat="server" Text="Profit and Loss (Word)" CommandArgument="DOC_PL" OnClick="Export" />
</asp:Content>
