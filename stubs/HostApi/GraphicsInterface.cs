// Stands in for the CAD host's graphics interface. The plug-in only names the namespace in a using
// line and calls nothing in it; a namespace exists only through a type, hence this empty one.
namespace Autodesk.AutoCAD.GraphicsInterface
{
    internal static class NamespaceHolder
    {
    }
}
