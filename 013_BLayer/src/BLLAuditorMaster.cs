using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DbLayer;

/// <summary>The auditors of the company signed in.</summary>
public class BLLAuditorMaster
{
    DataClasses1DataContext DCDC = new DataClasses1DataContext();

    public IEnumerable<tblAuditorMaster> FillAuditorMaster()
    {
        Guid CompId = new Guid(HttpContext.Current.Session["CompID"].ToString());
        return (from e in DCDC.tblAuditorMasters where e.uCompID == CompId orderby e.nId select e).ToList();
    }

    /// <summary>Deletes the auditor; throws when it is still referenced elsewhere.</summary>
    public void DeleteDirector(int nId)
    {
        DCDC.ExecuteCommand("DELETE FROM tblAuditorMaster WHERE nId = {0}", nId);
    }
}
