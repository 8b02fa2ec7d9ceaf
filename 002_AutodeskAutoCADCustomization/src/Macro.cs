using System;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// One revision of a menu macro: its name, command, help string, images and tooltip. A
    /// MenuMacro holds its macros newest first.
    /// </summary>
    [XmlType]
    public class Macro : VersionableElement
    {
        #region Private members
        private XlateString _name;
        private string m_command;
        private XlateString m_helpString;
        private XlateString m_cliCommand;
        private string m_smallImage;
        private string m_largeImage;
        private StringCollection m_tags;
        private MacroType m_type;
        private ToolTip m_toolTip;
        #endregion

        /// <summary>
        /// Used for de-serialization
        /// </summary>
        [Obsolete("This constructor is for internal use only and may not be available in a later release.")]
        public Macro()
            : base(null)
        {
            m_tags = new StringCollection();
            m_type = MacroType.Any;
        }

        /// <summary>
        /// A macro of the given menu macro. The fields are set directly, so building it stamps no
        /// revision and fires no name change.
        /// </summary>
        internal Macro(MenuMacro parent, string name, string command, string helpString, MacroType type,
                       string smallImage, string largeImage)
            : base(parent)
        {
            m_tags = new StringCollection();
            _name = XlateString.Assign(this, null, name);
            m_command = command;
            m_helpString = XlateString.Assign(this, null, helpString);
            m_type = type;
            m_smallImage = smallImage;
            m_largeImage = largeImage;
        }

        /// <summary>
        /// A copy of source for the given menu macro, with its own strings, tags and tooltip.
        /// </summary>
        internal Macro(Macro source, MenuMacro parent)
            : this(parent, source.Name, source.Command, source.HelpString, source.type,
                   source.SmallImage, source.LargeImage)
        {
            m_cliCommand = XlateString.Assign(this, null, XlateString.ToString(source.m_cliCommand));
            foreach (string tag in source.Tags)
            {
                m_tags.Add(tag);
            }
            if (source.ToolTip != null)
            {
                m_toolTip = new ToolTip(this, source.ToolTip);
            }
        }

        [XmlIgnore]
        internal MenuMacro Parent
        {
            get { return (MenuMacro)base.Parent; }
            set { base.Parent = value; }
        }

        /// <summary>
        /// Gets/sets the name of the macro. A change is announced through the menu group's
        /// MacroNameChanged event.
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get { return XlateString.ToString(_name); }
            set
            {
                if (Name != value)
                {
                    string oldName = Name;
                    _name = XlateString.Assign(this, _name, value);
                    UpdateRevision();

                    CustomizationSection cs = CustomizationSection;
                    if (cs != null && cs.MenuGroup != null)
                    {
                        cs.MenuGroup.FireMacroNameChanged(this, oldName);
                    }
                }
            }
        }

        /// <internalonly/>
        internal XlateString SerializedName
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets/sets the command string the macro runs.
        /// </summary>
        public string Command
        {
            get { return m_command; }
            set
            {
                if (m_command != value)
                {
                    m_command = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets/sets the help string shown for the macro.
        /// </summary>
        [XmlIgnore]
        public string HelpString
        {
            get { return XlateString.ToString(m_helpString); }
            set
            {
                if (HelpString != value)
                {
                    m_helpString = XlateString.Assign(this, m_helpString, value);
                    UpdateRevision();
                }
            }
        }

        /// <internalonly/>
        internal XlateString SerializedHelpString
        {
            get { return m_helpString; }
            set { m_helpString = value; }
        }

        /// <internalonly/>
        internal XlateString SerializedCLICommand
        {
            get { return m_cliCommand; }
            set { m_cliCommand = value; }
        }

        /// <summary>
        /// Gets/sets the name of the small image.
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
        /// Gets/sets the name of the large image.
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
        /// Gets the tags (search keywords) of the macro.
        /// </summary>
        public StringCollection Tags
        {
            get { return m_tags; }
        }

        /// <summary>
        /// Gets/sets the menu the macro is meant for; Overrides marks the macros of temporary
        /// overrides, Legacy those converted from legacy menus.
        /// </summary>
        [XmlAttribute]
        public MacroType type
        {
            get { return m_type; }
            set
            {
                if (m_type != value)
                {
                    m_type = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets/sets the tooltip of the macro; null when it has none.
        /// </summary>
        public ToolTip ToolTip
        {
            get { return m_toolTip; }
            set { m_toolTip = value; }
        }

        /// <summary>
        /// A change to a macro is a change to its menu macro.
        /// </summary>
        public override void SetIsModified()
        {
            if (Parent != null)
            {
                Parent.SetIsModified();
            }
        }

        /// <internalonly/>
        internal override void PostProcess(ElementBase parent)
        {
            base.PostProcess(parent);

            CustomizationSection.UIDTable.PostProcessXlateString(_name);
            CustomizationSection.UIDTable.PostProcessXlateString(m_helpString);
            CustomizationSection.UIDTable.PostProcessXlateString(m_cliCommand);
            if (m_toolTip != null)
            {
                CustomizationSection.UIDTable.PostProcessXlateString(m_toolTip.SerializedBasicContent);
            }
        }

        /// <summary>
        /// Adds the macro's properties to a property bag: name (when asked), help string,
        /// command, tags and images (when asked).
        /// </summary>
        internal void addProperties(IPropertyBag bag, bool includeImages, bool includeName)
        {
            if (includeName)
            {
                bag.AddProperty(this, "Name", LocalAPIResources.GetString("PROP_Name_Name"), typeof(string),
                                Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_Description_MenuItem_Name"), Name);
            }

            bag.AddProperty(this, "HelpString", LocalAPIResources.GetString("PROP_Name_Description"), typeof(string),
                            Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_DESC_Description"), HelpString);

            addCommandProperty(bag, false, false);

            bag.AddProperty(this, "Tags", LocalAPIResources.GetString("PROP_Name_Tags"),
                            typeof(string[]), Util.PROP_CAT_Advanced, LocalAPIResources.GetString("PROP_Description_Tags"),
                            Tags, "", PropertyConverters.StringCollectionConverter);

            if (includeImages)
            {
                bag.AddProperty(this, "SmallImage", LocalAPIResources.GetString("PROP_Name_Small_image"), typeof(string),
                                LocalAPIResources.GetString("PROP_Category_Small_image"),
                                LocalAPIResources.GetString("PROP_Description_Small_image"), SmallImage,
                                "Autodesk.AutoCAD.Customization.ImageFileNameEditor", PropertyConverters.NOCONVERTER,
                                "Autodesk.AutoCAD.Customization.ImageFileNameValidator");

                bag.AddProperty(this, "LargeImage", LocalAPIResources.GetString("PROP_Name_Large_image"), typeof(string),
                                LocalAPIResources.GetString("PROP_Category_Large_image"),
                                LocalAPIResources.GetString("PROP_Description_Large_image"), LargeImage,
                                "Autodesk.AutoCAD.Customization.ImageFileNameEditor", PropertyConverters.NOCONVERTER,
                                "Autodesk.AutoCAD.Customization.ImageFileNameValidator");
            }
        }

        /// <summary>
        /// Adds the command property. A temporary override has two macros, so theirs is named
        /// after the key state (down or up) it runs on.
        /// </summary>
        internal void addCommandProperty(IPropertyBag bag, bool isOverride, bool isKeyDown)
        {
            string name = LocalAPIResources.GetString("PROP_Name_Macro");
            string description = LocalAPIResources.GetString("PROP_Description_Macro");
            if (isOverride)
            {
                name = LocalAPIResources.GetString(isKeyDown ? "PROP_Name_KeyDownMacro" : "PROP_Name_KeyUpMacro");
                description = LocalAPIResources.GetString(isKeyDown ? "PROP_Description_KeyDownMacro" : "PROP_Description_KeyUpMacro");
            }

            bag.AddProperty(this, "Command", name, typeof(string), Util.PROP_CAT_Macro, description, Command,
                            "Autodesk.AutoCAD.Customization.MacroEditor", PropertyConverters.NOCONVERTER);
        }
    }
}
