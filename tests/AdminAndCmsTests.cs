/*
 * Drives the web site through Browser sessions and checks each outcome twice: in the returned HTML
 * and in the database through Site.Query. The tests cover backup and restore, deleting a mail
 * configuration, signing out from the admin master page, sign-up validation, adding a CMS company
 * and uploading an advertisement image. Some tests use a signed-in browser and others an anonymous
 * one. Values from Unique keep the rows of one run apart from rows left by earlier runs against
 * the same database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

/// <summary>Backup and restore, mail configurations, the admin frame, the company sign-up and the CMS pages.</summary>
[Collection("site")]
public class AdminAndCmsTests
{
    /// <summary>
    /// ASP.NET prefixes the names of controls inside the master page's ContentPlaceHolder1 with
    /// this, so posted field names must carry it to reach those controls.
    /// </summary>
    const string Content = "ctl00$ContentPlaceHolder1$";

    /// <summary>
    /// Appends the last eight digits of the clock's tick count. For example, ticks ending
    /// 1234567890 give prefix + "34567890". Leading zeros drop, so the suffix can be shorter, and
    /// two calls within one tick return the same string.
    /// </summary>
    static string Unique(string prefix)
    {
        return prefix + DateTime.Now.Ticks % 100000000;
    }

    [Fact]
    public void BackupIsZippedAndRestoreTakesTheDatabaseBackToIt()
    {
        var browser = Site.SignedIn();
        browser.Get("Forms/BackupRestore.aspx?Type=Backup");
        Assert.Contains("<b>EXBACE</b>", browser.Html);
        string attachments = Path.Combine(SiteFixture.Root, "web", "attachments");
        // Snapshot of the zips that already exist, so the one this backup writes can be told apart
        // even when earlier runs left theirs behind.
        var before = Directory.Exists(attachments) ? Directory.GetFiles(attachments, "*.zip") : new string[0];
        // WebForms knows which submit button was pressed from the button's name and value in the
        // post.
        browser.PostBack(new Dictionary<string, string> { { Content + "btnBackupRestore", "Take Backup" } });
        // The zip is handed to the browser as a download (clsDBOperation.DownloadableProduct_Tracking).
        Assert.StartsWith("PK", browser.Html);
        // Single throws when the backup wrote no new zip or more than one, which makes the test
        // fail rather than restore the wrong file.
        string zip = Directory.GetFiles(attachments, "eXBace-Backup-*.zip").Except(before).Single();

        string code = Unique("BK");
        // Substring(2) drops the "BK" prefix, so "BK34567890" inserts country 34567890 with that
        // name. The row is written after the backup, so a working restore must remove it.
        Site.Query("INSERT INTO tblCountry (nCountryID, sCountryName) VALUES (" + code.Substring(2) + ", '" + code + "')");
        browser.Get("Forms/BackupRestore.aspx?Type=Restore");
        browser.PostFile(new Dictionary<string, string> { { Content + "btnRestore", "Restore" } }, Content + "fuBackupFile", Path.GetFileName(zip), File.ReadAllBytes(zip));
        Assert.Contains("Backup restored successfully !", browser.Html);
        Assert.Contains("showMsg();", browser.Html);
        // The row added after the backup is gone, which shows the restore put the database back to
        // the zip's state.
        Assert.Equal(0, Site.Query("SELECT * FROM tblCountry WHERE sCountryName = '" + code + "'").Rows.Count);

        // A fresh signed-in session loads the restore page again instead of reusing the one that
        // ran the restore.
        browser = Site.SignedIn();
        browser.Get("Forms/BackupRestore.aspx?Type=Restore");
        // The body is plain text under a .txt name, and the page answers with its extension
        // message.
        browser.PostFile(new Dictionary<string, string> { { Content + "btnRestore", "Restore" } }, Content + "fuBackupFile", "backup.txt", Encoding.ASCII.GetBytes("text"));
        Assert.Contains("Invalid file Extension!", browser.Html);
    }

    [Fact]
    public void MailConfigurationsOfTheCompanyAreListedAndDeleted()
    {
        var browser = Site.SignedIn();
        string server = Unique("smtp") + ".example.com";
        // INSERT ... SELECT takes uCompID from the company row, so the configuration belongs to
        // the signed-in firm and shows on its list.
        Site.Query("INSERT INTO tblMailConfig (uCompID, sSmtpServer, nPort, sFromEmail) SELECT uCompID, '" + server + "', 25, 'a@example.com' FROM tblCompany WHERE sCompanyId = 'GALNELIO'");
        browser.Get("Forms/FrmMailConfigrationView.aspx");
        Assert.Contains(server, browser.Html);

        // The lazy match takes the first image button ending in imgDelete after the server's text,
        // which is the delete button of that row.
        string delete = Regex.Match(browser.Html, Regex.Escape(server) + "[\\s\\S]*?name=\"([^\"]*imgDelete)\"").Groups[1].Value;
        // An image button reports its click as name.x and name.y coordinates, so posting both
        // fires its click handler.
        browser.PostBack(new Dictionary<string, string> { { delete + ".x", "3" }, { delete + ".y", "3" } });
        // The handler redirects, and the client follows the redirect, so Url ends with the list
        // page's delete action.
        Assert.EndsWith("FrmMailConfigrationView.aspx?Action=Delete", browser.Url);
        Assert.Contains("Record Deleted Successfully !", browser.Html);
        Assert.DoesNotContain(server, browser.Html);
        Assert.Equal(0, Site.Query("SELECT * FROM tblMailConfig WHERE sSmtpServer = '" + server + "'").Rows.Count);
    }

    [Fact]
    public void AdminPagesSignTheVisitorOutInThisBuild()
    {
        // Writes a throwaway page that uses the admin master, so the master's own check runs
        // without any admin page being needed.
        string page = Path.Combine(SiteFixture.Root, "web", "Admin", "AdminMasterTest.aspx");
        File.WriteAllText(page, "<%@ Page Language=\"C#\" MasterPageFile=\"~/Admin/AdminMaster.master\" %>\n"
            + "<asp:Content ContentPlaceHolderID=\"ContentPlaceHolder1\" runat=\"server\">admin content</asp:Content>\n");
        try
        {
            var browser = Site.SignedIn();
            browser.Get("Admin/AdminMasterTest.aspx");
            // The signed-in visitor is redirected to default.aspx instead of seeing the admin
            // content.
            Assert.EndsWith("/default.aspx", browser.Url);
            // Home now answers with the script that reopens the welcome page with _session_false,
            // which shows the session ended.
            Assert.Contains("window.open('../EVROTECWelcome.aspx?_action=_session_false','_parent');", browser.Get("Forms/Home.aspx"));
        }
        finally
        {
            // Deleting in finally keeps the page from staying in the site when an assertion fails.
            File.Delete(page);
        }
    }

    [Fact]
    public void SignUpChecksTermsCaptchaAndCompanyIdAndFillsStatesAndCities()
    {
        Site.Registered();
        var browser = new Browser();
        browser.Get("SignUp.aspx");
        Assert.Contains("<option value=\"1\">India</option>", browser.Html);

        // __EVENTTARGET stands for the dropdown's automatic postback. Country 1 fills the states,
        // among them 4.
        browser.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", "ddlCountry" }, { "ddlCountry", "1" } });
        Assert.Contains("<option value=\"4\">Maharashtra</option>", browser.Html);
        // PostBack only carries hidden inputs forward, so ddlCountry must be sent again, or the
        // page would see no country when it fills the cities of state 4.
        browser.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", "ddlState" }, { "ddlCountry", "1" }, { "ddlState", "4" } });
        Assert.Contains("<option value=\"8\">Pune</option>", browser.Html);

        var form = new Dictionary<string, string>
        {
            { "txtCompanyName", "Signup Firm" }, { "txtCompanyId", Unique("SU") }, { "ddlCountry", "1" }, { "ddlState", "4" },
            { "ddlCity", "8" }, { "txtUserName", "admin" }, { "txtPassword", "Secret#2" }, { "txtEmail", "su@example.com" },
            { "txtVerify", "WRONG" }, { "btnsave", "Sign Up" }
        };
        // No chkTermsConditions field means the box is unticked, and the terms check answers
        // before the captcha is looked at.
        Assert.Contains("alert('Please Select Terms and Conditions before submission !');", browser.PostBack(form));
        form["chkTermsConditions"] = "on";
        // With the terms ticked, the wrong verification word "WRONG" is refused next.
        Assert.Contains("alert('Please write correct word verification code !');", browser.PostBack(form));

        // GALNELIO is an existing company id, so the check reports it taken. A fresh Unique id is
        // reported available.
        browser.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", "lbkbtnCheckComanyId" }, { "txtCompanyId", "GALNELIO" } });
        Assert.Contains("Company ID Already Exists , Enter New Id !", Site.Text(browser.Html, "lblAvailable"));
        browser.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", "lbkbtnCheckComanyId" }, { "txtCompanyId", Unique("SU") } });
        Assert.Contains("Company ID is available.", Site.Text(browser.Html, "lblAvailable"));
    }

    [Fact]
    public void CmsCompanyIsAddedWithItsCity()
    {
        var browser = new Browser();
        browser.Get("CMS/Company/frmAddCompany.aspx");
        // Only ddlState is posted, and Pune (8) still appears, so the city list is filled from the
        // state alone.
        browser.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", Content + "ddlState" }, { Content + "ddlState", "4" } });
        Assert.Contains("<option value=\"8\">Pune</option>", browser.Html);

        string code = Unique("CM");
        browser.PostBack(new Dictionary<string, string>
        {
            { Content + "txtCompanyName", "Cms Company" }, { Content + "txtCompanyId", code }, { Content + "txtOfficeNo", "1" },
            { Content + "txtArea", "ring road" }, { Content + "ddlCountry", "1" }, { Content + "ddlState", "4" },
            { Content + "ddlCity", "8" }, { Content + "txtPin", "411001" }, { Content + "btnsave", "Save" }
        });
        Assert.EndsWith("frmAddCompany.aspx?Mesg=Save", browser.Url);
        Assert.Contains("Record saved successfully.", browser.Html);
        // Rows[0] throws if nothing was saved under the new id.
        var row = Site.Query("SELECT sCompanyName, nCityID, nStateID, nCountryID FROM tblCompany WHERE sCompanyId = '" + code + "'").Rows[0];
        Assert.Equal("Cms Company", row["sCompanyName"]);
        // Joining the three ids into one string checks city 8, state 4 and country 1 in one
        // assertion.
        Assert.Equal("8 4 1", row["nCityID"] + " " + row["nStateID"] + " " + row["nCountryID"]);
    }

    [Fact]
    public void AdvertisementImageIsSavedAndRecordedAndOtherFilesRefused()
    {
        Site.Registered();
        var browser = new Browser();
        browser.Get("CMS/Forms/Advertise/frmImageUpload.aspx");
        Assert.Contains("<option value=\"GALNELIO\">Sample Firm</option>", browser.Html);

        // A unique .gif name, so the file and row of this run can be found. The content is only a
        // GIF header.
        string name = Unique("ad") + ".gif";
        browser.PostFile(new Dictionary<string, string> { { Content + "ddlCompany", "GALNELIO" }, { Content + "txtDescription", "banner" }, { Content + "btnSubmit", "Submit" } },
            Content + "file1", name, Encoding.ASCII.GetBytes("GIF89a"));
        Assert.Contains("Record saved successfully.", browser.Html);
        // The upload is stored under web/CMS/Image with the name it was sent under.
        Assert.True(File.Exists(Path.Combine(SiteFixture.Root, "web", "CMS", "Image", name)));
        Assert.Equal("banner", Site.Query("SELECT sImageDes FROM tblAdvertise WHERE sCompanyId = 'GALNELIO' AND sImageName = '" + name + "'").Rows[0][0]);

        // A .png name is posted without a description, and the page answers with its image-file
        // message.
        browser.PostFile(new Dictionary<string, string> { { Content + "ddlCompany", "GALNELIO" }, { Content + "btnSubmit", "Submit" } },
            Content + "file1", "ad.png", Encoding.ASCII.GetBytes("PNG"));
        Assert.Contains("Invalid image file.", browser.Html);
    }
}
