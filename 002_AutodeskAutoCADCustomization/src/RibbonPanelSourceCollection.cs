namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// The panels of a ribbon root.
    /// </summary>
    public class RibbonPanelSourceCollection : RibbonItemsCollectionBase<RibbonPanelSource>
    {
        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="owner">The ribbon root that holds the panels.</param>
        internal RibbonPanelSourceCollection(RibbonRoot owner) : base(owner)
        {
        }
    }
}
