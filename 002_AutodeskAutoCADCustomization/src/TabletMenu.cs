using System;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A legacy tablet menu: one area of the digitizer tablet, a grid of Rows x Columns boxes,
    /// each holding a TabletMenuItem (a macro reference or a blank line).
    /// Child of MenuGroup.
    /// </summary>
    [XmlType]
    public class TabletMenu : CustomizationElement
    {
        #region Private members
        private AliasCollection _aliases;
        private TabletMenuItemCollection _tabletMenuItems;
        private int m_rows;
        private int m_columns;
        #endregion

        /// <summary>
        /// Used by the XML reader.
        /// </summary>
        internal TabletMenu()
            : base(null)
        {
            _aliases = new AliasCollection(this);
            _tabletMenuItems = new TabletMenuItemCollection(this);
        }

        /// <summary>
        /// Creates an empty tablet menu with the given aliases and appends it to the menu group.
        /// </summary>
        public TabletMenu(MenuGroup parent, StringCollection aliases)
            : base(parent)
        {
            _aliases = new AliasCollection(this, aliases);
            _tabletMenuItems = new TabletMenuItemCollection(this);
            Parent.TabletMenus.Add(this);
        }

        /// <summary>
        /// Copy constructor: copies the aliases, size and element id of the source (not its
        /// items) and puts the copy at index in the menu group, or appends it.
        /// </summary>
        public TabletMenu(TabletMenu source, MenuGroup parent, int index)
            : base(parent)
        {
            _aliases = new AliasCollection(this, source.Aliases);
            _tabletMenuItems = new TabletMenuItemCollection(this);
            Rows = source.Rows;
            Columns = source.Columns;
            if (!Util.IsEqualNoCase(ElementID, source.ElementID))
                ElementID = source.ElementID;

            if (index > -1 && index < Parent.TabletMenus.Count)
                Parent.TabletMenus.Insert(index, this);
            else
                Parent.TabletMenus.Add(this);
        }

        #region Properties
        /// <summary>
        /// The aliases of the tablet menu (its section names).
        /// </summary>
        [XmlElement(ElementName = "Alias", Type = typeof(string))]
        public AliasCollection Aliases
        {
            get { return _aliases; }
        }

        /// <summary>
        /// The boxes of the tablet area, row by row.
        /// </summary>
        [XmlElement("TabletMenuItem", Type = typeof(TabletMenuItem))]
        public TabletMenuItemCollection TabletMenuItems
        {
            get { return _tabletMenuItems; }
        }

        /// <summary>
        /// The number of rows of the tablet area.
        /// </summary>
        [XmlAttribute]
        public int Rows
        {
            get { return m_rows; }
            set
            {
                if (m_rows != value)
                {
                    m_rows = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The number of columns of the tablet area.
        /// </summary>
        [XmlAttribute]
        public int Columns
        {
            get { return m_columns; }
            set
            {
                if (m_columns != value)
                {
                    m_columns = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The number of boxes of the tablet area (Rows x Columns). While no size is set, as for
        /// a menu converted from a legacy file, the area spans the items it holds.
        /// </summary>
        [XmlAttribute]
        public byte TabletArea
        {
            get
            {
                int area = Rows * Columns;
                if (area <= 0)
                    area = TabletMenuItems.Count;
                return (byte)Math.Min(area, Byte.MaxValue);
            }
        }

        /// <summary>
        /// The menu group that holds the tablet menu.
        /// </summary>
        [XmlIgnore]
        public new MenuGroup Parent
        {
            get { return (MenuGroup)base.Parent; }
        }
        #endregion

        /// <summary>
        /// Appends a blank box (an item without a macro).
        /// </summary>
        public void AddBlankLine()
        {
            new TabletMenuItem(this, (MenuMacro)null);
        }

        /// <summary>
        /// Changes are recorded on the menu group's tablet menus.
        /// </summary>
        public override void SetIsModified()
        {
            if (Parent != null)
                Parent.SetModifiedItems(MenuGroup.ItemsCollection.TabletMenus);
        }

        /// <internalonly/>
        internal override string GetUIDPrefix()
        {
            return "TM" + UserPrefix();
        }

        /// <internalonly/>
        internal override void PostProcess(ElementBase mg)
        {
            base.PostProcess((MenuGroup)mg);

            foreach (TabletMenuItem item in TabletMenuItems)
            {
                item.PostProcess(this);
            }
        }
    }
}
