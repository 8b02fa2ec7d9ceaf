namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A ribbon item that the host builds itself; the file keeps only its
    /// <see cref="RibbonItem.Id"/>.
    /// </summary>
    /// <seealso cref="RibbonControl" />
    /// <seealso cref="QuickAccessToolbarStandardItem" />
    public class RibbonControlBase : RibbonItem
    {
        /// <summary>
        /// Parameterless constructor leaves the element without a parent; the owner is assigned
        /// later, for example when the element is read back from XML.
        /// </summary>
        internal RibbonControlBase() : base((CustomizationElement)null) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The element that contains the new control.</param>
        public RibbonControlBase(CustomizationElement parent)
            : base(parent)
        {
        }
    }
}
