using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A line of a legacy screen menu: a macro reference with a display name, or a blank line
    /// (no macro).
    /// </summary>
    [XmlType]
    public class ScreenMenuItem : CustomizationReference
    {
        private XlateString _name;

        /// <summary>
        /// Used by the XML reader.
        /// </summary>
        internal ScreenMenuItem()
            : base(null)
        {
        }

        /// <summary>
        /// Creates a line for the given macro (null gives a blank line) and appends it to the
        /// screen menu.
        /// </summary>
        public ScreenMenuItem(ScreenMenu parent, MenuMacro menuMacro)
            : base(parent, (menuMacro == null ? null : menuMacro.ElementID))
        {
            Parent.ScreenMenuItems.Add(this);
        }

        /// <summary>
        /// Copy constructor: a non-blank source gets its macro cloned, so the copy does not share
        /// a macro with the original. The copy is put at index, or appended.
        /// </summary>
        public ScreenMenuItem(ScreenMenu parent, ScreenMenuItem source, int index)
            : base(parent)
        {
            if (source == null)
                return;

            if (!source.BlankLine)
            {
                MenuMacro clone = CustomizationSection.CloneMenuMacro(source.MenuMacroReference, false);
                MacroID = clone.ElementID;
            }
            _name = XlateString.Assign(this, _name, XlateString.ToString(source._name));

            if (index > -1 && index < Parent.ScreenMenuItems.Count)
                Parent.ScreenMenuItems.Insert(index, this);
            else
                Parent.ScreenMenuItems.Add(this);
        }

        /// <summary>
        /// A line without a macro is blank.
        /// </summary>
        [XmlAttribute]
        public bool BlankLine
        {
            get { return (MacroID == null); }
        }

        /// <internalonly/>
        [XmlElement(ElementName = "DisplayName")]
        internal XlateString SerializedName
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The screen menu that holds this line.
        /// </summary>
        [XmlIgnore]
        public new ScreenMenu Parent
        {
            get { return (ScreenMenu)base.Parent; }
        }

        /// <summary>
        /// Changes are recorded on the screen menu.
        /// </summary>
        public override void SetIsModified()
        {
            if (Parent != null)
                Parent.SetIsModified();
        }

        /// <internalonly/>
        internal override string GetUIDPrefix()
        {
            return "SMI" + UserPrefix();
        }

        /// <internalonly/>
        internal override void PostProcess(ElementBase obj)
        {
            base.PostProcess((ScreenMenu)obj);
            CustomizationSection.UIDTable.PostProcessXlateString(_name);
        }
    }
}
