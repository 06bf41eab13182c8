/*
 * Manages client master records, each scoped to one company by its Guid. Insert and update first
 * check that the client code, and then the CIN, is not already used by another active client
 * (nStatus 1) of the same company, and report the outcome as a message string. Delete only sets
 * the status to 0, and the list, lookup and duplicate checks all filter on active status. Row
 * mapping goes through the shared property-function object. All queries and tracked changes go
 * through one data context held by each instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DbLayer;
namespace BLayer
{
    public class clsFrmClientMaster
    {  
        /// <summary>
        /// The code check runs before the CIN check, so when both are duplicated the code message
        /// is returned. Because only active clients count, a soft-deleted client's code or CIN can
        /// be reused.
        /// </summary>
        public string InsertClientMaster(clsCPfrmClientMaster CPCM)
        {
            if (!IsExistClientFromCode(CPCM.sClientCode, CPCM.uCompID))
            {
                if (!IsExistClientFromCINNumber(CPCM.sCIN, CPCM.uCompID))
                {
                    DCDC.tblClientMasters.InsertOnSubmit(clsProFunObj.getPropClientMaster(CPCM, new tblClientMaster()));
                    DCDC.SubmitChanges();

                    return "Client Inserted Successfully";
                }
                else
                {
                    return "CIN Already Exist ! Record Not Save";

                }
            }
            else
            {
                return "Client Code Already Exist ! Record Not Save";
            }
        }
        /// <summary>
        /// The highest client id of the company; 0 for a company with no clients.
        /// </summary>
        public int GetMaxClient(Guid CompId)
        {
            int ClientId;
            // The cast to int? lets Max return null on an empty set instead of throwing. The query
            // has no status filter, so soft-deleted clients still count: ids 3 and 7, with 7
            // deleted, give 7.
            ClientId = (from CM in DCDC.tblClientMasters
                        where CM.uCompID == CompId
                        select new { CM.nClientId }).Max(e => (int?)e.nClientId) ?? 0;
            
            return ClientId;
        }
        public string UpdateClientMaster(int ClientId, clsCPfrmClientMaster CPCM)
        {
            // Only a client of the company being updated (CPCM.uCompID) is found here.
            tblClientMaster tbl = DCDC.tblClientMasters.SingleOrDefault(e => e.nClientId == ClientId && e.uCompID == CPCM.uCompID);
            if (tbl != null)
            {

                // These overloads exclude ClientId itself, so a client that keeps its own code or
                // CIN is not treated as a duplicate. For example, updating client 5 with its
                // unchanged code "A" passes.
                if (!IsExistClientFromCode(CPCM.sClientCode, CPCM.uCompID, ClientId))
                {
                    if (!IsExistClientFromCINNumber(CPCM.sCIN, CPCM.uCompID, ClientId))
                    {
                        // Detail rows are matched on nPId only; each one takes the new CIN and
                        // company name, and is written with the master row in one submit.
                        var result = from tbl1 in DCDC.tblClientDetails where (tbl1.nPId == ClientId) select tbl1;
                        foreach (tblClientDetail tbl2 in result)
                        {
                            tbl2.sCinNumber = CPCM.sCIN;
                            tbl2.sCompName = CPCM.sCompanyName;
                        }
                        // The mapped values go onto the tracked row, so the next SubmitChanges
                        // writes them together with the detail-row changes.
                        tbl = clsProFunObj.getPropClientMaster(CPCM, tbl);
                        DCDC.SubmitChanges();
                        return "Client Information Update Successfully";
                    }
                    else
                    {
                        return "CIN Already Exist! Record Not Update";
                    }
                }
                else
                {
                    return "Client Code Already Exist! Record Not Update";
                }
            }
            else
            {
                return "InValid Client Id! Record Not Update";
            }
        }

        public string DeleteClientMaster(int ClientId,Guid uCompId)
        {
            // The lookup does not filter on status, so deleting an already-deleted client still
            // reports success. SingleOrDefault throws if more than one row matches.
            tblClientMaster tbl = DCDC.tblClientMasters.SingleOrDefault(e => e.nClientId == ClientId && e.uCompID == uCompId);
            if (tbl != null)
            {
                // The row stays in the table. It drops out of the lists, the lookup and the
                // duplicate checks, but GetMaxClient still sees its id.
                tbl.nStatus = 0;
                DCDC.SubmitChanges();
                return "Client Delete Successfully";
            }
            else
            {
                return "InValid Client Id";
            }
        }

        public IEnumerable<vwClientMaster> GetClientList(Guid CompanyId)
        {

            // The query is deferred. It runs against this instance's context each time the result
            // is enumerated.
            var result = from CM in DCDC.vwClientMasters
                         where CM.uCompID == CompanyId && CM.nStatus == 1
                         select CM;
            return result;
        }
        public IEnumerable<vwClientMaster> GetClientListByCompanyType(Guid CompanyId, int nCompanyType)
        {

            var result = from CM in DCDC.vwClientMasters
                         where CM.uCompID == CompanyId && CM.nStatus == 1 && CM.nCompanyType == nCompanyType
                         select CM;
            return result;
        }
        public clsCPfrmClientMaster GetClientListByClientId(Guid CompanyId, int UserId)
        {
            // UserId is compared with nClientId. For a missing or inactive client, null is passed
            // to setPropClientMaster.
            var result = DCDC.tblClientMasters.SingleOrDefault(e => e.uCompID == CompanyId && e.nStatus == 1 && e.nClientId == UserId);

            return clsProFunObj.setPropClientMaster(result);
        }
        public bool IsExistClientFromCINNumber(string sCIN, Guid CompanyId)
        {
            var result = from e in DCDC.tblClientMasters
                         where e.sCIN == sCIN && e.uCompID == CompanyId && e.nStatus == 1
                         select new { tbl = e };

            if (result.Count() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// This overload adds an exclusion of client nId, so the update path ignores the row being
        /// edited.
        /// </summary>
        public bool IsExistClientFromCINNumber(string sCIN, Guid CompanyId, int nId)
        {
            var result = from e in DCDC.tblClientMasters
                         where e.sCIN == sCIN && e.uCompID == CompanyId && e.nStatus == 1 && e.nClientId != nId
                         select new { tbl = e };

            if (result.Count() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool IsExistClientFromCode(string sClientCode, Guid CompanyId)
        {
            var result = from e in DCDC.tblClientMasters
                         where e.sClientCode == sClientCode && e.uCompID == CompanyId && e.nStatus == 1
                         select new { tbl = e };

            if (result.Count() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool IsExistClientFromCode(string sClientCode, Guid CompanyId, int nId)
        {
            var result = from e in DCDC.tblClientMasters
                         where e.sClientCode == sClientCode && e.uCompID == CompanyId && e.nStatus == 1 && e.nClientId != nId
                         select new { tbl = e };

            if (result.Count() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// A single context per instance tracks every row loaded by its methods. SubmitChanges in
        /// one method therefore writes any pending change made through the same instance.
        /// </summary>
        DataClasses1DataContext DCDC = new DataClasses1DataContext();
        clsPropertiesFunction clsProFunObj = new clsPropertiesFunction();
        
    }
}
