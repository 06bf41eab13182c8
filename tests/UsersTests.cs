/*
 * Exercises the user form and the pages around it by posting fields and reading both the returned
 * HTML and the user tables. User builds a complete save or update post. Groups reads a login's
 * group names, sorted and comma-joined. Remove deletes a login together with its group links.
 * Tests that insert rows clean up in their finally blocks.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class UsersTests
{
    const string Field = "ctl00$ContentPlaceHolder1$";

    static Dictionary<string, string> User(string login, string first, string button)
    {
        // Password and confirmation match, and the given button's key is posted with a dummy value
        // so the page treats that button as pressed.
        return new Dictionary<string, string>
        {
            { Field + "txtUserId", login }, { Field + "txtFirstName", first }, { Field + "txtLastName", "nair" },
            { Field + "txtPassword", "Pass#9" }, { Field + "txtConfirmPass", "Pass#9" }, { Field + button, "x" }
        };
    }

    static string Groups(string login)
    {
        // Sorting by group name keeps the joined string stable, e.g. "Audit9,Review9"; a login
        // with no groups gives an empty string.
        var rows = Site.Query("SELECT g.sGroupName FROM tblUser u JOIN tblUserGroup ug ON ug.nUserId = u.nUserId JOIN tblGroup g ON g.nGroupId = ug.nGroupId WHERE u.sLoginId = '" + login + "' ORDER BY g.sGroupName").Rows;
        var names = new List<string>();
        foreach (System.Data.DataRow row in rows)
            names.Add((string)row[0]);
        return string.Join(",", names);
    }

    static void Remove(string login)
    {
        // Links are deleted first because their subquery finds the user id through tblUser, which
        // would no longer match once the user row is gone.
        Site.Query("DELETE FROM tblUserGroup WHERE nUserId IN (SELECT nUserId FROM tblUser WHERE sLoginId = '" + login + "')");
        Site.Query("DELETE FROM tblUser WHERE sLoginId = '" + login + "'");
    }

    [Fact]
    public void UserAddedWithTwoGroupsIsShownForEditAndUpdated()
    {
        var browser = Site.SignedIn();
        string comp = Site.Query("SELECT uCompID FROM tblCompany WHERE sCompanyId = 'GALNELIO'").Rows[0][0].ToString();
        // Two groups are created for the GALNELIO company in one insert so they appear in the
        // form's group list.
        Site.Query("INSERT INTO tblGroup (uCompID, sGroupName, sGroupDesc) VALUES ('" + comp + "', 'Audit9', ''), ('" + comp + "', 'Review9', '')");
        try
        {
            browser.Get("Forms/frmAddNewUser.aspx?Action=Insert");
            Assert.Equal("Add New User", Site.Text(browser.Html, "ctl00_ContentPlaceHolder1_lblUSer"));
            foreach (string group in new[] { "Audit9", "Review9" })
            {
                // The available list uses numeric ids as option values. Posting one with btnAdd
                // moves it to lstboxGroup1, where the option's value is the group name.
                string id = Regex.Match(browser.Html, "<option value=\"(\\d+)\">" + group + "</option>").Groups[1].Value;
                browser.PostBack(new Dictionary<string, string> { { Field + "lstboxGroup", id }, { Field + "btnAdd", ">" } });
                Assert.Contains("<option value=\"" + group + "\">" + group + "</option>", Regex.Match(browser.Html, "id=\"ctl00_ContentPlaceHolder1_lstboxGroup1\"[\\s\\S]*?</select>").Value);
            }
            browser.PostBack(User("meera9", "meera", "btnSave"));
            // The user list sends the unregistered product to the Registration message.
            Assert.EndsWith("MessageId=Registration", browser.Url);
            Assert.Equal("Audit9,Review9", Groups("meera9"));

            // The edit page is opened by the new user's numeric id.
            string user = Site.Query("SELECT nUserId FROM tblUser WHERE sLoginId = 'meera9'").Rows[0][0].ToString();
            browser.Get("Forms/frmAddNewUser.aspx?ID=" + user + "&Action=Edit");
            Assert.Equal("Edit User", Site.Text(browser.Html, "ctl00_ContentPlaceHolder1_lblUSer"));
            Assert.Contains("value=\"meera9\"", browser.Html);
            Assert.Contains("value=\"Update\"", browser.Html);
            string chosen = Regex.Match(browser.Html, "id=\"ctl00_ContentPlaceHolder1_lstboxGroup1\"[\\s\\S]*?</select>").Value;
            Assert.Contains(">Audit9</option>", chosen);
            Assert.Contains(">Review9</option>", chosen);

            // On the edit page the chosen list carries numeric values, so Review9 is removed by
            // its id before the update is saved.
            string review = Regex.Match(chosen, "<option value=\"(\\d+)\">Review9</option>").Groups[1].Value;
            browser.PostBack(new Dictionary<string, string> { { Field + "lstboxGroup1", review }, { Field + "btnRemove", "<" } });
            browser.PostBack(User("meera9", "mira", "btnSave"));
            Assert.EndsWith("MessageId=Registration", browser.Url);
            Assert.Equal("mira", Site.Query("SELECT sUserFirstName FROM tblUser WHERE sLoginId = 'meera9'").Rows[0][0]);
            // Only Audit9 remains, so the update rewrote the user's group links.
            Assert.Equal("Audit9", Groups("meera9"));
        }
        finally
        {
            Remove("meera9");
            Site.Query("DELETE FROM tblGroup WHERE sGroupName IN ('Audit9', 'Review9')");
        }
    }

    [Fact]
    public void EditPageHidesThePasswordAndAnEmptyOneKeepsIt()
    {
        var browser = Site.SignedIn();
        try
        {
            browser.Get("Forms/frmAddNewUser.aspx?Action=Insert");
            browser.PostBack(User("ravi9", "ravi", "btnSave"));
            string user = Site.Query("SELECT nUserId FROM tblUser WHERE sLoginId = 'ravi9'").Rows[0][0].ToString();
            browser.Get("Forms/frmAddNewUser.aspx?ID=" + user + "&Action=Edit");
            // The stored password must not appear anywhere in the edit page's HTML.
            Assert.DoesNotContain("Pass#9", browser.Html);

            var update = User("ravi9", "ravindra", "btnSave");
            // Blank password and confirmation on update must leave the stored password unchanged.
            update[Field + "txtPassword"] = update[Field + "txtConfirmPass"] = "";
            browser.PostBack(update);
            // One query checks both the new first name and the kept password.
            Assert.Equal("ravindra Pass#9", Site.Query("SELECT CONCAT(sUserFirstName, ' ', sPassword) FROM tblUser WHERE sLoginId = 'ravi9'").Rows[0][0]);
        }
        finally
        {
            Remove("ravi9");
        }
    }

    [Fact]
    public void TakenLoginIsRefused()
    {
        var browser = Site.SignedIn();
        browser.Get("Forms/frmAddNewUser.aspx?Action=Insert");
        // Posting the link button as __EVENTTARGET runs the availability check for the typed login
        // without saving.
        browser.PostBack(new Dictionary<string, string> { { Field + "txtUserId", "free9" }, { "__EVENTTARGET", Field + "lbkbtnCheckComanyId" } });
        Assert.Equal("UserName Available !", Site.Text(browser.Html, "ctl00_ContentPlaceHolder1_lblAvailable"));
        browser.PostBack(new Dictionary<string, string> { { Field + "txtUserId", "Administrator" }, { "__EVENTTARGET", Field + "lbkbtnCheckComanyId" } });
        Assert.Equal("UserName Already Exists !", Site.Text(browser.Html, "ctl00_ContentPlaceHolder1_lblAvailable"));

        // Saving with a taken login shows a message and an alert, and inserts no second row.
        browser.PostBack(User("Administrator", "meera", "btnSave"));
        Assert.Equal("User already exists.", Site.Text(browser.Html, "ctl00_ContentPlaceHolder1_lblMessage"));
        Assert.Contains("alert('UserName Already Exists !');", browser.Html);
        Assert.Equal(1, Site.Query("SELECT * FROM tblUser WHERE sLoginId = 'Administrator'").Rows.Count);

        // Nothing is saved in this test, so there is no cleanup; Cancel leads to the same
        // registration message as a save.
        browser.PostBack(new Dictionary<string, string> { { Field + "btnCancel", "Cancel" } });
        Assert.EndsWith("MessageId=Registration", browser.Url);
    }

    [Fact]
    public void UserListAndGroupPageShowTheRegistrationMessage()
    {
        var browser = Site.SignedIn();
        foreach (string page in new[] { "Forms/frmViewUsers.aspx", "Forms/frnAddNewGroup.aspx", "Forms/frnAddNewGroup.aspx?ID=1" })
        {
            browser.Get(page);
            // Each page, including the group page opened with an id, redirects to the registration
            // message.
            Assert.EndsWith("/Mesage.aspx?MessageId=Registration", browser.Url);
            Assert.Contains("Please register the product", browser.Html);
        }
    }

    [Fact]
    public void ClientLoginHistorySignsTheVisitorOut()
    {
        var browser = Site.SignedIn();
        browser.Get("Admin/ClientLoginHistory.aspx");
        // Visiting the history page ends the session: the visitor lands on default.aspx, and the
        // next form page returns only a script that reopens default.aspx with _session_false.
        Assert.EndsWith("/default.aspx", browser.Url);
        Assert.Contains("window.open('../default.aspx?_action=_session_false','_parent');", browser.Get("Forms/frmAddNewUser.aspx"));
    }
}
