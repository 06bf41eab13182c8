// Stand-in for the FarPoint.Web.Spread library: cell types. A cell type decides how an editable
// cell is drawn (text box or drop-down list) and which posted text it accepts.
using System;
using System.Globalization;
using System.Web;

namespace FarPoint.Web.Spread
{
    public abstract class BaseCellType
    {
        /// <summary>HTML of the editor for an editable cell (name/id attributes given).</summary>
        internal virtual string Editor(string nameAndId, string text)
        {
            return "<input type=\"text\" " + nameAndId + " value=\"" + HttpUtility.HtmlAttributeEncode(text) +
                "\" style=\"width:100%;box-sizing:border-box\" />";
        }

        /// <summary>True when the posted text may become the cell's text.</summary>
        internal virtual bool Accepts(string text) { return true; }

        internal abstract object SaveState();

        internal static BaseCellType FromState(object state)
        {
            var s = state as object[];
            if (s == null) return null;
            if ((string)s[0] == "combo") return new ComboBoxCellType((string[])s[1]);
            return new DoubleCellType { ErrorMessage = (string)s[1], MaximumValue = (double)s[2] };
        }
    }

    /// <summary>A plain text cell (what a cell without a cell type shows).</summary>
    internal class TextCellType : BaseCellType
    {
        internal override object SaveState() { return null; }
    }

    public class ComboBoxCellType : BaseCellType
    {
        private readonly string[] items;

        public ComboBoxCellType(string[] items)
        {
            this.items = items ?? new string[0];
        }

        internal override string Editor(string nameAndId, string text)
        {
            var html = "<select " + nameAndId + "><option value=\"\"></option>";
            foreach (var item in items)
                html += "<option" + (item == text ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(item) + "</option>";
            return html + "</select>";
        }

        internal override bool Accepts(string text)
        {
            return text.Length == 0 || Array.IndexOf(items, text) >= 0;
        }

        internal override object SaveState() { return new object[] { "combo", items }; }
    }

    public class DoubleCellType : BaseCellType
    {
        public DoubleCellType()
        {
            ErrorMessage = "";
            MaximumValue = double.MaxValue;
        }

        public string ErrorMessage { get; set; }
        public double MaximumValue { get; set; }

        internal override string Editor(string nameAndId, string text)
        {
            // A number that does not parse or is above the maximum is refused in the browser too:
            // the message is shown and the box goes back to its previous value.
            string max = MaximumValue.ToString("R", CultureInfo.InvariantCulture);
            return base.Editor(nameAndId + " onchange=\"var v=this.value.replace(/^\\s+|\\s+$/g,'');" +
                "if(v!=''&&(isNaN(Number(v))||Number(v)&gt;" + max + ")){alert('" +
                HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(ErrorMessage)) +
                "');this.value=this.defaultValue;}\"", text);
        }

        internal override bool Accepts(string text)
        {
            double d;
            return text.Length == 0 ||
                (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d) && d <= MaximumValue);
        }

        internal override object SaveState() { return new object[] { "double", ErrorMessage, MaximumValue }; }
    }
}
