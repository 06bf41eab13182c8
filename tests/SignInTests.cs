/*
 * Covers first-run registration, product registration, the key page, sign-in with callbacks, the
 * company-code sign-in and the update notice. Most tests first reset the database state with
 * `Site.Registered`, or drop the database with `Site.DropDatabase`. Sign-in runs as client
 * callbacks to `__Page`, and the U+251C character separates the action, the optional company code,
 * the login id and the password. Open logins are counted as rows of tblLoginHistory whose logout
 * time is null.
 */
using System.Collections.Generic;
using Xunit;

[Collection("site")]
public class SignInTests
{
    [Fact]
    public void FirstRunRegistersTheFirmOnceAndRefusesASecond()
    {
        // With the database dropped, `Welcomed`'s visit to Login.aspx recreates it and, with no
        // firm, sends the browser on to UserInfo.aspx.
        Site.DropDatabase();
        var first = Site.Welcomed();
        Assert.EndsWith("/UserInfo.aspx", first.Url);
        // The second browser opens the form before the firm exists, so its later submission tests
        // the refusal on the server.
        var second = new Browser();
        second.Get("UserInfo.aspx");

        // Choosing a state fills its cities.
        first.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", "ddlState" }, { "ddlState", "4" } });
        Assert.Contains("<option value=\"8\">Pune</option>", first.Html);

        Site.Register(first);
        Assert.EndsWith("/Registration.aspx", first.Url);
        // Registration creates exactly one company with one user: the typed lowercase name is
        // stored capitalized, and the login id is Administrator.
        var company = Site.Query("SELECT c.sCompanyId, c.sCompanyName, u.sLoginId FROM tblCompany c JOIN tblUser u ON u.uCompID = c.uCompID");
        Assert.Equal(1, company.Rows.Count);
        Assert.Equal("GALNELIO", company.Rows[0]["sCompanyId"]);
        Assert.Equal("Sample Firm", company.Rows[0]["sCompanyName"]);
        Assert.Equal("Administrator", company.Rows[0]["sLoginId"]);

        // `Register` fills the form again in the second browser; the server refuses it, and the
        // company count stays at one.
        string refused = Site.Register(second);
        Assert.Contains("alert('company Already Exists!');", refused);
        Assert.Equal(1, Site.Query("SELECT * FROM tblCompany").Rows.Count);

        // With the firm registered, the form is no longer offered.
        second.Get("UserInfo.aspx");
        Assert.EndsWith("/EVROTECWelcome.aspx", second.Url);
    }

    [Fact]
    public void UnregisteredProductIsSentOnceToRegistrationThenShownTheLink()
    {
        Site.Registered();
        var browser = new Browser();
        browser.Get("EVROTECWelcome.aspx");
        // The first Login.aspx visit of this session redirects to the registration notice; the
        // second stays on Login.aspx and shows a link instead.
        browser.Get("Login.aspx");
        Assert.EndsWith("/Registration.aspx", browser.Url);
        Assert.Contains("not registered", browser.Html);

        browser.Get("Login.aspx");
        Assert.EndsWith("/Login.aspx", browser.Url);
        Assert.Contains(">Product Registration</a>", browser.Html);
    }

    [Fact]
    public void KeyPageShowsTheRefusalOfAKey()
    {
        var browser = new Browser();
        browser.Get("key.aspx");
        Assert.Equal("Label", Site.Text(browser.Html, "lblyear"));
        // Posting a system id and a key clears both labels, which showed "Label" before.
        browser.PostBack(new Dictionary<string, string> { { "txtsys", "494E-5398" }, { "txtkey", "TRUE|2099|A|1|1" }, { "Button1", "Button" } });
        Assert.Equal("", Site.Text(browser.Html, "lblyear"));
        Assert.Equal("", Site.Text(browser.Html, "lblQuery"));
    }

    [Fact]
    public void WrongPasswordIsInvalidAndTheRightOneSignsIn()
    {
        Site.Registered();
        var browser = Site.Welcomed();
        browser.Get("Login.aspx");
        // A wrong password answers "invalid", and leaving the password out answers "Invalid
        // Arguments"; neither opens a login.
        Assert.Equal("invalid", browser.Callback("__Page", "login\u251CAdministrator\u251Cwrong"));
        Assert.Equal("Invalid Arguments", browser.Callback("__Page", "login\u251CAdministrator"));
        Assert.Equal(0, Site.Query("SELECT * FROM tblLoginHistory WHERE dLogoutTime IS NULL").Rows.Count);

        Assert.Equal("true", browser.Callback("__Page", "login\u251CAdministrator\u251C" + Site.Password));
        Assert.Equal(1, Site.Query("SELECT * FROM tblLoginHistory WHERE dLogoutTime IS NULL").Rows.Count);
        browser.Get("Forms/Home.aspx");
        Assert.EndsWith("/Forms/Home.aspx", browser.Url);
    }

    [Fact]
    public void UserLoggedInElsewhereIsAskedAndConfirmingSignsIn()
    {
        // This leaves the Administrator logged in through another session.
        Site.SignedIn();
        var browser = Site.Welcomed();
        browser.Get("Login.aspx");
        // A correct password while another login is open answers "already" instead of signing in,
        // and confirming with the "already" action still checks the password.
        Assert.Equal("already", browser.Callback("__Page", "login\u251CAdministrator\u251C" + Site.Password));
        Assert.Equal("invalid", browser.Callback("__Page", "already\u251CAdministrator\u251Cwrong"));
        Assert.Equal("true", browser.Callback("__Page", "already\u251CAdministrator\u251C" + Site.Password));
        // The other session was logged out; only the new login stays open.
        Assert.Equal(1, Site.Query("SELECT * FROM tblLoginHistory WHERE dLogoutTime IS NULL").Rows.Count);
    }

    [Fact]
    public void CompanyCodeSignInOnDefaultPage()
    {
        Site.Registered();
        var browser = new Browser();
        // The company code comes lowercase in the query string, and the callback below carries it
        // as an extra field before the login id.
        browser.Get("default.aspx?c=galnelio");
        // The company comes from the address, so its row is not shown.
        Assert.DoesNotContain("id=\"trCompany\"", browser.Html);
        Assert.Equal("invalid", browser.Callback("__Page", "login\u251CGALNELIO\u251CAdministrator\u251Cwrong"));
        Assert.Equal("true", browser.Callback("__Page", "login\u251CGALNELIO\u251CAdministrator\u251C" + Site.Password));

        // Without the code parameter, the company row is rendered again.
        browser.Get("default.aspx");
        Assert.Contains("id=\"trCompany\"", browser.Html);
    }

    [Fact]
    public void NewerVersionInTheFeedOpensTheUpdateNotice()
    {
        Site.Registered();
        var browser = Site.Welcomed();
        browser.Get("Login.aspx");
        // The sign-in page opens the update notice in a new window.
        Assert.Contains("window.open('UpdateVersion.aspx','_blank');", browser.Html);
        browser.Get("UpdateVersion.aspx");
        Assert.Contains("images/eXB_giff.gif", browser.Html);
        Assert.Contains("id=\"btnSubmit\"", browser.Html);
        // The notice shows only one of its two submit buttons.
        Assert.DoesNotContain("id=\"btnSubmitEVROTEC\"", browser.Html);
    }
}
