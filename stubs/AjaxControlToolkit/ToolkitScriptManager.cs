// Stand-in for the AjaxControlToolkit library: the script manager the master pages place first in
// their form. It adds nothing to the framework's ScriptManager (the pages set only
// AsyncPostBackTimeout, which the base class has).
namespace AjaxControlToolkit
{
    public class ToolkitScriptManager : System.Web.UI.ScriptManager
    {
    }
}
