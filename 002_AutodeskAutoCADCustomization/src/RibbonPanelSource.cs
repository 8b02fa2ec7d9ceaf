/*
 * Models a ribbon panel: a named, aliased container of ribbon items, owned by a RibbonRoot, with a
 * dialog box launcher and a key tip. Setters call UpdateRevision only on real changes, and
 * FillPropertyBag exposes the properties to the editor with localized labels. Copying deep-clones
 * every child item through its own CopyFrom, whereas Replace copies only panel-level properties
 * and empties the items. After loading, PostProcess hands this panel down to its items and
 * launcher. FindItem and GetMenuMacros walk the child tree.
 */
using System;using System.Collections.Generic;using System.Collections.ObjectModel;using System.ComponentModel;using System.Drawing;using System.Drawing.Design;using System.Text;using System.Xml.Serialization;
namespace Autodesk.AutoCAD.Customization{
 public class RibbonPanelSource : RibbonItem, ICustomizationContainer
 {
  #region Constructors
  /// <summary>
  /// Parameterless form used when no root is known; its item collection and launcher are built
  /// without an owner.
  /// </summary>
  internal RibbonPanelSource()
      : base(null)
  {
   this.mItems = new RibbonItemCollection();
   this.mDialogBoxLauncher = new RibbonDialogBoxLauncher();
  }
  public RibbonPanelSource(RibbonRoot ribbonRoot)
      : base(ribbonRoot)
  {
   this.mItems = new RibbonItemCollection(this);
   this.mDialogBoxLauncher = new RibbonDialogBoxLauncher(this);
  }
  #endregion
  #region Data
  XlateString msName;
  AliasCollection mAlias;
  RibbonItemCollection mItems;
  RibbonDialogBoxLauncher mDialogBoxLauncher;
  string msKeyTip;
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
  public RibbonItemCollection Items
  {
   get{ return (this.mItems); }
  }
  public CustomizationCollection ContainerCollection
  {
   get{ return (this.Items); }
  }
  public RibbonDialogBoxLauncher DialogBoxLauncher
  {
   get{ return (this.mDialogBoxLauncher); }
  }
  public string KeyTip
  {
   get{ return (msKeyTip); }
   // Values longer than three characters are silently ignored, so setting ABCD leaves the old key
   // tip in place; null clears it.
   set{ if (KeyTip != value) { if (value != null && value.Length > 3) return; msKeyTip = value; UpdateRevision(); }}
  }
  #endregion
  #region Overrides
  public override void FillPropertyBag(IPropertyBag bag)
  {
   base.FillPropertyBag(bag); // This will add Extension property

   bag.AddProperty(this, "Name",
                   LocalAPIResources.GetString("PROP_Name_Name"),
                   typeof(string),
                   Util.PROP_CAT_General,
                   LocalAPIResources.GetString("PROP_Description_RibbonPanelSource_Name"),
                   Name);

   bag.AddProperty(this, "Text",
                   LocalAPIResources.GetString("PROP_Name_DisplayText"),
                   typeof(string),
                   Util.PROP_CAT_General,
                   LocalAPIResources.GetString("PROP_Description_DisplayText"),
                   Text);

   string name = LocalAPIResources.GetString("NAME_Ribbon");
   string description = string.Format(LocalAPIResources.GetString("PROP_Description_Aliases"), name);
   // Aliases appear as a single string when the section is read-only and as an editable string
   // array otherwise.
   bag.AddProperty(this, "Aliases",
                   LocalAPIResources.GetString("PROP_Name_Aliases"),
                       this.CustomizationSection.ReadOnly ? typeof(string) : typeof(string[]),
                   Util.PROP_CAT_Advanced,
                   description,
                   this.Aliases,
                   "Autodesk.AutoCAD.Customization.AliasEditor"
                   ,PropertyConverters.StringCollectionConverter
                   );

   bag.AddProperty(this, "KeyTip",
                   LocalAPIResources.GetString("PROP_Name_KeyTip"),
                   typeof(string),
                   Util.PROP_CAT_Access,
                   LocalAPIResources.GetString("PROP_Description_KeyTip"),
                   KeyTip);

   description = string.Format(LocalAPIResources.GetString("PROP_Description_UID"), name);
   bag.AddProperty(this, "ElementID",
                   LocalAPIResources.GetString("PROP_Name_UID"),
                   typeof(string),
                   Util.PROP_CAT_Advanced,
                   description,
                   this.ElementID,
                   true);
  }
  private void CopyProperties(RibbonItem source)
  {
   RibbonPanelSource panel = source as RibbonPanelSource;
   if (panel == null)
   {
    return;
   }
   // Aliases are cleared before copying so the result matches the source list instead of merging
   // with it; an empty source name leaves this panel's name untouched.
   this.Aliases.Clear();
   if (!string.IsNullOrEmpty(panel.Name))
   {
    this.Name = panel.Name.ToString();
   }
   if (panel.Aliases != null)
   {
    foreach (string item in panel.Aliases)
    {
     this.Aliases.Add(item);
    }
   }
   this.DialogBoxLauncher.CopyFrom(panel.DialogBoxLauncher);
   this.KeyTip = panel.KeyTip;
  }
  public override void CopyFrom(RibbonItem source)
  {
   base.CopyFrom(source);
   RibbonPanelSource panel = source as RibbonPanelSource;
   if (panel == null)
   {
    return;
   }
   this.CopyProperties(source);
   // Each child is recreated as its own runtime type and filled by its CopyFrom, which recurses
   // into nested containers. The clone is attached to this panel only when this panel has a
   // parent.
   foreach (RibbonItem item in panel.Items)
   {
    RibbonItem clone = (RibbonItem)Activator.CreateInstance(item.GetType(), true);
    if (this.Parent != null)
    {
     clone.Parent = this;
    }
    clone.CopyFrom(item);
    this.Items.Add(clone);
   }
  }
  public override void Replace(CustomizationElement element)
  {
   base.Replace (element);
   RibbonPanelSource panel = element as RibbonPanelSource;
   if (panel == null)
   {
    throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
   }
   this.CopyProperties(panel);
   // Panel properties are copied, but children are only removed, not taken from the source.
   this.Items.Clear();
  }
  internal override void PostProcess(ElementBase parent)
  {
   base.PostProcess (parent);
   // Passes this panel as parent to every child and then to the dialog box launcher.
   Items.PostProcessCollection(this);
   this.DialogBoxLauncher.PostProcess(this);
  }
  internal override void GetMenuMacros(Collection<MenuMacro> menuMacros)
  {
   if (menuMacros == null)
   {
    return;
   }
   foreach (RibbonItem item in Items)
   {
    item.GetMenuMacros(menuMacros);
   }
  }
  #endregion
  #region Methods
  public RibbonItem FindItem(string id)
  {
   return (FindItem(id, this));
  }
  /// <summary>
  /// Performs a depth-first search by ElementID with ordinal comparison, testing the item itself
  /// before its children; an item with an empty ElementID never matches. Only containers whose
  /// collection is a RibbonItemsCollectionBase of RibbonItem are descended, and the first match in
  /// item order wins.
  /// </summary>
  RibbonItem FindItem(string id, RibbonItem item)
  {
   if (item == null)
   {
    return (null);
   }
   if (!string.IsNullOrEmpty(item.ElementID) &&
       string.Compare(id, item.ElementID, StringComparison.Ordinal) == 0)
   {
    return (item);
   }
   ICustomizationContainer container = item as ICustomizationContainer;
   if (container != null)
   {
    RibbonItemsCollectionBase<RibbonItem> items = container.ContainerCollection as RibbonItemsCollectionBase<RibbonItem>;
    if (items != null)
    {
     foreach (object o in items)
     {
      RibbonItem child = o as RibbonItem;
      if (child != null)
      {
       RibbonItem matchChild = FindItem(id, child);
       if (matchChild != null)
       {
        return (matchChild);
       }
      }
     }
    }
   }
   return (null);
  }
  public Collection<MenuMacro> GetMenuMacros()
  {
   // Each child adds its own macros to the shared collection; the base RibbonItem implementation
   // adds none.
   Collection<MenuMacro> menuMacros = new Collection<MenuMacro>();
   GetMenuMacros(menuMacros);
   return (menuMacros);
  }
  #endregion
 }
}
