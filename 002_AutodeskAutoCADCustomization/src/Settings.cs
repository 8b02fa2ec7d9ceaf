namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// File format settings shared by the serializers.
    /// </summary>
    internal static class Settings
    {
        /// <summary>
        /// First file version whose elements keep the saved revision in ModifiedRev and use
        /// Revision for the compatibility check; older files keep the saved revision in Revision.
        /// </summary>
        internal static readonly FileVersion PostRioFileVer = new FileVersion(0, 3, 2, 0);
    }
}
