using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>Fills lists from SQL text and shows messages, for the pages that run their own SQL.</summary>
public static class CommonFunctions
{
    private static DataTable GetTable(string strSql)
    {
        return new clsDBOperation().GetDataSet(strSql).Tables[0];
    }

    /// <summary>Binds the query's rows: the first column is the value, the second the text.</summary>
    public static void FillCombo(DropDownList ddl, string strSql)
    {
        DataTable dt = GetTable(strSql);
        ddl.DataSource = dt;
        ddl.DataValueField = dt.Columns[0].ColumnName;
        ddl.DataTextField = dt.Columns[1].ColumnName;
        ddl.DataBind();
    }

    public static void FillRepeater(Repeater rpt, string strSql)
    {
        rpt.DataSource = GetTable(strSql);
        rpt.DataBind();
    }

    /// <summary>Shows the first nPageSize records of the query in the repeater; true when it has any.</summary>
    public static bool ShowRecords(Repeater rpt, string strSql, int nPageSize)
    {
        DataTable dt = GetTable(strSql);
        PagedDataSource pds = new PagedDataSource();
        pds.DataSource = dt.DefaultView;
        pds.AllowPaging = true;
        pds.PageSize = nPageSize;
        rpt.DataSource = pds;
        rpt.DataBind();
        return dt.Rows.Count > 0;
    }

    public static void MessageBox(Page page, string sMessage)
    {
        ScriptManager.RegisterStartupScript(page, page.GetType(), "Alert", "alert('" + sMessage.Replace("'", "\\'") + "');", true);
    }
}
