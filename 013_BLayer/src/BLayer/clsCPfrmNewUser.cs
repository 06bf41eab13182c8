namespace BLayer
{
    /// <summary>The values of a login of the company.</summary>
    public class clsCPfrmNewUser
    {
        public string sCompanyId { get; set; }
        public string sLoginId { get; set; }
        public string sUserFirstName { get; set; }
        public string sUserLastName { get; set; }
        public string sPassword { get; set; }
    }
}
