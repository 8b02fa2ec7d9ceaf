namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// The tab selectors of a ribbon root.
    /// </summary>
    public class RibbonTabSelectorCollection : RibbonItemsCollectionBase<RibbonTabSelector>
    {
        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="owner">The ribbon root that holds the tab selectors.</param>
        internal RibbonTabSelectorCollection(RibbonRoot owner) : base(owner)
        {
        }
    }
}
