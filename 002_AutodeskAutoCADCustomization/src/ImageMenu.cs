using System;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A legacy image menu (a section of ***IMAGE): a dialog with a title that shows its
    /// ImageMenuItems as slides.
    /// Child of MenuGroup.
    /// </summary>
    [XmlType]
    public class ImageMenu : CustomizationElement
    {
        #region Private members
        private XlateString m_dialogTitle;
        private XlateString m_description;
        private AliasCollection _aliases;
        private ImageMenuItemCollection _imageMenuItems;
        #endregion

        /// <summary>
        /// Used by the XML reader.
        /// </summary>
        internal ImageMenu()
            : base(null)
        {
            _aliases = new AliasCollection(this);
            _imageMenuItems = new ImageMenuItemCollection(this);
        }

        /// <summary>
        /// Creates an empty image menu and appends it to the menu group.
        /// </summary>
        /// <param name="parent">The menu group.</param>
        /// <param name="dialogTitle">The title of the image dialog.</param>
        /// <param name="aliases">The aliases of the image menu.</param>
        public ImageMenu(MenuGroup parent, string dialogTitle, StringCollection aliases)
            : base(parent)
        {
            _aliases = new AliasCollection(this, aliases);
            _imageMenuItems = new ImageMenuItemCollection(this);
            DialogTitle = dialogTitle;
            Parent.ImageMenus.Add(this);
        }

        /// <summary>
        /// Copy constructor: copies the title, description, aliases and element id of the source
        /// (not its items) and puts the copy at index in the menu group, or appends it.
        /// </summary>
        public ImageMenu(ImageMenu source, MenuGroup parent, int index)
            : base(parent)
        {
            _aliases = new AliasCollection(this, source.Aliases);
            _imageMenuItems = new ImageMenuItemCollection(this);
            DialogTitle = source.DialogTitle;
            Description = source.Description;
            if (!Util.IsEqualNoCase(ElementID, source.ElementID))
                ElementID = source.ElementID;

            if (index > -1 && index < Parent.ImageMenus.Count)
                Parent.ImageMenus.Insert(index, this);
            else
                Parent.ImageMenus.Add(this);
        }

        #region Properties
        /// <summary>
        /// The title of the image dialog.
        /// </summary>
        [XmlIgnore]
        public string DialogTitle
        {
            get { return XlateString.ToString(m_dialogTitle); }
            set
            {
                if (DialogTitle != value)
                {
                    m_dialogTitle = XlateString.Assign(this, m_dialogTitle, value);
                    UpdateRevision();
                }
            }
        }

        /// <internalonly/>
        [XmlElement(ElementName = "DialogTitle")]
        internal XlateString SerializedDialogTitle
        {
            get { return m_dialogTitle; }
            set { m_dialogTitle = value; }
        }

        /// <summary>
        /// The description of the image menu.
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
        /// The aliases of the image menu.
        /// </summary>
        [XmlElement(ElementName = "Alias", Type = typeof(string))]
        public AliasCollection Aliases
        {
            get { return _aliases; }
        }

        /// <summary>
        /// The entries of the image menu.
        /// </summary>
        [XmlElement("ImageMenuItem", Type = typeof(ImageMenuItem))]
        public ImageMenuItemCollection ImageMenuItems
        {
            get { return _imageMenuItems; }
        }

        /// <summary>
        /// The menu group that holds the image menu.
        /// </summary>
        [XmlIgnore]
        public new MenuGroup Parent
        {
            get { return (MenuGroup)base.Parent; }
        }
        #endregion

        /// <summary>
        /// Takes the title and description of another image menu. Items and aliases stay as they
        /// are.
        /// </summary>
        public override void Replace(CustomizationElement element)
        {
            ImageMenu im = element as ImageMenu;
            if (im == null)
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));

            DialogTitle = im.DialogTitle;
            Description = im.Description;
            FireModifiedEvent();
        }

        /// <summary>
        /// Changes are recorded on the menu group's image menus.
        /// </summary>
        public override void SetIsModified()
        {
            if (Parent != null)
                Parent.SetModifiedItems(MenuGroup.ItemsCollection.ImageMenus);
        }

        /// <internalonly/>
        internal override string GetUIDPrefix()
        {
            return "IM" + UserPrefix();
        }

        /// <internalonly/>
        internal override void PostProcess(ElementBase mg)
        {
            base.PostProcess((MenuGroup)mg);

            foreach (ImageMenuItem item in ImageMenuItems)
            {
                item.PostProcess(this);
            }

            CustomizationSection.UIDTable.PostProcessXlateString(m_dialogTitle);
            CustomizationSection.UIDTable.PostProcessXlateString(m_description);
        }
    }
}
