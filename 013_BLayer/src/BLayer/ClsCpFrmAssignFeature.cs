namespace BLayer
{
    /// <summary>The value of a feature in a plan (tblTaxonomyAssignFeature); nId 0 is a new one.</summary>
    public class ClsCpFrmAssignFeature
    {
        public int nId { get; set; }
        public int nPlanID { get; set; }
        public int nFeaturesID { get; set; }
        public string sPlanName { get; set; }
        public string sPlanValue { get; set; }
    }
}
