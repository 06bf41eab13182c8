namespace BLayer
{
    /// <summary>The values of a password change.</summary>
    public class clsCPfrmChangePassword
    {
    }
}
