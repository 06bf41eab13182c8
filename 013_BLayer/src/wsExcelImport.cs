/*
 * Exposes web methods that let a spreadsheet client push and pull a company's form data as XML
 * strings. Each authenticated call checks the company code, user name and password with
 * CheckuserAuthication, then turns the CIN into a client id with GetClientIdFromCIN; either
 * failure comes back as an auth element instead of data. SaveRecord looks up the table behind each
 * sheet element and routes it to InsertMasterRecord, InsertRecordWithNested or InsertRecord, while
 * GetRecordNew reads the same tables back into a Forms document of CurrentYear and PreviousYear
 * blocks that SaveRecord can accept again. GetTextBlock and SetTextBlock do the same round trip
 * for free-text tags. The objMain, hst and Uid fields are shared state that a public entry point
 * must set before the private insert helpers run.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Linq;


/// <summary>
/// ScriptService lets browser script call these web methods as well as SOAP clients; every method
/// takes and returns plain strings, so XML payloads travel as text.
/// </summary>
[System.Web.Script.Services.ScriptService]

[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class wsExcelImport : System.Web.Services.WebService
{
    /// <summary>
    /// Numeric user id of the caller as text. SaveRecord and SetTextBlock fill it through the out
    /// parameter of CheckuserAuthication, SaveForm copies it from its argument, and InsertRecord
    /// and SetTextBlock later write it into uInsertBy.
    /// </summary>
    private string Uid;
    /// <summary>
    /// Database helper shared by the private methods. Each public entry point creates a fresh one
    /// before any helper uses it; GetClientIdFromCIN also replaces it.
    /// </summary>
    private clsDBOperation objMain;
    /// <summary>
    /// Parameter table reused by the insert helpers: each step clears it and refills it before its
    /// stored procedure call. RemoveExitsRecords and GetRecordId use their own local tables
    /// instead, so calling them in the middle of a save does not clear this one.
    /// </summary>
    private Hashtable hst;

    [WebMethod]
    public string GetCompanyId()
    {
        // Outside SaaS mode the first cell of the first row from the GetCompanysId action is
        // returned; in SaaS mode, or when that action gives no table or no row, the reply is an
        // empty string.
        if(clsVersion.IsSAAS() == false)
        {
            DataSet ds = new DataSet();
            objMain = new clsDBOperation();
            hst = new Hashtable();
            hst.Clear();
            hst.Add("Action", "GetCompanysId");
            ds = objMain.GetDataSet("spExcelImportServices", CommandType.StoredProcedure, hst);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) return ds.Tables[0].Rows[0][0].ToString();
        }
        return "";
    }

    [WebMethod]
    public string SaveRecord(string Compid, string Username, string Psw, string sCIN, string sFinyear, string sIsConsolidate, string sXMLData)
    {
        string uCompId = "";
        string nClientId;
        // The out parameter writes straight into the Uid field, which InsertRecord and
        // InsertRecordWithNested later read as the inserting user.
        if (CheckuserAuthication(Compid, Username, Psw, out uCompId, out Uid))
        {
            // An empty result means the CIN does not belong to this company, and nothing is saved.
            nClientId = GetClientIdFromCIN(Convert.ToString(uCompId), sCIN);
            if (nClientId != "")
            {
                hst = new Hashtable();
                objMain = new clsDBOperation();
                DataSet dsSaveRecord = new DataSet();
                XmlDocument xtr = new XmlDocument();
                // Clearing the resolver before LoadXml stops the parser from fetching any external
                // resources the document refers to.
                xtr.XmlResolver = null;
                xtr.LoadXml(sXMLData);
                // Only a document whose first node is named forms, in any letter case, is
                // processed. Any other root skips to the final return at the end of the method,
                // which sends the same CIN message as a failed lookup.
                if (xtr.FirstChild.Name.ToLower() == "forms")
                {
                    hst.Clear();
                    // SheetName ALL returns the whole sheet-to-table map at once, so one DataTable
                    // answers the lookup for every element in the loop below.
                    hst.Add("Action", "GetTablesName");
                    hst.Add("SheetName", "ALL");

                    DataTable DtForms = new DataTable();
                    DtForms = objMain.GetDataTable("spExcelImportServices", System.Data.CommandType.StoredProcedure, hst);

                    string sss = "";
                    foreach (XmlNode x in xtr.ChildNodes[0].ChildNodes)
                    {
                        // The first character of each child element's name is dropped before the
                        // lookup, because GetRecordNew writes every sheet as s plus its
                        // ExcelsheetName; for example an element sBalanceSheet is matched against
                        // ExcelSheetName BalanceSheet.
                        DataRow[] dr = DtForms.Select("ExcelSheetName='" + x.Name.Substring(1) + "'");
                        string sTablename = "";
                        string sIsTupple = "";

                        if (dr.Count() > 0)
                        {
                            sTablename = dr[0]["TableName"].ToString();
                            // IsTupple decides how InsertRecord treats existing rows: 1 clears
                            // them first, while 0 and 3 update the row for the same year when one
                            // exists.
                            sIsTupple = dr[0]["IsTupple"].ToString();
                                string ss = "";
                                // Master and signing-detail tables go through InsertMasterRecord,
                                // the related party table goes through InsertRecordWithNested
                                // because it has a child amount table, and every other mapped
                                // table goes through the generic SQL builder in InsertRecord.
                                switch (sTablename.ToLower())
                                {
                                    case "vwclientmaster":
                                        ss = InsertMasterRecord(sTablename, new Guid(uCompId), nClientId, sIsConsolidate, Uid, sFinyear, x);
                                        break;
                                    case "tblauditormaster":
                                        ss = InsertMasterRecord(sTablename, new Guid(uCompId), nClientId, sIsConsolidate, Uid, sFinyear, x);
                                        break;
                                    case "tbldirectormaster":
                                        ss = InsertMasterRecord(sTablename, new Guid(uCompId), nClientId, sIsConsolidate, Uid, sFinyear, x);
                                        break;
                                    case "vwdirector402300":
                                        ss = InsertMasterRecord(sTablename, new Guid(uCompId), nClientId, sIsConsolidate, Uid, sFinyear, x);
                                        break;
                                    case "vwdirector630000":
                                        ss = InsertMasterRecord(sTablename, new Guid(uCompId), nClientId, sIsConsolidate, Uid, sFinyear, x);
                                        break;
                                    case "vwdirector640000":
                                        ss = InsertMasterRecord(sTablename, new Guid(uCompId), nClientId, sIsConsolidate, Uid, sFinyear, x);
                                        break;
                                    case "vwauditor":
                                        ss = InsertMasterRecord(sTablename, new Guid(uCompId), nClientId, sIsConsolidate, Uid, sFinyear, x);
                                        break;
                                    case "tblmca401000_detailsofrelatedpartytransactions":
                                        ss = InsertRecordWithNested(sTablename, new Guid(uCompId), nClientId, sIsConsolidate, sFinyear, Uid, x, sIsTupple);
                                        break;
                                    default:
                                        ss = InsertRecord(sTablename, new Guid(uCompId), nClientId, sIsConsolidate, sFinyear, Uid, x, sIsTupple);
                                        break;
                                }
                                // Each sheet adds one msgbox element to the reply, so a payload
                                // with three sheets returns three messages in document order, and
                                // a failure in one sheet does not stop the others.
                                sss += "<msgbox>" + ss + " </msgbox>";
                        }
                        else
                        {
                            sss += "<msgbox>Forms Name Not Match in database  </msgbox>";
                        }
                    }
                    // sss is empty only when the forms element has no children, in which case the
                    // fixed message below is sent instead.
                    if (sss != "") return sss;
                    return "<msgbox>Get All Table Name </msgbox>";
                    
                }
            }
            else
            {
                return "<auth>Invalid CIN Number</auth>";
            }
        }
        else
        {
            return "<auth>Invalid UserName / Password</auth>";
        }
        return "<auth>Invalid CIN Number</auth>";

    }


    /// <summary>
    /// Replaces all related party rows for the client and consolidation flag with the rows in
    /// xmForms. Each child of the form (CurrentYear or PreviousYear) becomes one master record, and
    /// its nestedvalue text becomes child amount records linked to it. The returned text starts
    /// with Save Record and then carries the raw nested values, the generated ids and any
    /// conversion messages, which SaveRecord wraps in a msgbox.
    /// </summary>
    private string InsertRecordWithNested(string sTableName, Guid uCompId, string nClientId, string sIsConsolidate, string Finyear, string Uid, XmlNode xmForms, string sTableType)
    {

        string sname = "";
        string sValue = "";
        string sNestedVal = "";



        // The tuple rows are deleted through spImportXML before RemoveExitsRecords clears the
        // master table, so no rows from an earlier import survive for this client and flag.
        hst.Clear();
        hst.Add("Action", "DeleteRelatedPartyTuppleRecord");
        hst.Add("uCompID", uCompId);
        hst.Add("nClientId", nClientId);
        hst.Add("IsConsolidated", sIsConsolidate);
        objMain.ExecuteNonQuery("spImportXML", CommandType.StoredProcedure, hst);

     
        RemoveExitsRecords(sTableName, uCompId, nClientId, sIsConsolidate);


        DbLayer.tblMCA401000_DetailsOfRelatedPartyTransaction objtbl = new DbLayer.tblMCA401000_DetailsOfRelatedPartyTransaction();
        List<DbLayer.tblMCA401000_Detailsofamountandnatureofrelatedpartytransaction> objNestedList = new List<DbLayer.tblMCA401000_Detailsofamountandnatureofrelatedpartytransaction>();
        foreach (XmlNode xn in xmForms)
        {
            objtbl = new DbLayer.tblMCA401000_DetailsOfRelatedPartyTransaction();
            objNestedList = new List<DbLayer.tblMCA401000_Detailsofamountandnatureofrelatedpartytransaction>();
            string sClientYear = "";
            // Any child not named currentyear is treated as the prior year: for Finyear 2023-2024
            // the year becomes 2022-2023, and for 2023-24 it becomes 2022-23. Finyear must be two
            // numbers joined by a hyphen, each small enough for Int16.
            if (xn.Name.ToLower() != "currentyear")
            {
                int cYear = (Convert.ToInt16(Finyear.ToString().Split('-')[0].ToString()) - 1);
                sClientYear = (cYear).ToString() + "-" + (Convert.ToInt16(Finyear.ToString().Split('-')[1].ToString()) - 1).ToString();

            }
            else
            {
                sClientYear = Finyear;
            }

            foreach (XmlNode xn1 in xn)
            {

                sname = xn1.Name.Trim();
                // An empty element gives a null value: string properties then stay null, and
                // Convert.ToDecimal turns null into 0 for the three amount fields.
                if (xn1.ChildNodes.Count == 0)
                {
                    sValue = null;
                }
                else
                {
                    // The first child must be a text node, because its Value is read directly;
                    // element content inside a field is not supported here.
                    sValue = xn1.FirstChild.Value.Trim();
                }

                // Element names are matched in lower case, so the spreadsheet may send them in any
                // letter case. Names with no case below are ignored.
                switch (sname.ToLower())
                {
                    case "nameofrelatedparty":
                        {
                            objtbl.NameOfRelatedParty = sValue;
                        } break;

                    case "cinofrelatedparty":
                        {
                            objtbl.CINOfRelatedParty = sValue;

                        } break;


                    case "countryofincorporationorresidenceofrelatedparty":
                        {
                            objtbl.CountryOfIncorporationOrResidenceOfRelatedParty = sValue;

                        } break;
                    case "permanentaccountnumberofrelatedparty":
                        {
                            objtbl.PermanentAccountNumberOfRelatedParty = sValue;

                        } break;

                    case "descriptionofnatureofrelatedpartyrelationship":
                        {
                            objtbl.DescriptionOfNatureOfRelatedPartyRelationship = sValue;

                        } break;
                    case "outstandingbalancesforrelatedpartytransaction":
                        {
                            objtbl.OutstandingBalancesForRelatedPartyTransaction = Convert.ToDecimal(sValue);

                        } break;
                    case "provisionsfordoubtfuldebtsrelatedtooutstandingbalancesofrelatedpartytransaction":
                        {
                            objtbl.ProvisionsForDoubtfulDebtsRelatedToOutstandingBalancesOfRelatedPartyTransaction = Convert.ToDecimal(sValue);

                        } break;
                    case "expenserecognisedduringperiodforbadanddoubtfuldebtsforrelatedpartytransaction":
                        {
                            objtbl.ExpenseRecognisedDuringPeriodForBadAndDoubtfulDebtsForRelatedPartyTransaction = Convert.ToDecimal(sValue);

                        } break;

                    case "identificationnumberofforeignrelatedpartyincountryofincorporationorresidence":
                        {
                            objtbl.IdentificationNumberOfForeignRelatedPartyInCountryOfIncorporationOrResidence = sValue;

                        } break;

                    case "natureofissuingauthorityincountryofincorporationorresidence":
                        {
                            objtbl.NatureOfIssuingAuthorityInCountryOfIncorporationOrResidence = sValue;

                        } break;
                    case "explanationoftermsandconditionsofoutstandingbalancesforrelatedpartytransaction":
                        {
                            objtbl.ExplanationOfTermsAndConditionsOfOutstandingBalancesForRelatedPartyTransaction = sValue;

                        } break;

                    case "explanationofdetailsofguaranteesgivenorreceivedofoutstandingbalancesforrelatedpartytransaction":
                        {
                            objtbl.ExplanationOfDetailsOfGuaranteesGivenOrReceivedOfOutstandingBalancesForRelatedPartyTransaction = sValue;

                        } break;


                    case "nestedvalue":
                        {

                            // nestedvalue packs the child rows as description|amount pairs
                            // separated by exclamation marks. For example, Sale of
                            // goods|1500.50!Rent|200 yields two child rows, with amounts 1500.50
                            // and 200. Pieces without a pipe are skipped.
                            string[] s = (sValue ?? "").Trim().Split('!');
                            sNestedVal += sValue;
                            foreach (string ss in s)
                            {
                                string[] nestedtbl = ss.Trim().Split('|');
                                if (nestedtbl.Length > 1)
                                {
                                    try
                                    {
                                        DbLayer.tblMCA401000_Detailsofamountandnatureofrelatedpartytransaction objnested = new DbLayer.tblMCA401000_Detailsofamountandnatureofrelatedpartytransaction();
                                        objnested.DescriptionOfRelatedPartyTransaction = nestedtbl[0].Trim();
                                        objnested.AmountOfRelatedPartyTransaction = Convert.ToDecimal(nestedtbl[1].Trim());
                                        objNestedList.Add(objnested);
                                    }
                                    catch (Exception cc)
                                    {
                                        // A piece whose amount does not convert is dropped, and
                                        // its error message is added to the returned text, while
                                        // the other pieces are still saved.
                                        sNestedVal += cc.Message;
                                    }
                                }
                            }
                        } break;
                }
            }
            if (objtbl != null)
            {
                // The master row is saved first so that its generated nId is available; every
                // child row then copies it into nMasterId. Saving the children first would leave
                // them without a parent id.
                cls400010 obj400010 = new cls400010();
                objtbl.uCompID = uCompId;
                objtbl.nClientId = Convert.ToInt32(nClientId);
                objtbl.nIsConsolidate = Convert.ToInt32(sIsConsolidate);
                objtbl.sFinYear = sClientYear;
                objtbl.uInsertBy = Convert.ToInt32(Uid);
                // The insert time comes from the web server's local clock, not from the database.
                objtbl.dInsertDate = System.DateTime.Now;
                obj400010.SaveRelatedPartyTransaction(objtbl, "Insert");
                foreach (DbLayer.tblMCA401000_Detailsofamountandnatureofrelatedpartytransaction objnested in objNestedList)
                {
                    sNestedVal += objtbl.nId.ToString();
                    objnested.nMasterId = objtbl.nId;
                    objnested.uCompID = uCompId;
                    objnested.nClientId = Convert.ToInt32(nClientId);
                    obj400010.SaveRelatedPartyTransactionAmount(objnested, "Insert");
                    sNestedVal += objnested.nId.ToString();
                }
            }
        }
        return "Save Record" + sNestedVal;
    }
    /// <summary>
    /// Saves rows for the director and auditor masters and for the director and auditor
    /// signing-detail views. For the four views, the table behind the view is emptied for the
    /// client and flag before the loop. The two masters are not cleared, so their rows are passed
    /// to their procedures as they arrive. vwclientmaster matches none of the branches in the loop,
    /// so for it nothing is written and Save Record is still returned.
    /// </summary>
    private string InsertMasterRecord(string sTableName, Guid uCompId, string nClientId, string sIsConsolidate, string Uid, string sFinyear, XmlNode xmForms)
    {
        string sValue = "";
        try
        {

            // A view name is mapped to its underlying table here because RemoveExitsRecords
            // deletes by table name.
            if (sTableName.ToLower() == "vwdirector402300")
            {
                RemoveExitsRecords("tblMCA402300_DetailsOfDirectors", uCompId, nClientId, sIsConsolidate);
            }
            else if (sTableName.ToLower() == "vwdirector630000")
            {
                RemoveExitsRecords("tblMCA630000_DetailsofDirectorsSigningBoardReport", uCompId, nClientId, sIsConsolidate);
            }
            else if (sTableName.ToLower() == "vwdirector640000")
            {
                RemoveExitsRecords("tblMCA640000_DetailsofDirectorsSigningBalanceSheet", uCompId, nClientId, sIsConsolidate);
            }
            else if (sTableName.ToLower() == "vwauditor")
            {
                RemoveExitsRecords("tblMCA620000_DetailsRegardingAuditors", uCompId, nClientId, sIsConsolidate);
            }
           

            // Each child of the form is one person row, and its fields are read by position, so
            // the element order sent by the client must match the indexes used below.
            foreach (XmlNode x in xmForms)
            {

                if (sTableName.ToLower() == "tblauditormaster")
                {
                    // Auditor rows with any count other than five fields are skipped without a
                    // message.
                    if (x.ChildNodes.Count == 5)
                    {

                        hst.Clear();
                        hst.Add("Action", "SaveAuditor");
                        hst.Add("uCompID", uCompId.ToString());
                        hst.Add("nClientId", nClientId.ToString());
                        hst.Add("InsertId", Uid.ToString());

                        hst.Add("MembershipNo", x.ChildNodes[0].InnerText);
                        hst.Add("AuditorName", x.ChildNodes[1].InnerText);
                        hst.Add("NameOfAuditFirm", x.ChildNodes[2].InnerText);
                        hst.Add("PAN", x.ChildNodes[3].InnerText);
                        hst.Add("AddressAuditor", x.ChildNodes[4].InnerText);
                        objMain.ExecuteNonQuery("spAuditorMaster", CommandType.StoredProcedure, hst);
                        

                    }
                }
                else if (sTableName.ToLower() == "tbldirectormaster")
                {
                    //SaveDirecter
                    if (x.ChildNodes.Count == 7)
                    {
                        hst.Clear();
                        hst.Add("Action", "SaveDirecter");
                        hst.Add("uCompID", uCompId.ToString());
                        hst.Add("nClientId", nClientId.ToString());
                        hst.Add("InsertId", Uid.ToString());

                        hst.Add("DirDIN", x.ChildNodes[0].InnerText);
                        hst.Add("DirFN", x.ChildNodes[1].InnerText);
                        hst.Add("DirMN", x.ChildNodes[2].InnerText);
                        hst.Add("DirLN", x.ChildNodes[3].InnerText);
                        // The date of birth is passed only when it is given; an empty cell leaves
                        // the parameter out, so the procedure's own default applies.
                        if (x.ChildNodes[4].InnerText != "")
                            hst.Add("DirDob", Convert.ToDateTime(x.ChildNodes[4].InnerText));
                        hst.Add("DirQua", x.ChildNodes[5].InnerText);
                        hst.Add("DirDes", x.ChildNodes[6].InnerText);
                        objMain.ExecuteNonQuery("spDirectorMaster", CommandType.StoredProcedure, hst);

                    }
                }
                else if (sTableName.ToLower() == "vwdirector630000")
                {
                        hst.Clear();
                        hst.Add("Action", "SaveDirecter630000");
                        hst.Add("uCompID", uCompId.ToString());
                        hst.Add("nClientId", nClientId.ToString());
                        hst.Add("sCYear", sFinyear.ToString());
                        hst.Add("nIsConsolidate", sIsConsolidate.ToString());
                        hst.Add("InsertId", Uid.ToString());
                        hst.Add("DirDIN", x.ChildNodes[0].InnerText);
                   
                        // Only the DIN at position 0 and the signing date at position 5 are sent;
                        // positions 1 to 4 are not read, but they must be present so that the date
                        // sits at index 5.
                        if (x.ChildNodes[5].InnerText != "") hst.Add("DateOfSigningBoardReport", Convert.ToDateTime(x.ChildNodes[5].InnerText));
                        objMain.ExecuteNonQuery("spDirector630000", CommandType.StoredProcedure, hst);
                }
                else if (sTableName.ToLower() == "vwdirector402300")
                {
                        hst.Clear();
                        hst.Add("Action", "Savedirector402300");
                        hst.Add("uCompID", uCompId.ToString());
                        hst.Add("nClientId", nClientId.ToString());
                        hst.Add("sCYear", sFinyear.ToString());
                        hst.Add("nIsConsolidate", sIsConsolidate.ToString());
                        hst.Add("InsertId", Uid.ToString());

                        // Each remuneration figure is passed as text, and only when its cell is
                        // non-empty, so blank cells reach spDirector402300 as missing parameters
                        // rather than as zeros.
                        if (x.ChildNodes[0].InnerText != "")  hst.Add("DirDIN", x.ChildNodes[0].InnerText);
                        if (x.ChildNodes[5].InnerText != "") hst.Add("SharesHeldByDirector", x.ChildNodes[5].InnerText);
                        if (x.ChildNodes[6].InnerText != "") hst.Add("TotalSalarytoDirector", x.ChildNodes[6].InnerText);
                        if (x.ChildNodes[7].InnerText != "") hst.Add("BasicPayDirector", x.ChildNodes[7].InnerText);
                        if (x.ChildNodes[8].InnerText != "") hst.Add("AllowancesDirector", x.ChildNodes[8].InnerText);
                        if (x.ChildNodes[9].InnerText != "") hst.Add("PerquisitesDirector", x.ChildNodes[9].InnerText);
                        if (x.ChildNodes[10].InnerText != "") hst.Add("CommissionDirector", x.ChildNodes[10].InnerText);
                        if (x.ChildNodes[11].InnerText != "") hst.Add("SittingFeesDirector", x.ChildNodes[11].InnerText);
                        if (x.ChildNodes[12].InnerText != "") hst.Add("StockCompensationDirector", x.ChildNodes[12].InnerText);
                        if (x.ChildNodes[13].InnerText != "") hst.Add("PostRetirementBenefitsDirector", x.ChildNodes[13].InnerText);
                        if (x.ChildNodes[14].InnerText != "") hst.Add("OtherCompensationDirector", x.ChildNodes[14].InnerText);
                        if (x.ChildNodes[15].InnerText != "") hst.Add("DirectorRemuneration", x.ChildNodes[15].InnerText);
                        objMain.ExecuteNonQuery("spDirector402300", CommandType.StoredProcedure, hst);
                }
                else if (sTableName.ToLower() == "vwdirector640000")
                {
                        hst.Clear();
                        hst.Add("Action", "Savedirector640000");
                        hst.Add("uCompID", uCompId.ToString());
                        hst.Add("nClientId", nClientId.ToString());
                        hst.Add("sCYear", sFinyear.ToString());
                        hst.Add("nIsConsolidate", sIsConsolidate.ToString());
                        hst.Add("InsertId", Uid.ToString());
                        hst.Add("DirDIN", x.ChildNodes[0].InnerText);
                        if (x.ChildNodes[5].InnerText != "") hst.Add("DateOfSigningOfBalanceSheetByDirector", Convert.ToDateTime(x.ChildNodes[5].InnerText));
                        objMain.ExecuteNonQuery("spDirector640000", CommandType.StoredProcedure, hst);
                }
                else if (sTableName.ToLower() == "vwauditor")
                {
                        hst.Clear();
                        hst.Add("Action", "Saveauditors620000");
                        hst.Add("uCompID", uCompId.ToString());
                        hst.Add("nClientId", nClientId.ToString());
                        hst.Add("sCYear", sFinyear.ToString());
                        hst.Add("nIsConsolidate", sIsConsolidate.ToString());
                        hst.Add("InsertId", Uid.ToString());
                        hst.Add("MembershipNo", x.ChildNodes[0].InnerText);
                        // The membership number identifies the auditor, and the SRN and the two
                        // signing dates at positions 5 to 7 are optional in the same way as the
                        // director figures.
                        if (x.ChildNodes[5].InnerText != "") hst.Add("SRNOfForm23B", x.ChildNodes[5].InnerText);
                        if (x.ChildNodes[6].InnerText != "") hst.Add("DateOfSigningAuditReportByAuditors", Convert.ToDateTime(x.ChildNodes[6].InnerText));
                        if (x.ChildNodes[7].InnerText != "") hst.Add("DateOfSigningOfBalanceSheetByAuditors", Convert.ToDateTime(x.ChildNodes[7].InnerText));
                        objMain.ExecuteNonQuery("spAuditor620000", CommandType.StoredProcedure, hst);
                }


            }
            sValue = "Save Record ";
        }
        catch (Exception ex)
        {
            // Any exception, such as a bad date or a missing child node, ends the loop and its
            // message becomes the reply. Rows sent before the failure are not undone here.
            sValue = ex.Message;
        }
        return sValue;
    }

    /// <summary>Saves the figures of a form (a node of the forms SaveRecord is sent) for the client, as SaveRecord does.</summary>
    public string SaveForm(string sTableName, Guid uCompId, string nClientId, string sIsConsolidate, string sFinyear, string sUid, XmlNode xmForms)
    {
        // InsertRecord reads the objMain, hst and Uid fields, so they are set here before it runs.
        // Type 0 makes it update the row for each year that already exists and insert the rest.
        objMain = new clsDBOperation();
        hst = new Hashtable();
        Uid = sUid;
        return InsertRecord(sTableName, uCompId, nClientId, sIsConsolidate, sFinyear, sUid, xmForms, "0");
    }

    /// <summary>
    /// Builds one SQL batch for a whole form and runs it through spRunQuery. Each CurrentYear or
    /// PreviousYear child becomes an INSERT, or an UPDATE of the row found for that year, with
    /// element names used as column names. Footnote attributes become rows in tblMCAFootNote. The
    /// result is a short status text naming the table.
    /// </summary>
    private string InsertRecord(string sTableName, Guid uCompId, string nClientId, string sIsConsolidate, string Finyear, string uInsertBy, XmlNode xmForms, string sType)
    {
        if (sTableName.ToLower() == "tblmca610000")
        {
            // Rows of tblmca610000 are always stored with consolidation flag 0, whatever the
            // caller sent, and that flag is also used for the delete, the lookup and the
            // footnotes.
            sIsConsolidate = "0";
        }
          
            // For tuple tables (type 1) every existing row is removed first. sPkid then stays 0
            // below, so each year block is inserted fresh.
            if (sType == "1") RemoveExitsRecords(sTableName, uCompId, nClientId, sIsConsolidate);
            string sValue = "";
            string sFinYear = "";
            string sSQl = "";
            string sSQl1 = "";

            // The FormID is the table name without its first six characters; for tblMCA610000 it
            // is 610000. The table name must be at least six characters long. This delete is
            // placed at the start of the footnote batch so that existing footnotes are replaced
            // rather than added to.
            sSQl1 = " ; DELETE FROM dbo.[tblMCAFootNote] WHERE uCompId = '" + uCompId + "' AND nClientId = '" + nClientId + "' AND nIsConsolidate = '" + GetSQLValue(sIsConsolidate) + "' AND FormID = '" + sTableName.Substring(6).ToString() + "'";

            foreach (XmlNode FieldName in xmForms)
            {
                if (FieldName.Name.ToLower() != "currentyear")
                {
                    int cYear = (Convert.ToInt16(Finyear.ToString().Split('-')[0].ToString()) - 1);
                    sFinYear = (cYear).ToString() + "-" + (Convert.ToInt16(Finyear.ToString().Split('-')[1].ToString()) - 1).ToString();

                }
                else
                {
                    sFinYear = Finyear;
                }

                string sPkid = "0";
                // Only types 0 and 3 look for an existing row for the year; for any other type
                // sPkid stays 0 and an INSERT is built.
                if (sType == "0" || sType == "3")
                {
                    sPkid = GetRecordId(sTableName, "nId", uCompId, nClientId, sIsConsolidate, sFinYear);
                }
                if (sPkid == "0")
                {
                    string sFieldName = "uCompID,nClientId,sFinYear,nIsConsolidate,uInsertBy";
                    // The fixed key columns come first. uInsertBy here is the Uid field, while the
                    // footnote rows below use the uInsertBy argument.
                    string sValues = "'" + uCompId.ToString() + "','" + nClientId.ToString() + "','" + GetSQLValue(sFinYear) + "','" + GetSQLValue(sIsConsolidate) + "','" + Uid + "'";
                    foreach (XmlNode x in FieldName)
                    {
                        // Empty elements are left out of an INSERT, so those columns take their
                        // database defaults; the UPDATE branch sets them to null instead.
                        if (x.ChildNodes.Count > 0)
                        {

                            // Any attribute on a field is taken to mean that a FootNote attribute
                            // is present, because that attribute is read by name. Single quotes
                            // are removed from the footnote text rather than doubled.
                            if (x.Attributes.Count > 0) { sSQl1 += ";  INSERT INTO dbo.[tblMCAFootNote] (uCompID,nClientId,sFinYear,nIsConsolidate,uInsertBy,FormId,TagName,TagValue) VALUES ('" + uCompId + "','" + nClientId + "','" + GetSQLValue(sFinYear) + "','" + GetSQLValue(sIsConsolidate) + "','" + uInsertBy + "','" + sTableName.Substring(6).ToString() + "','" + x.Name + "','" + x.Attributes["FootNote"].Value.ToString().Replace("'", "") + "')"; }

                            sFieldName += ",[" + x.Name + "]";
                            // Doubling single quotes keeps a value such as O'Neil inside its SQL
                            // literal as O''Neil. Every value is sent as a quoted string, so the
                            // database converts it to the column's type.
                            sValues += ",'" + x.FirstChild.Value.Replace("'", "''") + "'";
                        }

                    }
                    sSQl += " ; INSERT INTO " + sTableName + " ( " + sFieldName + ") Values (" + sValues + ")";
                }
                else
                {

                    // Every field is appended as column = value followed by a comma. The last
                    // comma is cut before the WHERE clause is added.
                    sSQl += " ; UPDATE [" + sTableName + "] SET [uInsertBy] = '" + Uid + "' ,";

                    // The UPDATE is limited to the found nId and also to the company, client and
                    // year, so an id from another client cannot be changed.
                    string WhereClause = " WHERE [nId] = " + sPkid + " And [uCompID] = '" + uCompId + "' And [nClientId] = '" + nClientId + "' And [sFinYear] = '" + GetSQLValue(sFinYear) + "'";


                    foreach (XmlNode x in FieldName)
                    {
                        if (x.ChildNodes.Count > 0)
                        {
                            if (x.Attributes.Count > 0) { sSQl1 += ";  INSERT INTO dbo.[tblMCAFootNote] (uCompID,nClientId,sFinYear,nIsConsolidate,uInsertBy,FormId,TagName,TagValue) VALUES ('" + uCompId + "','" + nClientId + "','" + GetSQLValue(sFinYear) + "','" + GetSQLValue(sIsConsolidate) + "','" + uInsertBy + "','" + sTableName.Substring(6).ToString() + "','" + x.Name + "','" + x.Attributes["FootNote"].Value.ToString().Replace("'", "") + "')"; }

                            sSQl += "[" + x.Name + "] = '" + x.FirstChild.Value.Replace("'", "''") + "' ,";
                        }
                        else
                        {
                            sSQl += "[" + x.Name + "] = null ,";
                        }

                    }

                    // Removing the last character drops the trailing comma, which turns SET a =
                    // '1' , into SET a = '1' before the WHERE clause.
                    sSQl = sSQl.Substring(0, sSQl.Length - 1) + WhereClause;


                }




            }

            // The footnote delete and inserts run after all the data statements in the same batch,
            // so a single spRunQuery call saves the form and its notes together.
            sSQl = sSQl + " ; " + sSQl1;

            if (sSQl != "")
            {
                try
                {
                    hst.Clear();
                    hst.Add("Query", sSQl);
                    objMain.ExecuteNonQuery("spRunQuery", CommandType.StoredProcedure, hst);

                    sValue = "Save TableName : " + sTableName;

                }
                catch (Exception ex)
                {
                    // A database error is returned as its message with the table name, and
                    // SaveRecord goes on with the next sheet.
                    sValue = ex.Message + " TableName : " + sTableName;
                }
            }
            else
            {
                return "Query Not Set : " + sTableName;
            }
            return sValue;

    }

    /// <summary>
    /// Makes text fit inside a single-quoted SQL literal: null becomes empty, and each single quote
    /// is doubled, so It's becomes It''s.
    /// </summary>
    private string GetSQLValue(string sValue)
    {
        if (sValue == null)
        {
            return "";
        }
        return sValue.Replace("'", "''");
    }

    /// <summary>
    /// Asks spExcelImportServices to delete every row of the named table for the company, client
    /// and consolidation flag, across all years. A local parameter table is used so that the shared
    /// hst field is left untouched.
    /// </summary>
    private void RemoveExitsRecords(string sTableName, Guid uCompId, string nClientId, string sIsConsolidate)
    {
        Hashtable hst = new Hashtable();
        hst.Add("Action", "RemoveRecord");
        hst.Add("uCompID", uCompId);
        hst.Add("nClientId", nClientId);
        hst.Add("nIsConsolidate", sIsConsolidate);
        hst.Add("TableName", sTableName);
        objMain.ExecuteScalar("spExcelImportServices", CommandType.StoredProcedure, hst);

    }

    /// <summary>
    /// Returns the id of the stored row for one table, client, flag and year as text, or 0 when the
    /// procedure returns nothing. InsertRecord treats 0 as meaning the row must be inserted.
    /// </summary>
    private string GetRecordId(string sTableName, string sColumnname, Guid uCompId, string nClientId, string sIsConsolidate, string sYear)
    {

        Hashtable hst = new Hashtable();
        hst.Add("Action", "GetAnyRecord");
        hst.Add("uCompID", uCompId);
        hst.Add("nClientId", nClientId);
        hst.Add("nIsConsolidate", sIsConsolidate);
        hst.Add("sCYear", sYear);
        hst.Add("TableName", sTableName);
        hst.Add("COLUMNNAME", "nID");
        

        // ExecuteScalar gives the first column of the first row, so when several rows match the
        // year only the first id is used.
        object objID = objMain.ExecuteScalar("spExcelImportServices", CommandType.StoredProcedure, hst);

        if (objID == null)
        {
            return "0";
        }
        else
        {
            return objID.ToString();
        }


    }



    [WebMethod]
    public string GetTextBlock(string Compid, string Username, string Psw, string sCIN, string sFinyear, string sIsConsolidate, string sSheetName)
    {
        string uCompId = "";
        string nClientId = "";

        // The overload without a user id is used, so this read call leaves the Uid field
        // unchanged.
        if (CheckuserAuthication(Compid, Username, Psw, out uCompId))
        {
            nClientId = GetClientIdFromCIN(uCompId, sCIN);
            if (nClientId != "")
            {
                objMain = new clsDBOperation();
                Hashtable hst = new Hashtable();

                string mStrXMLDoc = "<Forms>";
                hst.Clear();
                hst.Add("Action", "GetTextBlcok");
                hst.Add("uCompID", uCompId);
                hst.Add("nClientId", nClientId);
                hst.Add("nIsConsolidate", sIsConsolidate);
                hst.Add("SheetName", sSheetName);


                DataSet ds = new DataSet();
                // The procedure must return two tables: the forms in table 0, and the tag rows
                // (FormId, sFinYear, TagName, TagValue) in table 1. Forms without tag rows are
                // left out of the reply.
                ds = objMain.GetDataSet("spExcelImportServices", CommandType.StoredProcedure, hst);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DataRow[] dr1 = ds.Tables[1].Select("FormId='" + dr["FormId"].ToString() + "'");
                    if (dr1.Length > 0)
                    {
                        mStrXMLDoc += "<s" + dr["FormId"].ToString() + ">";
                        string mCurrentYear = "<CurrentYear>";
                        string mPreviousYear = "<PreviousYear>";

                        foreach (DataRow dr2 in dr1)
                        {
                            // Only rows for exactly sFinyear go under CurrentYear; rows for any
                            // other year are all grouped under PreviousYear.
                            if (dr2["sFinYear"].ToString() == sFinyear)
                            {
                                // Tag names are used directly as element names, so they must be
                                // valid XML names, while the values are escaped by
                                // GetXMLValueTextBlock.
                                mCurrentYear += "<" + dr2["TagName"].ToString() + ">" + GetXMLValueTextBlock(dr2["TagValue"].ToString()) + "</" + dr2["TagName"].ToString() + ">";
                            }
                            else
                            {
                                mPreviousYear += "<" + dr2["TagName"].ToString() + ">" + GetXMLValueTextBlock(dr2["TagValue"].ToString()) + "</" + dr2["TagName"].ToString() + ">";
                            }
                        }
                        mCurrentYear += "</CurrentYear>";
                        mPreviousYear += "</PreviousYear>";
                        mStrXMLDoc += mCurrentYear + mPreviousYear + "</s" + dr["FormId"].ToString() + ">";
                    }
                }




                return mStrXMLDoc + "</Forms>";
            }
            else
            {
                return "<auth>Invalid CIN Number</auth>";
            }
        }
        else
        {
            return "<auth>Invalid UserName / Password</auth>";
        }
    }

    [WebMethod]
    public string SetTextBlock(string Compid, string Username, string Psw, string sCIN, string sFinyear, string sIsConsolidate, string sXMLData)
    {
        string uCompId = "";
        string nClientId;
        string rValue = "";
        // The out parameter sets the Uid field, which becomes uInsertBy on every saved text block.
        if (CheckuserAuthication(Compid, Username, Psw, out uCompId, out Uid))
        {
            nClientId = GetClientIdFromCIN(uCompId, sCIN);
            if (nClientId != "")
            {
                hst = new Hashtable();
                objMain = new clsDBOperation();
                DataSet dsSaveRecord = new DataSet();
                XmlDocument xtr = new XmlDocument();
                xtr.XmlResolver = null;
                xtr.LoadXml(sXMLData);
                if (xtr.FirstChild.Name.ToLower() == "forms")
                {
                    foreach (XmlNode x in xtr.ChildNodes[0].ChildNodes)
                    {
                        // The form id is the element name without its first character, matching
                        // the s prefix that GetTextBlock adds; for s610000 it is 610000.
                        string sformid = x.Name.Substring(1);
                        if (sformid != "")
                        {

                            foreach (XmlNode x1 in x.ChildNodes)
                            {

                                string sFinYear = sFinyear;
                                // The prior year is derived as in the other save paths: 2023-2024
                                // becomes 2022-2023.
                                if (x1.Name.ToLower() != "currentyear")
                                {
                                    int cYear = (Convert.ToInt16(sFinyear.ToString().Split('-')[0].ToString()) - 1);
                                    sFinYear = (cYear).ToString() + "-" + (Convert.ToInt16(sFinyear.ToString().Split('-')[1].ToString()) - 1).ToString();

                                }


                                // Each grandchild element is one tag, and it is saved as its own
                                // text block row, with its name kept as TagName.
                                foreach (XmlNode x2 in x1.ChildNodes)
                                {

                                    BLayer.ClsCpTextBlock objtb = new BLayer.ClsCpTextBlock();
                                    objtb.uCompID = new Guid(uCompId);
                                    objtb.nClientId = Convert.ToInt32(nClientId);
                                    objtb.sFinYear = sFinYear;
                                    objtb.FormID = sformid;
                                    objtb.uInsertBy = Convert.ToInt32(Uid);
                                    objtb.nIsConsolidate = Convert.ToInt16(sIsConsolidate);

                                    objtb.TagName = x2.Name;

                                    clsPDFExport clsPDFExport = new clsPDFExport();
                                    // InnerXml keeps the text escaped as it was sent;
                                    // XMLToStringValue turns the entities back into characters
                                    // before HtmlText is applied, and any </br> left afterwards
                                    // becomes a line break.
                                    objtb.TagValue = clsPDFExport.HtmlText(XMLToStringValue(x2.InnerXml.ToString())).Replace("</br>", Environment.NewLine);
                                    BLayer.clsExcelImportService objBlayer = new BLayer.clsExcelImportService();

                                    objBlayer.SaveTextBlock(objtb);

                                }


                            }

                        }

                    }



                    rValue = "save Record";
                    return "<msgbox>" + rValue + "</msgbox>";
                }


            }
            else
            {
                return "<auth>Invalid CIN Number</auth>";
            }
        }
        else
        {
            return "<auth>Invalid UserName / Password</auth>";
        }
        // Reached only when the root element is not forms; the reply then reuses the CIN message.
        return "<auth>Invalid CIN Number</auth>";

    }


    [WebMethod]
    public string GetRecordNew(string Compid, string Username, string Psw, string sCIN, string sFinyear, string sIsConsolidate, string sSheetName)
    {
        string uCompId = "";
        string nClientId;

        if (CheckuserAuthication(Compid, Username, Psw, out uCompId))
        {
            nClientId = GetClientIdFromCIN(uCompId, sCIN);
            if (nClientId != "")
            {
                objMain = new clsDBOperation();
                Hashtable hst = new Hashtable();

                string mStrXMLDoc = "<Forms>";
                hst.Clear();
                hst.Add("Action", "GetTablesName");
                hst.Add("SheetName", sSheetName);

                // With a sheet name this returns only the mapping rows for that sheet, and each
                // row names a table, an ExcelsheetName and an IsTupple mode.
                DataSet dsForms = objMain.GetDataSet("spExcelImportServices", CommandType.StoredProcedure, hst);

                foreach (DataRow dr in dsForms.Tables[0].Rows)
                {

                    DataSet ds = new DataSet();
                    // Mode 0 tables store one value per field and year, and come back as one row
                    // per field for CreateXMLfromDataset. Mode 1 tables hold several rows per
                    // year, and mode 2 rows are master lists. Any other mode is skipped.
                    if (dr["IsTupple"].ToString() == "0")
                    {
                        hst.Clear();
                        hst.Add("Action", "GetRecord");
                        hst.Add("uCompID", uCompId);
                        hst.Add("nClientId", nClientId);
                        hst.Add("Tablename", dr["TableName"].ToString());
                        hst.Add("FormName", dr["FormId"].ToString());
                        hst.Add("sCYear", sFinyear);
                        hst.Add("nIsConsolidate", sIsConsolidate);
                        ds = new DataSet();
                        ds = objMain.GetDataSet("spExcelImportServices", CommandType.StoredProcedure, hst);


                        // A result with no tables stops the whole call with a short marker instead
                        // of the Forms document. A table with no rows only leaves the sheet
                        // element empty.
                        if (ds.Tables.Count > 0)
                        {
                            mStrXMLDoc += "<s" + dr["ExcelsheetName"].ToString() + ">";
                            // The table is renamed after the sheet so that
                            // CreateXMLfromDatasetTupple can recognise the master sheets by name.
                            ds.Tables[0].TableName = dr["ExcelsheetName"].ToString();
                            CreateXMLfromDataset(ref mStrXMLDoc, ds, sFinyear);

                            mStrXMLDoc += "</s" + dr["ExcelsheetName"].ToString() + ">";
                        }
                        else { return "DS Table"; }
                    }
                    else if (dr["IsTupple"].ToString() == "1")
                    {
                        hst.Clear();
                        // The related party table uses its own action because its rows carry
                        // nested amount data.
                        if (dr["TableName"].ToString().ToLower() == "tblmca401000_detailsofrelatedpartytransactions")
                        { hst.Add("Action", "GettuppleRecordWithNasted"); }
                        else { hst.Add("Action", "GettuppleRecord"); }

                        hst.Add("TableName", dr["TableName"].ToString());
                        hst.Add("uCompID", uCompId);
                        hst.Add("nClientId", nClientId);
                        hst.Add("nIsConsolidate", sIsConsolidate);
                        hst.Add("sCYear", sFinyear);
                        ds = new DataSet();
                        ds = objMain.GetDataSet("spExcelImportServices", CommandType.StoredProcedure, hst);
                        if (ds.Tables.Count > 0)
                        {
                            mStrXMLDoc += "<s" + dr["ExcelsheetName"].ToString() + ">";
                            ds.Tables[0].TableName = dr["ExcelsheetName"].ToString();
                            CreateXMLfromDatasetTupple(ref mStrXMLDoc, ds, sFinyear);

                            mStrXMLDoc += "</s" + dr["ExcelsheetName"].ToString() + ">";
                        }
                        else { return "DS Table Tuple"; }
                    }
                    else if (dr["IsTupple"].ToString() == "2")
                    {
                        hst.Clear();
                        hst.Add("Action", "GetAnyRecord");
                        hst.Add("TableName", dr["TableName"].ToString());
                        hst.Add("uCompID", uCompId);
                        // Auditors are read for the whole company, while every other master table
                        // is also filtered by client.
                        if (dr["TableName"].ToString() != "tblAuditorMaster") { hst.Add("nClientId", nClientId); }
                       
                        ds = objMain.GetDataSet("spExcelImportServices", CommandType.StoredProcedure, hst);

                        if (ds.Tables.Count > 0)
                        {
                            mStrXMLDoc += "<s" + dr["ExcelsheetName"].ToString() + ">";
                            ds.Tables[0].TableName = dr["ExcelsheetName"].ToString();
                            CreateXMLfromDatasetTupple(ref mStrXMLDoc, ds, sFinyear);

                            mStrXMLDoc += "</s" + dr["ExcelsheetName"].ToString() + ">";
                        }
                        else
                        {
                            return "DS Table Master Table";
                        }
                    }


                }

                return mStrXMLDoc + "</Forms>";

            }
            else
            {
                return "<auth>Invalid CIN Number</auth>";
            }
        }
        else
        {
            return "<auth>Invalid UserName / Password</auth>";
        }
    }


    /// <summary>
    /// Writes one CurrentYear block and one PreviousYear block, with one element per result row in
    /// each. The rows need the columns FieldName, cYear, pYear, CFootNote and PFootNote. A
    /// non-empty footnote becomes a FootNote attribute, which InsertRecord reads back on save. When
    /// there are no rows nothing is appended at all.
    /// </summary>
    private void CreateXMLfromDataset(ref string sXML, DataSet ds, string sFinYear)
    {
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {

            string sCurrentYear = "<CurrentYear>";
            string sPreviousYear = "<PreviousYear>";
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (dr["CFootNote"].ToString() != "")
                {
                    // For FieldName Revenue, cYear 100 and CFootNote Note 1, this appends a
                    // Revenue element with FootNote='Note 1' and the text 100 to the CurrentYear
                    // block.
                    sCurrentYear = sCurrentYear + "<" + dr["FieldName"].ToString() + " FootNote='" + GetXMLValue(dr["CFootNote"].ToString()) + "' >" + GetXMLValue(dr["cYear"].ToString()) + "</" + dr["FieldName"].ToString() + ">";
                }
                else
                {
                    sCurrentYear = sCurrentYear + "<" + dr["FieldName"].ToString() + ">" + GetXMLValue(dr["cYear"].ToString()) + "</" + dr["FieldName"].ToString() + ">";
                }

                if (dr["PFootNote"].ToString() != "")
                {
                    sPreviousYear = sPreviousYear + "<" + dr["FieldName"].ToString() + " FootNote='" + GetXMLValue(dr["PFootNote"].ToString()) + "' >" + GetXMLValue(dr["pYear"].ToString()) + "</" + dr["FieldName"].ToString() + ">";
                }
                else
                {
                    sPreviousYear = sPreviousYear + "<" + dr["FieldName"].ToString() + ">" + GetXMLValue(dr["pYear"].ToString()) + "</" + dr["FieldName"].ToString() + ">";
                }

            }
            sCurrentYear += "</CurrentYear>";
            sPreviousYear += "</PreviousYear>";
            sXML = sXML + sCurrentYear + sPreviousYear;

        }
    }

    /// <summary>
    /// Writes one year block per row rather than per field. Master sheets are always wrapped in
    /// CurrentYear, and other rows are wrapped by whether their sFinYear equals the requested year.
    /// Column names become lower-case element names, so InsertRecord later writes them back to
    /// columns of the same name.
    /// </summary>
    private void CreateXMLfromDatasetTupple(ref string sXML, DataSet ds, string sFinYear)
    {
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {

            string sTableName = ds.Tables[0].TableName.ToString();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (sTableName == "CompanyMaster" || sTableName == "DirectorMaster" || sTableName == "AuditorMaster")
                {
                    sXML = sXML + @"<CurrentYear>";
                }
                else if (dr["sFinYear"].ToString() == sFinYear)
                {
                    sXML = sXML + @"<CurrentYear>";
                }
                else
                {
                    sXML = sXML + @"<PreviousYear>";
                }
                foreach (DataColumn column in ds.Tables[0].Columns)
                {
                    string cname = column.ColumnName.ToString().ToLower();

                    // Bookkeeping columns are listed here and left out of the output. The list is
                    // sorted because Array.BinarySearch needs sorted input.
                    string[] exc = { "nid", "ucompid", "nclientid", "uinsertby", "nisconsolidate", "sfinyear", "dinsertdate", "dinsertdate", "nuserid" };
                    Array.Sort(exc);
                    // BinarySearch returns a negative number when the name is not in the list, and
                    // such columns are written out.
                    if ((Array.BinarySearch(exc, cname)) <= 0)
                    {
                        if (column.DataType == typeof(System.DateTime))
                        {
                            // Empty dates and dates equal to 1 January 1900 are treated as no
                            // value, and the element is then left out of the row entirely.
                            if (dr[column.ColumnName].ToString() != "" && Convert.ToDateTime(dr[column.ColumnName].ToString()) != Convert.ToDateTime("01/01/1900 00:00:00"))
                            {
                                // Dates use a day/month-abbreviation/year pattern, so 5 March 2021
                                // is written as 05/Mar/2021, with the month name taken from the
                                // current culture.
                                sXML = sXML + "<" + cname + ">" + Convert.ToDateTime(dr[column.ColumnName].ToString()).ToString("dd/MMM/yyyy") + "</" + cname + ">";
                            }

                        }
                        else
                        {
                            sXML = sXML + "<" + cname + ">" + GetXMLValue(dr[column.ColumnName].ToString()) + "</" + cname + ">";
                        }


                    }

                }

                if (sTableName == "CompanyMaster" || sTableName == "DirectorMaster" || sTableName == "AuditorMaster")
                {
                    sXML = sXML + @"</CurrentYear>";
                }
                else if (dr["sFinYear"].ToString() == sFinYear)
                {
                    sXML = sXML + @"</CurrentYear>";
                }
                else
                {
                    sXML = sXML + @"</PreviousYear>";
                }

            }
        }


    }

    /// <summary>
    /// Escapes the five XML special characters for element text and single-quoted attributes. The
    /// ampersand goes first so that the entities added later are not escaped again; A&lt;B &amp;
    /// 'C' becomes A&amp;lt;B &amp;amp; &amp;apos;C&amp;apos;.
    /// </summary>
    private string GetXMLValue(string sValue)
    {
        string t = sValue.Replace("&", "&amp;");
        t = t.Replace(@"'", @"&apos;");
        t = t.Replace(@"""", @"&quot;");
        t = t.Replace(@"<", @"&lt;");
        t = t.Replace(@">", @"&gt;");

        return t;
    }

    /// <summary>
    /// Reverses GetXMLValue one entity at a time and also turns an upper-case &lt;BR&gt; into a
    /// newline. Because &amp;amp; is replaced first, the text &amp;amp;lt; ends up as a plain &lt;.
    /// </summary>
    private string XMLToStringValue(string sValue)
    {
        string t = sValue.Replace("&amp;", "&");
        t = t.Replace("&apos;", @"'");
        t = t.Replace("&quot;", @"""");
        t = t.Replace("&lt;", @"<");
        t = t.Replace("&gt;", @">");
        t = t.Replace("<BR>", "\n");
        return t;
    }

    /// <summary>
    /// Same escaping as GetXMLValue, but newlines become &lt;br/&gt; after the ampersand pass and
    /// before the angle-bracket pass. As a result, A&amp;B followed by a newline and C ends up as
    /// A&amp;amp;B&amp;lt;br/&amp;gt;C, so the line break travels as escaped text.
    /// </summary>
    private string GetXMLValueTextBlock(string sValue)
    {
        string t = sValue.Replace("&", "&amp;");
        t = t.Replace("\n", "<br/>");
        t = t.Replace(@"'", @"&apos;");
        t = t.Replace(@"""", @"&quot;");
        t = t.Replace(@"<", @"&lt;");
        t = t.Replace(@">", @"&gt;");

        return t;
    }



    private string GetClientIdFromCIN(string uCompId, string sCIN)
    {
        objMain = new clsDBOperation();
        // The company id and CIN are quote-doubled before going into the query, and an empty
        // string is returned when no client matches.
        object objnClientId = objMain.ExecuteScalar("SELECT nClientId FROM vwClientMaster WHERE uCompId = '" + GetSQLValue(uCompId) + "' AND sCin='" + GetSQLValue(sCIN) + "'");
        if (objnClientId == null)
        {
            return "";
        }
        else
        {
            return objnClientId.ToString();
        }
    }

  
    /// <summary>
    /// Convenience overload for the read-only calls; the user id is looked up but thrown away.
    /// </summary>
    private bool CheckuserAuthication(string Compid, string Username, string Psw, out string uCompId)
    {
        string rValue = "";
        return CheckuserAuthication(Compid, Username, Psw, out uCompId, out rValue);
    }


    private bool CheckuserAuthication(string Compid, string Username, string Psw, out string uCompId, out string UID)
    {
        BLayer.clsFrmSignUp objS = new BLayer.clsFrmSignUp();

        // Both outputs start empty, so a caller can rely on them being set even when the check
        // fails.
        uCompId = "";
        UID = "";
        if (objS.CheckAvailability(Compid))
        {
            // The company id is set as soon as the company code exists, before the password is
            // checked, so it may be filled in even when the method returns false.
            uCompId = (objS.getCompanyId(Compid)).ToString();
            if (objS.CheckValidUserforLogin(Convert.ToString(Compid), Username, Psw))
            {
                UID = objS.getUserId(Compid, Username);
                return true;
            }
        }
        return false;
    }


}
