using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A reference from a workspace to a toolbar (by menu group and toolbar id), with the
    /// toolbar's display state, orientation and position in that workspace.
    /// </summary>
    [XmlType]
    public class WorkspaceToolbar : CustomizationElement
    {
        #region Private members
        private string m_menuGroup;
        private string m_toolbarId;
        private string m_revisionLabel;
        private int m_display;
        private ToolbarOrient m_toolbarOrient;
        private int m_xval;
        private int m_yval;
        private int m_rows;
        private int m_dockRow;
        private int m_dockColumn;
        #endregion

        /// <summary>
        /// Used by the XML reader.
        /// </summary>
        internal WorkspaceToolbar()
            : base(null)
        {
        }

        /// <summary>
        /// Creates a reference to the given toolbar, with the toolbar's own visibility,
        /// orientation, position and rows, and appends it to the workspace.
        /// </summary>
        public WorkspaceToolbar(Workspace parent, Toolbar toolbar)
            : base(parent)
        {
            m_toolbarId = toolbar.ElementID;
            if (toolbar.CustomizationSection != null)
            {
                m_menuGroup = toolbar.CustomizationSection.MenuGroupName;
            }
            m_display = (toolbar.ToolbarVisible == ToolbarVisible.show) ? 1 : 0;
            m_toolbarOrient = toolbar.ToolbarOrient;
            m_xval = toolbar.XCoordinate;
            m_yval = toolbar.YCoordinate;
            m_rows = toolbar.Rows;
            Parent.WorkspaceToolbars.Add(this);
        }

        /// <summary>
        /// Copy constructor: the copy is appended to the given workspace.
        /// </summary>
        public WorkspaceToolbar(Workspace parent, WorkspaceToolbar source)
            : base(parent)
        {
            m_menuGroup = source.MenuGroup;
            m_toolbarId = source.ToolbarId;
            m_revisionLabel = source.RevisionLabel;
            m_display = source.Display;
            m_toolbarOrient = source.ToolbarOrient;
            m_xval = source.XCoordinate;
            m_yval = source.YCoordinate;
            m_rows = source.Rows;
            m_dockRow = source.DockRow;
            m_dockColumn = source.DockColumn;
            Parent.WorkspaceToolbars.Add(this);
        }

        /// <summary>
        /// Creates a reference to the toolbar with the given id and appends it to the workspace.
        /// </summary>
        public WorkspaceToolbar(Workspace parent, string toolbarId)
            : base(parent)
        {
            m_toolbarId = toolbarId;
            Parent.WorkspaceToolbars.Add(this);
        }

        #region Properties
        /// <summary>
        /// The name of the menu group that holds the toolbar.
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
        /// The element id of the toolbar.
        /// </summary>
        [XmlAttribute("pUID")]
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
        /// A revision label kept with the reference.
        /// </summary>
        [XmlAttribute]
        public string RevisionLabel
        {
            get { return m_revisionLabel; }
            set
            {
                if (m_revisionLabel != value)
                {
                    m_revisionLabel = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// 1 shows the toolbar in the workspace, 0 hides it.
        /// </summary>
        [XmlAttribute]
        public int Display
        {
            get { return m_display; }
            set
            {
                if (m_display != value)
                {
                    m_display = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Where the toolbar is docked, or floating.
        /// </summary>
        [XmlAttribute]
        public ToolbarOrient ToolbarOrient
        {
            get { return m_toolbarOrient; }
            set
            {
                if (m_toolbarOrient != value)
                {
                    m_toolbarOrient = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The x location of a floating toolbar.
        /// </summary>
        [XmlAttribute("xval")]
        public int XCoordinate
        {
            get { return m_xval; }
            set
            {
                if (m_xval != value)
                {
                    m_xval = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The y location of a floating toolbar.
        /// </summary>
        [XmlAttribute("yval")]
        public int YCoordinate
        {
            get { return m_yval; }
            set
            {
                if (m_yval != value)
                {
                    m_yval = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The number of rows of the toolbar.
        /// </summary>
        [XmlAttribute("rows")]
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
        /// The dock row of a docked toolbar.
        /// </summary>
        [XmlAttribute("dockrow")]
        public int DockRow
        {
            get { return m_dockRow; }
            set
            {
                if (m_dockRow != value)
                {
                    m_dockRow = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The dock column of a docked toolbar.
        /// </summary>
        [XmlAttribute("dockcolumn")]
        public int DockColumn
        {
            get { return m_dockColumn; }
            set
            {
                if (m_dockColumn != value)
                {
                    m_dockColumn = value;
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
            return "WST" + UserPrefix();
        }

        /// <internalonly/>
        internal override void PostProcess(ElementBase ws)
        {
            base.PostProcess((Workspace)ws);
        }
    }
}
