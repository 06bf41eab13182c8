/*
 * Web page that checks a key typed for a system id through KDKWIN's CheckKey and shows the fields
 * it returns. Button1 splits the pipe-separated result: when its first field reads TRUE, field 1
 * goes to lblyear and fields 3 and 4 are joined into lblQuery. Button2 clears the inputs and
 * outputs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using KDKWIN;
using System.IO.Ports;


public partial class key : System.Web.UI.Page
{
    private clsVersion clsVer = new clsVersion();

    protected void Page_Load(object sender, EventArgs e)
    {
       
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        lblyear.Text = "";
        lblQuery.Text = "";
        txtsys.Text = "";
        txtkey.Text = "";
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        KDKWIN.ClsInfo kdkclueclsINFO = new KDKWIN.ClsInfoClass();
        string systemid = txtsys.Text.ToString().Trim();
        string productName = clsVersion.GetProductName();
        string key = txtkey.Text.ToString().Trim();
        try
        {
            // productName is passed by ref, so CheckKey may overwrite it.
            string strkey = kdkclueclsINFO.CheckKey(key, systemid, ref   productName);
            string[] arrkey = strkey.Split('|');
            if (arrkey[0].ToUpper() != "TRUE")
            {
                lblyear.Text = "";
                lblQuery.Text = "";
                lblyear.ToolTip = "";
            }
            else
            {
                lblyear.Text = arrkey[1].ToString();
                lblyear.ToolTip = strkey;
                // A one-character field 4 is zero-padded, e.g. fields "24" and "5" give "2405".
                if (arrkey[4].ToString().Length == 1)
                {
                    lblQuery.Text=arrkey[3].ToString()+"0"+arrkey[4].ToString();
                }
                else
                {
                    lblQuery.Text = arrkey[3].ToString() + arrkey[4].ToString();
                }
            }
        }
        catch (Exception)
        {
            // Any exception, including a TRUE result with fewer than five fields, lands here.
            lblyear.Text = "error";
            lblQuery.Text = "";

        }

    }




}
