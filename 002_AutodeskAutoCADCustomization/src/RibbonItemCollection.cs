namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// The items of a ribbon panel, row, sub-panel, split button or quick access toolbar.
    /// </summary>
    public class RibbonItemCollection : RibbonItemsCollectionBase<RibbonItem>
    {
        /// <summary>
        /// Creates a collection without an owner; the owner is set when the owner is post-processed.
        /// </summary>
        internal RibbonItemCollection() : base(null)
        {
        }

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="owner">The element that holds the items.</param>
        internal RibbonItemCollection(CustomizationElement owner) : base(owner)
        {
        }
    }
}
