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
        internal RibbonButton() { }
    }
}
