/*
 * Base class for the links control. It exposes the current request's profile and application
 * object to derived classes and does nothing on page load.
 */
using System;

public partial class CMS_Company_Controls_links : System.Web.UI.UserControl
{
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            // The cast throws InvalidCastException if the request's profile is not a
            // DefaultProfile.
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// The handler is empty, so the control's output comes only from the literal built in the
    /// derived class.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
