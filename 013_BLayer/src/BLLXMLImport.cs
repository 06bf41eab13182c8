using System;
using System.Linq;
using System.Web;
using DbLayer;

/// <summary>Adds the client read from an XBRL instance to the client register.</summary>
public class BLLXMLImport
{
    DataClasses1DataContext DCDC = new DataClasses1DataContext();

    /// <summary>True when an active client of the company signed in already holds the code.</summary>
    public bool IsExistClientCode(string sClientCode)
    {
        Guid CompId = new Guid(HttpContext.Current.Session["CompID"].ToString());
        return DCDC.tblClientMasters.Any(e => e.sClientCode == sClientCode && e.uCompID == CompId && e.nStatus == 1);
    }

    /// <summary>Adds the client; without a date of incorporation it gets the register's "no date", 1900-01-01.</summary>
    public void Save(tblClientMaster tblClient)
    {
        if (tblClient.dDateofIncorporation == DateTime.MinValue)
        {
            tblClient.dDateofIncorporation = new DateTime(1900, 1, 1);
        }
        DCDC.tblClientMasters.InsertOnSubmit(tblClient);
        DCDC.SubmitChanges();
    }
}
