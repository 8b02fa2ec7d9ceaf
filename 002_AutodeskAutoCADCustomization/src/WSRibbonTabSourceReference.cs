using System;
using System.Collections.ObjectModel;

using System.Text;
using System.Xml.Serialization;


using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// These attributes mark the class for XML serialization as a root element that cannot be null.
    /// </summary>
    [XmlTypeAttribute()]
    [XmlRootAttribute( IsNullable=false)]
    // The XmlTypeAttribute and XmlRootAttribute should indicate which elements are serialized, so properties should be marked with it's 
    // same attribute inside the class as a reference. XmlType tells that an element called ribbontabreference will be serialized
    // XmlRoot tells that the static method used to deserialize xml data will start reading data from this class.
    // The XmlAttribute tells that a property will be an attribute inside the element and that single properties are required to use
    // this attribute and not others
    public class WSRibbonTabSourceReference : CustomizationElement
    {

        /// <summary>
        /// This is the ID of the RibbonTabSource this object refers to.
        /// </summary>
        [XmlAttribute]
        public String TabId;

        private WorkspaceRibbonPanelCollection mPanels;
        private Boolean mbShow = true;
        private Boolean mbIsActive;
        private RibbonTabSource mTabSource;

        // we just need a copy of this - don't expose it at this level
        [XmlAttribute]
        String msMenuGroupName = "";
        
        private XlateString msToolPaletteGroupName;

        /// <exclude />
        public WSRibbonTabSourceReference() : base((ElementBase)null) 
        {
            // The collection is created without an owner; PostProcess sets the owner later.
            this.mPanels = new WorkspaceRibbonPanelCollection();
        }

        /// <exclude />
        public WSRibbonTabSourceReference(WSRibbonRoot parent) : base(parent) 
        {
            mPanels = new WorkspaceRibbonPanelCollection(this);
        }

        /// <exclude/>
        public RibbonTabSource FindTabSource(Collection<CustomizationSection> cuiFiles)
        {
            // For each cui file loaded
            foreach (CustomizationSection cs in cuiFiles)
            {
                // Menu groups match by ordinal, case-sensitive comparison. Only the first file
                // with a matching group is searched, even if the tab is not there.
                if (String.CompareOrdinal(cs.MenuGroupName, this.MenuGroup) == 0)
                {
                    return cs.MenuGroup.RibbonRoot.FindTab(this.TabId);
                }
            }
            return null;
        }

        /// <exclude/>
        public static WSRibbonTabSourceReference Create(RibbonTabSource tabSource)
        {
            if (tabSource == null)
            {
                return null;
            }
            // Create a new WSRibbonTabSourceReference
            WSRibbonTabSourceReference tab = new WSRibbonTabSourceReference();

            tab.TabId = tabSource.ElementID;
            tab.MenuGroup  = tabSource.MenuGroup.Name;

            foreach (RibbonPanelSourceReference panelRef in tabSource.Items)
            {
                WSRibbonPanelSourceReference newPanel = WSRibbonPanelSourceReference.Create(panelRef);
                if (newPanel != null)
                {
                    newPanel.Parent = tab;
                    tab.Panels.Add(newPanel);
                }
            }
            return tab;
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_WSRibbonTabSourceReference/Method[@name="Clone"]/docs/*'/>
        public WSRibbonTabSourceReference Clone()
        {
            WSRibbonTabSourceReference clone =
                  (WSRibbonTabSourceReference)Activator.CreateInstance(this.GetType());
            clone.CopyFrom(this);
            return clone;
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_WSRibbonTabSourceReference/Method[@name="CopyProperties"]/docs/*'/>
        private void CopyProperties(WSRibbonTabSourceReference item)
        {
            this.TabId = item.TabId;
            this.MenuGroup = item.MenuGroup;
            this.Show = item.Show;
            this.IsActive = item.IsActive;

            // An empty source name does not clear the target's existing tool palette group.
            if (!String.IsNullOrEmpty(item.ToolPaletteGroupName))
            {
                this.ToolPaletteGroupName = item.ToolPaletteGroupName;
            }
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_WSRibbonTabSourceReference/Method[@name="CopyFrom"]/docs/*'/>
        public virtual void CopyFrom(WSRibbonTabSourceReference item)
        {
            // Panels are appended, not replaced, so calling CopyFrom on a tab that already has
            // panels duplicates them.
            foreach (WSRibbonPanelSourceReference panelSrcRef in item.Panels)
            {
                WSRibbonPanelSourceReference newPanel = new WSRibbonPanelSourceReference();

                // A panel gets this tab as parent only if this tab is itself attached. That keeps
                // the Orientation setter from claiming new floating groups for detached copies.
                if (this.Parent != null)
                {
                    newPanel.Parent = this;
                }

                newPanel.CopyFrom(panelSrcRef);
                this.Panels.Add(newPanel);
            }
            CopyProperties(item);
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_WSRibbonTabSourceReference/Method[@name="Replace"]/docs/*'/>
        public override void Replace(CustomizationElement element)
        {
            base.Replace(element); // To verify the type
            WSRibbonTabSourceReference source = element as WSRibbonTabSourceReference;
            if (source == null)
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }

            CopyProperties(source);
            // Replace keeps the scalar properties but empties the panel list. The source's panels
            // are not copied.
            Panels.Clear();

        }

        /// <summary>
        /// The menu group that this RibbonTab belongs to. 
        /// A value of Empty String represents the current Cui file or has no effect if the element reside inside a menu.
        /// </summary>
        /// <summary>
        /// MenuGroupName
        /// RibbonTab will be identified, for proper identification, a pair of Id and MenuGroupName should be provided. The qualified name
        /// can still be used just for lookup purposes. This is because the qualified name contains the workspace identifier, which
        /// would invalidate id's when loading cui files from different sets.
        /// </summary>
        public String MenuGroup
        {
            get
            {
                return msMenuGroupName;
            }
            set
            {
                // Comparison is ordinal. A null value clears the empty-string default and is
                // stored as given.
                if (msMenuGroupName != value)
                {
                    msMenuGroupName = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The ToolPaletteGroup that this WSRibbonTabSourceReference belongs to.
        /// </summary>
        public String ToolPaletteGroupName
        {
            get
            {
                String name = XlateString.ToString(msToolPaletteGroupName);
                // Null and empty names both come back as "", so callers never see null.
                if (String.IsNullOrEmpty(name))
                {
                    name = "";
                }
                return name;
            }
            set
            {
                if (ToolPaletteGroupName != value)
                {
                    msToolPaletteGroupName = new XlateString(value);

                    // A previous UID is dropped, and a new string ID is issued only when the tab
                    // is attached to a customization section. A detached tab keeps an empty UID.
                    if (!String.IsNullOrEmpty(msToolPaletteGroupName.UID))
                    {
                        msToolPaletteGroupName.UID = "";
                    }
                    if (this.Parent != null && CustomizationSection != null)
                    {
                        msToolPaletteGroupName.UID = CustomizationSection.UIDTable.IssueStringID(value);
                    }

                    UpdateRevision();
                }
            }
        }

        /// <exclude />
        internal XlateString SerializedToolPaletteGroupName
        {
            get
            {
                return msToolPaletteGroupName;
            }
            set
            {
                msToolPaletteGroupName = value;
            }
        }

        /// <summary>
        /// The <see cref="WorkspaceRibbonPanelCollection"/> contained in the ribbon tab.
        /// </summary>
        /// <remarks>
        /// An error will be raised when attempting to add this element directly. <!--
        /// -->Use the <see cref="AcadRibbonPanel.Parent"/> property instead.
        /// </remarks>
        public WorkspaceRibbonPanelCollection Panels
        {
            get
            {
                return mPanels;
            }
        }


        /// <summary>
        /// The Show property identifies whether to show or hide the tab.
        /// </summary>
        public Boolean Show
        {
            get
            {
                return mbShow;
            }
            set
            {
                if (this.mbShow != value)
                {
                    mbShow = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The IsActive property identifies whether to make the tab
        /// the active tab.
        /// </summary>
        public Boolean IsActive
        {
            get
            {
                return mbIsActive;
            }
            set
            {
                if (this.IsActive != value)
                {
                    mbIsActive = value;
                    UpdateRevision();
                }
            }
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_WSRibbonTabSourceReference/Method[@name="Find"]/docs/*'/>
        public WSRibbonPanelSourceReference Find(String panelId)
        {
            if (String.IsNullOrEmpty(panelId))
            {
                return null;
            }
            foreach (WSRibbonPanelSourceReference panel in Panels)
            {
                // Panel IDs match case-insensitively here, unlike the ordinal comparison that
                // FindTabReference uses for tab IDs.
                if (String.Compare(panelId, panel.PanelId, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return panel;
                }
            }
            return null;
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_WSRibbonTabSourceReference/Method[@name="PostProcess"]/docs/*'/>
        internal override void PostProcess(ElementBase parent)
        {
            // First take care of the base class maintenance
            base.PostProcess(parent);

            // The owner is set before the panels are processed so that each panel's parent chain
            // is complete when it is visited.
            mPanels.Owner = this;
            foreach (WSRibbonPanelSourceReference panel in Panels)
            {
                panel.PostProcess(this);
            }
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_WSRibbonTabSourceReference/Method[@name="GetUIDPrefix"]/docs/*'/>
        internal override String GetUIDPrefix()
        {
            return "WSR" + UserPrefix();
        }

        /// <exclude/>
        public void SetParent(WSRibbonRoot parent)
        {
            // Attaching is done by PostProcess, which also reattaches every panel of this tab.
            this.PostProcess(parent);
        }

        /// <exclude />
        public RibbonTabSource TabSource
        {
            get
            {
                return mTabSource;
            }
            set
            {
                mTabSource = value;
            }
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_RibbonTab/Method[@name="FillPropertyBag"]/docs/*'/>
        public override void FillPropertyBag(IPropertyBag bag)
        {
            bag.AddProperty(this, "Show", LocalAPIResources.GetString("PROP_Name_Show"), typeof(Boolean),
                          Util.PROP_CAT_Appearance, LocalAPIResources.GetString("PROP_Description_RibbonPanel_Show"), Show, "", PropertyConverters.LocalizedBooleanConverter);

            // Add the ToolPaletteGroupName here...
            string str = LocalAPIResources.GetString("NAME_RibbonTab");
            string strToolPaletteGroupNameProperty = String.Format(LocalAPIResources.GetString("PROP_Description_RibbonTabSource_ToolPaletteGroupName"), str);
            bag.AddProperty(this, "ToolPaletteGroupName", LocalAPIResources.GetString("PROP_Name_TOOLPALETTEGROUP"), typeof(String),
                          Util.PROP_CAT_Advanced, strToolPaletteGroupNameProperty, ToolPaletteGroupName, "Autodesk.AutoCAD.Customization.DefaultGroupEditor", PropertyConverters.DefaultGroupConverter);
        }
    }
}
