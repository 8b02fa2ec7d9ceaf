using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A reference from a workspace to a pop menu (by menu group and pop menu id), with whether
    /// the menu is shown in that workspace.
    /// </summary>
    [XmlType]
    public class WorkspacePopMenu : CustomizationElement
    {
        #region Private members
        private string m_menuGroup;
        private string m_popMenuID;
        private string m_revisionLabel;
        private int m_display;
        #endregion

        /// <summary>
        /// Used by the XML reader.
        /// </summary>
        internal WorkspacePopMenu()
            : base(null)
        {
        }

        /// <summary>
        /// Creates a reference to the given pop menu and appends it to the workspace.
        /// </summary>
        public WorkspacePopMenu(Workspace parent, PopMenu popMenu)
            : base(parent)
        {
            m_popMenuID = popMenu.ElementID;
            if (popMenu.CustomizationSection != null)
            {
                m_menuGroup = popMenu.CustomizationSection.MenuGroupName;
            }
            Parent.WorkspacePopMenus.Add(this);
        }

        /// <summary>
        /// Copy constructor: the copy is appended to the given workspace.
        /// </summary>
        public WorkspacePopMenu(Workspace parent, WorkspacePopMenu source)
            : base(parent)
        {
            m_menuGroup = source.MenuGroup;
            m_popMenuID = source.PopMenuID;
            m_revisionLabel = source.RevisionLabel;
            m_display = source.Display;
            Parent.WorkspacePopMenus.Add(this);
        }

        /// <summary>
        /// Creates a reference to the pop menu with the given id and appends it to the workspace.
        /// </summary>
        public WorkspacePopMenu(Workspace parent, string popMenuID)
            : base(parent)
        {
            m_popMenuID = popMenuID;
            Parent.WorkspacePopMenus.Add(this);
        }

        #region Properties
        /// <summary>
        /// The name of the menu group that holds the pop menu.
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
        /// The element id of the pop menu.
        /// </summary>
        [XmlAttribute("pUID")]
        public string PopMenuID
        {
            get { return m_popMenuID; }
            set
            {
                if (m_popMenuID != value)
                {
                    m_popMenuID = value;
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
        /// 1 shows the pop menu in the workspace, 0 hides it.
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
            return "WSP" + UserPrefix();
        }

        /// <internalonly/>
        internal override void PostProcess(ElementBase ws)
        {
            base.PostProcess((Workspace)ws);
        }
    }
}
