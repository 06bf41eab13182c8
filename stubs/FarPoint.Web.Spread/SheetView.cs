// Stand-in for the FarPoint.Web.Spread library: the sheet model. A sheet has a row and column
// count, columns (header label, width in pixels, locked), spans and cells (text, note, colours,
// locked, formula, cell type). A cell's Locked falls back to its column's when not set on the cell.
// Cells and columns are made on first use, so any index can be read or set.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace FarPoint.Web.Spread
{
    public class SheetView
    {
        internal readonly Dictionary<long, Cell> cells = new Dictionary<long, Cell>();
        internal readonly List<int[]> spans = new List<int[]>();

        public SheetView()
        {
            SheetName = "";
            Columns = new ColumnCollection(this);
            Rows = new RowCollection(this);
            Cells = new CellCollection(this);
            SpanModel = new SpanModel(this);
        }

        public string SheetName { get; set; }
        public OperationMode OperationMode { get; set; }
        public bool AllowPage { get; set; }
        public int RowCount { get; set; }
        public int ColumnCount { get; set; }
        public ColumnCollection Columns { get; private set; }
        public RowCollection Rows { get; private set; }
        public CellCollection Cells { get; private set; }
        public SpanModel SpanModel { get; private set; }

        internal Cell FindCell(int row, int col)
        {
            Cell c;
            return cells.TryGetValue(((long)row << 32) | (uint)col, out c) ? c : null;
        }

        /// <summary>The number a formula sees in a cell: its value, or 0 for empty or non-numeric text.</summary>
        internal double NumberAt(int row, int col, int depth)
        {
            var cell = FindCell(row, col);
            if (cell == null) return 0;
            if (!string.IsNullOrEmpty(cell.Formula))
            {
                if (depth > 64) throw new InvalidOperationException("Circular formula");
                return Formula.Parse(cell.Formula).Eval((r, c) => NumberAt(r, c, depth + 1));
            }
            double d;
            return double.TryParse(cell.StoredText, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        /// <summary>The span starting at (row, col), or whether the cell is covered by another one's.</summary>
        internal int[] SpanAt(int row, int col, out bool covered)
        {
            covered = false;
            foreach (var s in spans)
            {
                if (s[0] == row && s[1] == col) return s;
                if (row >= s[0] && row < s[0] + s[2] && col >= s[1] && col < s[1] + s[3]) covered = true;
            }
            return null;
        }

        internal object SaveState()
        {
            var cols = Columns.items.Select(kv => (object)new object[] { kv.Key, kv.Value.Label, kv.Value.Width, kv.Value.Locked }).ToArray();
            var cellState = cells.Values.Select(c => (object)new object[] {
                c.Row, c.Col, c.StoredText, c.Note, Argb(c.ForeColor), Argb(c.BackColor), c.lockedSet, c.Formula,
                c.CellType == null ? null : c.CellType.SaveState() }).ToArray();
            return new object[] { SheetName, (int)OperationMode, AllowPage, RowCount, ColumnCount, cols,
                spans.SelectMany(s => s).ToArray(), cellState };
        }

        internal void LoadState(object state)
        {
            var s = (object[])state;
            SheetName = (string)s[0];
            OperationMode = (OperationMode)(int)s[1];
            AllowPage = (bool)s[2];
            RowCount = (int)s[3];
            ColumnCount = (int)s[4];
            Columns.items.Clear();
            foreach (object[] c in (object[])s[5])
            {
                var col = Columns[(int)c[0]];
                col.Label = (string)c[1];
                col.Width = (int)c[2];
                col.Locked = (bool)c[3];
            }
            spans.Clear();
            var sp = (int[])s[6];
            for (int i = 0; i + 3 < sp.Length; i += 4) spans.Add(new[] { sp[i], sp[i + 1], sp[i + 2], sp[i + 3] });
            cells.Clear();
            foreach (object[] c in (object[])s[7])
            {
                var cell = Cells[(int)c[0], (int)c[1]];
                cell.Text = (string)c[2];
                cell.Note = (string)c[3];
                cell.ForeColor = FromArgb(c[4]);
                cell.BackColor = FromArgb(c[5]);
                cell.lockedSet = (bool?)c[6];
                cell.Formula = (string)c[7];
                cell.CellType = BaseCellType.FromState(c[8]);
            }
        }

        private static object Argb(Color c) { return c.IsEmpty ? null : (object)c.ToArgb(); }
        private static Color FromArgb(object o) { return o == null ? Color.Empty : Color.FromArgb((int)o); }
    }

    public class SheetViewCollection
    {
        private readonly List<SheetView> sheets = new List<SheetView>();

        /// <summary>
        /// Count here can only be read, and sheets are added one at a time through Add. In the real
        /// library the sheet count can also be set, which adds or removes sheets.
        /// </summary>
        public int Count { get { return sheets.Count; } }
        public SheetView this[int index] { get { return sheets[index]; } }
        public void Add(SheetView sheet) { sheets.Add(sheet); }
    }

    public class Column
    {
        public Column() { Label = ""; Width = -1; }

        public string Label { get; set; }
        /// <summary>Width in pixels; -1 leaves it to the browser.</summary>
        public int Width { get; set; }
        public bool Locked { get; set; }
    }

    public class ColumnCollection
    {
        internal readonly SortedDictionary<int, Column> items = new SortedDictionary<int, Column>();
        private readonly SheetView sheet;

        internal ColumnCollection(SheetView sheet) { this.sheet = sheet; }

        public int Count { get { return sheet.ColumnCount; } }

        public Column this[int index]
        {
            get
            {
                Column c;
                if (!items.TryGetValue(index, out c)) items[index] = c = new Column();
                return c;
            }
        }
    }

    public class RowCollection
    {
        private readonly SheetView sheet;

        internal RowCollection(SheetView sheet) { this.sheet = sheet; }

        public int Count { get { return sheet.RowCount; } }
    }

    public class SpanModel
    {
        private readonly SheetView sheet;

        internal SpanModel(SheetView sheet) { this.sheet = sheet; }

        /// <summary>Joins rowCount x columnCount cells from (row, column) into one shown cell.</summary>
        public void Add(int row, int column, int rowCount, int columnCount)
        {
            sheet.spans.RemoveAll(s => s[0] == row && s[1] == column);
            sheet.spans.Add(new[] { row, column, Math.Max(1, rowCount), Math.Max(1, columnCount) });
        }
    }

    public class CellCollection
    {
        private readonly SheetView sheet;

        internal CellCollection(SheetView sheet) { this.sheet = sheet; }

        public Cell this[int row, int column]
        {
            get
            {
                var c = sheet.FindCell(row, column);
                if (c == null) sheet.cells[((long)row << 32) | (uint)column] = c = new Cell(sheet, row, column);
                return c;
            }
        }
    }

    public class Cell
    {
        private readonly SheetView sheet;
        internal bool? lockedSet;

        internal Cell(SheetView sheet, int row, int col)
        {
            this.sheet = sheet;
            Row = row;
            Col = col;
            StoredText = "";
        }

        internal int Row { get; private set; }
        internal int Col { get; private set; }
        internal string StoredText { get; private set; }

        /// <summary>The cell's text; for a formula cell, the computed value ("#VALUE!" if it cannot be computed).</summary>
        public string Text
        {
            get
            {
                if (string.IsNullOrEmpty(Formula)) return StoredText;
                try { return Format(sheet.NumberAt(Row, Col, 0)); }
                catch (Exception) { return "#VALUE!"; }
            }
            set { StoredText = value ?? ""; }
        }

        public string Note { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public string Formula { get; set; }
        public BaseCellType CellType { get; set; }

        public bool Locked
        {
            get { return lockedSet ?? Column.Locked; }
            set { lockedSet = value; }
        }

        public Column Column { get { return sheet.Columns[Col]; } }

        internal static string Format(double d)
        {
            return double.IsNaN(d) || double.IsInfinity(d) ? "#VALUE!" : d.ToString("0.##########", CultureInfo.InvariantCulture);
        }
    }
}
