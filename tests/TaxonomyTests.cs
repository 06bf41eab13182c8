/*
 * Drives the taxonomy pages through form posts the way a browser would, then checks both the
 * returned page and the database. Post merges the current list selections with name/value pairs
 * and prefixes bare control names. Click sends image-button coordinates. Item finds a repeater row
 * by its visible text and gives the name prefix for that row's buttons. Test data gets unique
 * names and is made directly in SQL or through the forms. Each test's finally block hides its
 * taxonomies and deletes the rows Hide does not touch.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class TaxonomyTests
{
    /// <summary>
    /// Postback name prefix of controls inside the content placeholder; Post adds it to bare names.
    /// </summary>
    const string F = "ctl00$ContentPlaceHolder1$";

    /// <summary>A name no other run or test uses.</summary>
    static string Unique(string name)
    {
        // Appends eight hex digits of a fresh GUID, e.g. "Gold 3f9a1c2e", so lookups by name and
        // Hide's prefix match reach only this test's rows.
        return name + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    static string Message(string html)
    {
        return Site.Text(html, "ctl00_ContentPlaceHolder1_lblAvailable");
    }

    /// <summary>The name prefix of the repeater item whose row shows the text.</summary>
    static string Item(string html, string text)
    {
        // Matches an element id such as ctl00_ContentPlaceHolder1_Repeater1_ctl02_lblName whose
        // tag closes right before the exact text, and captures ctl02. The result is then
        // ctl00$ContentPlaceHolder1$Repeater1$ctl02$, to which callers append imgEdit or
        // imgDelete. A missing row fails the test, so a bare call also asserts that a row is
        // listed.
        var item = Regex.Match(html, @"Repeater1_(ctl\d+)_\w+""[^>]*>" + Regex.Escape(text) + "<");
        Assert.True(item.Success, text + " is not listed");
        return F + "Repeater1$" + item.Groups[1].Value + "$";
    }

    /// <summary>Posts the form as a browser would: the chosen lists, then the given fields.</summary>
    static string Post(Browser browser, Dictionary<string, string> lists, params string[] fields)
    {
        // Selections go in first so every postback keeps the chosen dropdowns. Later fields with
        // the same key override them, as when CmbCompany is posted as 0.
        var form = new Dictionary<string, string>(lists);
        // Fields come in name/value pairs. Names starting with __, such as __EVENTTARGET, or
        // already prefixed are kept as they are, and all others get F. An odd count throws on
        // fields[i + 1].
        for (int i = 0; i < fields.Length; i += 2)
            form[fields[i].StartsWith("__") || fields[i].StartsWith(F) ? fields[i] : F + fields[i]] = fields[i + 1];
        return browser.PostBack(form);
    }

    static string Click(Browser browser, Dictionary<string, string> lists, string button)
    {
        // An image button counts as clicked when its name.x and name.y coordinates are posted.
        return Post(browser, lists, button + ".x", "1", button + ".y", "1");
    }

    static string Value(string html, string id)
    {
        // Expects the value attribute before the id within the same input tag. With no match the
        // group is empty, so the result is an empty string.
        return Regex.Match(html, "<input[^>]*value=\"([^\"]*)\"[^>]*id=\"ctl00_ContentPlaceHolder1_" + id + "\"").Groups[1].Value;
    }

    /// <summary>A taxonomy made directly in the database, with the given plans; returns the ids.</summary>
    static int[] Taxonomy(string name, params string[] plans)
    {
        // Short and full name are the same and the status is 1. The id is read back by that name,
        // which Unique keeps distinct. The result is the taxonomy id followed by one plan id per
        // plan, in order: Taxonomy(n, "a", "b") gives {taxonomy, a, b}.
        Site.Query("INSERT INTO tblTaxonomyMaster (sTaxonomyShortName, sTaxonomyFullName, nStatus) VALUES ('" + name + "', '" + name + "', 1)");
        var ids = new List<int> { Convert.ToInt32(Site.Query("SELECT nTaxonomyID FROM tblTaxonomyMaster WHERE sTaxonomyShortName = '" + name + "'").Rows[0][0]) };
        foreach (string plan in plans)
        {
            Site.Query("INSERT INTO tblTaxonomyPlan (nTaxonomyID, sPlanFullName, nStatus) VALUES (" + ids[0] + ", '" + plan + "', 1)");
            ids.Add(Convert.ToInt32(Site.Query("SELECT nPlanID FROM tblTaxonomyPlan WHERE sPlanFullName = '" + plan + "'").Rows[0][0]));
        }
        return ids.ToArray();
    }

    static void Hide(string name)
    {
        // Every taxonomy whose short name starts with name gets status 0 instead of being deleted;
        // plan rows are left as they are.
        Site.Query("UPDATE tblTaxonomyMaster SET nStatus = 0 WHERE sTaxonomyShortName LIKE '" + name + "%'");
    }

    [Fact]
    public void TaxonomiesAreListedCreatedEditedAndDeletedFromTheMenu()
    {
        string first = Unique("Indian GAAP"), second = Unique("Ind AS");
        var none = new Dictionary<string, string>();
        var browser = Site.SignedIn();
        try
        {
            string html = browser.Get("Forms/Home.aspx");
            // The home menu must link to each of the four taxonomy pages.
            foreach (string page in new[] { "FrmTaxonomyMaster", "FrmTaxonomyPlan", "FrmTaxonomyAssignFeature", "FrmTaxonomyPlanToCompany" })
                Assert.Contains("href=\"" + page + ".aspx\"", html);

            browser.Get("Forms/FrmTaxonomyMaster.aspx");
            html = Post(browser, none, "txtShortName", first, "txtFullName", first + " full", "btnSave", "Save");
            Assert.Equal("Taxonomy Inserted Successfully", Message(html));
            Item(html, first + " full");
            html = Post(browser, none, "txtShortName", second, "txtFullName", second + " full", "btnSave", "Save");
            Item(html, second + " full");

            // Editing fills the form from the row and turns the save button into Update; Cancel
            // must restore Save and clear the field.
            html = Click(browser, none, Item(html, second) + "imgEdit");
            Assert.Equal(second + " full", Value(html, "txtFullName"));
            Assert.Equal("Update", Value(html, "btnSave"));
            html = Post(browser, none, "BtnCancel", "Cancel");
            Assert.Equal("Save", Value(html, "btnSave"));
            Assert.Equal("", Value(html, "txtFullName"));

            // The page returned by the edit click is discarded; the click only puts the form into
            // update mode for the post that follows.
            Click(browser, none, Item(html, second) + "imgEdit");
            html = Post(browser, none, "txtShortName", second, "txtFullName", second + " renamed", "btnSave", "Update");
            Assert.Equal("Taxonomy Updated Successfully", Message(html));
            Item(html, second + " renamed");
            Assert.DoesNotContain(second + " full", html);

            html = Click(browser, none, Item(html, first) + "imgDelete");
            Assert.Equal("Taxonomy Deleted Successfully", Message(html));
            Assert.DoesNotContain(first, html);
            // Deletion keeps the row and sets its status to 0.
            Assert.Equal(0, Convert.ToInt32(Site.Query("SELECT nStatus FROM tblTaxonomyMaster WHERE sTaxonomyShortName = '" + first + "'").Rows[0][0]));
        }
        finally
        {
            Hide(first);
            Hide(second);
        }
    }

    [Fact]
    public void PlansOfTheChosenTaxonomyAreCreatedEditedAndDeleted()
    {
        string name = Unique("Plans"), plan = Unique("Gold");
        int taxonomy = Taxonomy(name)[0];
        var lists = new Dictionary<string, string> { { F + "CmbTaxonomy", taxonomy.ToString() } };
        var browser = Site.SignedIn();
        try
        {
            browser.Get("Forms/FrmTaxonomyPlan.aspx");
            // Posting the dropdown as __EVENTTARGET simulates its change event, so the page works
            // with the chosen taxonomy before saving.
            Post(browser, lists, "__EVENTTARGET", F + "CmbTaxonomy");
            string html = Post(browser, lists, "txtFullName", plan, "btnSave", "Save");
            Assert.Equal("Plan Inserted Successfully", Message(html));
            // The new plan must be stored under the taxonomy chosen in the list.
            Assert.Equal(taxonomy, Convert.ToInt32(Site.Query("SELECT nTaxonomyID FROM tblTaxonomyPlan WHERE sPlanFullName = '" + plan + "'").Rows[0][0]));

            html = Click(browser, lists, Item(html, plan) + "imgEdit");
            Assert.Equal(plan, Value(html, "txtFullName"));
            html = Post(browser, lists, "BtnCancel", "Cancel");
            Assert.Equal("Save", Value(html, "btnSave"));

            Click(browser, lists, Item(html, plan) + "imgEdit");
            html = Post(browser, lists, "txtFullName", plan + " Plus", "btnSave", "Update");
            Assert.Equal("Plan Updated Successfully", Message(html));
            html = Click(browser, lists, Item(html, plan + " Plus") + "imgDelete");
            Assert.Equal("Plan Deleted Successfully", Message(html));
            Assert.DoesNotContain(plan, html);
        }
        finally
        {
            Hide(name);
        }
    }

    [Fact]
    public void FeatureValuesOfAPlanAreSavedUpdatedAndDeleted()
    {
        string name = Unique("Features"), plan = Unique("Silver");
        int[] ids = Taxonomy(name, plan);
        var lists = new Dictionary<string, string> { { F + "CmbTaxonomy", ids[0].ToString() }, { F + "CmbPlan", ids[1].ToString() } };
        // The saved value is looked up by feature id 1 and this plan's id.
        string assigned = "SELECT sPlanValue FROM tblTaxonomyAssignFeature WHERE nFeaturesID = 1 AND nPlanID = " + ids[1];
        var browser = Site.SignedIn();
        try
        {
            browser.Get("Forms/FrmTaxonomyAssignFeature.aspx");
            // Choosing the taxonomy must list its plan, with the plan from lists already selected.
            string html = Post(browser, lists, "__EVENTTARGET", F + "CmbTaxonomy");
            Assert.Contains("selected=\"selected\" value=\"" + ids[1] + "\">" + plan + "<", html);
            // Prefix of the feature row labelled Clients, used for its text boxes and its delete
            // button.
            string row = Item(html, "Clients");

            html = Post(browser, lists, row + "txtPlanName", "Clients", row + "txtPlanValue", "25", "btnSave", "Save");
            Assert.Equal("Features Saved Successfully", Message(html));
            Assert.Equal("25", Site.Query(assigned).Rows[0][0]);

            // The saved row now carries its id, so saving again updates it.
            Post(browser, lists, row + "txtPlanValue", "50", "btnSave", "Save");
            var rows = Site.Query(assigned);
            // A single row proves the second save updated the first row rather than inserting
            // another.
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal("50", rows.Rows[0][0]);

            html = Click(browser, lists, row + "imgDelete");
            Assert.Equal("Feature Deleted Successfully", Message(html));
            Assert.Equal(0, Site.Query(assigned).Rows.Count);
        }
        finally
        {
            Hide(name);
            // Hide leaves feature values alone, so they are deleted here by plan id.
            Site.Query("DELETE FROM tblTaxonomyAssignFeature WHERE nPlanID = " + ids[1]);
        }
    }

    [Fact]
    public void APlanIsGivenToACompanyOnceThenEditedAndDeleted()
    {
        string name = Unique("Company plans"), basic = Unique("Basic"), premium = Unique("Premium"), company = Unique("Client Co");
        string uCompID = Guid.NewGuid().ToString();
        string given = "SELECT nPlanID, nStatus FROM tblTaxonomyAssignCompany WHERE uCompID = '" + uCompID + "'";
        var browser = Site.SignedIn();

        // With no taxonomy yet the page sends the user to make one.
        var active = Site.Query("SELECT nTaxonomyID FROM tblTaxonomyMaster WHERE nStatus = 1");
        // Every taxonomy is deactivated, but finally restores only the ids that were active
        // before.
        Site.Query("UPDATE tblTaxonomyMaster SET nStatus = 0");
        try
        {
            browser.Get("Forms/FrmTaxonomyPlanToCompany.aspx");
            Assert.EndsWith("/Forms/FrmTaxonomyMaster.aspx", browser.Url);
        }
        finally
        {
            foreach (System.Data.DataRow row in active.Rows)
                Site.Query("UPDATE tblTaxonomyMaster SET nStatus = 1 WHERE nTaxonomyID = " + row[0]);
        }

        int[] ids = Taxonomy(name, basic, premium);
        // ids[1] is the Basic plan, and the company entry is the uCompID of the company inserted
        // next.
        var lists = new Dictionary<string, string> { { F + "CmbTaxonomy", ids[0].ToString() }, { F + "cmbPlan", ids[1].ToString() }, { F + "CmbCompany", uCompID } };
        // The company is inserted directly, with the first eight characters of its GUID as
        // sCompanyId.
        Site.Query("INSERT INTO tblCompany (uCompID, sCompanyId, sCompanyName) VALUES ('" + uCompID + "', '" + uCompID.Substring(0, 8) + "', '" + company + "')");
        try
        {
            string html = browser.Get("Forms/FrmTaxonomyPlanToCompany.aspx");
            Assert.Contains("value=\"" + uCompID + "\">" + company + "<", html);
            Post(browser, lists, "__EVENTTARGET", F + "CmbTaxonomy");
            // Save with no company chosen asks for one.
            html = Post(browser, lists, "CmbCompany", "0", "btnSave", "Save");
            Assert.Equal("Select Company Name", Message(html));
            html = Post(browser, lists, "btnSave", "Save");
            Assert.Equal("Plan Assigned Successfully", Message(html));
            // The grid row must show the company name in one cell and the Basic plan in the next.
            Assert.Matches(Regex.Escape(company) + "</span>\\s*</td>\\s*<td[^>]*>\\s*<span[^>]*>" + Regex.Escape(basic) + "<", html);

            lists[F + "cmbPlan"] = ids[2].ToString();
            html = Post(browser, lists, "btnSave", "Save");
            // A company keeps one assignment: saving Premium for it is refused and the table still
            // holds one row.
            Assert.Equal("Company have already assign a plan. can not save.", Message(html));
            Assert.Equal(1, Site.Query(given).Rows.Count);

            html = Click(browser, lists, Item(html, company) + "imgEdit");
            Assert.Equal("Update", Value(html, "btnSave"));
            // The edit is posted with Premium still selected, so the assignment moves to ids[2].
            html = Post(browser, lists, "btnSave", "Update");
            Assert.Equal("Plan Assignment Updated Successfully", Message(html));
            Assert.Equal(ids[2], Convert.ToInt32(Site.Query(given).Rows[0]["nPlanID"]));

            html = Click(browser, lists, Item(html, company) + "imgDelete");
            Assert.Equal("Plan Assignment Deleted Successfully", Message(html));
            Assert.DoesNotContain(company + "</span>", html);
            // Deletion sets the assignment's status to 0 and leaves the row in place.
            Assert.Equal(0, Convert.ToInt32(Site.Query(given).Rows[0]["nStatus"]));
        }
        finally
        {
            Hide(name);
            // Assignment and company rows are deleted outright because Hide only touches
            // taxonomies.
            Site.Query("DELETE FROM tblTaxonomyAssignCompany WHERE uCompID = '" + uCompID + "'");
            Site.Query("DELETE FROM tblCompany WHERE uCompID = '" + uCompID + "'");
        }
    }
}
