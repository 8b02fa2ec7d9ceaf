// Stand-in for the host's Autodesk.AutoCAD.UI.ToolTips namespace. The library only names it in a
// using directive and takes no type from it; the namespace exists through this one empty type.

namespace Autodesk.AutoCAD.UI.ToolTips
{
    internal static class NamespaceHolder
    {
    }
}
