// Stand-in for the FarPoint.Web.Spread library: the spreadsheet control. It renders its active
// sheet as an HTML table (column headers, row numbers, spans, colours, notes as tooltips): locked
// cells as text, formula cells as read-only boxes with their computed value, other cells as text
// boxes or drop-down lists by cell type. The sheets are kept in view state, and on postback the
// typed values of the editable cells are read back into the cells (values a cell type refuses are
// dropped). With ClientAutoCalculation the formula cells are also recomputed in the browser as
// values are typed.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FarPoint.Web.Spread
{
    public class FpSpread : WebControl, IPostBackDataHandler
    {
        public FpSpread() : base(HtmlTextWriterTag.Div)
        {
            CommandBar = new CommandBarSettings();
            Sheets = new SheetViewCollection();
        }

        public CommandBarSettings CommandBar { get; private set; }
        public SheetViewCollection Sheets { get; private set; }
        public bool ClientAutoCalculation { get; set; }

        public SheetView ActiveSheetView
        {
            // This stub always answers with the first sheet. The real control returns the sheet
            // chosen by its active-sheet index, so with several sheets both the rendering and
            // LoadPostData here still use only sheet 0.
            get { return Sheets.Count > 0 ? Sheets[0] : null; }
        }

        private string CellName(int row, int col) { return UniqueID + "$c" + row + "_" + col; }
        private string CellId(int row, int col) { return ClientID + "_" + row + "_" + col; }

        private static bool Editable(Cell cell)
        {
            return !cell.Locked && string.IsNullOrEmpty(cell.Formula);
        }

        /// <summary>The cell at (row, col), or a blank one not added to the sheet.</summary>
        private static Cell Peek(SheetView sheet, int row, int col)
        {
            return sheet.FindCell(row, col) ?? new Cell(sheet, row, col);
        }

        protected override object SaveViewState()
        {
            var sheets = new object[Sheets.Count];
            for (int i = 0; i < sheets.Length; i++) sheets[i] = Sheets[i].SaveState();
            return new object[] { base.SaveViewState(), sheets, CommandBar.Visible, ClientAutoCalculation };
        }

        protected override void LoadViewState(object savedState)
        {
            var s = (object[])savedState;
            base.LoadViewState(s[0]);
            var sheets = (object[])s[1];
            for (int i = 0; i < sheets.Length; i++)
            {
                if (i >= Sheets.Count) Sheets.Add(new SheetView());
                Sheets[i].LoadState(sheets[i]);
            }
            CommandBar.Visible = (bool)s[2];
            ClientAutoCalculation = (bool)s[3];
        }

        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            var sheet = ActiveSheetView;
            if (sheet == null) return false;
            for (int r = 0; r < sheet.RowCount; r++)
                for (int c = 0; c < sheet.ColumnCount; c++)
                {
                    string posted = postCollection[CellName(r, c)];
                    if (posted == null) continue;
                    var cell = Peek(sheet, r, c);
                    bool covered;
                    sheet.SpanAt(r, c, out covered);
                    posted = posted.Trim();
                    if (covered || !Editable(cell) || posted == cell.Text) continue;
                    if (cell.CellType == null || cell.CellType.Accepts(posted)) sheet.Cells[r, c].Text = posted;
                }
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null) Page.RegisterRequiresPostBack(this);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "auto");
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // Named after the control so that a postback calls LoadPostData (as does
            // RegisterRequiresPostBack above).
            writer.Write("<input type=\"hidden\" name=\"" + UniqueID + "\" value=\"\" />");
            var sheet = ActiveSheetView;
            if (CommandBar.Visible)
                writer.Write("<div style=\"padding:2px 4px;border-bottom:1px solid " + Html(CommandBar.ButtonShadowColor) +
                    ";background-color:" + Html(CommandBar.BackColor) + "\">" +
                    HttpUtility.HtmlEncode(sheet == null ? "" : sheet.SheetName) + "&nbsp;</div>");
            if (sheet == null) return;

            var html = new StringBuilder("<table cellspacing=\"0\" cellpadding=\"2\" style=\"border-collapse:collapse\"><tr><th></th>");
            for (int c = 0; c < sheet.ColumnCount; c++)
            {
                var col = sheet.Columns[c];
                html.Append("<th style=\"border:1px solid #bbb;background:#eee;font-weight:normal" +
                    (col.Width > 0 ? ";width:" + col.Width + "px" : "") + "\">" +
                    HttpUtility.HtmlEncode(col.Label.Length > 0 ? col.Label : ColumnLetters(c)) + "</th>");
            }
            html.Append("</tr>");
            var formulas = new List<string>();
            for (int r = 0; r < sheet.RowCount; r++)
            {
                html.Append("<tr><th style=\"border:1px solid #bbb;background:#eee;font-weight:normal\">" + (r + 1) + "</th>");
                for (int c = 0; c < sheet.ColumnCount; c++)
                {
                    bool covered;
                    var span = sheet.SpanAt(r, c, out covered);
                    if (covered) continue;
                    var cell = Peek(sheet, r, c);
                    html.Append("<td style=\"border:1px solid #ccc");
                    if (!cell.ForeColor.IsEmpty) html.Append(";color:" + Html(cell.ForeColor));
                    if (!cell.BackColor.IsEmpty) html.Append(";background-color:" + Html(cell.BackColor));
                    html.Append("\"");
                    if (span != null) html.Append(" rowspan=\"" + span[2] + "\" colspan=\"" + span[3] + "\"");
                    if (!string.IsNullOrEmpty(cell.Note)) html.Append(" title=\"" + HttpUtility.HtmlAttributeEncode(cell.Note) + "\"");
                    html.Append(">");
                    string id = "id=\"" + CellId(r, c) + "\"";
                    if (!string.IsNullOrEmpty(cell.Formula))
                    {
                        html.Append("<input type=\"text\" readonly=\"readonly\" " + id + " value=\"" +
                            HttpUtility.HtmlAttributeEncode(cell.Text) +
                            "\" style=\"width:100%;box-sizing:border-box;border:0;background:transparent\" />");
                        try { formulas.Add("[" + r + "," + c + ",function(){return " + Formula.Parse(cell.Formula).Js("g") + ";}]"); }
                        catch (FormatException) { }
                    }
                    else if (cell.Locked)
                        html.Append("<span " + id + ">" + HttpUtility.HtmlEncode(cell.Text) + "</span>");
                    else
                        html.Append((cell.CellType ?? new TextCellType()).Editor("name=\"" + CellName(r, c) + "\" " + id, cell.Text));
                    html.Append("</td>");
                }
                html.Append("</tr>");
            }
            html.Append("</table>");
            writer.Write(html.ToString());

            if (ClientAutoCalculation && formulas.Count > 0)
                writer.Write("<script type=\"text/javascript\">(function(){var p='" + ClientID + "_';" +
                    "function g(r,c){var e=document.getElementById(p+r+'_'+c);if(!e)return 0;" +
                    "var x=parseFloat(e.value!==undefined?e.value:e.textContent);return isNaN(x)?0:x;}" +
                    "var f=[" + string.Join(",", formulas) + "];" +
                    "function calc(){for(var n=0;n<f.length;n++)for(var i=0;i<f.length;i++){var v=f[i][2]();" +
                    "var e=document.getElementById(p+f[i][0]+'_'+f[i][1]);" +
                    "if(e)e.value=isFinite(v)?String(Math.round(v*1e10)/1e10):'#VALUE!';}}" +
                    "var t=document.getElementById('" + ClientID + "');" +
                    "if(t&&t.addEventListener){t.addEventListener('input',calc,false);t.addEventListener('change',calc,false);}" +
                    "calc();})();</script>");
        }

        private static string Html(Color c)
        {
            return c.IsEmpty ? "transparent" : string.Format("#{0:x2}{1:x2}{2:x2}", c.R, c.G, c.B);
        }

        private static string ColumnLetters(int index)
        {
            string s = "";
            for (index++; index > 0; index = (index - 1) / 26) s = (char)('A' + (index - 1) % 26) + s;
            return s;
        }
    }
}
