/*
 * Holds a company's fields and also performs the insert. InsertCompany sends the fields of the
 * object it is passed, not necessarily this one, as parameters to spNewCompany with Action
 * "Insert". It then converts the scalar result to an int.
 */
using System.Collections;
using System.Data;

/// <summary>A company added in the CMS, with its country, state and city by name (spNewCompany).</summary>
public class bllcls_Company
{
    public string companyName { get; set; }
    public string companyId { get; set; }
    public string OfficeNo { get; set; }
    public string BuildingNo { get; set; }
    public string BuildingName { get; set; }
    public string Area { get; set; }
    public string Country { get; set; }
    public string State { get; set; }
    public string City { get; set; }
    public string Pin { get; set; }
    public string Createdby { get; set; }

    /// <summary>Adds the company; 1 when added, -1 when its company id already exists.</summary>
    public int InsertCompany(bllcls_Company objc)
    {
        // The properties are passed exactly as they are, with no trimming or check made here.
        Hashtable hst = new Hashtable();
        hst.Add("Action", "Insert");
        hst.Add("sCompanyId", objc.companyId);
        hst.Add("sCompanyName", objc.companyName);
        hst.Add("sOfficeNo", objc.OfficeNo);
        hst.Add("sBuildingNo", objc.BuildingNo);
        hst.Add("sBuildingName", objc.BuildingName);
        hst.Add("sArea", objc.Area);
        hst.Add("sCountry", objc.Country);
        hst.Add("sState", objc.State);
        hst.Add("sCity", objc.City);
        hst.Add("sPIN", objc.Pin);
        hst.Add("sCreatedBy", objc.Createdby);
        // Convert.ToInt32 turns the scalar into the result, for example 1 when the company is
        // added or -1 for a duplicate id. A null result would convert to 0, which is neither of
        // those values.
        return System.Convert.ToInt32(new clsDBOperation().ExecuteScalar("spNewCompany", CommandType.StoredProcedure, hst));
    }
}
