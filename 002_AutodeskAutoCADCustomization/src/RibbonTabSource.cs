/*
 * Models a ribbon tab: a named, aliased list of references to panel sources, with key tip, default
 * display, workspace behavior and contextual display settings. Setters record a revision only on
 * real changes, and FillPropertyBag exposes the editable settings with localized text. CopyFrom
 * duplicates the panel references; when copying between customization sections, it also clones any
 * referenced panel the destination lacks, so each reference still resolves there. Replace copies
 * only tab-level settings and empties the references, and PostProcess hands this tab to its
 * references.
 */
using System;using System.Collections.Generic;using System.ComponentModel;using System.Drawing;using System.Drawing.Design;using System.Text;using System.Xml.Serialization;
namespace Autodesk.AutoCAD.Customization{
 public class RibbonTabSource : RibbonItem, ICustomizationContainer
 {
  #region Constructors
  internal RibbonTabSource()
      : base(null)
  {
   this.mItems = new RibbonPanelSourceReferenceCollection();
  }
  public RibbonTabSource(RibbonRoot ribbonRoot)
      : base(ribbonRoot)
  {
   this.mItems = new RibbonPanelSourceReferenceCollection(this);
  }
  #endregion
  #region Methods
  /// <summary>
  /// Returns the first reference whose PanelId equals id ordinally; RibbonRoot.RemovePanel uses it
  /// to find the reference to remove.
  /// </summary>
  public RibbonPanelSourceReference Find(string id)
  {
   if (string.IsNullOrEmpty(id))
   {
    return (null);
   }
   foreach (RibbonPanelSourceReference item in this.Items)
   {
    if (string.CompareOrdinal(item.PanelId, id) == 0)
    {
     return (item);
    }
   }
   return (null);
  }
  #endregion
  #region Data
  XlateString msName;
  AliasCollection mAlias;
  RibbonPanelSourceReferenceCollection mItems;
  string msKeyTip;
  /// <summary>
  /// A new tab starts as AddToWorkspace and MergeOrAddTab, and DisplayType starts at its enum's
  /// default value.
  /// </summary>
  DefaultDisplay mDefaultDisplay = DefaultDisplay.AddToWorkspace;
  TabWorkspaceBehavior mWorkspaceBehavior = TabWorkspaceBehavior.MergeOrAddTab;
  ContextualTabDisplayType mDisplayType;
  #endregion
  #region Properties
  internal XlateString SerializedName
  {
   get{ return (this.msName); }
   set{ this.msName = value; }
  }
  [XmlIgnore]
  public string Name
  {
   get{ return (XlateString.ToString(msName)); }
   set
   {
    if (Name != value) { msName = XlateString.Assign(this, msName, value); UpdateRevision(); }
   }
  }
  public AliasCollection Aliases
  {
   get
   {
    if(mAlias == null)
    {
     this.mAlias = new AliasCollection(this);
    }
    return (this.mAlias);
   }
  }
  public RibbonPanelSourceReferenceCollection Items
  {
   get{ return (this.mItems); }
  }
  public CustomizationCollection ContainerCollection
  {
   get{ return (this.Items); }
  }
  public string KeyTip
  {
   get{ return (msKeyTip); }
   // Values longer than three characters are ignored without error, and null clears the key tip.
   set{ if (KeyTip != value) { if (value != null && value.Length > 3) return; msKeyTip = value; UpdateRevision(); }}
  }
  [XmlAttribute]
  public DefaultDisplay DefaultDisplay
  {
   get{ return (mDefaultDisplay); }
   set{ if (mDefaultDisplay != value) { mDefaultDisplay = value; UpdateRevision(); }}
  }
  [XmlAttribute]
  public TabWorkspaceBehavior WorkspaceBehavior
  {
   get{ return (mWorkspaceBehavior); }
   set{ if (mWorkspaceBehavior != value) { mWorkspaceBehavior = value; UpdateRevision(); }}
  }
  public ContextualTabDisplayType DisplayType
  {
   get { return mDisplayType; }
   set { if (DisplayType != value) { mDisplayType = value; UpdateRevision(); }}
  }
  #endregion
  #region Overrides
  public override void FillPropertyBag(IPropertyBag bag)
  {
   base.FillPropertyBag(bag); // This will add Extension property

   string name = LocalAPIResources.GetString("PROP_Description_RibbonTab_Name");
   name = LocalAPIResources.GetString("PROP_Description_RibbonTab_Title");
   bag.AddProperty(this, "Text",
                   LocalAPIResources.GetString("PROP_Name_DisplayText"),
                   typeof(string),
                   Util.PROP_CAT_General,
                   name,
                   Text);

   string typeName = LocalAPIResources.GetString("NAME_RibbonTab");
   bag.AddProperty(this, "DefaultDisplay",
                   LocalAPIResources.GetString("PROP_Name_DefaultDisplay"),
                   typeof(DefaultDisplay),
                   Util.PROP_CAT_PartialFileBehavior,
                   LocalAPIResources.GetString("PROP_Description_Tab_DefaultDisplay"),
                   DefaultDisplay, "", PropertyConverters.EnumDescConverter);

   bag.AddProperty(this, "WorkspaceBehavior",
                   LocalAPIResources.GetString("PROP_Name_WorkspaceBehavior"),
                   typeof(TabWorkspaceBehavior),
                   Util.PROP_CAT_PartialFileBehavior,
                   LocalAPIResources.GetString("PROP_Description_Tab_WorkspaceBehavior"),
                   WorkspaceBehavior, "", PropertyConverters.EnumDescConverter);

   bag.AddProperty(this, "KeyTip",
                   LocalAPIResources.GetString("PROP_Name_KeyTip"),
                   typeof(string),
                   Util.PROP_CAT_Access,
                   LocalAPIResources.GetString("PROP_Description_KeyTip"),
                   KeyTip);

   name = string.Format(LocalAPIResources.GetString("PROP_Description_Aliases"), typeName);
   // Shown as one string for a read-only section and as an editable string array otherwise.
   bag.AddProperty(this, "Aliases",
                   LocalAPIResources.GetString("PROP_Name_Aliases"),
                       this.CustomizationSection.ReadOnly ? typeof(string) : typeof(string[]),
                   Util.PROP_CAT_Advanced,
                   name,
                   this.Aliases,
                   "Autodesk.AutoCAD.Customization.AliasEditor"
                   ,PropertyConverters.StringCollectionConverter
                   );
 
   name = string.Format(LocalAPIResources.GetString("PROP_Description_UID"), typeName);
   bag.AddProperty(this, "ElementID",
                   LocalAPIResources.GetString("PROP_Name_UID"),
                   typeof(string),
                   Util.PROP_CAT_Advanced,
                   name,
                   this.ElementID,
                   true);
   // DisplayType uses its own converter, unlike the other two enum properties, which use the
   // description converter.
   bag.AddProperty(this, "DisplayType",
                   LocalAPIResources.GetString("PROP_Name_DisplayType"),
                   typeof(ContextualTabDisplayType),
                   Util.PROP_CAT_General,
                   LocalAPIResources.GetString("PROP_Description_DisplayType"),
                   DisplayType, "", PropertyConverters.ContextualTabDisplayTypeConverter);
  }
  private void CopyProperties(RibbonItem source)
  {
   RibbonTabSource tab = source as RibbonTabSource;
   if (tab == null)
   {
    return;
   }
   // Each setter updates the revision only if the value differs. An empty source name leaves this
   // tab's name as is, and aliases are replaced rather than merged.
   this.KeyTip = tab.KeyTip;
   this.DefaultDisplay = tab.DefaultDisplay;
   this.WorkspaceBehavior = tab.WorkspaceBehavior;
   this.DisplayType = tab.DisplayType;
   
   if (!string.IsNullOrEmpty(tab.Name))
   { 
    this.Name = tab.Name.ToString();
   }
   this.Aliases.Clear();
   if (tab.Aliases != null)
   {
    foreach (string item in tab.Aliases)
    {
     this.Aliases.Add(item);
    }
   }
  }
  public override void CopyFrom(RibbonItem source)
  {
   base.CopyFrom(source);
   RibbonTabSource tab = source as RibbonTabSource;
   if (tab == null)
   {
    return;
   }
   this.CopyProperties(source);
   foreach (RibbonPanelSourceReference item in tab.Items)
   {
    // A new reference is made for each source reference and is attached to this tab only when this
    // tab has a parent.
    RibbonPanelSourceReference panelRef = new RibbonPanelSourceReference();
    if (this.Parent != null)
    {
     panelRef.Parent = this;
    }
    panelRef.CopyFrom(item);
    this.Items.Add(panelRef);
    // The panel check runs only when both tabs belong to a section with a menu group, so detached
    // copies just copy references.
    if (this.CustomizationSection != null &&
        this.CustomizationSection.MenuGroup != null &&
        tab.CustomizationSection != null &&
        tab.CustomizationSection.MenuGroup != null)
    {
     // If the destination root already has a panel with this ID, that panel is reused. Otherwise
     // the panel is taken from the source tab's root, deep-copied into the destination root and
     // given the same ID. So a tab copied into another file that refers to panel P1 brings P1 with
     // it.
     RibbonPanelSource panel = this.CustomizationSection.MenuGroup.RibbonRoot.FindPanel(item.PanelId);
     if (panel == null)
     {
      panel = tab.CustomizationSection.MenuGroup.RibbonRoot.FindPanel(item.PanelId);
      if (panel != null)
      {
       RibbonPanelSource cloned = new RibbonPanelSource(this.CustomizationSection.MenuGroup.RibbonRoot);
       cloned.CopyFrom(panel);
       cloned.ElementID = item.PanelId;
       panelRef.PanelId = cloned.ElementID;
       this.CustomizationSection.MenuGroup.RibbonRoot.RibbonPanelSources.Add(cloned);
      }
     }
    }
   }
  }
  public override void Replace(CustomizationElement element)
  {
   base.Replace (element);
   RibbonTabSource tab = element as RibbonTabSource;
   if (tab == null)
   {
    throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
   }
   this.CopyProperties(tab);
   // Panel references are dropped and are not refilled from the source.
   this.Items.Clear();
  }
  internal override void PostProcess(ElementBase parent)
  {
   base.PostProcess (parent);
   Items.PostProcessCollection(this);
  }
  #endregion
 }
}
