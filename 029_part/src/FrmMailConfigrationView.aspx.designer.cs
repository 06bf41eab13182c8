using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class Forms_FrmMailConfigrationView
{
  protected Label Label1;

  protected Label ltMessage;

  protected HtmlTable tblMessage;

  protected Button btnAddUser;

  protected Repeater rptOscarNominees;
}
