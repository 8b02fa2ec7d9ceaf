using System;

using System.Text;
using System.Windows.Interop;
using System.Xml.Serialization;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Root element for all ribbon Tabs references
    /// </summary>
    /// <remarks>
    /// Only 1 Ribbon can exist at most per cui file
    /// The serializer expects the XML file to have a
    /// CustomizationTree root element
    /// This means that a wrapper class must be created in order
    /// to use both, the ribbon definition and the UI customization
    /// data.
    /// </remarks>
    public class WSRibbonRoot : CustomizationElement
    {
        private WorkspaceRibbonTabCollection mWorkspaceTabs;
        private RibbonAutoHideMode mAutoHideMode;
        private RibbonLockModes mLockMode;
        private Boolean mShowPanelTitleInHorizontalOrientation = true;
        private Boolean mShowPanelTitleInVerticalOrientation = true;

        /// <exclude />
        public WSRibbonRoot() : base((ElementBase)null)
        {
            // Parameterless constructor used by cloning and XML reading; the owner is set later by
            // PostProcess.
            mWorkspaceTabs = new WorkspaceRibbonTabCollection();
        }

        internal WSRibbonRoot(Workspace parent) : base(parent)
        {
            mWorkspaceTabs = new WorkspaceRibbonTabCollection(this);
        }


        internal WSRibbonRoot(Workspace parent, WSRibbonRoot from) : base(parent)
        {
            mWorkspaceTabs = new WorkspaceRibbonTabCollection(this);

            foreach (WSRibbonTabSourceReference tabSrcRef in from.WorkspaceTabs)
            {
                WSRibbonTabSourceReference newRibbonTabRef = tabSrcRef.Clone();
                // Each clone is attached to this root before being added, because Clone produces a
                // detached copy.
                newRibbonTabRef.PostProcess(this);
                mWorkspaceTabs.Add(newRibbonTabRef);
               
            }

            // The constructor installs itself as the workspace's ribbon root, replacing any root
            // the workspace already had.
            parent.WorkspaceRibbonRoot = this;
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_WSRibbonRoot/Method[@name="Clone"]/docs/*'/>
        public WSRibbonRoot Clone()
        {
            WSRibbonRoot clone = (WSRibbonRoot)Activator.CreateInstance(this.GetType());
            clone.CopyFrom(this);
            return clone;
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_WSRibbonRoot/Method[@name="CopyProperties"]/docs/*'/>
        private void CopyProperties(WSRibbonRoot item)
        {
            this.AutoHideMode = item.AutoHideMode;
            this.LockMode = item.LockMode;
            this.ShowPanelTitleInHorizontalOrientation = item.ShowPanelTitleInHorizontalOrientation;
            this.ShowPanelTitleInVerticalOrientation = item.ShowPanelTitleInVerticalOrientation;
            
        }
        
        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_WSRibbonRoot/Method[@name="CopyFrom"]/docs/*'/>
        public virtual void CopyFrom(WSRibbonRoot item)
        {
            foreach (WSRibbonTabSourceReference ribbonTabRef in item.WorkspaceTabs)
            {
                WSRibbonTabSourceReference newTabRef = new WSRibbonTabSourceReference();

                // The parent is set before CopyFrom, so the tab's panels get this tab as their
                // parent during the copy.
                newTabRef.Parent = this;
                newTabRef.CopyFrom(ribbonTabRef);               
                this.WorkspaceTabs.Add(newTabRef);
            }
            CopyProperties(item);
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_WSRibbonRoot/Method[@name="Replace"]/docs/*'/>
        public override void Replace(CustomizationElement element)
        {



            base.Replace(element); // To verify the type
            WSRibbonRoot source = element as WSRibbonRoot;
            if (source == null)
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }

            CopyProperties(source);
            // Replace copies only the scalar settings and empties this root's tab list. The
            // source's tabs are not copied.
            WorkspaceTabs.Clear();
            
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_WSRibbonRoot/Method[@name="FindTabReference"]/docs/*'/>
        public WSRibbonTabSourceReference FindTabReference(String sMenuGroupName, String id)
        {
            // Both the menu group and the ID are required; a tab with an empty menu group is never
            // found by this method.
            if (String.IsNullOrEmpty(sMenuGroupName) || String.IsNullOrEmpty(id))
            {
                return null;
            }
            foreach (WSRibbonTabSourceReference t in WorkspaceTabs)
            {
                // Both parts match by ordinal, case-sensitive comparison. The first match wins if
                // duplicates exist.
                if (String.CompareOrdinal(sMenuGroupName, t.MenuGroup) == 0 && String.CompareOrdinal(id, t.TabId) == 0)
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the collection of tabs in this CUI file.
        /// </summary>
        /// <remarks>
        /// The collection is used to obtain all the tabs
        /// defined in the UI, use the <see cref="AcadRibbonTab.Add"/>
        /// method of the returned collection to create tabs.
        /// An error will be raised when attempting to add tan item to WorkspaceTabs
        /// </remarks>
        public WorkspaceRibbonTabCollection WorkspaceTabs
        {
            get
            {
                return mWorkspaceTabs;
            }
        }


        /// <summary>
        /// Auto hide mode for this ribbon (when the ribbon is displayed as a toolbar palette).
        /// </summary>
        /// <remarks>
        /// <para>RibbonAutoHideMode.PanelCollapseMode - The ribbon collapses
        /// into a single row of tabs that can hold 5 to 9 panels.</para>
        /// <para>RibbonAutoHideMode.TabCollapseMode - The ribbon collapses into a vertical arrangement, with panels stacked sequentially into single-button rows.</para>
        /// <para>RibbonAutoHideMode.NoCollapseMode - No space saving is made.</para>
        /// </remarks>
        /// <seealso cref="RibbonAutoHideMode"/>
        public RibbonAutoHideMode AutoHideMode
        {
            get
            {
                return mAutoHideMode;
            }
            set
            {
                if (this.AutoHideMode != value)
                {
                    mAutoHideMode = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// This property provides a full set of options for anchoring and docking ribbon palettes. 
        /// </summary>
        /// <remarks>
        /// <para>
        /// RibbonLockModes.Move - Enables moving the palette set when it is docked.
        /// </para>
        /// <para>
        /// RibbonLockModes.AnchorLeftRight - Locks both the left and right edges of the palette set. 
        /// Only one ribbon can be anchored left in a workspace, but multiple ribbons can be anchored right.
        /// </para>
        /// <para>
        /// RibbonLockModes.DockTop - Locks the top edge of the palette set.
        /// </para>
        /// <para>
        /// RibbonLockModes.AnchorTop - Locks the top edge of the palette set. Palettes in this ribbon moves downwards
        /// (not right as with the [DockTop] property value) when a new panel source gets added to the tab.
        /// </para>
        /// <para>
        /// RibbonLockModes.AnchorBottom - Locks the bottom edge of the palette set.
        /// </para>
        /// <para>
        /// RibbonLockModes.DockBottom - Locks the bottom edge of the palette set.
        /// Palettes in this ribbon moves leftwards (not upwards as with the [AnchorBottom] property value)
        /// when a new panel source gets added to the tab.
        /// </para>
        /// <para>
        /// RibbonLockModes.DoNothing - Denotes no effect.
        /// </para>
        /// <para>
        /// RibbonLockModes.DockLeftRight - A combination of the MoveAnchorLeft and MoveAnchorRight properties.
        /// </para>
        /// <para>
        /// RibbonLockModes.AnchorLeft - Locks the left edge of the palette set.
        /// </para>
        /// <para>
        /// RibbonLockModes.AnchorRight - Locks the right edge of the palette set.
        /// </para>
        /// </remarks>
        /// <seealso cref="RibbonLockModes"/>
        public RibbonLockModes LockMode
        {
            get
            {
                return mLockMode;
            }
            set
            {
                if (this.LockMode != value)
                {
                    mLockMode = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Display of panel titles in ribbon bar horizontal orientation.
        /// </summary>
        public Boolean ShowPanelTitleInHorizontalOrientation
        {
            get
            {
                return mShowPanelTitleInHorizontalOrientation;
            }
            set
            {
                if (this.ShowPanelTitleInHorizontalOrientation != value)
                {
                    mShowPanelTitleInHorizontalOrientation = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Display of panel titles in ribbon bar vertical orientation.
        /// </summary>
        public Boolean ShowPanelTitleInVerticalOrientation
        {
            get
            {
                return mShowPanelTitleInVerticalOrientation;
            }
            set
            {
                if (this.ShowPanelTitleInVerticalOrientation != value)
                {
                    mShowPanelTitleInVerticalOrientation = value;
                    UpdateRevision();
                }
            }
        }

        #region Customization API technique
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

        /// <exclude />
        internal void Clear()
        {
            WorkspaceTabs.Clear();
        }

        /// <exclude />
        internal override void PostProcess(ElementBase parent)
        {
            // First take care of the base class maintenance
            base.PostProcess(parent);

            // The owner is assigned to the collection first, then each tab is processed, and each
            // tab in turn processes its own panels.
            mWorkspaceTabs.Owner = this;
            foreach (WSRibbonTabSourceReference t in WorkspaceTabs)
            {
                t.PostProcess(this);
            }
        }
        #endregion

    }


}
