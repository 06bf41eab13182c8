/*
 * Builds a shared page layout as a tree of server controls: a head with title, meta tags,
 * stylesheets and a script, then a form holding a script manager, a top panel with a horizontal
 * menu, a left cell with a favorites list and a message table, a toggle image and the one content
 * area. FrameworkInitialize points the instance at a string resource held in a static field, then
 * __BuildControlTree descends the layout in document order. Each builder creates one control, sets
 * its properties, stores it in an inherited member where one exists and adds children and literal
 * markup. Long runs of static markup are offset and length slices of that resource, so the pointer
 * must be set before any builder runs. A content page's template fills the placeholder, and a
 * repeater renders each favorites data item through a template whose hyperlink is filled at data
 * binding.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Drawing;

    /// <summary>
    /// Master page class that extends MasterPageNew and adds the control tree. Controls are
    /// assigned to members not declared here, such as Head1, MenueXBAce and rptFavorites, so they
    /// come from the base class, which can reach them after initialization.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class forms_masterpagenew_master : global::MasterPageNew {

        /// <summary>
        /// Template a content page supplies for ContentPlaceHolder1. It is filled from
        /// ContentTemplates when the placeholder is built, or through the public property. Null
        /// means no content page supplied one, and the placeholder then gets only default
        /// whitespace.
        /// </summary>
        private global::System.Web.UI.ITemplate __Template_ContentPlaceHolder1;

        /// <summary>
        /// Static flag, so it is set by the first instance constructed in the application domain
        /// and then seen by every later instance.
        /// </summary>
        private static bool __initialized;

        /// <summary>
        /// String resource shared by all instances. FrameworkInitialize hands it to each instance
        /// so CreateResourceBasedLiteralControl can cut markup slices out of it.
        /// </summary>
        private static object __stringResource;

        /// <summary>
        /// Sets the page's app-relative path, loads the shared resource if no earlier instance has,
        /// and declares the one content placeholder name. Building the controls waits until
        /// FrameworkInitialize.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public forms_masterpagenew_master() {
            this.AppRelativeVirtualPath = "~/Forms/MasterPageNew.master";
            // The resource string is read once, by the first instance, and then shared by every
            // later instance through the static field. Two first requests at the same moment can
            // both read it before the flag is set. The resource is in this class's assembly, which
            // is not the assembly of the markup class that derives from it.
            if ((global::ASP.forms_masterpagenew_master.__initialized == false)) {
                global::ASP.forms_masterpagenew_master.__stringResource = ReadStringResource(typeof(global::ASP.forms_masterpagenew_master));
                global::ASP.forms_masterpagenew_master.__initialized = true;
            }
            // Registers the placeholder name, which lets a content page supply a template for it.
            // The name is stored in lower case, while the template lookup in the placeholder
            // builder uses the mixed-case key.
            this.ContentPlaceHolders.Add("contentplaceholder1");
        }

        /// <summary>
        /// TemplateInstance.Single marks the template as instantiated only once, so controls inside
        /// it can be reached directly instead of being repeated per item. The setter lets a
        /// template be assigned before the tree is built. The builder overwrites it only when
        /// ContentTemplates is not null.
        /// </summary>
        [global::System.Web.UI.TemplateContainer(typeof(global::System.Web.UI.MasterPage))]
        [global::System.Web.UI.TemplateInstanceAttribute(global::System.Web.UI.TemplateInstance.Single)]
        public virtual global::System.Web.UI.ITemplate Template_ContentPlaceHolder1 {
            get {
                return this.__Template_ContentPlaceHolder1;
            }
            set {
                this.__Template_ContentPlaceHolder1 = value;
            }
        }

        /// <summary>
        /// Creates the title element, with its text as a single literal child.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlTitle __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("eXBace :: powered by XBRL | Brightline Labs"));
            return __ctrl;
        }

        /// <summary>
        /// Builds the keywords meta tag. Name and Content are the only properties set.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlMeta __BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlMeta __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlMeta();
            __ctrl.Name = "Keywords";
            __ctrl.Content = "eXBace, XBRL, XBRL Solutions, Financial Solution, Brightline Labs, Outsourcing, Software Provider, Instance Documents, MCA Filing Software, XBRL Best Solution, XBRL Software India, xbrl filing software, xbrl filing mca, xbrl mca software";
            return __ctrl;
        }

        /// <summary>
        /// Builds the description meta tag in the same way as the keywords tag.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlMeta __BuildControl__control4() {
            global::System.Web.UI.HtmlControls.HtmlMeta __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlMeta();
            __ctrl.Name = "Description";
            __ctrl.Content = "eXBace is a solution for converting and filing Financial Information of the Company in XBRL Format as per MCA mandate.";
            return __ctrl;
        }

        /// <summary>
        /// Builds a meta tag named DownloadOptions whose content is the one word shown.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlMeta __BuildControl__control5() {
            global::System.Web.UI.HtmlControls.HtmlMeta __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlMeta();
            __ctrl.Name = "DownloadOptions";
            __ctrl.Content = "noopen";
            return __ctrl;
        }

        /// <summary>
        /// Builds a meta tag carrying http-equiv rather than a name. The attribute is written
        /// through IAttributeAccessor, so it renders exactly as spelled.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlMeta __BuildControl__control6() {
            global::System.Web.UI.HtmlControls.HtmlMeta __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlMeta();
            ((global::System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("http-equiv", "X-UA-Compatible");
            __ctrl.Content = "IE=EmulateIE7";
            return __ctrl;
        }

        /// <summary>
        /// Links the first stylesheet. Rules in the second sheet, index.css, are added after this
        /// one, so they win where both sheets set the same property with equal specificity.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlLink __BuildControl__control7() {
            global::System.Web.UI.HtmlControls.HtmlLink __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlLink();
            __ctrl.Href = "../css/style.css";
            ((global::System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("rel", "stylesheet");
            ((global::System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("type", "text/css");
            return __ctrl;
        }

        /// <summary>
        /// Links the second stylesheet, in the same way as the first but with a different href.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlLink __BuildControl__control8() {
            global::System.Web.UI.HtmlControls.HtmlLink __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlLink();
            __ctrl.Href = "../css/index.css";
            ((global::System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("rel", "stylesheet");
            ((global::System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("type", "text/css");
            return __ctrl;
        }

        /// <summary>
        /// Builds the head in document order: title, four meta tags, two stylesheet links, then a
        /// script tag. Any change to the order changes the order of the rendered head.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead __BuildControlHead1() {
            global::System.Web.UI.HtmlControls.HtmlHead __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            // Stored before the children are added, so the inherited member refers to the same
            // head that is rendered.
            this.Head1 = __ctrl;
            __ctrl.ID = "Head1";
            global::System.Web.UI.HtmlControls.HtmlTitle __ctrl1 = this.__BuildControl__control2();
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            global::System.Web.UI.HtmlControls.HtmlMeta __ctrl2 = this.__BuildControl__control3();
            __parser.AddParsedSubObject(__ctrl2);
            global::System.Web.UI.HtmlControls.HtmlMeta __ctrl3 = this.__BuildControl__control4();
            __parser.AddParsedSubObject(__ctrl3);
            global::System.Web.UI.HtmlControls.HtmlMeta __ctrl4 = this.__BuildControl__control5();
            __parser.AddParsedSubObject(__ctrl4);
            global::System.Web.UI.HtmlControls.HtmlMeta __ctrl5 = this.__BuildControl__control6();
            __parser.AddParsedSubObject(__ctrl5);
            global::System.Web.UI.HtmlControls.HtmlLink __ctrl6 = this.__BuildControl__control7();
            __parser.AddParsedSubObject(__ctrl6);
            global::System.Web.UI.HtmlControls.HtmlLink __ctrl7 = this.__BuildControl__control8();
            __parser.AddParsedSubObject(__ctrl7);
            // The script is plain literal markup, not a server control, so its relative src is
            // emitted unchanged and resolves against the requesting page's URL.
            __parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n    <script src=\"../Jquery/JScript.js\" type=\"text/javascript\"></script>\r\n"));
            return __ctrl;
        }

        /// <summary>
        /// Creates the AJAX toolkit script manager. The form builder adds it ahead of the panels
        /// and content, so it exists before any control on the page that needs it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::AjaxControlToolkit.ToolkitScriptManager __BuildControlToolkitScriptManagereXBAce() {
            global::AjaxControlToolkit.ToolkitScriptManager __ctrl;
            __ctrl = new global::AjaxControlToolkit.ToolkitScriptManager();
            this.ToolkitScriptManagereXBAce = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "ToolkitScriptManagereXBAce";
            // AsyncPostBackTimeout is measured in seconds, so 2000 lets a partial postback run
            // about 33 minutes before the client gives up.
            __ctrl.AsyncPostBackTimeout = 2000;
            return __ctrl;
        }

        /// <summary>
        /// Style for the selected top-level menu item: underlined and bold. The menu builder passes
        /// in the style object, and this method only changes its font.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control9(global::System.Web.UI.WebControls.MenuItemStyle __ctrl) {
            __ctrl.Font.Underline = true;
            __ctrl.Font.Bold = true;
        }

        /// <summary>
        /// Style for top-level items: no horizontal padding and 20 pixels between items, so the
        /// spacing alone separates the entries across the bar.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control10(global::System.Web.UI.WebControls.MenuItemStyle __ctrl) {
            __ctrl.HorizontalPadding = new global::System.Web.UI.WebControls.Unit(0, global::System.Web.UI.WebControls.UnitType.Pixel);
            __ctrl.ItemSpacing = new global::System.Web.UI.WebControls.Unit(20, global::System.Web.UI.WebControls.UnitType.Pixel);
            __ctrl.Font.Bold = true;
        }

        /// <summary>
        /// Hover style for items in fly-out submenus: underlined, bold and a back color given as
        /// red, green and blue components.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control11(global::System.Web.UI.WebControls.Style __ctrl) {
            __ctrl.Font.Underline = true;
            __ctrl.Font.Bold = true;
            __ctrl.BackColor = global::System.Drawing.Color.FromArgb(((int)(108)), ((int)(133)), ((int)(171)));
        }

        /// <summary>
        /// Style for the fly-out submenu box: a CSS class plus a named back color.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control12(global::System.Web.UI.WebControls.SubMenuStyle __ctrl) {
            __ctrl.CssClass = "IE8Fix";
            __ctrl.BackColor = global::System.Drawing.Color.NavajoWhite;
        }

        /// <summary>
        /// Style for fly-out submenu items: 10 pixels of padding left and right and 5 above and
        /// below, on a back color given as red, green and blue components.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control13(global::System.Web.UI.WebControls.MenuItemStyle __ctrl) {
            __ctrl.HorizontalPadding = new global::System.Web.UI.WebControls.Unit(10, global::System.Web.UI.WebControls.UnitType.Pixel);
            __ctrl.VerticalPadding = new global::System.Web.UI.WebControls.Unit(5, global::System.Web.UI.WebControls.UnitType.Pixel);
            __ctrl.BackColor = global::System.Drawing.Color.FromArgb(((int)(55)), ((int)(84)), ((int)(129)));
        }

        /// <summary>
        /// Hover style for top-level items: underline and bold, with no color change.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control14(global::System.Web.UI.WebControls.Style __ctrl) {
            __ctrl.Font.Underline = true;
            __ctrl.Font.Bold = true;
        }

        /// <summary>
        /// Builds the horizontal top menu. No items are added here, so its entries must be supplied
        /// elsewhere before it renders anything.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Menu __BuildControlMenueXBAce() {
            global::System.Web.UI.WebControls.Menu __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.Menu();
            this.MenueXBAce = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "MenueXBAce";
            __ctrl.Orientation = global::System.Web.UI.WebControls.Orientation.Horizontal;
            __ctrl.BorderWidth = new global::System.Web.UI.WebControls.Unit(0, global::System.Web.UI.WebControls.UnitType.Pixel);
            // Font.Names takes an array, so a single family is wrapped in a one-element array.
            global::System.Web.UI.WebControls.FontInfo __ctrl1 = __ctrl.Font;
            string[] s = new string[1];
            s[0] = "Arial";
            __ctrl1.Names = s;
            // A 12-pixel size is wrapped as a FontUnit. White text applies to the menu as a whole
            // unless an item style overrides it.
            __ctrl.Font.Size = new global::System.Web.UI.WebControls.FontUnit(new global::System.Web.UI.WebControls.Unit(12, global::System.Web.UI.WebControls.UnitType.Pixel));
            __ctrl.ForeColor = global::System.Drawing.Color.White;
            // Each helper receives one of the menu's own style objects and edits it in place, so
            // the helpers return nothing.
            this.__BuildControl__control9(__ctrl.StaticSelectedStyle);
            this.__BuildControl__control10(__ctrl.StaticMenuItemStyle);
            this.__BuildControl__control11(__ctrl.DynamicHoverStyle);
            this.__BuildControl__control12(__ctrl.DynamicMenuStyle);
            this.__BuildControl__control13(__ctrl.DynamicMenuItemStyle);
            this.__BuildControl__control14(__ctrl.StaticHoverStyle);
            return __ctrl;
        }

        /// <summary>
        /// Builds the top panel: 38 pixels high, full width, no scroll bars. It holds the menu
        /// between two runs of markup.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Panel __BuildControlpnlTop() {
            global::System.Web.UI.WebControls.Panel __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.Panel();
            this.pnlTop = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "pnlTop";
            __ctrl.Height = new global::System.Web.UI.WebControls.Unit(38, global::System.Web.UI.WebControls.UnitType.Pixel);
            __ctrl.ScrollBars = global::System.Web.UI.WebControls.ScrollBars.None;
            __ctrl.Width = new global::System.Web.UI.WebControls.Unit(100, global::System.Web.UI.WebControls.UnitType.Percentage);
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            // First slice of the shared resource: offset 0, 275 characters. The slices used across
            // the page follow on without gaps: 0+275=275, 275+292=567, 567+867=1434, and so on.
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(0, 275, true));
            global::System.Web.UI.WebControls.Menu __ctrl1 = this.__BuildControlMenueXBAce();
            __parser.AddParsedSubObject(__ctrl1);
            // These closing tags end elements opened inside the resource slice above, so the slice
            // and this literal must change together.
            __parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n            </div>\r\n        </div>\r\n    "));
            return __ctrl;
        }

        /// <summary>
        /// Builds the icon image placed in each repeater item. The same ID "img" is used in every
        /// item, which works because each RepeaterItem is its own naming container.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Image __BuildControl__control16() {
            global::System.Web.UI.WebControls.Image __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.Image();
            // Set explicitly because the image is created inside a template, where it has no
            // parent yet.
            __ctrl.TemplateControl = this;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "img";
            // The "~" prefix is resolved by the Image control against the application root when it
            // renders.
            __ctrl.ImageUrl = "~/Images/Fav.gif";
            return __ctrl;
        }

        /// <summary>
        /// Builds the link placed in each repeater item. Its text, URL, target and enabled state
        /// are left empty until data binding.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HyperLink __BuildControl__control17() {
            global::System.Web.UI.WebControls.HyperLink __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.HyperLink();
            __ctrl.TemplateControl = this;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "hyLink";
            __ctrl.ForeColor = global::System.Drawing.Color.FromArgb(((int)(0)), ((int)(102)), ((int)(204)));
            // With theming off, a theme cannot replace the fixed fore color set just above.
            __ctrl.EnableTheming = false;
            // The handler runs when the repeater binds each item, once per data item.
            __ctrl.DataBinding += new global::System.EventHandler(this.__DataBinding__control17);
            return __ctrl;
        }

        /// <summary>
        /// Fills one favorites link from the data item currently being bound. Eval reads a named
        /// field of that item. Convert.ToString turns a null field into an empty string, so a
        /// missing target, text or URL renders as empty instead of failing.
        /// </summary>
        public void __DataBinding__control17(object sender, global::System.EventArgs e) {
            global::System.Web.UI.WebControls.HyperLink __ctrl = ((global::System.Web.UI.WebControls.HyperLink)(sender));
            // The link must sit inside a RepeaterItem. If it is bound in any other container, this
            // cast throws InvalidCastException.
            global::System.Web.UI.WebControls.RepeaterItem Container = ((global::System.Web.UI.WebControls.RepeaterItem)(__ctrl.BindingContainer));
            __ctrl.Target = global::System.Convert.ToString(this.Eval("DisplayTarget"), global::System.Globalization.CultureInfo.CurrentCulture);
            // DisplayMode1 must hold a boolean. A null value or any other type makes this unboxing
            // cast throw, so unlike the string fields it has no fallback.
            __ctrl.Enabled = ((bool)(this.Eval("DisplayMode1")));
            __ctrl.Text = global::System.Convert.ToString(this.Eval("sMenuName"), global::System.Globalization.CultureInfo.CurrentCulture);
            __ctrl.NavigateUrl = global::System.Convert.ToString(this.Eval("sUrlPath"), global::System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Item template body, run once per bound item with that item's container as the target.
        /// Each call creates a fresh image and link between literal table markup.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control15(global::System.Web.UI.Control __ctrl) {
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            // Resource slice at offset 275, length 292, starting exactly where the top panel's
            // slice (0, 275) ends.
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(275, 292, true));
            global::System.Web.UI.WebControls.Image __ctrl1 = this.__BuildControl__control16();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                                                            </td>\r\n                                                            <td valign=\"top\" style=" +
                        "\"width: 100%;\">\r\n                                                                "));
            global::System.Web.UI.WebControls.HyperLink __ctrl2 = this.__BuildControl__control17();
            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                                                            </td>\r\n                                    " +
                        "                    </tr>\r\n                                                    </table>\r\n                   " +
                        "                             "));
        }

        /// <summary>
        /// Builds the favorites repeater. It has only an item template, so with no data bound it
        /// renders nothing.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Repeater __BuildControlrptFavorites() {
            global::System.Web.UI.WebControls.Repeater __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.Repeater();
            this.rptFavorites = __ctrl;
            // Wraps the template method in a CompiledTemplateBuilder. The repeater calls it once
            // for each item it creates.
            __ctrl.ItemTemplate = new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.__BuildControl__control15));
            __ctrl.ID = "rptFavorites";
            return __ctrl;
        }

        /// <summary>
        /// First cell of the message row: fixed 16-unit width, holding a static icon image.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTableCell __BuildControl__control21() {
            global::System.Web.UI.HtmlControls.HtmlTableCell __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlTableCell("td");
            __ctrl.VAlign = "middle";
            __ctrl.Width = "16";
            __ctrl.Align = "left";
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                                            <img border=\"0\" src=\"../images/Favorites-icon.png\" alt=\'\' />" +
                        "\r\n                                        "));
            return __ctrl;
        }

        /// <summary>
        /// Builds the "Manage Favorites" link button. It posts back to the server, unlike the
        /// repeater's plain hyperlinks.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.LinkButton __BuildControlfav() {
            global::System.Web.UI.WebControls.LinkButton __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.LinkButton();
            this.fav = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "fav";
            __ctrl.ForeColor = global::System.Drawing.Color.FromArgb(((int)(0)), ((int)(102)), ((int)(204)));
            __ctrl.EnableTheming = false;
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl(" Manage Favorites"));
            // The click is handled by fav_Click, a member not declared in this class.
            __ctrl.Click += new global::System.EventHandler(this.fav_Click);
            return __ctrl;
        }

        /// <summary>
        /// Second cell of the message row, holding the link button between whitespace literals.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTableCell __BuildControl__control22() {
            global::System.Web.UI.HtmlControls.HtmlTableCell __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlTableCell("td");
            __ctrl.Align = "left";
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                                            "));
            global::System.Web.UI.WebControls.LinkButton __ctrl1 = this.__BuildControlfav();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                                        "));
            return __ctrl;
        }

        /// <summary>
        /// Fills the row's cell collection in render order: icon cell first, then the link cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control20(global::System.Web.UI.HtmlControls.HtmlTableCellCollection __ctrl) {
            global::System.Web.UI.HtmlControls.HtmlTableCell __ctrl1 = this.__BuildControl__control21();
            __ctrl.Add(__ctrl1);
            global::System.Web.UI.HtmlControls.HtmlTableCell __ctrl2 = this.__BuildControl__control22();
            __ctrl.Add(__ctrl2);
        }

        /// <summary>
        /// Builds the single row. Its cells are added through the row's Cells collection rather
        /// than as parsed children.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTableRow __BuildControl__control19() {
            global::System.Web.UI.HtmlControls.HtmlTableRow __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlTableRow();
            this.__BuildControl__control20(__ctrl.Cells);
            return __ctrl;
        }

        /// <summary>
        /// Adds the one row to the table's Rows collection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control18(global::System.Web.UI.HtmlControls.HtmlTableRowCollection __ctrl) {
            global::System.Web.UI.HtmlControls.HtmlTableRow __ctrl1 = this.__BuildControl__control19();
            __ctrl.Add(__ctrl1);
        }

        /// <summary>
        /// Builds the full-width table with the favorites link. Its class and inline style are set
        /// as raw attributes, so they render exactly as written.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTable __BuildControltrMessage() {
            global::System.Web.UI.HtmlControls.HtmlTable __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlTable();
            this.trMessage = __ctrl;
            __ctrl.ID = "trMessage";
            __ctrl.Width = "100%";
            ((global::System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("class", "msgStyle");
            ((global::System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("style", "border-color: Orange; color: Orange;");
            this.__BuildControl__control18(__ctrl.Rows);
            return __ctrl;
        }

        /// <summary>
        /// Builds the 200-pixel left column cell: a markup slice, the favorites repeater, a second
        /// slice, the message table, then the closing tags.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTableCell __BuildControldivLeft() {
            global::System.Web.UI.HtmlControls.HtmlTableCell __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlTableCell("td");
            this.divLeft = __ctrl;
            __ctrl.VAlign = "top";
            __ctrl.Align = "left";
            __ctrl.ID = "divLeft";
            ((global::System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("style", "width: 200px;\r\n                background-color: #F8F8F8; top: 25px;");
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            // Resource slice 567 to 1434 (567+867), just before the repeater. This is the markup
            // that frames the favorites list.
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(567, 867, true));
            global::System.Web.UI.WebControls.Repeater __ctrl1 = this.__BuildControlrptFavorites();
            __parser.AddParsedSubObject(__ctrl1);
            // Resource slice at offset 1434, length 467, starting where the previous slice ended.
            // It ends at 1901, where the form builder's next slice begins.
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(1434, 467, true));
            global::System.Web.UI.HtmlControls.HtmlTable __ctrl2 = this.__BuildControltrMessage();
            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                            </td>\r\n                        </tr>\r\n                    <" +
                        "/table>\r\n                </div>\r\n            "));
            return __ctrl;
        }

        /// <summary>
        /// Builds the image that toggles the left panel. Its title, inline style and client-side
        /// click handler are raw attributes, so the browser script HideLeftPanel must exist on the
        /// page.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Image __BuildControlaOpenClose() {
            global::System.Web.UI.WebControls.Image __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.Image();
            this.aOpenClose = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "aOpenClose";
            ((global::System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("title", "Click to hide left panel.");
            ((global::System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("Style", "font-size: 9pt;\r\n                                margin-top: 50px; font-weight: bold; curso" +
                    "r: pointer;");
            ((global::System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("onClick", "return HideLeftPanel(); return false; ");
            // The "~" path is resolved against the application root, so the image works wherever
            // the content page is located.
            __ctrl.ImageUrl = "~/Images/Split.gif";
            return __ctrl;
        }

        /// <summary>
        /// Builds the content area. A content page's template replaces the default content. With no
        /// template, only whitespace is rendered.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ContentPlaceHolder __BuildControlContentPlaceHolder1() {
            global::System.Web.UI.WebControls.ContentPlaceHolder __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.ContentPlaceHolder();
            this.ContentPlaceHolder1 = __ctrl;
            __ctrl.ID = "ContentPlaceHolder1";
            // ContentTemplates is null when no content page has supplied templates. In that case
            // the field keeps any value given through the property setter.
            if ((this.ContentTemplates != null)) {
                this.__Template_ContentPlaceHolder1 = ((global::System.Web.UI.ITemplate)(this.ContentTemplates["ContentPlaceHolder1"]));
            }
            // The template creates its controls directly inside the placeholder, so they are the
            // placeholder's children.
            if ((this.__Template_ContentPlaceHolder1 != null)) {
                this.__Template_ContentPlaceHolder1.InstantiateIn(__ctrl);
            }
            else {
                // Default content when neither a content page nor the setter supplied a template.
                global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
                __parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                                "));
            }
            return __ctrl;
        }

        /// <summary>
        /// Builds the server form, which wraps the whole body, in this order: script manager, top
        /// panel, layout table with the left cell, toggle image, content area, then closing markup.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControloForm() {
            global::System.Web.UI.HtmlControls.HtmlForm __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.oForm = __ctrl;
            __ctrl.ID = "oForm";
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n    "));
            global::AjaxControlToolkit.ToolkitScriptManager __ctrl1 = this.__BuildControlToolkitScriptManagereXBAce();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n    "));
            global::System.Web.UI.WebControls.Panel __ctrl2 = this.__BuildControlpnlTop();
            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n    <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"width: 100%;" +
                        "\">\r\n        <tr>\r\n            "));
            global::System.Web.UI.HtmlControls.HtmlTableCell __ctrl3 = this.__BuildControldivLeft();
            __parser.AddParsedSubObject(__ctrl3);
            // Slice 1901 to 2157 (1901+256): markup between the left cell and the toggle image.
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(1901, 256, true));
            global::System.Web.UI.WebControls.Image __ctrl4 = this.__BuildControlaOpenClose();
            __parser.AddParsedSubObject(__ctrl4);
            // Slice 2157 to 2574 (2157+417): markup between the toggle image and the content area.
            // The closing tags after the placeholder end elements opened in it.
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(2157, 417, true));
            global::System.Web.UI.WebControls.ContentPlaceHolder __ctrl5 = this.__BuildControlContentPlaceHolder1();
            __parser.AddParsedSubObject(__ctrl5);
            __parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                            </td>\r\n                        </tr>\r\n                    </table>\r\n            </td" +
                        ">\r\n        </tr>\r\n    </table>\r\n    "));
            return __ctrl;
        }

        /// <summary>
        /// Adds the page's top-level parts to this master page: doctype and html opening as
        /// literals, the head, the body opening, the form, then the closing tags.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(forms_masterpagenew_master __ctrl) {
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n\r\n"));
            __parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://w" +
                        "ww.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3" +
                        ".org/1999/xhtml\">\r\n"));
            global::System.Web.UI.HtmlControls.HtmlHead __ctrl1 = this.__BuildControlHead1();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n<body style=\"text-align: left; background-color: #FFFFFF; height: 95%\">" +
                        "\r\n    "));
            global::System.Web.UI.HtmlControls.HtmlForm __ctrl2 = this.__BuildControloForm();
            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }

        /// <summary>
        /// Entry point for building the page. The base setup runs first, then the resource pointer,
        /// then the tree.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must come before __BuildControlTree, because CreateResourceBasedLiteralControl reads
            // from this pointer when the builders run.
            this.SetStringResourcePointer(__stringResource, 0);
            this.__BuildControlTree(this);
        }
    }
}
namespace __ASP {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.Profile;
    
    
    /// <summary>
    /// Factory holding a static creation method for the master page. Its only constructor is
    /// private and takes no action, so the class is never instantiated itself.
    /// </summary>
    internal class FastObjectFactory_app_web_masterpagenew_master_ba00be51 {
        
        private FastObjectFactory_app_web_masterpagenew_master_ba00be51() {
        }
        
        /// <summary>
        /// Returns a new master page instance by calling the constructor directly. Control building
        /// still waits until FrameworkInitialize.
        /// </summary>
        private static object Create_ASP_forms_masterpagenew_master() {
            return new ASP.forms_masterpagenew_master();
        }
    }
}
