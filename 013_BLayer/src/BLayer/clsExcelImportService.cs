using System.Collections;
using System.Data;

namespace BLayer
{
    /// <summary>What the Excel web service saves besides the figures: the text blocks.</summary>
    public class clsExcelImportService
    {
        clsDBOperation objMain = new clsDBOperation();

        /// <summary>Replaces the text block of this client, year, form and tag.</summary>
        public void SaveTextBlock(ClsCpTextBlock Prop)
        {
            Hashtable hst = new Hashtable();
            hst.Add("Action", "SaveTextBlock");
            hst.Add("uCompID", Prop.uCompID);
            hst.Add("nClientId", Prop.nClientId);
            hst.Add("sCYear", Prop.sFinYear);
            hst.Add("nIsConsolidate", Prop.nIsConsolidate);
            hst.Add("FormName", Prop.FormID);
            hst.Add("TagName", Prop.TagName);
            hst.Add("TagValue", Prop.TagValue);
            hst.Add("InsertId", Prop.uInsertBy);
            objMain.ExecuteNonQuery("spExcelImportServices", CommandType.StoredProcedure, hst);
        }
    }
}
