/*
 * Builds the control tree for the Default2 page and wires it to the Default2 base class.
 * FrameworkInitialize sets the stylesheet theme and calls __BuildControlTree, which adds the page
 * markup, a head with a title, and a form that holds treeview1. It then registers the file
 * dependencies that the first constructed instance wrapped and stored in static fields. The
 * builders assign the inherited treeview1 and form1 fields, so Default2.Page_Load can fill the
 * tree once the tree is built. FastObjectFactory returns new instances typed as object.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// default2_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class default2_aspx : global::Default2, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// default2_aspx constructor.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public default2_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Default2.aspx";
            // The static flag lets only the first instance wrap the dependency list; later
            // instances reuse the shared __fileDependencies that FrameworkInitialize reads.
            if ((global::ASP.default2_aspx.@__initialized == false)) {
                dependencies = new string [2];
                dependencies[0] = "~/Default2.aspx";
                dependencies[1] = "~/Default2.aspx.cs";
                global::ASP.default2_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.default2_aspx.@__initialized = true;
            }
            // This runs for every instance, not just the first one.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// This flag is shared by all instances and is set once __fileDependencies has been filled.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// This holds the wrapped form of the two dependency paths and is read by
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Build a control tree named <see cref="__BuildControl__control3" />
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            // The title is created empty and only gets a place in the page when
            // __BuildControl__control2 adds it under the head.
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            return @__ctrl;
        }
        
        /// <summary>
        /// Build a control tree named <see cref="__BuildControl__control2" />
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // The head gets the title as its only child.
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }
        
        /// <summary>
        /// Build a control tree named <see cref="__BuildControltreeview1" />
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TreeView @__BuildControltreeview1() {
            global::System.Web.UI.WebControls.TreeView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TreeView();
            // The inherited field is assigned before any property is set, so Default2 code reaches
            // this same instance.
            this.treeview1 = @__ctrl;
            // The stylesheet skin is applied before ID, ShowCheckBoxes and Width are set, so these
            // explicit values override the skin's values.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "treeview1";
            // Check boxes appear on root, parent and leaf nodes alike, which lets the IsChecked
            // values from Default2 show up.
            @__ctrl.ShowCheckBoxes = System.Web.UI.WebControls.TreeNodeTypes.All;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(200, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Build a control tree named <see cref="__BuildControlform1" />
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // The order of AddParsedSubObject calls is the render order: the opening div literal,
            // then the tree, then the closing div literal.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <div>\r\n      "));
            System.Web.UI.WebControls.TreeView @__ctrl1;
            @__ctrl1 = this.@__BuildControltreeview1();
            System.Web.UI.IParserAccessor @__parser1 = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser1.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    </div>\r\n    "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Build a control tree named <see cref="__BuildControlTree" />
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.default2_aspx @__ctrl) {
            // Event validation is turned off for postbacks to this page.
            @__ctrl.EnableEventValidation = false;
            // The same theme name is used for both Theme and StyleSheetTheme, so skins apply both
            // before and after the page's own property values.
            @__ctrl.Theme = "skinfile";
            // The culture is set before any child control is created or added.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // This literal carries the doctype and the opening html tag, and renders before the
            // head.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://" +
                        "www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://ww" +
                        "w.w3.org/1999/xhtml\">\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser1 = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser1.AddParsedSubObject(@__ctrl1);
            // The head and the body literal go in after the doctype literal, in the order they
            // render.
            @__parser1.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControlform1();
            System.Web.UI.IParserAccessor @__parser2 = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser2.AddParsedSubObject(@__ctrl2);
            // The closing body and html tags are added last, after the form.
            @__parser2.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The stylesheet theme must be set before the tree is built, because
            // __BuildControltreeview1 calls ApplyStyleSheetSkin.
            this.StyleSheetTheme = "skinfile";
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // This depends on the constructor having already filled the static dependency field.
            this.AddWrappedFileDependencies(global::ASP.default2_aspx.@__fileDependencies);
            // This turns on request validation for form, query string and cookie values that are
            // read later.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed constant is returned for every instance.
            return -1104766053;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

namespace __ASP {
    
    
    /// <summary>
    /// This class provides the ability to create an instance of another class without having to know its type.
    /// This allows for strongly typed access to classes which otherwise would not have been accessible.
    /// </summary>
    internal class FastObjectFactory_app_web_default2_aspx_cdcab7d2 {
        
        /// <summary>
        /// The private constructor keeps the class from being instantiated; its only other member
        /// is static.
        /// </summary>
        private FastObjectFactory_app_web_default2_aspx_cdcab7d2() {
        }
        
        /// <summary>
        /// Each call returns a new page instance typed as object, so the caller never names the
        /// page type.
        /// </summary>
        private static object Create_ASP_default2_aspx() {
            return new global::ASP.default2_aspx();
        }
    }
}
#pragma warning restore 1591
