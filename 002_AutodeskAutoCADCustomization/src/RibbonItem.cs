/*
 * Serves as the shared base for ribbon elements, keeping an identifier, display text and an
 * editor-hidden flag, and recording a revision whenever one of them actually changes. Cloning
 * builds a new instance of the runtime type through its non-public constructor and fills it
 * through the virtual CopyFrom chain, which subclasses extend. Replace instead copies properties
 * onto an existing item and may adopt the source's element ID. Modification is pushed up through
 * parents until a parentless item reports the ribbon root as changed on its menu group.
 */
using System;using System.Collections.Generic;using System.Collections.ObjectModel;using System.ComponentModel;using System.Drawing;using System.Drawing.Design;using System.IO;using System.Text;using System.Xml;using System.Xml.Serialization;
namespace Autodesk.AutoCAD.Customization{
 public abstract class RibbonItem : CustomizationElement
 {
  #region Constructors
  internal RibbonItem()
      : base(null)
  {
  }
  public RibbonItem(CustomizationElement parent)
      : base(parent)
  {
  }
  #endregion
  #region Data
  string msId;
  string msText = "";
  bool mbHiddenInEditor;
  #endregion
  #region Properties
  internal MenuGroup MenuGroup
  {
   get
   {
    if (Parent == null || this.CustomizationSection == null)
    {
     return null;
    }
    return (this.CustomizationSection.MenuGroup);
   }
  }
  public string Id
  {
   get
   {
    return (this.msId);
   }
   set
   {
    if (this.Id != value)
    {
     this.msId = value;
     UpdateRevision();
    }
   }
  }
  public virtual string Text
  {
   get
   {
    return this.msText;
   }
   set
   {
    if (this.msText != value)
    {
     this.SetTextNoUpdate (value);
     UpdateRevision();
    }
   }
  }
  /// <summary>
  /// Stores text without calling UpdateRevision; the typed pairs backslash-r and backslash-n are
  /// both stored as a single carriage return character.
  /// </summary>
  protected void SetTextNoUpdate (string value)
  {
   if (this.msText != value)
   {
    string editValue = value;
    if (!string.IsNullOrEmpty(editValue))
    {
     editValue = editValue.Replace("\\r", "\r");
     editValue = editValue.Replace("\\n", "\r");
    }
    this.msText = editValue;
   }
  }
  public bool IsHiddenInEditor
  {
   get{ return (this.mbHiddenInEditor); }
   set{ if (IsHiddenInEditor != value) { this.mbHiddenInEditor = value; UpdateRevision(); }}
  }
  #endregion
  #region Methods
  internal virtual RibbonItem MigrateClone(CustomizationElement parent, bool bCloneElementID)
  {
   // The parent is reassigned only when the requested parent differs from this item's parent, and
   // the ElementID is carried over only when bCloneElementID is true.
   RibbonItem clone = Clone();
   if (clone != null)
   {
    if (parent != Parent)
    {
     clone.Parent = parent;
    }
    if (bCloneElementID)
    {
     clone.ElementID = this.ElementID;
    }
   }
   return (clone);
  }
  public virtual bool IsAllowedChildType(RibbonItem itemCandidate)
  {
   return (true);
  }
  public RibbonItem Clone()
  {
   // The true argument lets Activator use a non-public parameterless constructor, such as the
   // internal ones the ribbon classes declare.
   RibbonItem clone = (RibbonItem)Activator.CreateInstance(this.GetType(), true);
   if (Parent != null)
   {
    clone.Parent = this;
   }
   clone.CopyFrom(this);
   return (clone);
  }
  void CopyProperties(RibbonItem item)
  {
   this.Id = item.Id;
   this.msText = item.Text; // Text except \r !!!!
   this.IsHiddenInEditor = item.IsHiddenInEditor;
  }
  public virtual void CopyFrom(RibbonItem item)
  {
   CopyProperties(item);
  }
  public override void Replace(CustomizationElement element)
  {
   base.Replace (element);
   RibbonItem item = element as RibbonItem;
   if (item == null)
   {
    throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
   }
   // The source's element ID is adopted only when this item is not set to preserve its own and the
   // two IDs differ ignoring case.
   if (!this.PreserveTargetElementID &&
       !Util.IsEqualNoCase(this.ElementID, item.ElementID))
    this.ElementID = item.ElementID;
   CopyProperties(item);
  }
  public virtual MenuMacro GetMenuMacro()
  {
   return (null);
  }
  #endregion
  #region Overrides
  public override void SetIsModified()
  {
   if (Parent != null)
   {
    Parent.SetIsModified();
   }
   else
   {
    if (this.MenuGroup != null)
     this.MenuGroup.SetModifiedItems(MenuGroup.ItemsCollection.RibbonRoot);
   }
  }
  internal virtual void GetMenuMacros(Collection<MenuMacro> menuMacros)
  {
  }
  internal override string GetUIDPrefix()
  {
   return "RBN" + UserPrefix();
  }

  public override void FillPropertyBag(IPropertyBag bag)
  {
   base.FillPropertyBag(bag); // This will add Extension property
   addInternalUseProperties(bag);
  }

  internal override void PostProcess(ElementBase parent)
  {
   base.PostProcess (parent);
  }
  internal void IssueUID()
  {
   CustomizationSection section = this.CustomizationSection;
   if (section == null)
   {
    return;
   }
   string prefix = "ID_RBN";
   this.ElementID = section.UIDTable.IssueUID(prefix, "ID_RBN", this);
  }
  /// <summary>
  /// Returns a copy, made in this item's section, of the named macro looked up in the source item's
  /// section. Returns null for an empty id, a source that shares this item's parent, a detached
  /// source or an unknown macro.
  /// </summary>
  protected MenuMacro CloneMenuMacro(string macroId, RibbonItem item)
  {
   if (string.IsNullOrEmpty(macroId))
   {
    return (null);
   }
   if (this.Parent == item.Parent)
    return null;
   if (item.CustomizationSection == null)
   {
    return null;
   }
   MenuMacro macro = item.CustomizationSection.getMenuMacro(macroId);
   if (macro == null)
   {
    return (null);
   }
   return (this.CustomizationSection.CloneMenuMacro(macro, true));
  }
  #endregion
 }
}
