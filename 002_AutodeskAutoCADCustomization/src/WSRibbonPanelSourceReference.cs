/*
 * Holds one workspace's per-panel settings inside a ribbon tab reference: which panel source it
 * points to, whether it shows, whether it is docked or floating, and where and how a floating
 * panel sits. Every setter except PanelId bumps the revision only when the value actually changes.
 * Setting Orientation also rewrites FloatingGroup and FloatingOrder, and for a newly floated,
 * attached panel it picks a fresh group number by scanning every workspace in this section and in
 * the enterprise file. FindPanelSource resolves the possibly unqualified PanelId against the
 * loaded files, while Clone, CopyFrom and Replace all copy state through CopyProperties.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// This class has all the information about the panels and their
    /// current state.
    /// </summary>
    public class WSRibbonPanelSourceReference : CustomizationElement
    {
        /// <summary>
        /// Default floating position; FillPropertyBag lists it only while the panel is floating.
        /// </summary>
        private int mX;
        private int mY;
        private String msPanelId;
        private Boolean mbIsVisibleInTab = true; // Default to true, since most of the ribbon tabs will be visible.
        private RibbonPanelOrient mOrientation = RibbonPanelOrient.Docked;
        /// <summary>
        /// Group 0 marks a docked panel, because the Orientation setter resets it to 0 on docking
        /// and GetNewFloatingGroup hands out numbers starting at 1.
        /// </summary>
        private int mnFloatingGroup;
        private int mnFloatingOrder;
        private Orientation mnFloatingOrientation = Autodesk.AutoCAD.Customization.Orientation.Vertical;
        /// <summary>
        /// Starts at 100, the first-to-resize end of the range described on PanelResizeOrder.
        /// </summary>
        private int mPanelResizeOrder = 100;

        /// <exclude />
        public WSRibbonPanelSourceReference() : base((ElementBase)null) { }

        /// <exclude />
        public WSRibbonPanelSourceReference(WSRibbonTabSourceReference parent) : base(parent) {}

        /// <exclude/>
        public RibbonPanelSource FindPanelSource(Collection<CustomizationSection> cuiFiles)
        {
            // SplitId cuts at the first dot, so "Grp.Panel1" gives group "Grp" and name "Panel1",
            // "A.B.C" gives "A" and "B.C", and an unqualified "Panel1" leaves the group null.
            String sMenuGroup;
            String sPanelName;
            RibbonUtil.SplitId(this.PanelId, out sMenuGroup, out sPanelName);
            // An unqualified id is taken to belong to the same menu group as the owning tab
            // reference; if the parent is not a tab reference, the group stays empty.
            if (String.IsNullOrEmpty(sMenuGroup))
            {
                if (this.Parent != null)
                {
                    // Define the menu group based on the current parent
                    WSRibbonTabSourceReference parent = this.Parent as WSRibbonTabSourceReference;
                    if (parent != null)
                    {
                        sMenuGroup = parent.MenuGroup;
                    }
                }
            }

            // The lookup itself is done by RibbonRoot.FindPanelSource, which receives the group
            // exactly as resolved above, possibly null.
            return RibbonRoot.FindPanelSource(cuiFiles, sMenuGroup, sPanelName);
        }

        /// <exclude />
        public static WSRibbonPanelSourceReference Create(RibbonPanelSourceReference panelSourceref)
        {
            // A null source yields null, and WSRibbonTabSourceReference.Create skips null results
            // when building its panel list.
            if (panelSourceref == null)
            {
                return null;
            }
            // Only PanelId is carried over; Show stays true, Orientation Docked and
            // PanelResizeOrder 100, and no parent is set here, so the caller must attach it.
            WSRibbonPanelSourceReference panel = new WSRibbonPanelSourceReference();
            panel.PanelId = panelSourceref.PanelId;
            return panel;
        }

        /// <summary>
        /// It represents the unique identifier of the panel.
        /// </summary>
        public String PanelId
        {
            get
            {
                return msPanelId;
            }
            set
            {
                // Unlike the other setters there is no equality check, so assigning the same id
                // still bumps the revision.
                this.msPanelId = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Show or Hide
        /// </summary>
        public Boolean Show
        {
            get
            {
                return mbIsVisibleInTab;
            }
            set
            {
                if (this.mbIsVisibleInTab != value)
                {
                    mbIsVisibleInTab = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets or sets the panel orientation mode (docked or floating).
        /// </summary>
        public RibbonPanelOrient Orientation
        {
            get
            {
                return mOrientation;
            }
            set
            {
                if (this.Orientation != value)
                {
                    mOrientation = value;
                    if (mOrientation == RibbonPanelOrient.Docked)
                    {
                        // Docking clears both floating values to 0 through their setters, which
                        // may bump the revision on their own.
                        this.FloatingGroup = 0;
                        this.FloatingOrder = 0;
                    }
                    else if (Parent != null && CustomizationSection != null && !CustomizationSection.IsParsing)
                    {
                        // Floating
                        this.FloatingGroup = GetNewFloatingGroup();
                        // A newly floated panel gets its own unused group with order 1. The branch
                        // is skipped while the section is parsing or the panel is detached, so
                        // group and order read from a file or copied afterwards are kept.
                        this.FloatingOrder = 1;
                    }
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// This field specifies the default X coordinate (in pixels)
        /// for the panel when it is set to be floating
        /// </summary>
        public Int32 XCoordinate
        {
            get
            {
                return mX;
            }
            set
            {
                if (this.XCoordinate != value)
                {
                    mX = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// This field specifies the default Y coordinate (in pixels)
        /// for the panel when it is set to be floating.
        /// </summary>
        public Int32 YCoordinate
        {
            get
            {
                return mY;
            }
            set
            {
                if (this.YCoordinate != value)
                {
                    mY = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets or sets the floating group of the panel.
        /// </summary>
        public int FloatingGroup
        {
            get
            {
                return mnFloatingGroup;
            }
            set
            {
                // Only equality is checked; any int is stored, and 0 is the value docked panels
                // carry.
                if (mnFloatingGroup != value)
                {
                    mnFloatingGroup = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets or sets the order within the floating group.
        /// Can be 0 (1st), 1 (2nd), 2 (3rd), and so on.
        /// </summary>
        public int FloatingOrder
        {
            get
            {
                return mnFloatingOrder;
            }
            set
            {
                if (mnFloatingOrder != value)
                {
                    mnFloatingOrder = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets or sets the orientation of a floating panel.
        /// </summary>
        public Orientation FloatingOrientation
        {
            get
            {
                return mnFloatingOrientation;
            }
            set
            {
                if (mnFloatingOrientation != value)
                {
                    mnFloatingOrientation = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Identifies the panel resize order. This value can be "100" (first panel to resize) 
        /// through "1" (last panel to resize).
        /// </summary>
        public int PanelResizeOrder
        {
            get
            {
                return mPanelResizeOrder;
            }
            set
            {
                if (mPanelResizeOrder != value)
                {
                    mPanelResizeOrder = value;
                    UpdateRevision();
                }
            }
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_PanelSourceReference/Method[@name="FillPropertyBag"]/docs/*'/>
        public override void FillPropertyBag(IPropertyBag bag)
        {
          //The panel Orientation property will always be shown.
          bag.AddProperty(this, "Show", LocalAPIResources.GetString("PROP_Name_Show"), typeof(Boolean), 
                          Util.PROP_CAT_Appearance, LocalAPIResources.GetString("PROP_Description_RibbonPanel_Show"),Show,"", PropertyConverters.LocalizedBooleanConverter);
          // Always listed, and its value decides which of the following properties appear.
          bag.AddProperty(this, "Orientation", LocalAPIResources.GetString("PROP_Name_Orientation"), typeof(RibbonPanelOrient), 
                          Util.PROP_CAT_Appearance, LocalAPIResources.GetString("PROP_Description_RibbonPanel_Orientation"), Orientation, "", PropertyConverters.RibbonPanelOrientConverter);

          // Position and floating orientation are offered only for floating panels, so the
          // property list changes whenever Orientation changes.
          if (Orientation == RibbonPanelOrient.Floating) 
          {
            bag.AddProperty(this, "XCoordinate", LocalAPIResources.GetString("PROP_Name_Default_X_Location"),   typeof(Int32),
              Util.PROP_CAT_Appearance, LocalAPIResources.GetString("PROP_Description_Default_X_Location_Ribbon"), XCoordinate, "", PropertyConverters.NumberErrorReflector);
            bag.AddProperty(this, "YCoordinate", LocalAPIResources.GetString("PROP_Name_Default_Y_Location"),   typeof(Int32),
              Util.PROP_CAT_Appearance, LocalAPIResources.GetString("PROP_Description_Default_Y_Location_Ribbon"), YCoordinate, "", PropertyConverters.NumberErrorReflector);
            bag.AddProperty(this, "FloatingOrientation", LocalAPIResources.GetString("PROP_Name_FloatingOrientation"), typeof(Orientation),
                          Util.PROP_CAT_Appearance, LocalAPIResources.GetString("PROP_Description_RibbonPanel_FloatingOrientation"), FloatingOrientation, "", PropertyConverters.EnumDescConverter);
          }
          // Resize order is listed for both docked and floating panels.
          bag.AddProperty(this, "PanelResizeOrder", LocalAPIResources.GetString("PROP_Name_PanelResizeOrder"), typeof(int),
                            Util.PROP_CAT_Appearance, LocalAPIResources.GetString("PROP_Description_RibbonPanel_PanelResizeOrder"), PanelResizeOrder, "", PropertyConverters.NumberErrorReflector);
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_PanelSourceReference/Method[@name="Clone"]/docs/*'/>
        public WSRibbonPanelSourceReference Clone()
        {
            // Creating the runtime type keeps subclasses intact, but each subclass needs a
            // parameterless constructor; the clone has no parent.
            WSRibbonPanelSourceReference clone =
                  (WSRibbonPanelSourceReference)Activator.CreateInstance(this.GetType());
            // CopyFrom is virtual, so a subclass override also runs on the clone.
            clone.CopyFrom(this);
            return clone;
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_PanelSourceReference/Method[@name="CopyProperties"]/docs/*'/>
        private void CopyProperties(WSRibbonPanelSourceReference item)
        {
            // Setting PanelId always bumps the revision, even when the ids are equal.
            this.PanelId = item.PanelId;
            this.Show = item.Show;
            // Orientation is copied before FloatingGroup and FloatingOrder so that whatever the
            // Orientation setter resets or assigns is then overwritten. For example, a source
            // floating in group 3 at order 2 leaves the target at 3 and 2, even if the setter had
            // chosen a fresh group.
            this.Orientation = item.Orientation;
            this.XCoordinate = item.XCoordinate;
            this.YCoordinate = item.YCoordinate;
            this.FloatingGroup = item.FloatingGroup;
            this.FloatingOrder = item.FloatingOrder;
            this.FloatingOrientation = item.FloatingOrientation;
            this.PanelResizeOrder = item.PanelResizeOrder;
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_PanelSourceReference/Method[@name="CopyFrom"]/docs/*'/>
        public virtual void CopyFrom(WSRibbonPanelSourceReference item)
        {
            CopyProperties(item);
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_PanelSourceReference/Method[@name="Replace"]/docs/*'/>
        public override void Replace(CustomizationElement element)
        {
            base.Replace(element); // To verify the type

            WSRibbonPanelSourceReference source = element as WSRibbonPanelSourceReference;
            // Reached when element is a CustomizationElement of another type.
            if (source == null)
            {
                throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
            // Only scalar settings are copied; parent and identity of this element are left as
            // they were.
            CopyProperties(source);
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_PanelSourceReference/Method[@name="GetUIDPrefix"]/docs/*'/>
        internal override String GetUIDPrefix()
        {
            // Tab references use the same "WSR" prefix, so both kinds of workspace references draw
            // their ids from one naming scheme.
            return "WSR" + UserPrefix();
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_PanelSourceReference/Method[@name="GetNewFloatingGroup"]/docs/*'/>
        private int GetNewFloatingGroup()
        {
            // Find a value that is not yet used by any floating panel
            Collection<Workspace> collection = new Collection<Workspace>();

            // Relies on CustomizationSection being non-null, which the Orientation setter checks
            // before calling this.
            foreach (Workspace wspce in CustomizationSection.Workspaces)
            {
                collection.Add(wspce);
            }
            

            IHostServices host = CustomizationSection.HostServices;
            if (host != null)
            {
                // Enterprise workspaces are included so that a new group number does not clash
                // with a group already used there.
                CustomizationSection secEnterprise = host.EnterpriseCUIFile();
                if (secEnterprise != null)
                {
                    foreach (Workspace wspce in secEnterprise.Workspaces)
                    {
                        collection.Add(wspce);
                    }
                }
            }
            // Linear search for the smallest positive group number that no panel in any gathered
            // workspace uses. With groups 1, 2 and 4 in use, n = 1 and 2 are found, and n = 3 is
            // returned. Each candidate rescans every panel.
            for (int n = 1; n < Int32.MaxValue; n++)
            {
                // Reset for each candidate so that a hit on an earlier number does not carry over.
                Boolean bFound =false;
                foreach (Workspace wspce in collection)
                {
                    // Get the workspace ribbon root
                    WSRibbonRoot root = wspce.WorkspaceRibbonRoot;
                    // Loop through each ribbon tab
                    foreach (WSRibbonTabSourceReference refTab in root.WorkspaceTabs)
                    {
                        // Loop through each refereced ribbon panel in the tab
                        foreach (WSRibbonPanelSourceReference refPanel in refTab.Panels)
                        {
                            // This panel's own current group counts as used if the panel is
                            // already inside one of the scanned workspaces.
                            if (refPanel.FloatingGroup == n)
                            {
                                bFound = true;
                                // The three breaks stop the scan at the first panel using n; the
                                // outer loop then moves on to n + 1.
                                break;
                            }
                        }
                        if (bFound)
                        {
                            break;
                        }
                    }
                    if (bFound)
                    {
                        break;
                    }
                }
               if (!bFound){
                    // No panel uses n, so it is free in this section and in the enterprise file.
                    return n;
               }
            }
            // There is probably no available value in the range of an Int32
            return 0;
        }
    }
}
