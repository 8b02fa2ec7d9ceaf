using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A button of a toolbar: a macro reference with a name. A button without a macro is a
    /// separator, or, in a tool panel, a row break.
    /// </summary>
    [XmlType]
    public class ToolbarButton : ToolbarItemBase, IReference
    {
        #region Private members
        private XlateString _name;
        private string m_macroID;
        private bool m_isRowBreak;
        private bool m_drawSeparator = true;
        #endregion

        /// <summary>
        /// Used by the XML reader.
        /// </summary>
        internal ToolbarButton()
            : base(null)
        {
        }

        /// <summary>
        /// Creates a separator and appends it to the toolbar.
        /// </summary>
        public ToolbarButton(Toolbar parent)
            : this(parent, -1)
        {
        }

        /// <summary>
        /// Creates a separator and puts it at index in the toolbar, or appends it.
        /// </summary>
        public ToolbarButton(Toolbar parent, int index)
            : base(parent)
        {
            AddToParent(index);
        }

        /// <summary>
        /// Creates a button for the macro with the given id and puts it at index in the toolbar,
        /// or appends it.
        /// </summary>
        /// <param name="macroID">The element id of the macro.</param>
        /// <param name="name">The name of the button.</param>
        /// <param name="parent">The toolbar.</param>
        /// <param name="index">The position in the toolbar; -1 appends.</param>
        public ToolbarButton(string macroID, string name, Toolbar parent, int index)
            : base(parent)
        {
            m_macroID = macroID;
            _name = XlateString.Assign(this, _name, name);
            AddToParent(index);
        }

        /// <summary>
        /// Copy constructor: a button that is not a separator gets its macro cloned, so the copy
        /// does not share a macro with the original. The copy is put at index, or appended.
        /// </summary>
        public ToolbarButton(ToolbarButton source, Toolbar parent, int index)
            : base(parent)
        {
            if (!source.IsSeparator)
            {
                MenuMacro mm = CustomizationSection.CloneMenuMacro(source.MenuMacroReference, false);
                MacroID = mm.ElementID;
                _name = XlateString.Assign(this, _name, source.Name);
            }
            m_isRowBreak = source.IsRowBreak;
            m_drawSeparator = source.DrawSeparator;
            Loader = source.Loader;
            AddToParent(index);
        }

        #region Properties
        /// <summary>
        /// The name of the button.
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get { return XlateString.ToString(_name); }
            set
            {
                if (Name != value)
                {
                    _name = XlateString.Assign(this, _name, value);
                    UpdateRevision();
                }
            }
        }

        /// <internalonly/>
        [XmlElement(ElementName = "Name")]
        internal XlateString SerializedName
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The id of the macro of this button; null for a separator.
        /// </summary>
        public string MacroID
        {
            get { return m_macroID; }
            set
            {
                if (m_macroID != value)
                {
                    string oldID = m_macroID;
                    m_macroID = value;
                    // While parsing, PostProcess registers the reference instead.
                    if (!CustomizationSection.IsParsing && Parent != null && GetCUI() != null)
                        GetCUI().UpdateMacroRef(oldID, m_macroID, this);
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The macro this button references, looked up by MacroID.
        /// </summary>
        public MenuMacro MenuMacroReference
        {
            get
            {
                if (String.IsNullOrEmpty(MacroID))
                    return null;
                return (MenuMacro)CustomizationSection.UIDTable[MacroID];
            }
        }

        /// <summary>
        /// A button without a macro is a separator.
        /// </summary>
        [XmlAttribute]
        public bool IsSeparator
        {
            get { return MacroID == null; }
        }

        /// <summary>
        /// Whether this button ends a row of a tool panel.
        /// </summary>
        [XmlAttribute]
        public bool IsRowBreak
        {
            get { return m_isRowBreak; }
            set
            {
                if (m_isRowBreak != value)
                {
                    m_isRowBreak = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Whether a separator is drawn; true unless the file says otherwise.
        /// </summary>
        [XmlAttribute]
        public bool DrawSeparator
        {
            get { return m_drawSeparator; }
            set
            {
                if (m_drawSeparator != value)
                {
                    m_drawSeparator = value;
                    UpdateRevision();
                }
            }
        }
        #endregion

        /// <internalonly/>
        internal override string GetUIDPrefix()
        {
            return "TBB" + UserPrefix();
        }

        /// <internalonly/>
        internal override void PostProcess(ElementBase tb)
        {
            base.PostProcess((Toolbar)tb);
            CustomizationSection.UIDTable.PostProcessXlateString(_name);
            CustomizationReference.AddMacroRef(this);
        }
    }
}
