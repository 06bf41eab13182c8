using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Controls_txtDateReq : System.Web.UI.UserControl
{
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected System.Web.UI.WebControls.RequiredFieldValidator RqDate;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender1;
    protected System.Web.UI.WebControls.Image Image1;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }


    /// <summary>
    /// Forwards to the validator callout extender, so the position is stored on the extender
    /// itself.
    /// </summary>
    public AjaxControlToolkit.ValidatorCalloutPosition PopupPosition
    {
        get { return this.ValidatorCalloutExtender1.PopupPosition; }
        set { this.ValidatorCalloutExtender1.PopupPosition = value; }
    }

    public String Text { get { return this.TextBox1.Text; } set { this.TextBox1.Text = value; } }

    public Boolean Enabled { get { return this.TextBox1.Enabled; } set { this.TextBox1.Enabled = value; } }

    public DateTime SelectedDate
    {
        get
        {
            // An empty box yields DateTime.MinValue instead of throwing, so callers should read
            // MinValue as no date.
            if (this.TextBox1.Text == "")
            {
                return DateTime.MinValue;
            }
            string OriginalDate = this.TextBox1.Text;
            string[] Temp;
            string Final;
            DateTime FinalDate;
            // The text needs at least three '/'-separated parts, and only the first three are
            // rejoined, so "1/2/2010/x" becomes "1/2/2010", while "1-2-2010" gives MinValue.
            Temp = OriginalDate.Split('/');
            if (Temp.Length > 2)
            {
                Final = Temp[0] + "/" + Temp[1] + "/" + Temp[2];
                // DateTime.Parse uses the current culture and throws FormatException when the
                // parts don't form a date.
                FinalDate = System.DateTime.Parse(Final);
                return FinalDate;
            }
            else
            {
                return DateTime.MinValue;
            }
        }
        // Writes a form the getter splits into three parts, e.g. 5 March 2010 becomes
        // "05/Mar/2010".
        set { this.TextBox1.Text = value.ToString("dd/MMM/yyyy"); }
    }

    public Unit Width
    {
        get { return this.TextBox1.Width; }
        set { this.TextBox1.Width = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Uses the text box's rendered ClientID, so the script call targets this instance's box.
        this.Image1.Attributes.Add("onclick", "showChooser(this, '" + this.TextBox1.ClientID + "', 'chooserSpan', 1950, 2015, 'd/M/Y', false);");
    }
}
