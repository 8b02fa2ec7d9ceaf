using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// The reference from a workspace to its quick access toolbar (by menu group and toolbar id),
    /// with the toolbar's place above or below the ribbon.
    /// </summary>
    [XmlType]
    public class WorkspaceQuickAccessToolbar : CustomizationElement
    {
        #region Private members
        private string m_menuGroup;
        private string m_toolbarId;
        private QuickAccessToolbarOrientation m_orientation;
        #endregion

        /// <summary>
        /// Used by the XML reader and by Clone.
        /// </summary>
        internal WorkspaceQuickAccessToolbar()
            : base(null)
        {
        }

        /// <summary>
        /// Creates a reference to the given quick access toolbar and makes it the quick access
        /// toolbar of the workspace.
        /// </summary>
        public WorkspaceQuickAccessToolbar(Workspace parent, QuickAccessToolbar toolbar)
            : base(parent)
        {
            m_toolbarId = toolbar.ElementID;
            if (toolbar.CustomizationSection != null)
            {
                m_menuGroup = toolbar.CustomizationSection.MenuGroupName;
            }
            parent.WorkspaceQuickAccessToolbar = this;
        }

        /// <summary>
        /// Copy constructor: the copy becomes the quick access toolbar of the given workspace.
        /// </summary>
        public WorkspaceQuickAccessToolbar(Workspace parent, WorkspaceQuickAccessToolbar source)
            : base(parent)
        {
            m_menuGroup = source.MenuGroup;
            m_toolbarId = source.ToolbarId;
            m_orientation = source.Orientation;
            parent.WorkspaceQuickAccessToolbar = this;
        }

        /// <summary>
        /// Returns a copy that belongs to no workspace yet.
        /// </summary>
        public WorkspaceQuickAccessToolbar Clone()
        {
            WorkspaceQuickAccessToolbar copy = new WorkspaceQuickAccessToolbar();
            copy.m_menuGroup = m_menuGroup;
            copy.m_toolbarId = m_toolbarId;
            copy.m_orientation = m_orientation;
            return copy;
        }

        #region Properties
        /// <summary>
        /// The name of the menu group that holds the quick access toolbar.
        /// </summary>
        [XmlAttribute]
        public string MenuGroup
        {
            get { return m_menuGroup; }
            set
            {
                if (m_menuGroup != value)
                {
                    m_menuGroup = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The element id of the quick access toolbar.
        /// </summary>
        [XmlAttribute]
        public string ToolbarId
        {
            get { return m_toolbarId; }
            set
            {
                if (m_toolbarId != value)
                {
                    m_toolbarId = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Whether the toolbar is shown above or below the ribbon.
        /// </summary>
        [XmlAttribute]
        public QuickAccessToolbarOrientation Orientation
        {
            get { return m_orientation; }
            set
            {
                if (m_orientation != value)
                {
                    m_orientation = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The workspace that holds this reference.
        /// </summary>
        [XmlIgnore]
        public new Workspace Parent
        {
            get { return (Workspace)base.Parent; }
            set { base.Parent = value; }
        }
        #endregion

        /// <summary>
        /// Changes are recorded on the workspace.
        /// </summary>
        public override void SetIsModified()
        {
            if (Parent != null)
            {
                Parent.SetIsModified();
            }
        }

        /// <internalonly/>
        internal override string GetUIDPrefix()
        {
            return "WSQ" + UserPrefix();
        }

        /// <internalonly/>
        internal override void PostProcess(ElementBase ws)
        {
            base.PostProcess((Workspace)ws);
        }
    }
}
