// Stand-in for the MSCaptcha library: a captcha image. Each time it is rendered it makes a new
// random code, keeps it on the server (the application cache, for ten minutes, under a random key
// carried in the control state) and draws it as a PNG (System.Drawing) inlined as a data: URI.
// ValidateCaptcha(text) compares the typed text with the code shown (ignoring case and outer
// spaces), sets UserValidated, and uses the code up.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MSCaptcha
{
    public class CaptchaControl : WebControl
    {
        private const string Chars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
        private string key;   // cache key of the code shown on the page the postback came from
        private string code;  // code drawn on this response

        public CaptchaControl() : base(HtmlTextWriterTag.Img)
        {
            CaptchaLength = 5;
        }

        /// <summary>Number of characters in the code.</summary>
        public int CaptchaLength { get; set; }

        /// <summary>Result of the last ValidateCaptcha call.</summary>
        public bool UserValidated { get; private set; }

        public void ValidateCaptcha(string text)
        {
            string expected = key == null ? null : HttpRuntime.Cache[key] as string;
            if (key != null) HttpRuntime.Cache.Remove(key);
            UserValidated = expected != null && text != null &&
                string.Equals(expected, text.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Page.RegisterRequiresControlState(this);
        }

        protected override object SaveControlState()
        {
            return new Pair(base.SaveControlState(), key);
        }

        protected override void LoadControlState(object savedState)
        {
            var p = (Pair)savedState;
            base.LoadControlState(p.First);
            key = (string)p.Second;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            NewCode();
        }

        private void NewCode()
        {
            var bytes = new byte[Math.Max(1, CaptchaLength)];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(bytes);
            var chars = new char[bytes.Length];
            for (int i = 0; i < bytes.Length; i++) chars[i] = Chars[bytes[i] % Chars.Length];
            code = new string(chars);
            key = "captcha:" + Guid.NewGuid().ToString("N");
            HttpRuntime.Cache.Insert(key, code, null, DateTime.UtcNow.AddMinutes(10), Cache.NoSlidingExpiration);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (code == null) NewCode();
            int w = Width.Type == UnitType.Pixel && Width.Value > 0 ? (int)Width.Value : 30 * code.Length + 20;
            int h = Height.Type == UnitType.Pixel && Height.Value > 0 ? (int)Height.Value : 50;
            writer.AddAttribute(HtmlTextWriterAttribute.Src, "data:image/png;base64," + Convert.ToBase64String(Draw(code, w, h)));
            writer.AddAttribute(HtmlTextWriterAttribute.Alt, "");
            writer.AddAttribute(HtmlTextWriterAttribute.Width, w.ToString());
            writer.AddAttribute(HtmlTextWriterAttribute.Height, h.ToString());
            base.AddAttributesToRender(writer);
        }

        private static byte[] Draw(string text, int width, int height)
        {
            var rnd = new Random();
            using (var bmp = new Bitmap(width, height))
            using (var g = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericSansSerif, height * 0.55f, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.FromArgb(240, 240, 232));
                for (int i = 0; i < 8; i++)
                    using (var pen = new Pen(Color.FromArgb(rnd.Next(120, 200), rnd.Next(120, 200), rnd.Next(120, 200)), 1))
                        g.DrawLine(pen, rnd.Next(width), rnd.Next(height), rnd.Next(width), rnd.Next(height));
                float step = (width - 10f) / text.Length;
                for (int i = 0; i < text.Length; i++)
                {
                    var state = g.Save();
                    g.TranslateTransform(5 + step * i + step / 2, height / 2f);
                    g.RotateTransform(rnd.Next(-25, 26));
                    using (var brush = new SolidBrush(Color.FromArgb(rnd.Next(0, 90), rnd.Next(0, 90), rnd.Next(60, 140))))
                    {
                        var size = g.MeasureString(text[i].ToString(), font);
                        g.DrawString(text[i].ToString(), font, brush, -size.Width / 2, -size.Height / 2);
                    }
                    g.Restore(state);
                }
                for (int i = 0; i < width * height / 40; i++)
                    bmp.SetPixel(rnd.Next(width), rnd.Next(height), Color.FromArgb(rnd.Next(256), rnd.Next(256), rnd.Next(256)));
                using (var ms = new MemoryStream())
                {
                    bmp.Save(ms, ImageFormat.Png);
                    return ms.ToArray();
                }
            }
        }
    }
}
