// Stand-in for the host's Autodesk.AutoCAD.Ribbon namespace. The library only names it in a using
// directive and takes no type from it; the namespace exists through this one empty type.

namespace Autodesk.AutoCAD.Ribbon
{
    internal static class NamespaceHolder
    {
    }
}
