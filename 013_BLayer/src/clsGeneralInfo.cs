/*
 * Supplies company general-information data, dropdown helpers for financial years and report
 * types, and registration values stored in the session. Database work goes through a
 * clsDBOperation instance: reads pass parameter Hashtables to stored procedures, while the
 * report-type update sends a built SQL string. Year dropdowns take a financial year of the form
 * "YYYY-YYYY", either passed in or read from the session's finYear entry, and derive the previous
 * year by subtracting one from both halves. GenerateLicenseSession chooses its lookup path by
 * clsVersion.IsSAAS() and, on any path that completes, ends by writing four registration values
 * into the session.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Data;

public class clsGeneralInfo
{

    /// <summary>
    /// Parameter table reused by GetCompanyGeneralInfo and cleared at the start of each call, so
    /// calls on one instance must not overlap.
    /// </summary>
    private System.Collections.Hashtable hst = new System.Collections.Hashtable();
    clsDBOperation objMain = new clsDBOperation();
	public clsGeneralInfo()
	{
	}

    public DataSet GetCompanyGeneralInfo(string nClientId, string sYear, string sCompId, string nIsConsolidate, bool flag)
    {
        hst.Clear();
        hst.Add("Action", "GetRecord");
        hst.Add("TableName", "tblMCA610000");
        // Filters by company, client, financial year and consolidation flag, all passed as
        // strings.
        hst.Add("uCompID", sCompId);
        hst.Add("nClientId", nClientId);
        hst.Add("sFinYear", sYear);
        hst.Add("nIsConsolidate", nIsConsolidate);
        DataSet ds = objMain.GetDataSet("spRunQuery", CommandType.StoredProcedure, hst, "GeneralInfo");
        return ds;
    }
    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
    /// O'Neil becomes O''Neil.
    /// </summary>
    private static string SqlLiteral(string value)
    {
        return value.Replace("'", "''");
    }
    public void updateGeneralInformationReporttype(Guid CompanyId, string sFinYear, string sIsConsolidated, string sClientId)
    {
        string companyId = SqlLiteral(CompanyId.ToString());
        string clientId = SqlLiteral(sClientId.ToString());
        string finYear = SqlLiteral(sFinYear.ToString());
        // The UPDATE runs only if a matching row exists, so no row is inserted when none is found.
        // A flag of exactly "0" writes Standalone, and any other value writes Consolidated.
        objMain.ExecuteNonQuery("IF EXISTS  ( SELECT * FROM tblMCA610000  WHERE uCompId='" + companyId + "' AND nClientId='" + clientId + "' AND sFinYear = '" + finYear + "' ) BEGIN  UPDATE tblMCA610000 SET NatureOfReportStandaloneConsolidated = '" + (sIsConsolidated.ToString() == "0" ? "Standalone" : "Consolidated") + "' WHERE uCompId='" + companyId + "' AND nClientId='" + clientId + "' AND sFinYear = '" + finYear + "' END");
    }
    public DropDownList FillFinYearListDDl(DropDownList ddl)
    {
        //--------  BIND FINANCIAL YEAR -----------

        ddl.Items.Clear();
        // A placeholder item with value -1 comes first, followed by two fixed years whose text and
        // value are equal.
        ddl.Items.Add(new ListItem("Select One", "-1"));
        ddl.Items.Add(new ListItem("2010-2011", "2010-2011"));
        ddl.Items.Add(new ListItem("2011-2012", "2011-2012"));
        return ddl;
    }
    public DropDownList FillYearDDL(DropDownList ddl, string type)
    {
        // Both shorter overloads read the year from Session["finYear"], which must be set; this
        // overload also adds the placeholder item.
        return FillYearDDL(ddl, HttpContext.Current.Session["finYear"].ToString(), type,true);
    }
    public DropDownList FillYearDDL(DropDownList ddl, string type,bool isDefault)
    {
        return FillYearDDL(ddl, HttpContext.Current.Session["finYear"].ToString(), type, isDefault);
    }
    public string getPreviousYear(string FinYear)
    {
        // Subtracts one from each half, so "2011-2012" gives "2010-2011". The input must be two
        // Int16 numbers joined by '-', or the conversion throws.
        return Convert.ToString(Convert.ToInt16(FinYear.Split('-')[0].ToString()) - 1) + "-" + Convert.ToString(Convert.ToInt16(FinYear.Split('-')[1].ToString()) - 1);
    }
    public DropDownList FillYearDDL(DropDownList ddl, string FinYear, string type,bool isDefault)
    {
        //--------  BIND FINANCIAL YEAR -----------
        ddl.Items.Clear();
        // When isDefault is false, the list holds only year items.
        if (isDefault)
        {
            ddl.Items.Add(new ListItem("Select One", "-1"));
        }
        string cy = FinYear;
        string py = "";
        // Uses the same derivation as getPreviousYear and runs before the switch, so a malformed
        // year throws even for type "c".
        py = Convert.ToString(Convert.ToInt16(FinYear.Split('-')[0].ToString()) - 1) + "-" + Convert.ToString(Convert.ToInt16(FinYear.Split('-')[1].ToString()) - 1);
        // Matching ignores case: c adds the current year, p the previous year and b both. Any
        // other value adds no year item.
        switch (type.ToLower())
        {
            case "c":
                ddl.Items.Add(new ListItem("Current Year", cy));
                break;
            case "p":
                ddl.Items.Add(new ListItem("Previous  Year", py));
                break;
            case "b":
                ddl.Items.Add(new ListItem("Current Year", cy));
                ddl.Items.Add(new ListItem("Previous  Year", py));
                break;
        }
        return ddl;
    }

    public DropDownList FillReportTypeDDL(DropDownList ddl)
    {
        ddl.Items.Clear();
        ddl.Items.Add(new ListItem("Select One", "-1"));
        // Values 0 and 1 match the flag that updateGeneralInformationReporttype turns into
        // Standalone or Consolidated.
        ddl.Items.Add(new ListItem("Standalone", "0"));
        ddl.Items.Add(new ListItem("Consolidated", "1"));
        return ddl;
    }

    #region License

    protected void GenerateRegistrationSession(string IsReg, string RegYear, string RegProduct, string RegValue)
    {
        System.Web.HttpContext.Current.Session["IsReg"] = IsReg;
        System.Web.HttpContext.Current.Session["RegYear"] = RegYear;
        System.Web.HttpContext.Current.Session["RegProduct"] = RegProduct;
        System.Web.HttpContext.Current.Session["RegValue"] = RegValue;
    }
    public void GenerateLicenseSession(string uCompID, string sFinYear)
    {
        // Takes four characters from index 5, which is the end year, and adds one; for example
        // "2011-2012" gives "2013".
        string NextFinYear = (Convert.ToInt16(sFinYear.ToString().Substring(5, 4)) + 1).ToString();
        // These defaults stand when no registration is found, so the session still receives IsReg
        // "false" and empty values.
        string IsReg = "false";
        string RegYear = "";
        string RegProduct = "";
        string RegValue = "";

        if (clsVersion.IsSAAS())
        {
            System.Collections.Hashtable cpara = new System.Collections.Hashtable();
            clsDBOperation clsDBO = new clsDBOperation();
            DataSet dsReg = new DataSet();

            cpara.Clear();
            cpara.Add("Action", "GetRegDetail");
            cpara.Add("uCompID", new Guid(uCompID));
            cpara.Add("sFinYear", NextFinYear);

            dsReg = clsDBO.GetDataSet("spRegistrationOnline", CommandType.StoredProcedure, cpara);
            // Only the first row is read. Columns 1 to 4 by position give the year, the product
            // label, and the two parts that form RegValue joined by '|'.
            if (dsReg.Tables[0].Rows.Count > 0)
            {
                IsReg = true.ToString();
                RegYear = dsReg.Tables[0].Rows[0][1].ToString();
                // Two specific product labels are mapped to SAAS product names; any other label is
                // kept as returned.
                if (dsReg.Tables[0].Rows[0][2].ToString() == "Professional eXBace")
                    RegProduct = "SAASProfessional";
                else if (dsReg.Tables[0].Rows[0][2].ToString() == "Corporate eXBace")
                    RegProduct = "SAASCorporate";
                else
                    RegProduct = dsReg.Tables[0].Rows[0][2].ToString();
                
                RegValue = dsReg.Tables[0].Rows[0][3].ToString() + "|" + dsReg.Tables[0].Rows[0][4].ToString();
            }
           
        }
        else
        {

            System.Collections.Hashtable hstLic = new System.Collections.Hashtable();
            hstLic.Clear();
            hstLic.Add("Action", "Get");
            hstLic.Add("uCompID", new Guid(uCompID));
            hstLic.Add("sItemName", "RegKey");
            DataSet dsLic = objMain.GetDataSet("spContactDetails", CommandType.StoredProcedure, hstLic);
            if (dsLic.Tables[0].Rows.Count > 0)
            {
                KDKWIN.ClsInfo cls = new KDKWIN.ClsInfoClass();
                string Systemid = cls.GetSystemID();
                string Product = clsVersion.GetProductName();
                string Key = dsLic.Tables[0].Rows[0]["sItemValue"].ToString();

                string res = cls.CheckKey(Key, Systemid, ref Product);
                // The result is a '|'-separated list: position 0 is the validity flag, 1 the
                // registered year, 2 the product, and 3 and 4 form RegValue.
                string[] result = res.Split('|');
                // A key counts only if it is valid and its year is at least NextFinYear. For
                // "2011-2012", a year of 2013 passes but 2012 does not.
                if (result[0].ToUpper() == "TRUE" && Convert.ToInt32(result[1].ToString()) >= Convert.ToInt32(NextFinYear))
                {
                    IsReg = "true";
                    RegYear = result[1].ToString();
                    RegProduct = result[2].ToString();
                    // A one-character fourth part gets a leading zero, so parts "5" and "7" give
                    // "507".
                    if (result[4].ToString().Length == 1)
                        RegValue = result[3].ToString() + "0" + result[4].ToString();
                    else
                        RegValue = result[3].ToString() + result[4].ToString();
                }

            }
        }

        // Every path that completes reaches this call, so earlier session values are overwritten.
        GenerateRegistrationSession(IsReg, RegYear, RegProduct, RegValue);

    }

    #endregion

}
