namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// The panel references of a ribbon tab.
    /// </summary>
    public class RibbonPanelSourceReferenceCollection : RibbonItemsCollectionBase<RibbonPanelSourceReference>
    {
        /// <summary>
        /// Creates a collection without an owner; the owner is set when the tab is post-processed.
        /// </summary>
        internal RibbonPanelSourceReferenceCollection() : base(null)
        {
        }

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="owner">The tab that holds the references.</param>
        internal RibbonPanelSourceReferenceCollection(RibbonTabSource owner) : base(owner)
        {
        }
    }
}
