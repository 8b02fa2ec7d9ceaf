using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// DoubleClickCmd references the menu macro run by a DoubleClickAction.
    /// </summary>
    [XmlType]
    public class DoubleClickCmd : CustomizationReference
    {
        /// <summary>
        /// Used for de-serialization
        /// </summary>
        [Obsolete("This constructor is for internal use only and may not be available in a later release.")]
		public DoubleClickCmd() : base(null) { }

        /// <summary>
        /// Creates a DoubleClickCmd without a referenced macro.
        /// </summary>
        /// <param name="parent">DoubleClickAction containing this DoubleClickCmd.</param>
        public DoubleClickCmd(DoubleClickAction parent) : base(parent) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">DoubleClickAction containing this DoubleClickCmd.</param>
        /// <param name="menuMacro">referenced macro for this DoubleClickCmd.</param>
        public DoubleClickCmd(DoubleClickAction parent, MenuMacro menuMacro) : base(parent, menuMacro == null ? null : menuMacro.ElementID) { }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="parent">DoubleClickAction containing this DoubleClickCmd.</param>
        /// <param name="sourceDoubleClickCmd">This DoubleClickCmd</param>
        public DoubleClickCmd(DoubleClickAction parent, DoubleClickCmd sourceDoubleClickCmd) :
        base(parent)
        {
            if (Parent == null) return;
            if (sourceDoubleClickCmd == null) return;

            if (sourceDoubleClickCmd.MenuMacroReference != null)
            {
                // The copy gets its own cloned macro, so edits to it do not affect the source
                // command's macro.
                MenuMacro mm = parent.CustomizationSection.CloneMenuMacro(sourceDoubleClickCmd.MenuMacroReference, false);
                MacroID = mm.ElementID;
            }
        }

        /// <summary>
        /// Used to finish setup after parsing
        /// </summary>
        /// <param name="mr">current mr</param>
        internal override void PostProcess(ElementBase mr)
        {
            base.PostProcess((MenuGroup) mr);
        }

        /// <summary>
        /// Called by property bags to populate properties.
        /// </summary>
        public override void FillPropertyBag(IPropertyBag bag)
        {
            // With no macro assigned, the grid shows no properties for this command.
            if (MacroID != null)
            {
                addProperties(bag, false, true);
            }
        }

        /// <summary>
        /// Replaces an element with new values that are read from the UI.
        /// </summary>
        /// <param name="element">Element with the values to be used in the update.</param>
        public override void Replace(CustomizationElement element)
        {
            DoubleClickCmd doubleclickElement = element as DoubleClickCmd;

            if (doubleclickElement == null)
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));

            // MacroID is copied as a reference to the same macro; unlike the copy constructor,
            // Replace does not clone it.
            this.MacroID = doubleclickElement.MacroID;

            if (!Util.IsEqualNoCase(this.ElementID, doubleclickElement.ElementID))
                this.ElementID = doubleclickElement.ElementID;
        }
    }
}
