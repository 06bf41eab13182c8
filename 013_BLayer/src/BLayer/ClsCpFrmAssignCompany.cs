using System;

namespace BLayer
{
    /// <summary>A plan given to a company (tblTaxonomyAssignCompany); nId 0 is none.</summary>
    public class ClsCpFrmAssignCompany
    {
        public int nId { get; set; }
        public int nTaxonomyID { get; set; }
        public int nPlanID { get; set; }
        public Guid uCompID { get; set; }
        public int nStatus { get; set; }
    }
}
