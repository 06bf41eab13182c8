/*
 * Builds a page whose grid and Save and Cancel buttons are made in code during OnInit and placed
 * in the master page's placeholder. On the first request it fills the grid from rows that a stored
 * procedure returns for a form number. Each returned row becomes one grid row, and its DataType
 * decides the row's form: a red header across all columns, a drop-down, a numeric row with
 * optional current-year and previous-year formulas, or a plain label. On postbacks the grid is not
 * reloaded from the database.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


using FarPoint.Web.Spread;

public class Forms_grid : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected FpSpread FpSpread1;
    protected Button Button1;
    protected Button Button2;

    private clsDBOperation objMain = new clsDBOperation();
    private DataSet ds = new DataSet();

    public Forms_grid()
    {
        // Turns off ASP.NET's check that posted event arguments match what the page rendered.
        EnableEventValidation = false;
    }

    public override string StyleSheetTheme
    {
        // Names the stylesheet theme whose skins the ApplyStyleSheetSkin calls in BuildContent
        // use.
        get { return "skinfile"; }
    }

    protected override void OnPreInit(EventArgs e)
    {
        Title = "";
        // Master page and theme can only be set in PreInit; setting them in a later stage throws.
        MasterPageFile = "~/Forms/MasterPage.master";
        Theme = "skinfile";
        base.OnPreInit(e);
    }

    protected override void OnInit(EventArgs e)
    {
        // Controls are created here, before Page_Load, with fixed IDs, so that postback data and
        // Click handlers attach to the same controls on every request.
        BuildContent(Master.FindControl("ContentPlaceHolder1"));
        base.OnInit(e);
    }

    private void BuildContent(Control content)
    {
        // Literal markup and controls render in the order they are added, so the grid sits in the
        // first table row and both buttons in the second.
        content.Controls.Add(new LiteralControl("\r\n    <div>\r\n        <table>\r\n            <tr>\r\n                <td>\r\n                    "));

        FpSpread1 = new FpSpread();
        // The skin is applied first, so the sizes and colours set after it take precedence over
        // the skin's values.
        FpSpread1.ApplyStyleSheetSkin(this);
        FpSpread1.ID = "FpSpread1";
        FpSpread1.Width = Unit.Percentage(90);
        FpSpread1.Height = Unit.Pixel(400);
        FpSpread1.BorderColor = System.Drawing.Color.Black;
        FpSpread1.BorderStyle = BorderStyle.Solid;
        FpSpread1.BorderWidth = Unit.Pixel(1);

        FpSpread1.CommandBar.ButtonShadowColor = System.Drawing.SystemColors.ControlDark;
        FpSpread1.CommandBar.ButtonFaceColor = System.Drawing.SystemColors.Control;
        FpSpread1.CommandBar.ButtonHighlightColor = System.Drawing.SystemColors.ControlLightLight;
        FpSpread1.CommandBar.BackColor = System.Drawing.SystemColors.Control;
        Background commandBarBackground = new Background();
        commandBarBackground.BackgroundImageUrl = "SPREADCLIENTPATH:/img/cbbg.gif";
        FpSpread1.CommandBar.Background = commandBarBackground;

        // LoadControls and Button1_Click assume this one sheet is at index 0.
        SheetView sheet = new SheetView();
        sheet.SheetName = "Sheet1";
        sheet.OperationMode = OperationMode.Normal;
        FpSpread1.Sheets.Add(sheet);
        content.Controls.Add(FpSpread1);

        content.Controls.Add(new LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td align=\"center\">\r\n                    "));

        Button1 = new Button();
        Button1.ApplyStyleSheetSkin(this);
        Button1.ID = "Button1";
        Button1.Text = "Save";
        Button1.Click += new EventHandler(Button1_Click);
        content.Controls.Add(Button1);

        content.Controls.Add(new LiteralControl("\r\n                    "));

        Button2 = new Button();
        Button2.ApplyStyleSheetSkin(this);
        Button2.ID = "Button2";
        Button2.Text = "Cancel";
        // Cancel leaves the grid for the home page without saving.
        Button2.Click += new EventHandler(Button2_Click);
        content.Controls.Add(Button2);

        content.Controls.Add(new LiteralControl("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    </div>\r\n"));
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
        LoadControls("100100");
            // The command bar is hidden only on the first load, after the grid has been filled.
            FpSpread1.CommandBar.Visible = false;
        }
    }
    protected void LoadControls(string sXmlId)
    {
         Hashtable hash = new Hashtable();
        hash.Clear();
        hash.Add("Action", "GetControl");
        hash.Add("FormNumber", sXmlId);
        // Action and FormNumber go to spSYFormsDetail as named parameters; the first table of the
        // result drives the grid.
        ds = objMain.GetDataSet("spSYFormsDetail", CommandType.StoredProcedure, hash);
        if (ds != null)
        {
            FpSpread1.Sheets[0].AllowPage = false;
            FpSpread1.ClientAutoCalculation = true;
            // There is one grid row per data row, so i below is both the data row's position and
            // the grid row index.
            FpSpread1.Sheets[0].RowCount = ds.Tables[0].Rows.Count;
            FpSpread1.Sheets[0].Columns[0].Label = "Label ";
            FpSpread1.Sheets[0].Columns[1].Label = "Current Year ";
            FpSpread1.Sheets[0].Columns[2].Label = "Previous Year ";
            FpSpread1.Sheets[0].ColumnCount = 3;
            // The label column is set to width 350 and both value columns to 150.
            FpSpread1.Sheets[0].Cells[0, 0].Column.Width = 350;
            FpSpread1.Sheets[0].Cells[0, 1].Column.Width = FpSpread1.Sheets[0].Cells[0, 2].Column.Width = 150;
            int i = 0;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Every label cell is read-only, whatever the row's DataType.
                    FpSpread1.Sheets[0].Cells[i, 0].Locked = true;

                    string DataType, Label, cExpr, pExpr, TagName,ApplyYr;
                    DataType = dr["DataType"].ToString();
                    Label = dr["Label"].ToString();
                    cExpr = dr["cYearCal"].ToString();
                    pExpr = dr["pYearCal"].ToString();
                    TagName=dr["TagName"].ToString();
                    ApplyYr = dr["ApplyYear"].ToString();

                    // The match ignores case, so "H2" and "Abstract" fall into the first case too.
                    switch (DataType.ToLower())
                    {
                        case "h2":
                        case "abstract":
                            FpSpread1.Sheets[0].Cells[i, 0].Text = Label;
                            FpSpread1.Sheets[0].Cells[i, 0].ForeColor = System.Drawing.Color.Red;
                            // Merges one row across all three columns; for i = 4 this joins cells
                            // (4,0) to (4,2) into a single header.
                            FpSpread1.Sheets[0].SpanModel.Add(i, 0, 1, 3);
                            FpSpread1.Sheets[0].Cells[i, 0].Locked = true;
                            break;
                        case "list":
                            FpSpread1.Sheets[0].Cells[i, 0].Text = Label;
                            FpSpread1.Sheets[0].Cells[i, 0].Note = TagName;

                            String[] strValues = { "alex", "kim" };
                            // The current-year cell becomes a drop-down with a fixed two-item
                            // list; the previous-year cell is left as it is.
                            FarPoint.Web.Spread.ComboBoxCellType c1 = new FarPoint.Web.Spread.ComboBoxCellType(strValues);
                            FpSpread1.Sheets[0].Cells[i, 1].CellType = c1;
                            
                            break;
                        case "monetary":
                            FpSpread1.Sheets[0].Cells[i, 0].Text = Label;
                            FpSpread1.Sheets[0].Cells[i, 0].Note = TagName;
                            FarPoint.Web.Spread.DoubleCellType dblCellType = new FarPoint.Web.Spread.DoubleCellType();
                            dblCellType.ErrorMessage = "Please enter only number value";
                            // A non-empty cYearCal makes the current-year cell a calculated,
                            // locked, light-blue cell; otherwise the user types the value, capped
                            // by MaximumValue.
                            if (cExpr != "")
                            {
                                // Single quotes in the stored expression become double quotes, so
                                // 'x' is passed to the formula as "x".
                                cExpr = cExpr.Replace("'", "\"");
                                FpSpread1.ActiveSheetView.Cells[i, 1].Formula = cExpr;
                                FpSpread1.ActiveSheetView.Cells[i, 1].BackColor = System.Drawing.Color.LightBlue;
                                FpSpread1.ActiveSheetView.Cells[i, 1].Locked = true;
                            }
                            else
                            {
                                dblCellType.MaximumValue = 1000000000000000;
                            }
                            FpSpread1.Sheets[0].Cells[i, 1].CellType = dblCellType;

                            // Only ApplyYear "B" or "P" enables the previous-year column; any
                            // other value, including empty, leads to the else branch.
                            if (ApplyYr == "B" || ApplyYr == "P")
                            {
                                if (pExpr != "")
                                {
                                    pExpr = pExpr.Replace("'", "\"");
                                    FpSpread1.ActiveSheetView.Cells[i, 2].Formula = pExpr;
                                    FpSpread1.ActiveSheetView.Cells[i, 2].Locked = true;
                                }
                                // The same DoubleCellType object serves both value cells of this
                                // row, so its error message and cap hold for both.
                                FpSpread1.Sheets[0].Cells[i, 2].CellType = dblCellType;
                            }
                            else
                            {
                                // Only this row's previous-year cell is locked.
                                FpSpread1.Sheets[0].Cells[i, 2].Locked = true;
                            }
                            break;

                        default:
                            // Rows of any other DataType show only their label; their value cells
                            // keep the default type and are not locked here.
                            FpSpread1.Sheets[0].Cells[i, 0].Text = Label;
                            break;
                    }
                    i = i + 1;
                }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string sSaveValue = "";
        // Walks every grid row and reads the current-year column only.
        for (int i = 0; i < FpSpread1.ActiveSheetView.Rows.Count; i++)
        {
            string s = FpSpread1.ActiveSheetView.Cells[i, 1].Text;
            if (s != "")
            {
                // Non-empty texts are joined in row order, each preceded by a comma, so values 5
                // and 7 give ",5,7".
                sSaveValue = sSaveValue + "," + FpSpread1.ActiveSheetView.Cells[i, 1].Text;
            }
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Response.Redirect ends the current response, and the relative path resolves against this
        // page's folder.
        Response.Redirect("Home.aspx");
    }
}
