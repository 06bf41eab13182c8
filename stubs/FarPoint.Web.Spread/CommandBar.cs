// Stand-in for the FarPoint.Web.Spread library: the spread's command bar settings, its background
// and the sheet operation mode. The bar is drawn as a plain strip above the sheet (colours only).
using System.Drawing;

namespace FarPoint.Web.Spread
{
    public enum OperationMode
    {
        Normal
    }

    public class Background
    {
        public string BackgroundImageUrl { get; set; }
    }

    public class CommandBarSettings
    {
        public CommandBarSettings() { Visible = true; }

        public bool Visible { get; set; }
        public Color BackColor { get; set; }
        public Color ButtonFaceColor { get; set; }
        public Color ButtonHighlightColor { get; set; }
        public Color ButtonShadowColor { get; set; }
        public Background Background { get; set; }
    }
}
