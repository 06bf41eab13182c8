/*
 * Supplies the user control for ~/CMS/Company/Controls/links.ascx. Its constructor records the
 * control's virtual path. FrameworkInitialize then fills the control with one literal paragraph
 * holding two links, to Viewallcategory.aspx and addcategory.aspx. The class derives from
 * CMS_Company_Controls_links, so that class's members run on the same instance. A private factory
 * method creates instances with a plain constructor call.
 */
#pragma warning disable 1591

namespace ASP {
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    ///cms_company_controls_links_ascx 的类型。
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class cms_company_controls_links_ascx
    {

        /// <summary>
        ///cms_company_controls_links_ascx 构造函数。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public cms_company_controls_links_ascx()
        {
            // The "~/" prefix makes the path relative to the application root, so it stays valid
            // wherever the application is mounted.
            this.AppRelativeVirtualPath = "~/CMS/Company/Controls/links.ascx";
            // __initialized is static, so it is set once per type, on the first instance; the
            // branch does no other work.
            if ((global::ASP.cms_company_controls_links_ascx.@__initialized == false))
            {
                global::ASP.cms_company_controls_links_ascx.@__initialized = true;
            }
        }
        
        /// <summary>
        ///__BuildControlTree 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.cms_company_controls_links_ascx @__ctrl)
        {
            // The literal is added through the IParserAccessor interface, which puts it in this
            // control's child collection.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The hrefs are relative, so both links resolve against the URL of the page hosting
            // the control, not the control's own folder.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
<p class=""light3 margin1""><a class=""toplinks"" href=""Viewallcategory.aspx"">View 
  all Company </a> | <a class=""toplinks"" href=""addcategory.aspx"">Add Company</a></p>"));
        }
        
        /// <summary>
        ///FrameworkInitialize 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize()
        {
            // Base initialization runs first, and the children are added only after it completes.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
        }
    }
}
namespace ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    ///cms_company_controls_links_ascx 的类型。
    ///</summary>
    public partial class cms_company_controls_links_ascx : global::CMS_Company_Controls_links {
        /// <summary>
        /// Shared by all instances of the type and read in the constructor.
        /// </summary>
        private static bool __initialized;
    }
}


namespace __ASP {
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    ///FastObjectFactory_app_web_links_ascx_1b07fad9 类已创建，以便为快速实例化管理类型。
    ///</summary>
    /// <remarks>
    ///此类为只读。
    ///</remarks>
    internal class FastObjectFactory_app_web_links_ascx_1b07fad9 {
        
        /// <summary>
        /// The private constructor keeps the factory from being instantiated, so its static method
        /// is the way to create controls.
        /// </summary>
        private FastObjectFactory_app_web_links_ascx_1b07fad9() {
        }
        
        /// <summary>
        ///Instantiates the specified object.  This method was precompiled.
        ///</summary>
        private static object Create_ASP_cms_company_controls_links_ascx() {
            // Each call returns a new control whose virtual path is already set by the
            // constructor.
            return new global::ASP.cms_company_controls_links_ascx();
        }
    }
}

#pragma warning restore 1591
