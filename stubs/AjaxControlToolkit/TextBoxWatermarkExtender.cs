// Stand-in for the AjaxControlToolkit library: shows WatermarkText in the target text box while it
// is empty. Done with the input's placeholder attribute, so the text is never posted back.
using System;

namespace AjaxControlToolkit
{
    public class TextBoxWatermarkExtender : ExtenderBase
    {
        public string WatermarkText
        {
            get { return (string)ViewState["WatermarkText"] ?? ""; }
            set { ViewState["WatermarkText"] = value; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            var attrs = AttributesOf(FindTarget());
            if (attrs == null) return;
            if (Active && WatermarkText.Length > 0) attrs["placeholder"] = WatermarkText;
            else attrs.Remove("placeholder");
        }
    }
}
