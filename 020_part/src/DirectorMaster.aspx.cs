/*
 * Lists the directors of the client chosen in the session for its financial year, and offers
 * routes to add, edit, delete and import them. Each action ends by redirecting back to this page
 * with an Action query value, which Page_Load turns into a status message on the next first load.
 * The prefill button reads the client's CIN from the database and fetches the registry's signatory
 * page through GetDirectorDetailsOnline. That method uses getCellElement to flatten each table row
 * into a "DIN|First@Middle@Last|Date|Designation" record, joining records with '^'. Records whose
 * designation contains "Director" and whose DIN is not yet stored for the year are then inserted.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net;
using System.IO;

public partial class Forms_DirectorMaster : System.Web.UI.Page
{
    /// <summary>
    /// The business layer lists, deletes and checks directors, while the data context below is used
    /// only for the prefill inserts.
    /// </summary>
    private BLLDirectorMaster BllDirector = new BLLDirectorMaster();
    private DbLayer.DataClasses1DataContext DCDC = new DbLayer.DataClasses1DataContext();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without a company the whole parent frame goes back to the start page, so the page never
        // renders inside a frame with no session.
        if (Session["CompID"] == null)
        {
            Response.Write("<script>window.open('../default.aspx?_action=_session_false','_parent');</script>");
            return;
        }
        if (Session["ClientId"] == null)
        {
            Response.Redirect("frmSelectClientMaster.aspx");
            return;
        }

        // On a first load, the Action value set by the redirects in this class picks which status
        // message is shown; postbacks skip it.
        if (!IsPostBack)
        {
            if (Request.QueryString["Action"] == "Insert")
            {
                tblMessage.Visible = true;
                ltMessage.Text = "Director created successfully !";
            }

            if (Request.QueryString["Action"] == "Edit")
            {
                tblMessage.Visible = true;
                ltMessage.Text = "Director's info updated successfully !";
            }

            if (Request.QueryString["Action"] == "Delete")
            {
                tblMessage.Visible = true;
                ltMessage.Text = "Director deleted successfully !";
            }

            if (Request.QueryString["Action"] == "Reference")
            {
                tblMessage.Visible = true;
                ltMessage.Text = "Record you are trying to delete is already in use or referenced somewhere else! So cannot be deleted !";
            }

            if (Request.QueryString["Action"] == "NoDirector")
            {
                tblMessage.Visible = true;
                ltMessage.Text = "Director(s) doesnot exist(s) for Import !";
            }

            if (Request.QueryString["Action"] == "Complete")
            {
                tblMessage.Visible = true;
                ltMessage.Text = "Process complete ! Please enter other mandatory details.";
            }

            if (Request.QueryString["Action"] == "Import")
            {
                tblMessage.Visible = true;
                ltMessage.Text = "Director's Import successfully !";
            }

            BindGrid();
            if (clsVersion.IsSAAS())
            {
                btnROC.Visible = false;
            }
            else
            {
                btnROC.Visible = true;
            }

            // The import from another year is offered for every financial year except "2010-2011".
            if (Session["Finyear"].ToString() != "2010-2011")
            {
                btnImportOtherYear.Visible = true;
            }
        }
    }

    protected void BindGrid()
    {
        // The grid shows only rows for the session's client and financial year, so both session
        // values must be present.
        rptOscarNominees.DataSource = BllDirector.FillDirectorMaster(Convert.ToInt32(HttpContext.Current.Session["ClientId"].ToString())
            , Session["FinYear"].ToString());
        rptOscarNominees.DataBind();
    }

    protected void imgEdit_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("DirectorMasterDetail.aspx?Id=" + ((ImageButton)sender).CommandArgument.ToString() + "&Action=Edit");
    }

    /// <summary>
    /// Response.Redirect with true ends the request by throwing ThreadAbortException, and this
    /// catch would see that exception too. Matching its message keeps a successful delete from
    /// being reported as failed. Any other exception from the delete is shown as the record being
    /// in use.
    /// </summary>
    protected void imgDelete_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            BllDirector.DeleteDirector(Convert.ToInt32(((ImageButton)sender).CommandArgument));
            BindGrid();
            Response.Redirect("DirectorMaster.aspx?Action=Delete",true);
        }
        catch (Exception ex)
        {
            string exMessage = ex.Message;
            if (exMessage != "Thread was being aborted.")
            {
                Response.Redirect("DirectorMaster.aspx?Action=Reference");
            }
        }
    }

    protected void btnAddNew_Click1(object sender, EventArgs e)
    {
        Response.Redirect("~/Forms/DirectorMasterDetail.aspx?Action=Insert");
    }

    protected void btnImportOtherYear_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Forms/FrmImportDirectorOtherYear.aspx", true);
    }
    

    protected void btnImport_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Forms/FrmImportDirectorInterClient.aspx",true);
    }

    /// <summary>
    /// Returns the directors found online for a CIN as '^'-separated records, or "|@@||" (one
    /// record with an empty DIN, name, date and designation) on any exception. btnPrefill treats
    /// that value as "no directors".
    /// </summary>
    public string GetDirectorDetailsOnline(string CIN)
    {
        try 
	    {	 
            string URLLogin = System.Configuration.ConfigurationManager.AppSettings["RegistryUrl"] + "DCAPortalWeb/dca/MyMCALogin.do?method=setDefaultProperty&mode=39";
            string URL = System.Configuration.ConfigurationManager.AppSettings["RegistryUrl"] + "DCAPortalWeb/dca/AuthorizedSignDtls.do?method=getdtls&companyCIN=" + CIN;
            DataTable dt = new DataTable();

            // The two requests share one cookie container, so cookies set by the login page are
            // sent with the details request.
            CookieContainer cookies = new CookieContainer();
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URLLogin);
            request.CookieContainer = cookies;
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            StreamReader sr = new StreamReader(response.GetResponseStream());
            string html = sr.ReadToEnd();
            // Closing each response frees its connection: only two to one host are opened at a time.
            response.Close();

            request = (HttpWebRequest)WebRequest.Create(URL);
            request.CookieContainer = cookies;
            response = (HttpWebResponse)request.GetResponse();
            sr = new StreamReader(response.GetResponseStream());
            html = sr.ReadToEnd();
            response.Close();

            // The page is cut at the start of the table with class "main-forms", and the piece
            // after that marker is given its opening text back.
            string[] htmlGrid = html.ToString().Split(new string[] { "<table class=\"main-forms" }, StringSplitOptions.None);

            string htmldata = "";
            string RS = "";
            if (htmlGrid.Length > 0)
            {
                htmldata = "<table class=\"main-forms" + htmlGrid[1].ToString();
                string[] Rows = htmldata.Split(new string[] { "</tr>" }, StringSplitOptions.None);
                // The rows come from splitting on "</tr>". Starting at 1 skips the first chunk,
                // and stopping before the last skips the text after the final "</tr>".
                for (long i = 1; i < Rows.Length - 1; i++)
                {
                    string I_DIN = getCellElement(Rows, i, 1);
                    
                    string I_Name = getCellElement(Rows, i, 2);
                    // Names are split on spaces and rebuilt as three '@'-separated parts. "A B C
                    // D" gives "A@B C@D", with every inner word joined as the middle part. "A B C"
                    // gives "A@B@C", "A B" gives "A@@B", and "A" gives "A@@".
                    string[] Names = I_Name.Split(' ');
                    if(Names.Length > 3)
                    {
                        string I_FirstName = "";
                            for (int j = 1; j < Names.Length-1; j++)
                            {
                                I_FirstName = I_FirstName + Names[j].ToString() + " ";
                            }

                        I_Name = Names[0].ToString() + "@" + I_FirstName.Trim() + "@" + Names[Names.Length-1].ToString();
                    }
                    else if(Names.Length==3)
                    {
                       I_Name = Names[0].ToString() + "@" + Names[1].ToString() + "@" + Names[2].ToString();
                    }
                    else if (Names.Length == 2)
                    {
                        I_Name = Names[0].ToString() + "@" + "@" + Names[1].ToString();
                    }
                    else
                    {
                        I_Name = Names[0].ToString() + "@" + "@" + "";
                    }
                    string I_Date = getCellElement(Rows, i, 3);
                    string I_Designation = getCellElement(Rows, i, 4);

                    // Records are joined with '^', and fields within a record with '|'.
                    if (RS != "")
                    {
                        RS += "^";
                    }
                    RS = RS + I_DIN + "|" + I_Name + "|" + I_Date + "|" + I_Designation;
                }
                return RS;
            }
            else
            {
                return "|@@||";
            }
        }
        catch(Exception)
        {
            return "|@@||";
        }
    }

    /// <summary>
    /// Splitting the row on "&lt;td" leaves any text before the first cell at index 0, so colno
    /// counts cells from 1.
    /// </summary>
    private string getCellElement(string[] Row, long rowno, long colno)
    {
        string CeCi;
        CeCi = "";
        string[] Cell = Row[rowno].Split(new string[] { "<td" }, StringSplitOptions.None);
        // A row without the cell colno yields an empty string instead of indexing past the
        // array.
        if (Cell.Length > colno)
        {
            // For example, " class=x>Text</td>" becomes "<td class=x>Text</td>". The block below
            // removes the first tag up to '>', leaving "Text</td>", and the cut at the next '<'
            // leaves "Text".
            CeCi = "<td" + Cell[colno].ToString();
            CeCi = CeCi.Replace("\n", "");
            CeCi = CeCi.Replace("\t", "");
            CeCi = CeCi.Replace("\r", "");
            CeCi = CeCi.Replace("&nbsp;:&nbsp;", "");
            int pos1 = CeCi.IndexOf("<");
            int pos2 = CeCi.IndexOf(">");
            if (pos2 > 0 && pos2 > pos1)
            {
                pos2 = pos2 + 1;
                String strFinal = "";
                // Text before the first '<' is kept only when that '<' is not at position 0.
                if (pos1 > 0)
                {
                    strFinal = CeCi.Substring(0, pos1);
                }
                if (pos2 > pos1)
                {
                    strFinal = strFinal + CeCi.Substring(pos2, CeCi.Length - pos2);
                }
                CeCi = strFinal;
                pos2 = CeCi.ToString().IndexOf(">");
            }

            pos2 = CeCi.ToString().IndexOf("<");
            // Anything from the next tag onward is dropped, so only the cell's leading text is
            // returned.
            if (pos2 > 0)
            {
                CeCi = CeCi.Substring(0, pos2);
            }
        }
        return (CeCi.Trim()); ;
    }

    protected void btnPrefill_Click(object sender, EventArgs e)
    {
        clsDBOperation ClsDB = new clsDBOperation();
        DataSet ds;
        string CIN;
        string[] DinArr;
        int DinArrsInt;
        string[] DinFields;
        string DIN;
        string DirectorFirstName, DirectorMiddleName, DirectorLastName;
        string DirectorDesig;
        string I_Name;
        DbLayer.tblDirectorMaster DM;
        string Cqry;
        // The left join keeps the client row even without a matching row in the second table. Only
        // the client's sCIN is read from the result.
        Cqry = "select * from dbo.vwclientmaster CM LEFT join dbo.tblMCA610000 GM on CM.nClientId =GM.nClientId AND CM.uCompID=GM.uCompID "
                + " WHERE CM.nClientId=" + Convert.ToInt32(Session["ClientId"].ToString()).ToString() + " AND CM.uCompID='" + new Guid(Session["CompID"].ToString()).ToString() + "' ";
        
        ds = ClsDB.GetDataSet(Cqry);
        // With no client row found, the handler returns without redirecting, so no status message
        // is shown.
        if (ds.Tables[0].Rows.Count == 0)
        {
            return;
        }

        CIN = ds.Tables[0].Rows[0]["sCIN"].ToString();
        string Dins = GetDirectorDetailsOnline(CIN).ToString();

        DinArr = Dins.Split('^');
        // An empty result or the error record means nothing was found online, and the user is sent
        // back with the NoDirector message.
        if (DinArr[0] == "|@@||" || DinArr[0] == "")
        {
            base.Response.Redirect("DirectorMaster.aspx?Action=NoDirector");
            return;
        }
        for (DinArrsInt = 0; DinArrsInt < DinArr.Length; DinArrsInt++)
        {
            DinFields = DinArr[DinArrsInt].ToString().Split('|');
            // Only records whose designation contains "DIRECTOR", in any letter case, are
            // imported. Any other signatory is skipped.
            if (DinFields[3].ToString().ToUpper().Contains("DIRECTOR"))
            {
                DIN = DinFields[0].ToString();

                I_Name = DinFields[1].ToString();
                string[] NameArr = I_Name.Split('@');
                // Each name part is lowercased before title casing, so "RAJ KUMAR" would come out
                // as "Raj Kumar".
                DirectorFirstName = clsVersion.ToTitleCase(NameArr[0].ToLower()); ;
                DirectorMiddleName = clsVersion.ToTitleCase(NameArr[1].ToLower());
                DirectorLastName = clsVersion.ToTitleCase(NameArr[2].ToLower());
                clsVersion.ToTitleCase(DinFields[2].ToString().ToLower());
                DirectorDesig = clsVersion.ToTitleCase(DinFields[3].ToString().ToLower());

                // A DIN already stored for the financial year is skipped, so running prefill again
                // adds only new directors.
                if (BllDirector.CheckExist(DIN, Session["FinYear"].ToString()) == false)
                {
                    DM = new DbLayer.tblDirectorMaster();
                    DM.nUserId = Convert.ToInt32(System.Web.HttpContext.Current.Session["UserId"]);
                    DM.nClientId = Convert.ToInt32(System.Web.HttpContext.Current.Session["ClientId"]);
                    DM.uCompID = new Guid(System.Web.HttpContext.Current.Session["CompID"].ToString());
                    DM.DIN = DIN;
                    DM.DirectorFirstName = DirectorFirstName;
                    DM.DirectorLastName = DirectorLastName;
                    DM.DirectorMiddleName = DirectorMiddleName;
                    DM.Designation = DirectorDesig;
                    DM.sFinYear = Session["FinYear"].ToString();

                    // Each director is submitted on its own. If a later insert fails, the earlier
                    // ones stay saved, and no Complete message is shown.
                    DCDC.tblDirectorMasters.InsertOnSubmit(DM);
                    DCDC.SubmitChanges();
                }
            }
        }
        // The Complete message asks the user to fill in the details that the registry page does
        // not supply.
        Response.Redirect("DirectorMaster.aspx?Action=Complete");
    }

    protected void btnROC_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Forms/frmImportSetting.aspx?Type=Director");
    }
}
