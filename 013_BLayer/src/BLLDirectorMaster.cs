using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DbLayer;

/// <summary>
/// The directors of the selected client, one row per director and financial year (those the Excel
/// add-in sent have no year and are listed in every year). The DIN checks look in the client of
/// the session.
/// </summary>
public class BLLDirectorMaster
{
    DataClasses1DataContext DCDC = new DataClasses1DataContext();

    public IEnumerable<tblDirectorMaster> FillDirectorMaster(int ClientId, string FinYear)
    {
        return (from e in DCDC.tblDirectorMasters
                where e.nClientId == ClientId && (e.sFinYear == FinYear || e.sFinYear == "")
                orderby e.nId
                select e).ToList();
    }

    public tblDirectorMaster SelectMaster(int nId)
    {
        return DCDC.tblDirectorMasters.Single(e => e.nId == nId);
    }

    /// <summary>Adds the director for Insert; for Edit it was loaded by SelectMaster and changed.</summary>
    public void Save(tblDirectorMaster objBOL, string Action)
    {
        if (Action == "Insert")
        {
            DCDC.tblDirectorMasters.InsertOnSubmit(objBOL);
        }
        DCDC.SubmitChanges();
    }

    /// <summary>Throws when the director is still referenced elsewhere.</summary>
    public void DeleteDirector(int nId)
    {
        DCDC.ExecuteCommand("DELETE FROM tblDirectorMaster WHERE nId = {0}", nId);
    }

    /// <summary>True when the client of the session has a director with this DIN in the year.</summary>
    public bool CheckExist(string DIN, string FinYear)
    {
        return IsExistDIN(DIN, FinYear, 0);
    }

    /// <summary>
    /// As CheckExist; on the detail page's Edit (its query string's ID) the director being edited
    /// does not count, so it keeps its own DIN.
    /// </summary>
    public bool IsExistDIN(string DIN, string FinYear)
    {
        HttpRequest request = HttpContext.Current.Request;
        return IsExistDIN(DIN, FinYear, request.QueryString["Action"] == "Edit" ? Convert.ToInt32(request.QueryString["ID"]) : 0);
    }

    private bool IsExistDIN(string DIN, string FinYear, int nId)
    {
        int ClientId = Convert.ToInt32(HttpContext.Current.Session["ClientId"]);
        var result = from e in DCDC.tblDirectorMasters
                     where e.DIN == DIN && e.sFinYear == FinYear && e.nClientId == ClientId && e.nId != nId
                     select e;
        return result.Count() > 0;
    }

    /// <summary>
    /// Copies the director into the client's year FinYear; returns 1 when copied, 0 when the year
    /// already has its DIN.
    /// </summary>
    public int ImportDir(string DirectorId, string ClientId, string FinYear)
    {
        tblDirectorMaster objDir = SelectMaster(Convert.ToInt32(DirectorId));
        int nClientId = Convert.ToInt32(ClientId);
        if (DCDC.tblDirectorMasters.Count(e => e.DIN == objDir.DIN && e.sFinYear == FinYear && e.nClientId == nClientId) > 0)
        {
            return 0;
        }
        DCDC.tblDirectorMasters.InsertOnSubmit(new tblDirectorMaster
        {
            uCompID = objDir.uCompID,
            nClientId = nClientId,
            nUserId = Convert.ToInt32(HttpContext.Current.Session["UserId"]),
            sFinYear = FinYear,
            DIN = objDir.DIN,
            DirectorFirstName = objDir.DirectorFirstName,
            DirectorMiddleName = objDir.DirectorMiddleName,
            DirectorLastName = objDir.DirectorLastName,
            DOB = objDir.DOB,
            Designation = objDir.Designation,
            Qualification = objDir.Qualification
        });
        DCDC.SubmitChanges();
        return 1;
    }
}
