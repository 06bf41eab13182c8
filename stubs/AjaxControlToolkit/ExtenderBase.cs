// Stand-in for the AjaxControlToolkit library: common base of the extenders. An extender renders
// nothing itself; before rendering it finds its target control (TargetControlID, looked up through
// the naming containers) and gives it client behaviour, either as attributes on the target or as
// a startup script (through the ScriptManager when the page has one, so that it also runs after
// partial postbacks).
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public abstract class ExtenderBase : Control
    {
        public string TargetControlID
        {
            get { return (string)ViewState["TargetControlID"] ?? ""; }
            set { ViewState["TargetControlID"] = value; }
        }

        public bool Enabled
        {
            get { object o = ViewState["Enabled"]; return o == null || (bool)o; }
            set { ViewState["Enabled"] = value; }
        }

        /// <summary>True when the extender should act on this request.</summary>
        protected bool Active
        {
            get { return Enabled && Visible; }
        }

        protected Control FindTarget()
        {
            return FindNear(this, TargetControlID);
        }

        protected static Control FindNear(Control from, string id)
        {
            if (string.IsNullOrEmpty(id)) return null;
            for (Control c = from.NamingContainer; c != null; c = c.NamingContainer)
            {
                Control found = c.FindControl(id);
                if (found != null) return found;
            }
            return from.Page != null ? from.Page.FindControl(id) : null;
        }

        protected static AttributeCollection AttributesOf(Control c)
        {
            if (c is WebControl) return ((WebControl)c).Attributes;
            if (c is HtmlControl) return ((HtmlControl)c).Attributes;
            return null;
        }

        protected void RegisterStartupScript(string script)
        {
            if (Page == null) return;
            if (ScriptManager.GetCurrent(Page) != null)
                ScriptManager.RegisterStartupScript(this, typeof(ExtenderBase), ClientID, script, true);
            else
                Page.ClientScript.RegisterStartupScript(typeof(ExtenderBase), ClientID, script, true);
        }

        protected static string Js(string s)
        {
            return "'" + System.Web.HttpUtility.JavaScriptStringEncode(s ?? "") + "'";
        }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }
}
