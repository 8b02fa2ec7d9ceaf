using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A flyout of a toolbar: a button that opens another toolbar, named by ToolbarReference as
    /// "MENUGROUP.ALIAS" (or by a bare alias of the flyout's own menu group).
    /// </summary>
    [XmlType]
    public class ToolbarFlyout : ToolbarItemBase
    {
        #region Private members
        private XlateString _flyoutName;
        private XlateString m_description;
        private string m_toolbarReference;
        private string m_smallImage;
        private string m_largeImage;
        private bool m_useOwnIcon;
        #endregion

        /// <summary>
        /// Used by the XML reader.
        /// </summary>
        internal ToolbarFlyout()
            : base(null)
        {
        }

        /// <summary>
        /// Creates a flyout and puts it at index in the toolbar, or appends it.
        /// </summary>
        /// <param name="name">The name of the flyout.</param>
        /// <param name="UID">The element id; null keeps the one issued.</param>
        /// <param name="toolbarReference">The alias of the toolbar the flyout opens.</param>
        /// <param name="smallImage">The small image.</param>
        /// <param name="largeImage">The large image.</param>
        /// <param name="useOwnIcon">Whether the flyout shows its own icon instead of the last
        /// used button of the toolbar.</param>
        /// <param name="parent">The toolbar.</param>
        /// <param name="index">The position in the toolbar; -1 appends.</param>
        public ToolbarFlyout(string name, string UID, string toolbarReference, string smallImage, string largeImage,
                             bool useOwnIcon, Toolbar parent, int index)
            : base(parent)
        {
            _flyoutName = XlateString.Assign(this, _flyoutName, name);
            if (null != UID)
                ElementID = UID;
            m_toolbarReference = toolbarReference;
            m_smallImage = smallImage;
            m_largeImage = largeImage;
            m_useOwnIcon = useOwnIcon;
            AddToParent(index);
        }

        /// <summary>
        /// Copy constructor: the copy is put at index in the toolbar, or appended.
        /// </summary>
        public ToolbarFlyout(ToolbarFlyout source, Toolbar parent, int index)
            : base(parent)
        {
            _flyoutName = XlateString.Assign(this, _flyoutName, XlateString.ToString(source._flyoutName));
            m_description = XlateString.Assign(this, m_description, XlateString.ToString(source.m_description));
            m_toolbarReference = source.ToolbarReference;
            m_smallImage = source.SmallImage;
            m_largeImage = source.LargeImage;
            m_useOwnIcon = source.UseOwnIcon;
            Loader = source.Loader;
            AddToParent(index);
        }

        #region Properties
        /// <internalonly/>
        [XmlElement(ElementName = "FlyoutName")]
        internal XlateString SerializedFlyoutName
        {
            get { return _flyoutName; }
            set { _flyoutName = value; }
        }

        /// <internalonly/>
        [XmlElement(ElementName = "Description")]
        internal XlateString SerializedDescription
        {
            get { return m_description; }
            set { m_description = value; }
        }

        /// <summary>
        /// The alias of the toolbar the flyout opens, prefixed by its menu group and a period
        /// when the toolbar is in another menu group.
        /// </summary>
        [XmlAttribute("pTargetAlias")]
        public string ToolbarReference
        {
            get { return m_toolbarReference; }
            set
            {
                if (m_toolbarReference != value)
                {
                    m_toolbarReference = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The menu group of the toolbar the flyout opens: the prefix of ToolbarReference, or the
        /// flyout's own menu group when the reference has no prefix. Setting it changes the
        /// prefix of ToolbarReference.
        /// </summary>
        [XmlIgnore]
        public string MenuGroup
        {
            get
            {
                int dot = (m_toolbarReference == null) ? -1 : m_toolbarReference.IndexOf('.');
                if (dot >= 0)
                    return m_toolbarReference.Substring(0, dot);
                CustomizationSection cs = CustomizationSection;
                return (cs == null) ? String.Empty : cs.MenuGroupName;
            }
            set
            {
                int dot = (m_toolbarReference == null) ? -1 : m_toolbarReference.IndexOf('.');
                string alias = (dot >= 0) ? m_toolbarReference.Substring(dot + 1) : m_toolbarReference;
                ToolbarReference = value + "." + alias;
            }
        }

        /// <summary>
        /// The small image of the flyout.
        /// </summary>
        public string SmallImage
        {
            get { return m_smallImage; }
            set
            {
                if (m_smallImage != value)
                {
                    m_smallImage = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The large image of the flyout.
        /// </summary>
        public string LargeImage
        {
            get { return m_largeImage; }
            set
            {
                if (m_largeImage != value)
                {
                    m_largeImage = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Whether the flyout shows its own icon instead of the last used button of the toolbar.
        /// </summary>
        [XmlAttribute]
        public bool UseOwnIcon
        {
            get { return m_useOwnIcon; }
            set
            {
                if (m_useOwnIcon != value)
                {
                    m_useOwnIcon = value;
                    UpdateRevision();
                }
            }
        }
        #endregion

        /// <internalonly/>
        internal override string GetUIDPrefix()
        {
            return "TBF" + UserPrefix();
        }

        /// <internalonly/>
        internal override void PostProcess(ElementBase tb)
        {
            base.PostProcess((Toolbar)tb);

            // A flyout converted from a legacy menu takes its help string as description.
            CustWrap wrap = GetCUI();
            if (wrap.IsMigratingHelpStrings() && (null != ElementID) && Util.IsEmpty(XlateString.ToString(m_description)))
            {
                XlateString help = wrap.LookupMigratedHelpString(ElementID);
                if (null != help)
                    m_description = help;
            }

            CustomizationSection.UIDTable.PostProcessXlateString(_flyoutName);
            CustomizationSection.UIDTable.PostProcessXlateString(m_description);
        }
    }
}
