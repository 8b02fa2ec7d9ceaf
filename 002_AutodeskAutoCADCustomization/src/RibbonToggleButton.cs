namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A ribbon button that the host supplies and that stays pressed or released, found by its
    /// <see cref="RibbonItem.Id"/>.
    /// </summary>
    /// <seealso cref="RibbonCommandButton" />
    public class RibbonToggleButton : RibbonCommandButton
    {
        /// <summary>
        /// Parameterless constructor leaves the element without a parent.
        /// </summary>
        internal RibbonToggleButton() { }
    }
}
