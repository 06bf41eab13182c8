/*
 * Drives the signed-in frame pages through `Site` and `Browser`: the menu and favourites of both
 * master pages, the panel toggle, the header, the message page and the change-password form. Each
 * test starts from `Site.SignedIn()`, then gets pages and posts back forms. It checks both the
 * returned HTML and the rows the site writes to the database, which `Site.Query` reads directly. A
 * fresh `Browser` with no sign-in checks what a signed-out visitor gets, which is a script that
 * opens a sign-in page in the parent frame.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>
/// The xUnit collection puts these tests with the other "site" classes, so they never run in
/// parallel against the one shared database and site folder.
/// </summary>
[Collection("site")]
public class FrameTests
{
    /// <summary>
    /// Posting this name with ".x" and ".y" is how ASP.NET sees a click on an image button; the
    /// coordinates 3,3 only need to be present.
    /// </summary>
    const string Panel = "ctl00$aOpenClose";

    [Fact]
    public void SignedInPageShowsMenuAndFavouritesAndSignedOutIsSentBack()
    {
        // `SignedIn` closes every open login before signing in, so exactly one row of
        // tblLoginHistory has a null logout time, and Rows[0] below is that login.
        var browser = Site.SignedIn();
        string html = browser.Get("Forms/Home.aspx");
        Assert.Contains("Welcome. Choose a page", html);
        // The menu link carries the menu control's generated class and id, while the favourites
        // link checked next carries a `_self` target.
        Assert.Contains("<a href=\"frmChangePassword.aspx\" class=\"ctl00_MenueXBAce_1\" id=\"ctl00_MenueXBAce_1_0l\">Change Password</a>", html);
        Assert.Contains("href=\"frmChangePassword.aspx\" target=\"_self\">Change Password</a>", html);
        // The open login records the application-relative path of the last page served, so this
        // shows the master page updates it on each request.
        Assert.Equal("~/Forms/Home.aspx", Site.Query("SELECT sLastPageName FROM tblLoginHistory WHERE dLogoutTime IS NULL").Rows[0][0]);

        // Raises the server event of the favourites control, which answers by redirecting to the
        // favourites list.
        browser.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", "ctl00$fav" } });
        Assert.EndsWith("/Forms/frmFavorites.aspx", browser.Url);

        // A new browser has no session, so the master page sends it to the welcome page and
        // renders no menu.
        html = new Browser().Get("Forms/Home.aspx");
        Assert.Contains("window.open('../EVROTECWelcome.aspx?_action=_session_false','_parent');", html);
        Assert.DoesNotContain("frmChangePassword.aspx", html);
    }

    [Fact]
    public void NewMasterPageShowsMenuAndFavouritesThroughItsGeneratedClass()
    {
        // A content page of the new master page, for the time of the test.
        string page = Path.Combine(SiteFixture.Root, "web", "Forms", "MasterPageNewTest.aspx");
        // The page exists only while the test runs, so the second master page gets compiled and
        // served with real content; `finally` removes it even when an assertion fails.
        File.WriteAllText(page, "<%@ Page Language=\"C#\" MasterPageFile=\"~/Forms/MasterPageNew.master\" %>\n"
            + "<asp:Content ContentPlaceHolderID=\"ContentPlaceHolder1\" runat=\"server\">page content</asp:Content>\n");
        try
        {
            string html = Site.SignedIn().Get("Forms/MasterPageNewTest.aspx");
            Assert.Contains("page content", html);
            Assert.Contains("id=\"ctl00_MenueXBAce_1_0l\">Change Password</a>", html);
            // This master page renders the favourite link with an inline colour that the first
            // master page does not use.
            Assert.Contains("target=\"_self\" style=\"color:#0066CC;\">Change Password</a>", html);

            html = new Browser().Get("Forms/MasterPageNewTest.aspx");
            // Without a session this master page sends the visitor to default.aspx, not to the
            // welcome page the first one uses.
            Assert.Contains("window.open('../default.aspx?_action=_session_false','_parent');", html);
            Assert.DoesNotContain("frmChangePassword.aspx", html);
        }
        finally
        {
            File.Delete(page);
        }
    }

    [Fact]
    public void PanelToggleIsKeptInTheSession()
    {
        var browser = Site.SignedIn();
        // On the first visit the panel script is called with 1, which is the open state.
        Assert.Contains("Reset(1);", browser.Get("Forms/Home.aspx"));
        string html = browser.PostBack(new Dictionary<string, string> { { Panel + ".x", "3" }, { Panel + ".y", "3" } });
        // The click's own page closes the panel after the state it had.
        Assert.True(html.LastIndexOf("Reset(0);") > html.LastIndexOf("Reset(1);"));
        // A plain GET after the click still renders 0, so the state lives in the session rather
        // than in the posted form.
        Assert.Contains("Reset(0);", browser.Get("Forms/Home.aspx"));
        // A second click toggles the stored state back to 1.
        browser.PostBack(new Dictionary<string, string> { { Panel + ".x", "3" }, { Panel + ".y", "3" } });
        Assert.Contains("Reset(1);", browser.Get("Forms/Home.aspx"));
    }

    [Fact]
    public void HeaderShowsTheBannerAndSignsOut()
    {
        var browser = Site.SignedIn();
        browser.Get("Forms/header.aspx");
        // `Site.Text` returns the text up to the first tag after the element with that id, so the
        // year label's trailing space is part of what it shows.
        Assert.Equal("Sample Firm", Site.Text(browser.Html, "lblCompanyName"));
        Assert.Equal("Asha Rao", Site.Text(browser.Html, "lblusername"));
        Assert.Equal("2011-2012 [ Standalone ] ", Site.Text(browser.Html, "lblYear"));
        Assert.Contains("<span id=\"version\">2.8.4 Unregister</span>", browser.Html);
        Assert.Contains("images/ComLogo.gif", browser.Html);

        // Signing out from the header sets the logout time of the open login and redirects with a
        // script.
        browser.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", "lblSignout" } });
        Assert.Contains("window.open('../Welcome.aspx?_action=_session_false','_parent');", browser.Html);
        Assert.Equal(0, Site.Query("SELECT * FROM tblLoginHistory WHERE dLogoutTime IS NULL").Rows.Count);

        // The header of a browser that never signed in sends it to a different welcome page from
        // the one signing out leads to.
        Assert.Contains("window.open('../EVROTECWelcome.aspx?_action=_session_false','_parent');", new Browser().Get("Forms/header.aspx"));
    }

    [Fact]
    public void MessagePageShowsTheMessageAndItsLinks()
    {
        var browser = Site.SignedIn();
        // The "Edit" message has no links to go home or to grant permission.
        browser.Get("forms/Mesage.aspx?MessageId=Edit");
        Assert.Contains("You have no rights to modify records here.", browser.Html);
        Assert.DoesNotContain("lnkGoHome", browser.Html);
        Assert.DoesNotContain("lnkPermission", browser.Html);

        browser.Get("forms/Mesage.aspx?MessageId=Registration");
        Assert.Contains("Please register the product", browser.Html);
        // Following the home link logs the user out, which the count of open logins below
        // confirms.
        browser.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", "ctl00$ContentPlaceHolder1$lnkGoHome" } });
        Assert.Contains("window.open('../Registration.aspx?_action=_session_false','_parent');", browser.Html);
        Assert.Equal(0, Site.Query("SELECT * FROM tblLoginHistory WHERE dLogoutTime IS NULL").Rows.Count);

        string attachments = Path.Combine(SiteFixture.Root, "web", "attachments");
        // With the folder gone beforehand, its existence after the click proves the page created
        // it.
        if (Directory.Exists(attachments))
            Directory.Delete(attachments, true);
        string config = Path.Combine(SiteFixture.Root, "web", "web.config");
        // Other users lose write access to web.config first, so the final assertion shows the
        // click did not grant write access on the rest of the site.
        Process.Start("chmod", "o-w \"" + config + "\"").WaitForExit();
        browser.Get("forms/Mesage.aspx?MessageId=AccessPermission");
        browser.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", "ctl00$ContentPlaceHolder1$lnkPermission" } });
        Assert.Contains("window.open('../default.aspx?_action=_session_false','_parent');", browser.Html);
        Assert.True(Directory.Exists(attachments));
        // The permission is given on the attachments folder only, not on the rest of the site
        // (the page does not wait for cacls to end).
        for (int i = 0; i < 50 && !EveryoneMayWrite(attachments); i++)
            System.Threading.Thread.Sleep(100);
        // Polling allows up to 50 × 100 ms, about five seconds, for the permission to appear.
        Assert.True(EveryoneMayWrite(attachments));
        Assert.False(EveryoneMayWrite(config));
    }

    /// <summary>Whether everyone may write to the file or folder (its mode as `stat` shows it).</summary>
    static bool EveryoneMayWrite(string path)
    {
        // `stat -c %A` prints the symbolic mode, such as "drwxrwxrwx". Characters 7 to 9 are the
        // read, write and execute bits of others, so index 8 is their write bit; for "-rw-r--r--"
        // it is '-', which gives false.
        var stat = Process.Start(new ProcessStartInfo("stat", "-c %A \"" + path + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
        return stat.StandardOutput.ReadToEnd()[8] == 'w';
    }

    [Fact]
    public void ChangePasswordNeedsTheCurrentOne()
    {
        var browser = Site.SignedIn();
        const string field = "ctl00$ContentPlaceHolder1$";
        try
        {
            browser.Get("Forms/frmChangePassword.aspx");
            // With a wrong current password the page only alerts, and the stored password, kept as
            // typed, stays the same.
            browser.PostBack(new Dictionary<string, string> { { field + "txtOldPass", "wrong" }, { field + "txtNewPass", "Changed#2" }, { field + "txtConfirmPass", "Changed#2" }, { field + "btnSubmit", "Submit" } });
            Assert.Contains("alert('Please enter correct password !');", browser.Html);
            Assert.Equal(Site.Password, Site.Query("SELECT sPassword FROM tblUser").Rows[0][0]);

            browser.PostBack(new Dictionary<string, string> { { field + "txtOldPass", Site.Password }, { field + "txtNewPass", "Changed#2" }, { field + "txtConfirmPass", "Changed#2" }, { field + "btnSubmit", "Submit" } });
            Assert.Contains("alert('Password updated successfully !');", browser.Html);

            browser.PostBack(new Dictionary<string, string> { { field + "btnCancel", "Cancel" } });
            Assert.EndsWith("/Forms/Home.aspx", browser.Url);

            // The first browser is still signed in, so a second one must use the "already" action;
            // the callback argument joins action, login id and password with the U+251C character.
            var other = Site.Welcomed();
            other.Get("Login.aspx");
            Assert.Equal("invalid", other.Callback("__Page", "already\u251CAdministrator\u251C" + Site.Password));
            Assert.Equal("true", other.Callback("__Page", "already\u251CAdministrator\u251CChanged#2"));
        }
        finally
        {
            // Restores the shared password even when an assertion fails, so that later `SignedIn`
            // calls still work.
            Site.Query("UPDATE tblUser SET sPassword = '" + Site.Password + "'");
        }
    }
}
