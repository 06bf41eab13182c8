/*
 * Combines a text box and an image into a date-entry control. Clicking the image opens a
 * client-side chooser that fills the box. The properties read and write the box's text, enabled
 * state and width, and parse its text into a date.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class Controls_txtDate : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The chooser is bound to the box's client ID, so the picked date is written into the
        // rendered input.
        Image1.Attributes.Add("onclick", "showChooser(this, '" + TextBox1.ClientID + "', 'chooserSpan', 1950, 2015, 'd/M/Y', false);");
    }

    public string Text
    {
        get { return TextBox1.Text; }
        set { TextBox1.Text = value; }
    }

    public bool Enabled
    {
        get { return TextBox1.Enabled; }
        set { TextBox1.Enabled = value; }
    }

    public DateTime SelectedDate
    {
        get
        {
            if (TextBox1.Text == "")
                return DateTime.MinValue;
            string strdt = TextBox1.Text;
            string[] strArr = strdt.Split('/');
            // Empty text, or text with fewer than three slash-separated parts, yields MinValue
            // rather than throwing. Any parts after the third are dropped before parsing.
            if (strArr.Length > 2)
            {
                strdt = strArr[0] + "/" + strArr[1] + "/" + strArr[2];
                DateTime dt = DateTime.Parse(strdt);
                return dt;
            }
            return DateTime.MinValue;
        }
        set
        {
            // The month is written as an abbreviation, e.g. 05/Mar/2010, which splits into the
            // three parts the getter needs.
            TextBox1.Text = value.ToString("dd/MMM/yyyy");
        }
    }

    public Unit Width
    {
        get { return TextBox1.Width; }
        set { TextBox1.Width = value; }
    }
}
