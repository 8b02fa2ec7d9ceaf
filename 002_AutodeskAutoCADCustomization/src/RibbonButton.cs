namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A ribbon button that the host supplies, found by its <see cref="RibbonItem.Id"/>.
    /// </summary>
    /// <seealso cref="RibbonCommandButton" />
    public class RibbonButton : RibbonCommandButton
    {
        /// <summary>
        /// Parameterless constructor leaves the element without a parent.
        /// </summary>
        internal RibbonButton() : base((CustomizationElement)null) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The element that contains the new button.</param>
        public RibbonButton(CustomizationElement parent)
            : base(parent)
        {
        }
    }
}
