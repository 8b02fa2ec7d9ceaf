namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Marks where the part of a panel that slides out begins: the items after it are shown
    /// only when the panel is expanded.
    /// </summary>
    public class RibbonPanelBreak : RibbonItem
    {
        /// <summary>
        /// Parameterless constructor leaves the element without a parent.
        /// </summary>
        internal RibbonPanelBreak() : base((CustomizationElement)null) { }
    }
}
