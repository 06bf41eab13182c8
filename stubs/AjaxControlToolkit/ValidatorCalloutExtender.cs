// Stand-in for the AjaxControlToolkit library: while its target validator is failing, shows the
// validator's ErrorMessage in a small box beside the validated control (right of it, left of it
// with PopupPosition Left, above its right end with TopRight). The box follows the validator's
// client-side state (the validation script's per-validator valid flag), falls back to the
// server-side IsValid when the validator has no client script (or is not rendered), and hides on
// click until the validator passes again.
using System;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public enum ValidatorCalloutPosition
    {
        Right,
        Left,
        TopRight
    }

    public class ValidatorCalloutExtender : ExtenderBase
    {
        public ValidatorCalloutPosition PopupPosition
        {
            get { object o = ViewState["PopupPosition"]; return o == null ? ValidatorCalloutPosition.Right : (ValidatorCalloutPosition)o; }
            set { ViewState["PopupPosition"] = value; }
        }

        private const string Watcher =
            "(function(w){if(w.__callouts)return;w.__callouts={};" +
            "setInterval(function(){for(var k in w.__callouts)w.__callouts[k]();},250);})(window);";

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            var validator = FindTarget() as BaseValidator;
            if (!Active || validator == null || !validator.Visible) return;
            var input = FindNear(validator, validator.ControlToValidate);
            if (input == null) return;
            string message = validator.ErrorMessage;
            if (string.IsNullOrEmpty(message)) message = validator.Text;

            RegisterStartupScript(Watcher +
                "window.__callouts[" + Js(ClientID) + "]=function(){" +
                "var v=document.getElementById(" + Js(validator.ClientID) + ")," +
                "t=document.getElementById(" + Js(input.ClientID) + ")," +
                "b=document.getElementById(" + Js(ClientID + "_callout") + ");" +
                "if(!t){if(b)b.parentNode.removeChild(b);return;}" +
                "var bad=v&&typeof v._isvalid=='boolean'?!v._isvalid:" +
                "(v&&typeof v.isvalid!='undefined'?(v.isvalid===false||v.isvalid=='False'):" +
                (validator.IsValid ? "false" : "true") + ");" +
                "var r=t.getBoundingClientRect();" +
                "if(!bad||(r.width==0&&r.height==0)){if(b){b.style.display='none';if(!bad)b.closed=false;}return;}" +
                "if(!b){b=document.createElement('div');b.id=" + Js(ClientID + "_callout") + ";" +
                "b.style.cssText='position:absolute;z-index:10000;background:#ffffe1;border:1px solid #c00;" +
                "padding:3px 8px;font:12px sans-serif;color:#000;cursor:pointer;max-width:300px';" +
                "b.onclick=function(){b.closed=true;b.style.display='none';};" +
                "b.appendChild(document.createTextNode(" + Js(message) + "));document.body.appendChild(b);}" +
                "if(b.closed)return;b.style.display='block';" +
                "var x=window.pageXOffset||0,y=window.pageYOffset||0;b.style.top=(r.top+y" +
                (PopupPosition == ValidatorCalloutPosition.TopRight ? "-b.offsetHeight-6" : "") + ")+'px';" +
                (PopupPosition == ValidatorCalloutPosition.Left
                    ? "b.style.left=Math.max(0,r.left+x-b.offsetWidth-6)+'px';"
                    : "b.style.left=(r.right+x+6)+'px';") +
                "};");
        }
    }
}
