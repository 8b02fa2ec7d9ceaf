/*
 * Acts as the ribbon node of a menu group, holding tab sources, panel sources and tab selectors in
 * collections created on first access. Lookups scan these collections linearly: panels and tabs by
 * exact element ID or by case-insensitive alias, and buttons by text or macro ID. Removing a panel
 * also strips references to it from tabs and from the ribbon tab references of each workspace. Any
 * change is reported to the parent menu group as a ribbon root modification.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Collections.ObjectModel;using System.ComponentModel;using System.Drawing;using System.Drawing.Design;using System.IO;using System.Text;using System.Text.RegularExpressions;using System.Threading;using System.Xml;using System.Xml.Serialization;using CompiledException = Autodesk.AutoCAD.Customization.ExceptionHelper.CompiledException;
namespace Autodesk.AutoCAD.Customization{
 public class RibbonRoot : CustomizationElement
 {
  #region Constructors
  internal RibbonRoot(MenuGroup menuGroup)
      : base(menuGroup)
  {
  }
  #endregion
  #region Data
  RibbonTabSourceCollection mRibbonTabs;
  RibbonPanelSourceCollection mRibbonPanels;
  RibbonTabSelectorCollection mRibbonTabSelectors;
  #endregion
  #region Properties
  internal MenuGroup MenuGroup
  {
   get{ return (this.Parent as MenuGroup); }
  }
  public RibbonTabSourceCollection RibbonTabSources
  {
   get
   {
    if (mRibbonTabs == null)
    {
     mRibbonTabs = new RibbonTabSourceCollection(this);
    }
    return (mRibbonTabs);
   }
  }
  public RibbonPanelSourceCollection RibbonPanelSources
  {
   get
   {
    if (mRibbonPanels == null)
    {
     mRibbonPanels = new RibbonPanelSourceCollection(this);
    }
    return (mRibbonPanels);
   }
  }
  public RibbonTabSelectorCollection RibbonTabSelectors
  {
   get
   {
    if (mRibbonTabSelectors == null)
    {
     mRibbonTabSelectors = new RibbonTabSelectorCollection(this);
    }
    return (mRibbonTabSelectors);
   }
  }
  #endregion
  #region Methods
  public RibbonPanelSource FindPanel(string id)
  {
   if (string.IsNullOrEmpty(id))
   {
    return (null);
   }
   foreach (RibbonPanelSource panel in this.RibbonPanelSources)
   {
    if (string.CompareOrdinal(id, panel.ElementID) == 0)
    {
     return (panel);
    }
   }
   return (null);
  }
  /// <summary>
  /// Aliases match case-insensitively, and the first panel in collection order with a matching
  /// alias is returned.
  /// </summary>
  public RibbonPanelSource FindPanelWithAlias(string ribbonPanelAlias)
  {
   if (string.IsNullOrEmpty(ribbonPanelAlias))
    return null;
   foreach (RibbonPanelSource panel in this.RibbonPanelSources)
   {
    foreach (string alias in panel.Aliases)
    {
     if (Util.IsEqualNoCase(alias, ribbonPanelAlias))
      return (panel);
    }
   }
   return (null);
  }
  /// <summary>
  /// Only the direct items of each panel are checked, not nested containers. A RibbonButton matches
  /// on its Text and a RibbonCommandButton on its MacroID, both compared ordinally.
  /// </summary>
  public RibbonItem FindButton(string id)
  {
   if (string.IsNullOrEmpty(id))
    return null;
   foreach (RibbonPanelSource panel in this.RibbonPanelSources)
   {
    foreach (RibbonItem item in panel.Items)
    {
     if (item is RibbonButton && string.CompareOrdinal(id, (item as RibbonButton).Text) == 0)
      return (item);
     if (item is RibbonCommandButton && string.CompareOrdinal(id, (item as RibbonCommandButton).MacroID) == 0)
      return (item);
    }
   }
   return (null);
  }
  public RibbonTabSource FindTab(string id)
  {
   if (string.IsNullOrEmpty(id))
   {
    return (null);
   }
   foreach (RibbonTabSource tab in this.RibbonTabSources)
   {
    if (string.CompareOrdinal(id, tab.ElementID) == 0)
    {
     return (tab);
    }
   }
   return (null);
  }
  /// <summary>
  /// Find a ribbon tab source in the "current" rib (AcCuiData) from its alias.
  /// </summary>
  public RibbonTabSource FindTabWithAlias(string ribbonTabAlias)
  {
    if (string.IsNullOrEmpty(ribbonTabAlias))
      return null;
    // A qualified alias must start with this section's menu group name, which is stripped along
    // with one separator character. For group MyGroup, MyGroup.Home is matched as Home, while an
    // alias with a different prefix returns null.
    if (ribbonTabAlias.Contains("."))
    {
      if (! ribbonTabAlias.StartsWith(this.CustomizationSection.MenuGroupName, StringComparison.InvariantCultureIgnoreCase))
        return null;
      ribbonTabAlias = ribbonTabAlias.Substring(this.CustomizationSection.MenuGroupName.Length + 1);
    }
   foreach (RibbonTabSource tab in this.RibbonTabSources)
   {
    foreach (string alias in tab.Aliases)
    {
     if (Util.IsEqualNoCase(alias, ribbonTabAlias))
      return (tab);
    }
   }
   return (null);
  }
  public void RemovePanel(RibbonPanelSource panelSource)
  {
   if (panelSource == null)
   {
    return;
   }
   // After the panel is removed, each tab that refers to it by ElementID loses that reference.
   // Every workspace also drops the matching panel reference under its reference to that tab.
   RibbonPanelSources.Remove(panelSource);
   foreach(RibbonTabSource tabSource in this.CustomizationSection.MenuGroup.RibbonRoot.RibbonTabSources)
   {
    RibbonPanelSourceReference item = tabSource.Find(panelSource.ElementID);
    if (item != null)
    {
     tabSource.Items.Remove(item);
     foreach (Workspace workspace in this.MenuGroup.CustomizationSection.Workspaces)
     {
      WSRibbonTabSourceReference tabRef = workspace.WorkspaceRibbonRoot.FindTabReference(tabSource.MenuGroup.Name, tabSource.ElementID);
      if (tabRef != null)
      {
       WSRibbonPanelSourceReference panelRef = tabRef.Find(panelSource.ElementID);
       if (panelRef != null)
       {
        tabRef.Panels.Remove(panelRef);
       }
      }
     }
    }
   }
  }
  /// <summary>
  /// Searches only the first file whose menu group name matches ordinally; that file's FindPanel
  /// result, even null, is returned without checking later files.
  /// </summary>
  public static RibbonPanelSource FindPanelSource(Collection<CustomizationSection> cuiFiles, string sMenuGroupName, string sId)
  {
   if (string.IsNullOrEmpty(sMenuGroupName))
    return null;
   foreach (CustomizationSection file in cuiFiles)
   {
    if (string.CompareOrdinal(file.MenuGroupName, sMenuGroupName) == 0)
     return file.MenuGroup.RibbonRoot.FindPanel(sId);
   }
   return null;
  }
  public override void SetIsModified()
  {
   if (this.Parent != null && this.Parent is MenuGroup)
   {
    (this.Parent as MenuGroup).SetModifiedItems(MenuGroup.ItemsCollection.RibbonRoot);
   }
  }
  #endregion
  #region Overrides
  /// <summary>
  /// Reads the fields rather than the properties, so collections that were never accessed stay null
  /// and are not created just to be processed.
  /// </summary>
  internal override void PostProcess(ElementBase parent)
  {
   base.PostProcess (parent);
   if (this.mRibbonTabs != null)
   {
    this.mRibbonTabs.PostProcessCollection(this);
   }
   if (this.mRibbonPanels != null)
   {
    this.mRibbonPanels.PostProcessCollection(this);
   }
   if (this.mRibbonTabSelectors != null)
   {
    this.mRibbonTabSelectors.PostProcessCollection(this);
   }
  }
  #endregion
 }
}
