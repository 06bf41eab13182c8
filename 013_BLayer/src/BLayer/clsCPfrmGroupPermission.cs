namespace BLayer
{
    /// <summary>The values of a group of users.</summary>
    public class clsCPfrmGroupPermission
    {
        public string sCompanyId { get; set; }
        public string sGroupName { get; set; }
        public string sGroupDesc { get; set; }
    }
}
