using System;
using System.Xml.Serialization;
using System.Text;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// WorkspaceDockableWindow element
    /// </summary>
    [XmlType()]
    [XmlRoot(IsNullable = false)]
    public class WorkspaceDockableWindow : CustomizationElement
    {
        #region Private Fields
        private XlateString _name;

        private YesNoIgnoreToggle m_display;
        private DockedFloatingIgnoreToggle m_dockFloat;

        [XmlAttribute]
        private DockableWindowOrient m_orientation;
        [XmlAttribute]
        private YesNoIgnoreToggle m_allowDock;
        [XmlAttribute]
        private OnOffIgnoreToggle m_autoHide;
        [XmlAttribute]
        private YesNoIgnoreToggle m_useTransparency;
        [XmlAttribute]
        private int m_transparencyAmount;
        [XmlAttribute]
        private int m_xval;
        [XmlAttribute]
        private int m_yval;
        [XmlAttribute]
        private int m_height;
        [XmlAttribute]
        private int m_width;

        [XmlAttribute]
        private int m_dockxval;
        [XmlAttribute]
        private int m_dockyval;
        private int m_dockwidth;
        [XmlAttribute]
        private int m_dockheight;

        [XmlAttribute]
        private string m_defaultGroup;
        [XmlAttribute]
        private string m_className;
        [XmlAttribute]
        private string m_commandName;

        [XmlAttribute]
        private int m_commandPosition;
        [XmlAttribute]
        private int m_anchorPosition;
        #endregion Private Fields

        /// <summary>
        /// Constructor for deserializer
        /// </summary>
        internal WorkspaceDockableWindow()
            : base(null)
        {
        }

        /// <summary>
        /// Constructor for use when deserializing 
        /// </summary>
        /// <param name="parent"></param>
        public WorkspaceDockableWindow(Workspace parent, string className)
            : base(parent)
        {
            ClassName = className;
            Name = null;

            // Parent comes from the base constructor; a null workspace would throw here.
            Parent.DockableWindows.Add(this);
        }
        
        /// <summary>
        /// Constructor for an in-memory CuiDockableWindow item.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="className"></param>
        /// <param name="name"></param>
        /// <param name="command"></param>
        public WorkspaceDockableWindow(Workspace parent, string className, string name, string command)
            : base(parent)
        {
            ClassName = className;
            Name = name;
            CommandName = command;
            Display = YesNoIgnoreToggle.no;
            Orientation = DockableWindowOrient.ignore;
            DockFloat = DockedFloatingIgnoreToggle.ignore;
            AllowDock = YesNoIgnoreToggle.ignore;
            AutoHide = OnOffIgnoreToggle.ignore;
            UseTransparency = YesNoIgnoreToggle.ignore;
            // Display is first set to no and then overwritten to ignore; the last assignment is
            // the one that holds.
            Display = YesNoIgnoreToggle.ignore;
            // int.MinValue marks the position as not set, and 0 does the same for the sizes; the
            // copy constructor carries these markers over unchanged.
            XCoordinate = int.MinValue;
            YCoordinate = int.MinValue;
            Height = 0;
            Width = 0;
            DockColumn = int.MinValue;
            DockRow = int.MinValue;
            DockWidth = 0;
            DockHeight = 0;
            DefaultGroup = "";
            CommandPosition = 0;
            AnchorPosition = 0;

            // Each constructor with a workspace adds the new item to the parent's DockableWindows
            // itself, so callers must not add it again.
            Parent.DockableWindows.Add(this);
        }
        
        /// <summary>
        /// 'Copy Ctor'
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="from"></param>
        public WorkspaceDockableWindow(Workspace parent, WorkspaceDockableWindow from)
            : base(parent)
        {
            ClassName = from.ClassName;
            Name = from.Name;
            CommandName = from.CommandName;
            Display = from.Display;
            Orientation = from.Orientation;
            AllowDock = from.AllowDock;
            AutoHide = from.AutoHide;

            DockFloat = from.DockFloat;
            UseTransparency = from.UseTransparency;
            TransparencyAmount = from.TransparencyAmount;
            XCoordinate = from.XCoordinate;
            YCoordinate = from.YCoordinate;

            // Sizes copied from another window are clamped to the current screen, e.g. a height of
            // 1600 on a 1080-pixel screen becomes 1080, so the setters below never throw for a
            // copied value.
            if (from.Height > Util.ScreenHeight())
            {
                Height = Util.ScreenHeight();
            }
            else
            {
                Height = from.Height;
            }

            if (from.Width > Util.ScreenWidth())
            {
                Width = Util.ScreenWidth();
            }
            else
            {
                Width = from.Width;
            }
            DockColumn = from.DockColumn;
            DockRow = from.DockRow;
            DockWidth = from.DockWidth;
            DockHeight = from.DockHeight;
            DefaultGroup = from.DefaultGroup;

            // AnchorPosition and CommandPosition are copied from the source item.
            CommandPosition = from.CommandPosition;
            AnchorPosition = from.AnchorPosition;

            Parent.DockableWindows.Add(this);
        }

        #region Public Properties
        internal XlateString SerializedName
        {
            get
            {
                return _name;
            }
            set
            {
                this._name = value;
            }
        }


        /// <summary>
        /// Gets or sets the value of the given resource string in the current locale
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get
            {
                return XlateString.ToString(_name);
            }
            set
            {
                // Compares translated strings; setting the same text again neither replaces the
                // XlateString nor bumps the revision.
                if (this.Name != value)
                {
                    this._name = XlateString.Assign(this, this._name, value);
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Specifies whether or not the dockable window is displayed.
        /// </summary>
        [XmlAttribute]
        public YesNoIgnoreToggle Display
        {
            get
            {
                return m_display;
            }
            set
            {
                if (this.m_display != value)
                {
                    this.m_display = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Specifies whether or not the dockable window is to be displayed as floating window or a docked one.
        /// </summary>
        [XmlAttribute]
        public DockedFloatingIgnoreToggle DockFloat
        {
            get
            {
                return m_dockFloat;
            }
            set
            {
                if (m_dockFloat != value)
                {
                    m_dockFloat = value;
                    UpdateRevision();
                }
            }
        }


        /// <summary>
        /// Specifies whether the dockable window appears docked to the horizontal or vertical position or floating.
        /// </summary>
        public DockableWindowOrient Orientation
        {
            get
            {
                return m_orientation;
            }
            set
            {
                if (m_orientation != value)
                {
                    this.m_orientation = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Specifies whether the dockable window can be docked or not docked.
        /// </summary>
        public YesNoIgnoreToggle AllowDock
        {
            get
            {
                return m_allowDock;
            }
            set
            {
                if (this.m_allowDock != value)
                {
                    this.m_allowDock = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Specifies whether or not the dockable window automatically collapses after the user clicks away or positions the mouse cursor away from it.
        /// (Autohide attribute in the cui file)
        /// </summary>
        public OnOffIgnoreToggle AutoHide
        {
            get
            {
                return m_autoHide;
            }
            set
            {
                if (this.m_autoHide != value)
                {
                    this.m_autoHide = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Specifies whether or not the dockable window will be displayed transparent or not.
        /// </summary>
        public YesNoIgnoreToggle UseTransparency
        {
            get
            {
                return m_useTransparency;
            }
            set
            {
                if (this.m_useTransparency != value)
                {
                    this.m_useTransparency = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Specifies the amount of the transparency.
        /// </summary>
        public int TransparencyAmount
        {
            get
            {
                return m_transparencyAmount;
            }
            set
            {
                if (this.m_transparencyAmount != value)
                {
                    this.m_transparencyAmount = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Specifies the X coordinate of the left side of the floating dockable window's rectangle.
        /// </summary>
        public int XCoordinate
        {
            get
            {
                return m_xval;
            }
            set
            {
                if (this.m_xval != value)
                {
                    this.m_xval = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Specifies the Y coordinate of the top side of the floating dockable window's rectangle.
        /// </summary>
        public int YCoordinate
        {
            get
            {
                return m_yval;
            }
            set
            {
                if (this.m_yval != value)
                {
                    this.m_yval = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Specifies the height (in pixels) of the dockable window if it is floating.
        /// </summary>
        public int Height
        {
            get
            {
                return m_height;
            }
            set
            {
                if (this.m_height != value)
                {
                    // height cannot be more that screen height
                    if (Parent != null && !CustomizationSection.IsParsing)
                    {
                        if (Util.ScreenHeight() < value)
                        {
                            // The resource message is formatted with the allowed range 0 to the
                            // screen height; values below 0 are not rejected here.
                            string err = LocalAPIResources.GetString("MSG_InvalidValue");
                            throw new ArgumentOutOfRangeException(
                                    "Height", value, string.Format(err, 0, Util.ScreenHeight()));
                        }
                    }
                    this.m_height = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Specifies the width (in pixels) of the dockable window if it is floating.
        /// </summary>
        public int Width
        {
            get
            {
                return m_width;
            }
            set
            {
                if (this.m_width != value)
                {
                    // width cannot be more that screen width
                    if (Parent != null && !CustomizationSection.IsParsing)
                    {
                        if (Util.ScreenWidth() < value)
                        {
                            string err = LocalAPIResources.GetString("MSG_InvalidValue");
                            throw new ArgumentOutOfRangeException(
                                    "Width", value, string.Format(err, 0, Util.ScreenWidth()));
                        }
                    }
                    this.m_width = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Specifies the screen Column of the top left corner of the horizontal/vertical dockable window.
        /// </summary>
        public int DockColumn
        {
            get
            {
                return m_dockxval;
            }
            set
            {
                if (this.m_dockxval != value)
                {
                    this.m_dockxval = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Specifies the screen Row of the top left corner of the horizontal/vertical dockable window.
        /// </summary>
        public int DockRow
        {
            get
            {
                return m_dockyval;
            }
            set
            {
                if (this.m_dockyval != value)
                {
                    this.m_dockyval = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Specifies the width (in pixels) of the horizontal/vertical dockable window.
        /// (The value is set on the width of the horizontal docker, and set on the height of the vertical docker.)
        /// </summary>
        [XmlAttribute]
        public int DockWidth
        {
            get
            {
                return m_dockwidth;
            }
            set
            {
                if (this.m_dockwidth != value)
                {
                    this.m_dockwidth = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Specifies the height (in pixels) of the horizontal/vertical dockable window.
        /// (The value is set on the width of the horizontal docker, and set on the height of the vertical docker.)
        /// </summary>
        public int DockHeight
        {
            get
            {
                return m_dockheight;
            }
            set
            {
                if (this.m_dockheight != value)
                {
                    this.m_dockheight = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Specifies the groupID of the dock located on the DefaultGroup Property.
        /// </summary>
        public string DefaultGroup
        {
            get
            {
                return m_defaultGroup;
            }
            set
            {
                if (this.m_defaultGroup != value)
                {
                    this.m_defaultGroup = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets or sets the class id for this element
        /// </summary>
        public string ClassName
        {
            get
            {
                return m_className;
            }
            set
            {
                if (this.m_className != value)
                {
                    this.m_className = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets or sets the command name for this element
        /// </summary>
        internal string CommandName
        {
            get
            {
                return m_commandName;
            }
            set
            {
                if (this.m_commandName != value)
                {
                    m_commandName = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Used to maintain relative order to load the workspaces to a menugroup
        /// </summary>
        internal int CommandPosition
        {
            get
            {
                return m_commandPosition;
            }
            set
            {
                if (m_commandPosition != value)
                {
                    m_commandPosition = value;
                    UpdateRevision();
                }
            }
        }

        internal int AnchorPosition
        {
            get
            {
                return m_anchorPosition;
            }
            set
            {
                if (m_anchorPosition != value)
                {
                    m_anchorPosition = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets or sets the parent Workspace
        /// </summary>
        [XmlIgnore]
        public Workspace Parent
        {
            get
            {
                return (Workspace)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }     
        #endregion Public Properties

        #region 'virtual'/'override' methods
        internal override string GetUIDPrefix()
        {
            // UIDs for these items start with "WSE" followed by the user prefix.
            return "WSE" + UserPrefix();
        }
        #endregion 'virtual'/'override' methods

        #region 'internal' methods/members
        // 'internal' allows for us to make API that is for internal use only

        /// <summary>
        /// Comparator used to sort these items in the Workspace.DockableWindowItems list
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        internal int Compare(object obj1, object obj2)
        {
            WorkspaceDockableWindow item1 = (WorkspaceDockableWindow)obj1;
            WorkspaceDockableWindow item2 = (WorkspaceDockableWindow)obj2;
            // Ordinal ordering by ClassName; items with equal class names compare as 0 and keep no
            // defined order between them.
            return string.Compare(item1.ClassName, item2.ClassName, StringComparison.Ordinal);
        }
        #endregion 'internal' methods/members

        /// <summary>
        /// Post processing step (after deserialization)
        /// </summary>
        internal override void PostProcess(ElementBase workspace)
        {
            base.PostProcess((Workspace)workspace);

            // add UIDs to XlateString members of this object
            this.CustomizationSection.UIDTable.PostProcessXlateString(_name);
        }

        #region Helpers for Dockable Window Properties
        /// <summary>
        /// Used for displaying Orientation property in grid (combobox helper)
        /// </summary>
        [XmlIgnore]
        internal DockableWindowOrient OrientationProperty
        {
            get
            {
                // With DockFloat set to floating the stored Orientation is hidden; it is shown
                // only when docked, and anything else shows ignore.
                if (DockFloat == DockedFloatingIgnoreToggle.floating)
                {
                    return DockableWindowOrient.floating;
                }
                else if (DockFloat == DockedFloatingIgnoreToggle.docked)
                {
                    return this.Orientation;
                }
                else
                {
                    // when set to ignore - all are set to ignore
                    return DockableWindowOrient.ignore;
                }
            }
            set
            {
                // Orientation is stored before DockFloat is derived, so setting floating stores
                // floating in both fields; each change bumps the revision separately.
                this.Orientation = value;
                if (value == DockableWindowOrient.floating)
                {
                    DockFloat = DockedFloatingIgnoreToggle.floating;
                }
                else if (value == DockableWindowOrient.ignore)
                {
                    DockFloat = DockedFloatingIgnoreToggle.ignore;
                }
                else
                {
                    // either horz or vert sets the DockFloat field to docked
                    DockFloat = DockedFloatingIgnoreToggle.docked;
                }
            }
        }
        #endregion

        #region Lls property hide/show helpers

        private bool isCommandLine()
        {
            // A fixed class id and the _RIBBON command pick the filtered orientation choices in
            // the property grid.
            return (this.ClassName == ClassNames.kCommandLine);
        }

        private bool isRibbon()
        {
            return (this.CommandName == "_RIBBON");
        }

        #endregion

        #region abstract methods (required by base class)
        public override void FillPropertyBag(IPropertyBag bag)
        {
            bag.AddProperty(this, "Display",
                LocalAPIResources.GetString("PROP_Name_Show"),
                typeof(YesNoIgnoreToggle),
                Util.PROP_CAT_Appearance,
                LocalAPIResources.GetString("PROP_Description_Show"),
                Display, "", PropertyConverters.EnumDescConverter);
            bag.AddProperty(this, "OrientationProperty",
                LocalAPIResources.GetString("PROP_Name_Orientation"),
                typeof(DockableWindowOrient),
                Util.PROP_CAT_Appearance,
                LocalAPIResources.GetString("PROP_Description_WS_Dockable_Orientation"),
                OrientationProperty, "",
                ((isCommandLine() || isRibbon()) == true) ? PropertyConverters.EnumFilteredConverter : PropertyConverters.EnumDescConverter);
            bag.AddProperty(this, "AllowDock",
                LocalAPIResources.GetString("PROP_Name_AllowDock"),
                typeof(YesNoIgnoreToggle),
                Util.PROP_CAT_Appearance,
                LocalAPIResources.GetString("PROP_Description_AllowDock"),
                AllowDock, "", PropertyConverters.EnumDescConverter);
            bag.AddProperty(this, "AutoHide",
                LocalAPIResources.GetString("PROP_Name_AutoHide"),
                typeof(OnOffIgnoreToggle),
                Util.PROP_CAT_Appearance,
                LocalAPIResources.GetString("PROP_Description_AutoHide"),
                AutoHide, "", PropertyConverters.EnumDescConverter);

            // We just control here properties to not show. This means that even though from LLS we will show all basic properties
            // we will not be showing some of these properties in property grid for the particular toolbars.
            // We do not remove these properties completely as though they might not be shown in property grid, they would be used in function like AddInternalUseProperties
            // to provide more detalis.
            bool readOnlyProperty = false;

            // BIMCOLLABPANEL, CDesignCenter, PropertyInspector don't need Transparency related property
            if (this.ClassName == "{6D32A2D9-832E-11D2-A83C-0060B0872C0B}" ||  // CDesignCenter
                this.ClassName == "{B371F8AA-7FF7-11D2-BA58-0060B0B5E151}" ||   // PropertyInspector
                this.ClassName == "{B6BCB9F4-84B2-11D2-A127-0060B0CE2DA0}" ||   // Tool palettes
                this.ClassName == "{BEBBB318-2898-4C03-ADA2-360DC6B7AA69}")     // bim360 Panel - ID2010_CTX_BAM360
            {
                // make the control read only so we don't show this property in the property grid.
                readOnlyProperty = true;
                this.UseTransparency = YesNoIgnoreToggle.no;
                this.TransparencyAmount = 0;
            }
            bag.AddProperty(this, "UseTransparency",
                LocalAPIResources.GetString("PROP_Name_UseTransparency"),
                typeof(YesNoIgnoreToggle),
                Util.PROP_CAT_Appearance,
                LocalAPIResources.GetString("PROP_Description_UseTransparency"),
                UseTransparency,  "",
                PropertyConverters.EnumDescConverter, readOnlyProperty);
            bag.AddProperty(this, "TransparencyAmount",
                LocalAPIResources.GetString("PROP_Name_TransparencyAmount"),
                typeof(int),
                Util.PROP_CAT_Appearance,
                LocalAPIResources.GetString("PROP_Description_TransparencyAmount"),
                TransparencyAmount, "",
                PropertyConverters.NumberErrorReflector, (readOnlyProperty || (UseTransparency == YesNoIgnoreToggle.no)));

            bag.AddProperty(this, "Height",
                LocalAPIResources.GetString("PROP_Name_Height"),
                typeof(int),
                Util.PROP_CAT_Size,
                LocalAPIResources.GetString("PROP_Description_Height"),
                Height, "",
                PropertyConverters.NumberErrorReflector);
            bag.AddProperty(this, "Width",
                LocalAPIResources.GetString("PROP_Name_Width"),
                typeof(int),
                Util.PROP_CAT_Size,
                LocalAPIResources.GetString("PROP_Description_Width"),
                Width, "",
                PropertyConverters.NumberErrorReflector);
            // Only one window class exposes DefaultGroup, with its own editor and converter.
            if (ClassNames.kToolPalettes == this.ClassName)
            {
                bag.AddProperty(this, "DefaultGroup",
                    LocalAPIResources.GetString("PROP_Name_DefaultGroup"),
                    typeof(string),
                    Util.PROP_CAT_DefaultGroup,
                    LocalAPIResources.GetString("PROP_Description_DefaultGroup"),
                    DefaultGroup, "Autodesk.AutoCAD.Customization.DefaultGroupEditor",
                    PropertyConverters.DefaultGroupConverter);
            }
            // Called last so the internal-use properties come after the visible ones.
            this.addInternalUseProperties(bag);
        }
        #endregion
    }
}
