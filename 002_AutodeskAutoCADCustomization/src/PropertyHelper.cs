using System;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Helpers for element properties.
    /// </summary>
    internal static class PropertyHelper
    {
        /// <summary>
        /// Called when the value of a property changes.
        /// </summary>
        internal delegate void PropertyValueChanged(object sender, EventArgs e);
    }
}
