// Stand-in for the OfficeWebUI library: the parts of the ribbon, nested in the markup as
// OfficeRibbon > RibbonContext > RibbonTab > RibbonGroup > GroupZone > LargeItem, plus a
// BackstagePage (the ribbon's file page, any content). Each renders plain HTML; LargeItem is a
// link with an icon and a caption.
using System.Web.UI;

namespace OfficeWebUI.Ribbon
{
    [ParseChildren(false), PersistChildren(true)]
    public abstract class RibbonPart : Control
    {
        public string Text
        {
            get { return (string)ViewState["Text"] ?? ""; }
            set { ViewState["Text"] = value; }
        }

        protected void RenderBox(HtmlTextWriter writer, string cssClass, bool title)
        {
            writer.Write("<div class=\"" + cssClass + "\">");
            RenderChildren(writer);
            if (title)
            {
                writer.Write("<div class=\"ribbon-group-title\">");
                writer.WriteEncodedText(Text);
                writer.Write("</div>");
            }
            writer.Write("</div>");
        }
    }

    public class RibbonContext : RibbonPart
    {
    }

    public class BackstagePage : RibbonPart
    {
        protected override void Render(HtmlTextWriter writer) { RenderBox(writer, "ribbon-backstage-page", false); }
    }

    public class RibbonTab : RibbonPart
    {
        protected override void Render(HtmlTextWriter writer) { RenderBox(writer, "ribbon-tab", false); }
    }

    public class RibbonGroup : RibbonPart
    {
        protected override void Render(HtmlTextWriter writer) { RenderBox(writer, "ribbon-group", true); }
    }

    public class GroupZone : RibbonPart
    {
        protected override void Render(HtmlTextWriter writer) { RenderBox(writer, "ribbon-zone", false); }
    }

    public class LargeItem : RibbonPart
    {
        public string NavigateUrl
        {
            get { return (string)ViewState["NavigateUrl"] ?? ""; }
            set { ViewState["NavigateUrl"] = value; }
        }

        public string ImageUrl
        {
            get { return (string)ViewState["ImageUrl"] ?? ""; }
            set { ViewState["ImageUrl"] = value; }
        }

        public string ToolTip
        {
            get { return (string)ViewState["ToolTip"] ?? ""; }
            set { ViewState["ToolTip"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "ribbon-large-item");
            if (NavigateUrl.Length > 0) writer.AddAttribute(HtmlTextWriterAttribute.Href, ResolveClientUrl(NavigateUrl));
            if (ToolTip.Length > 0) writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            if (ImageUrl.Length > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Src, ResolveClientUrl(ImageUrl));
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, "");
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
            }
            writer.WriteEncodedText(Text);
            writer.RenderEndTag();
        }
    }
}
