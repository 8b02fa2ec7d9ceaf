using System;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A legacy screen menu (a **name section of ***SCREEN): a list of ScreenMenuItems that
    /// starts at a given line of the screen menu area.
    /// Child of MenuGroup.
    /// </summary>
    [XmlType]
    public class ScreenMenu : CustomizationElement
    {
        #region Private members
        private XlateString _name;
        private XlateString m_description;
        private AliasCollection _aliases;
        private ScreenMenuItemCollection _screenMenuItems;
        private int m_startLine;
        #endregion

        /// <summary>
        /// Used by the XML reader.
        /// </summary>
        internal ScreenMenu()
            : base(null)
        {
            _aliases = new AliasCollection(this);
            _screenMenuItems = new ScreenMenuItemCollection(this);
        }

        /// <summary>
        /// Creates an empty screen menu and appends it to the menu group.
        /// </summary>
        /// <param name="parent">The menu group.</param>
        /// <param name="name">The name of the screen menu.</param>
        /// <param name="aliases">The aliases of the screen menu.</param>
        /// <param name="startLine">The line of the screen menu area where the menu starts.</param>
        /// <param name="addNameToAliases">When true, the name is added to the aliases if they
        /// lack it.</param>
        public ScreenMenu(MenuGroup parent, string name, StringCollection aliases, int startLine, bool addNameToAliases)
            : base(parent)
        {
            _aliases = new AliasCollection(this, aliases);
            if (addNameToAliases && !Util.IsEmpty(name) && Util.CaseInsensitiveIndexOf(aliases, name) == -1)
                _aliases.Add(name);
            _screenMenuItems = new ScreenMenuItemCollection(this);
            Name = name;
            StartLine = startLine;
            Parent.ScreenMenus.Add(this);
        }

        /// <summary>
        /// Copy constructor: copies the name, description, aliases, start line and element id of
        /// the source (not its items) and puts the copy at index in the menu group, or appends it.
        /// </summary>
        public ScreenMenu(ScreenMenu source, MenuGroup parent, int index)
            : base(parent)
        {
            _aliases = new AliasCollection(this, source.Aliases);
            _screenMenuItems = new ScreenMenuItemCollection(this);
            Name = source.Name;
            Description = source.Description;
            StartLine = source.StartLine;
            if (!Util.IsEqualNoCase(ElementID, source.ElementID))
                ElementID = source.ElementID;

            if (index > -1 && index < Parent.ScreenMenus.Count)
                Parent.ScreenMenus.Insert(index, this);
            else
                Parent.ScreenMenus.Add(this);
        }

        #region Properties
        /// <summary>
        /// The name of the screen menu.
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
        /// The description of the screen menu.
        /// </summary>
        [XmlIgnore]
        public string Description
        {
            get { return XlateString.ToString(m_description); }
            set
            {
                if (Description != value)
                {
                    m_description = XlateString.Assign(this, m_description, value);
                    UpdateRevision();
                }
            }
        }

        /// <internalonly/>
        [XmlElement(ElementName = "Description")]
        internal XlateString SerializedDescription
        {
            get { return m_description; }
            set { m_description = value; }
        }

        /// <summary>
        /// The aliases of the screen menu.
        /// </summary>
        [XmlElement(ElementName = "Alias", Type = typeof(string))]
        public AliasCollection Aliases
        {
            get { return _aliases; }
        }

        /// <summary>
        /// The lines of the screen menu.
        /// </summary>
        [XmlElement("ScreenMenuItem", Type = typeof(ScreenMenuItem))]
        public ScreenMenuItemCollection ScreenMenuItems
        {
            get { return _screenMenuItems; }
        }

        /// <summary>
        /// The line of the screen menu area where the menu starts.
        /// </summary>
        [XmlAttribute]
        public int StartLine
        {
            get { return m_startLine; }
            set
            {
                if (m_startLine != value)
                {
                    m_startLine = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The menu group that holds the screen menu.
        /// </summary>
        [XmlIgnore]
        public new MenuGroup Parent
        {
            get { return (MenuGroup)base.Parent; }
        }
        #endregion

        /// <summary>
        /// Appends a blank line (an item without a macro).
        /// </summary>
        public void AddBlankLine()
        {
            new ScreenMenuItem(this, (MenuMacro)null);
        }

        /// <summary>
        /// Takes the name, description and start line of another screen menu. Items and aliases
        /// stay as they are.
        /// </summary>
        public override void Replace(CustomizationElement element)
        {
            ScreenMenu sm = element as ScreenMenu;
            if (sm == null)
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));

            Name = sm.Name;
            Description = sm.Description;
            StartLine = sm.StartLine;
            FireModifiedEvent();
        }

        /// <summary>
        /// Changes are recorded on the menu group's screen menus.
        /// </summary>
        public override void SetIsModified()
        {
            if (Parent != null)
                Parent.SetModifiedItems(MenuGroup.ItemsCollection.ScreenMenus);
        }

        /// <internalonly/>
        internal override string GetUIDPrefix()
        {
            return "SM" + UserPrefix();
        }

        /// <internalonly/>
        internal override void PostProcess(ElementBase mg)
        {
            base.PostProcess((MenuGroup)mg);

            foreach (ScreenMenuItem item in ScreenMenuItems)
            {
                item.PostProcess(this);
            }

            CustomizationSection.UIDTable.PostProcessXlateString(_name);
            CustomizationSection.UIDTable.PostProcessXlateString(m_description);
        }
    }
}
