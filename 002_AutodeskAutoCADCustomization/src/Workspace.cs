using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A workspace: the set of pop menus, toolbars, dockable windows, ribbon tabs and quick access
    /// toolbar that the application shows, with its display toggles.
    /// Child of the header section's WorkspaceCollection; its parent is the CustomizationSection.
    /// </summary>
    [XmlType]
    public class Workspace : CustomizationElement
    {
        #region Private members
        private XlateString _name;
        private XlateString m_description;
        private bool m_defaultWorkspace;
        private string m_script;
        private OnOffIgnoreToggle m_screenMenus;
        private OnOffIgnoreToggle m_scrollBars;
        private OnOffIgnoreToggle m_layoutModelTabs;
        private OnOffIgnoreToggle m_navigationBar;
        private ModelLayoutIgnoreToggle m_startOn;
        private ApplicationAndDrawingStatusBarsToggle m_statusBar;
        private MenuBarToggle m_menuBar;
        private WorkspacePopMenuCollection m_popMenus;
        private WorkspaceToolbarCollection m_toolbars;
        private WorkspaceDockableWindowCollection m_dockableWindows;
        private WSRibbonRoot m_ribbonRoot;
        private WorkspaceQuickAccessToolbar m_quickAccessToolbar;
        #endregion

        /// <summary>
        /// Used by the XML reader; the collections exist so that the reader can fill them, and
        /// PostProcess attaches the workspace to its section.
        /// </summary>
        internal Workspace()
            : base(null)
        {
            m_popMenus = new WorkspacePopMenuCollection(this);
            m_toolbars = new WorkspaceToolbarCollection(this);
            m_dockableWindows = new WorkspaceDockableWindowCollection(this);
            m_ribbonRoot = new WSRibbonRoot();
        }

        /// <summary>
        /// Creates an empty workspace and appends it to the workspaces of the section.
        /// </summary>
        /// <param name="parent">The customization section that holds the workspace.</param>
        public Workspace(CustomizationSection parent)
            : base(parent)
        {
            m_popMenus = new WorkspacePopMenuCollection(this);
            m_toolbars = new WorkspaceToolbarCollection(this);
            m_dockableWindows = new WorkspaceDockableWindowCollection(this);
            m_ribbonRoot = new WSRibbonRoot(this);
            parent.HeaderSection.Workspaces.Add(this);
        }

        /// <summary>
        /// Creates an empty workspace with the given name and appends it to the workspaces of the
        /// section.
        /// </summary>
        public Workspace(CustomizationSection parent, string name)
            : this(parent)
        {
            Name = name;
        }

        /// <summary>
        /// Copy constructor: the new workspace takes the name of the source and is appended to the
        /// workspaces of the section. Its menus, toolbars, windows and ribbon are copied by the
        /// caller (WorkspaceCollection.Clone).
        /// </summary>
        public Workspace(CustomizationSection parent, Workspace source)
            : this(parent, source.Name)
        {
        }

        #region Properties
        /// <summary>
        /// Gets/Sets the workspace name.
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
        internal XlateString SerializedName
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets/Sets the description of the workspace.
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
        internal XlateString SerializedDescription
        {
            get { return m_description; }
            set { m_description = value; }
        }

        /// <summary>
        /// Indicates whether this is the default workspace. It is set through
        /// WorkspaceCollection.SetDefaultWorkspace, which clears it on all the others.
        /// </summary>
        public bool DefaultWorkspace
        {
            get { return m_defaultWorkspace; }
        }

        /// <internalonly/>
        [XmlAttribute("DefaultWorkspace")]
        internal bool SerializedDefaultWorkspace
        {
            get { return m_defaultWorkspace; }
            set { m_defaultWorkspace = value; }
        }

        /// <summary>
        /// Gets/Sets the script run when the workspace is restored.
        /// </summary>
        [XmlAttribute]
        public string Script
        {
            get { return m_script; }
            set
            {
                if (m_script != value)
                {
                    m_script = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets/Sets whether the screen menu is shown.
        /// </summary>
        [XmlAttribute]
        public OnOffIgnoreToggle ScreenMenus
        {
            get { return m_screenMenus; }
            set
            {
                if (m_screenMenus != value)
                {
                    m_screenMenus = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets/Sets whether the scroll bars are shown.
        /// </summary>
        [XmlAttribute]
        public OnOffIgnoreToggle ScrollBars
        {
            get { return m_scrollBars; }
            set
            {
                if (m_scrollBars != value)
                {
                    m_scrollBars = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets/Sets whether the layout and model tabs are shown.
        /// </summary>
        [XmlAttribute]
        public OnOffIgnoreToggle LayoutModelTabs
        {
            get { return m_layoutModelTabs; }
            set
            {
                if (m_layoutModelTabs != value)
                {
                    m_layoutModelTabs = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets/Sets whether the navigation bar is shown.
        /// </summary>
        [XmlAttribute]
        public OnOffIgnoreToggle NavigationBar
        {
            get { return m_navigationBar; }
            set
            {
                if (m_navigationBar != value)
                {
                    m_navigationBar = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets/Sets whether the workspace starts on model space or a layout.
        /// </summary>
        [XmlAttribute]
        public ModelLayoutIgnoreToggle StartOn
        {
            get { return m_startOn; }
            set
            {
                if (m_startOn != value)
                {
                    m_startOn = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets/Sets which status bars are shown.
        /// </summary>
        [XmlAttribute]
        public ApplicationAndDrawingStatusBarsToggle StatusBar
        {
            get { return m_statusBar; }
            set
            {
                if (m_statusBar != value)
                {
                    m_statusBar = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets/Sets whether the menu bar is shown.
        /// </summary>
        [XmlAttribute]
        public MenuBarToggle MenuBar
        {
            get { return m_menuBar; }
            set
            {
                if (m_menuBar != value)
                {
                    m_menuBar = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The pop menus shown in this workspace.
        /// </summary>
        public WorkspacePopMenuCollection WorkspacePopMenus
        {
            get { return m_popMenus; }
        }

        /// <summary>
        /// The toolbars shown in this workspace.
        /// </summary>
        public WorkspaceToolbarCollection WorkspaceToolbars
        {
            get { return m_toolbars; }
        }

        /// <summary>
        /// The dockable windows of this workspace.
        /// </summary>
        public WorkspaceDockableWindowCollection DockableWindows
        {
            get { return m_dockableWindows; }
        }

        /// <summary>
        /// The ribbon tabs of this workspace.
        /// </summary>
        public WSRibbonRoot WorkspaceRibbonRoot
        {
            get { return m_ribbonRoot; }
            set
            {
                if (m_ribbonRoot != value)
                {
                    m_ribbonRoot = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The quick access toolbar of this workspace; null when it has none.
        /// </summary>
        public WorkspaceQuickAccessToolbar WorkspaceQuickAccessToolbar
        {
            get { return m_quickAccessToolbar; }
            set
            {
                if (m_quickAccessToolbar != value)
                {
                    m_quickAccessToolbar = value;
                    if (value != null && !CustomizationSection.IsParsing)
                    {
                        value.Parent = this;
                    }
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The customization section that holds this workspace.
        /// </summary>
        [XmlIgnore]
        public new CustomizationSection Parent
        {
            get { return (CustomizationSection)base.Parent; }
            set { base.Parent = value; }
        }
        #endregion

        /// <summary>
        /// Changes to a workspace are recorded on the section's workspaces.
        /// </summary>
        public override void SetIsModified()
        {
            if (Parent != null)
            {
                Parent.SetWorkspacesAreModified();
            }
        }

        /// <internalonly/>
        internal override string GetUIDPrefix()
        {
            return "WS" + UserPrefix();
        }

        /// <internalonly/>
        internal override void PostProcess(ElementBase cs)
        {
            base.PostProcess((CustomizationSection)cs);

            m_popMenus.PostProcessCollection(this);
            m_toolbars.PostProcessCollection(this);
            m_dockableWindows.PostProcessCollection(this);
            if (m_ribbonRoot == null)
            {
                m_ribbonRoot = new WSRibbonRoot(this);
            }
            m_ribbonRoot.PostProcess(this);
            if (m_quickAccessToolbar != null)
            {
                m_quickAccessToolbar.PostProcess(this);
            }

            CustomizationSection.UIDTable.PostProcessXlateString(_name);
            CustomizationSection.UIDTable.PostProcessXlateString(m_description);
        }
    }
}
