namespace BLayer
{
    /// <summary>The values of a plan of a taxonomy (tblTaxonomyPlan).</summary>
    public class ClsCpFrmPlanMst
    {
        public int nPlanID { get; set; }
        public int nTaxonomyID { get; set; }
        public string sPlanFullName { get; set; }
        public int nStatus { get; set; }
    }
}
