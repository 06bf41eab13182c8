/*
 * Keeps one row per login that records the last client, financial year and consolidation flag
 * chosen, and rebuilds session defaults from it. Every SaveRecord overload reaches the
 * four-argument version, where -1 and an empty string mean that column is left unchanged.
 */
using System;
using System.Linq;
using System.Web;
using DbLayer;
public class clsLastInformation
{	

     DataClasses1DataContext DCDC=new DataClasses1DataContext();
	
	public clsLastInformation()
	{}

     public void SaveRecord(int nLoginId, int nLastClientId)
     {
         SaveRecord(nLoginId, nLastClientId, "", -1);
     }

     public void SaveRecord(int nLoginId, string sFInYear, int nIsConsolidate)
   {
       SaveRecord(nLoginId, -1, sFInYear, nIsConsolidate);
   }

   /// <summary>
   /// Inserts a row the first time a login is seen and updates it afterwards. SingleOrDefault
   /// throws if a login has more than one row. For example, SaveRecord(7, 3) on a new login stores
   /// client 3 and leaves the year and flag null.
   /// </summary>
   public void SaveRecord(int nLoginId, int nLastClientId, string sFInYear, int nIsConsolidate)
   {
       string Action="";
       tblLastInformation objInformation = DCDC.tblLastInformations.SingleOrDefault(e => e.nLoginId == nLoginId);

       if (objInformation == null)
       {

           objInformation = new tblLastInformation();
           objInformation.nLoginId = nLoginId;
           Action = "Insert";
       }

       if (nLastClientId != -1)
       {
           objInformation.nLastClientId = nLastClientId;
       }
       if (sFInYear != "")
       {
           objInformation.sFInYear = sFInYear;
       }
       if (nIsConsolidate!=-1)
       {
           objInformation.nIsConsolidate = nIsConsolidate;
       }
       // The change date is stamped on every save, even when no other column changed.
       objInformation.dLastChangeDate = System.DateTime.Now;
      
       // Only a new object needs InsertOnSubmit. An existing row is already tracked, so
       // SubmitChanges writes its changes.
       if (Action == "Insert")
       {
           DCDC.tblLastInformations.InsertOnSubmit(objInformation);
       }
       DCDC.SubmitChanges();

   }
   
    public void GetRecord(int nLoginId)
    {
        
    }

    /// <summary>
    /// Fills all three out values from the saved row. It substitutes the default year, "0" and an
    /// empty client id for null columns or for a missing row.
    /// </summary>
    public void GenerateDefaultSession(int nLoginId ,out string FinYear , out string IsConsolidated, out string ClientId)
    {
       
        tblLastInformation objInformation = DCDC.tblLastInformations.SingleOrDefault(e => e.nLoginId == nLoginId);

        if (objInformation != null)
        {
            if (objInformation.sFInYear == null)
                FinYear = clsVersion.GetDefaultFinYear();
            else
                FinYear = objInformation.sFInYear;

            if (objInformation.nIsConsolidate==null)
                IsConsolidated = "0";
            else
                IsConsolidated = objInformation.nIsConsolidate.ToString();

              if (objInformation.nLastClientId!=null)
                ClientId = Convert.ToString(objInformation.nLastClientId);
              else
              ClientId = "";
        }
        else
        {
            FinYear = clsVersion.GetDefaultFinYear();
            IsConsolidated = "0";  
            ClientId = "";            
        }
    }



}
