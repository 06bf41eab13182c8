/*
 * Loads Default2.aspx anonymously and checks that the tree view shows the roots, their nested
 * children and ticked boxes from the XML rows.
 */
using Xunit;

[Collection("site")]
public class Default2Tests
{
    [Fact]
    public void ShowsTheTreeBuiltFromTheXmlFile()
    {
        string html = new Browser().Get("Default2.aspx");

        // Roots are the rows whose nPid is 0; their children follow nPid, with IsChecked ticked.
        Assert.Contains("id=\"treeview1_0_txt\" class=\"treeview1_0\">Balance Sheet</span>", html);
        Assert.Contains("id=\"treeview1_1_txt\" class=\"treeview1_0\">Profit and Loss Statement</span>", html);
        Assert.Contains("name=\"treeview1_cs_0_1_0\" type=\"checkbox\" checked=\"checked\" />"
            + "<span id=\"treeview1_0_1_0_txt\" class=\"treeview1_0\">General Reserve</span>", html);
        // A node without IsChecked gets an unticked checkbox.
        Assert.Contains("name=\"treeview1_cs_0_1\" type=\"checkbox\" />", html);
    }
}
