public partial class Forms_FrmImportDirectorOtherYear
{
    protected System.Web.UI.WebControls.DropDownList ddlSourceYear;
    protected System.Web.UI.WebControls.DropDownList ddlDestinationYear;
    protected System.Web.UI.WebControls.ListBox lstDirectors;
    protected System.Web.UI.WebControls.Button btnImport;
}
