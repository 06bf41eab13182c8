namespace BLayer
{
    /// <summary>Properties of an advertisement image of a company.</summary>
    public class clsCPfrmAdvertise
    {
        public string sCompanyId { get; set; }
        public string sImageName { get; set; }
        public string sImageDes { get; set; }
    }
}
