// Stand-in for the OfficeWebUI library: the page-level manager the ribbon needs. It writes the
// small style sheet used by the plain HTML the ribbon controls render.
using System.Web.UI;

namespace OfficeWebUI
{
    public class Manager : Control
    {
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<style type=\"text/css\">" +
                ".ribbon{font:12px sans-serif;border:1px solid #9ab;background:#f3f6fb}" +
                ".ribbon-tabs{background:#dfe8f3;padding:2px 4px}" +
                ".ribbon-tabs a{display:inline-block;padding:3px 10px;color:#123;text-decoration:none;cursor:pointer}" +
                ".ribbon-tabs a.selected{background:#f3f6fb;font-weight:bold}" +
                ".ribbon-tab{padding:4px;overflow:auto}" +
                ".ribbon-group{float:left;margin-right:6px;padding:0 6px;border-right:1px solid #bcd;text-align:center}" +
                ".ribbon-group-title{color:#567;padding-top:2px}" +
                ".ribbon-zone{display:inline-block;vertical-align:top}" +
                ".ribbon-large-item{display:inline-block;width:72px;padding:2px;vertical-align:top;color:#123;text-decoration:none}" +
                ".ribbon-large-item img{display:block;margin:0 auto 2px;width:32px;height:32px}" +
                ".ribbon-backstage-page{padding:8px;border-bottom:1px solid #bcd}" +
                "</style>");
        }
    }
}
