// Stand-in for the OfficeWebUI library: the ribbon. Its content (a BackstagePage and
// RibbonContexts holding RibbonTabs) is written as child controls in the markup. It renders a tab
// strip (the backstage page's title first, then one link per visible tab) and below it the tab
// bodies; clicking a title shows that body and hides the others, the first tab showing at first.
using System.Collections.Generic;
using System.Web.UI;
using OfficeWebUI.Ribbon;

namespace OfficeWebUI
{
    [ParseChildren(false), PersistChildren(true)]
    public class OfficeRibbon : Control
    {
        protected override void Render(HtmlTextWriter writer)
        {
            var pages = new List<Control>();
            Collect(this, pages);
            writer.Write("<div class=\"ribbon\" id=\"" + ClientID + "\"><div class=\"ribbon-tabs\">");
            int first = -1;
            for (int i = 0; i < pages.Count; i++)
            {
                if (first < 0 && pages[i] is RibbonTab) first = i;
                string title = pages[i] is RibbonTab ? ((RibbonTab)pages[i]).Text : ((BackstagePage)pages[i]).Text;
                writer.Write("<a id=\"" + ClientID + "_t" + i + "\" onclick=\"" +
                    "for(var i=0;i<" + pages.Count + ";i++){" +
                    "document.getElementById('" + ClientID + "_p'+i).style.display=i==" + i + "?'':'none';" +
                    "document.getElementById('" + ClientID + "_t'+i).className=i==" + i + "?'selected':'';}\"" +
                    (i == first ? " class=\"selected\"" : "") + ">");
                writer.WriteEncodedText(title);
                writer.Write("</a>");
            }
            writer.Write("</div>");
            for (int i = 0; i < pages.Count; i++)
            {
                writer.Write("<div id=\"" + ClientID + "_p" + i + "\"" + (i == first ? "" : " style=\"display:none\"") + ">");
                pages[i].RenderControl(writer);
                writer.Write("</div>");
            }
            writer.Write("</div>");
        }

        private static void Collect(Control parent, List<Control> pages)
        {
            foreach (Control c in parent.Controls)
            {
                if (!c.Visible) continue;
                if (c is RibbonTab || c is BackstagePage) pages.Add(c);
                else Collect(c, pages);
            }
        }
    }
}
