// Stand-in for the AjaxControlToolkit library: lets only the characters in ValidChars be typed or
// pasted into the target text box (an input handler on the box drops any other character).
using System;

namespace AjaxControlToolkit
{
    public class FilteredTextBoxExtender : ExtenderBase
    {
        public string ValidChars
        {
            get { return (string)ViewState["ValidChars"] ?? ""; }
            set { ViewState["ValidChars"] = value; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            var attrs = AttributesOf(FindTarget());
            if (attrs == null) return;
            if (Active)
                attrs["oninput"] = "var v=" + Js(ValidChars) + ",s=this.value,r='';" +
                    "for(var i=0;i<s.length;i++)if(v.indexOf(s.charAt(i))>=0)r+=s.charAt(i);" +
                    "if(r!=s)this.value=r;";
            else
                attrs.Remove("oninput");
        }
    }
}
