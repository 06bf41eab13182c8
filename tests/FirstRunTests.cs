using Xunit;

[Collection("site")]
public class FirstRunTests
{
    [Fact]
    public void FirstVisitCreatesTheDatabaseAndALaterOneKeepsIt()
    {
        Site.DropDatabase();

        var browser = new Browser();
        browser.Get("Login.aspx");
        Assert.EndsWith("/EVROTECWelcome.aspx", browser.Url);
        browser.Get("Login.aspx");

        // No company yet: the sign-in page sends the visitor on to register one.
        Assert.EndsWith("/UserInfo.aspx", browser.Url);
        Assert.Equal("2.8.4", Site.Query("SELECT Version FROM tblVersion").Rows[0][0]);
        Assert.Equal(0, Site.Query("SELECT * FROM tblLoginHistory").Rows.Count);

        // A later visit finds the version and leaves the data alone.
        Site.Query("INSERT INTO tblState (nStateID, nCountryID, sStateName) VALUES (99, 1, 'Kept')");
        Site.Welcomed();
        Assert.Equal(1, Site.Query("SELECT * FROM tblState WHERE nStateID = 99").Rows.Count);
        Site.Query("DELETE FROM tblState WHERE nStateID = 99");
    }
}
