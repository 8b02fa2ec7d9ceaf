/*
 * Represents a rule-driven tab selector whose tab IDs are stored as one semicolon-separated
 * string. Tabs splits that string and drops empty entries. Contains, Append, Remove and Insert
 * read the list through Tabs, then write a rebuilt string back through the internal setter, which
 * records a revision only when the text changes.
 */
using System;
using System.Text;

namespace Autodesk.AutoCAD.Customization{
 public class RibbonTabSelector : RibbonItem
 {
  #region Constructors
  internal RibbonTabSelector()
      : base(null)
  {
  }
  internal RibbonTabSelector(RibbonRoot ribbonRoot)
      : base(ribbonRoot)
  {
  }
  #endregion
  #region Data
  string msRule;
  string msTabs = "";
  #endregion
  #region Properties
  /// <summary>
  /// Rule text is stored as given, with no validation.
  /// </summary>
  public string Rule
  {
   get{ return (msRule); }
   set{ if (Rule != value) { msRule = value; UpdateRevision(); }}
  }
  internal string RibbonSelectorTabs
  {
   get{ return (msTabs); }
   set{ if (RibbonSelectorTabs != value) { msTabs = value; UpdateRevision(); }}
  }
  public string[] Tabs
  {
   get
   {
    char[] chars = { ';' };
    return (RibbonSelectorTabs.Split(chars, StringSplitOptions.RemoveEmptyEntries));
   }
  }
  #endregion
  #region Methods
  void CopyProperties(RibbonItem source)
  {
   RibbonTabSelector selector = source as RibbonTabSelector;
   if (selector == null)
   {
    return;
   }
   this.Rule = selector.Rule;
   this.RibbonSelectorTabs = selector.RibbonSelectorTabs;
  }
  public override void CopyFrom(RibbonItem source)
  {
   base.CopyFrom (source);
   this.CopyProperties(source);
  }
  public override void Replace(CustomizationElement element)
  {
   base.Replace (element);
   RibbonTabSelector selector = element as RibbonTabSelector;
   if (selector == null)
   {
    throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
   }
   CopyProperties(selector);
  }
  /// <summary>
  /// Comparison is ordinal, so IDs that differ only in case are treated as distinct.
  /// </summary>
  public bool Contains(string sId)
  {
   if (string.IsNullOrEmpty(sId))
   {
    return (false);
   }
   string[] tabs = this.Tabs;
   foreach (string item in tabs)
   {
    if (string.CompareOrdinal(sId, item) == 0)
    {
     return (true);
    }
   }
   return (false);
  }
  /// <summary>
  /// Rejects empty or already present IDs. For example, appending C to A;B gives A;B;C, and
  /// appending C to an empty list gives just C.
  /// </summary>
  public bool Append(string sId)
  {
   if (string.IsNullOrEmpty(sId))
   {
    return (false);
   }
   if (this.Contains(sId))
   {
    return (false);
   }
   if (string.IsNullOrEmpty(this.RibbonSelectorTabs))
   {
    this.RibbonSelectorTabs = sId;
   }
   else
   {
    this.RibbonSelectorTabs = string.Format("{0};{1}", this.RibbonSelectorTabs, sId);
   }
   return (true);
  }
  /// <summary>
  /// Returns true for any non-empty ID, even one not in the list. Kept entries are rejoined and a
  /// trailing separator is trimmed, so removing C from A;B;C yields A;B.
  /// </summary>
  public bool Remove(string sId)
  {
   if (string.IsNullOrEmpty(sId))
   {
    return (false);
   }
   string[] tabs = this.Tabs;
   if (tabs == null)
   {
    return (false);
   }
   StringBuilder sb = new StringBuilder();
   for (int index = 0; index < tabs.Length; index++)
   {
    if (string.CompareOrdinal(sId, tabs [index]) == 0)
    {
     continue;
    }
    if (string.IsNullOrEmpty(tabs [index]))
    {
     continue;
    }
    sb.Append(tabs [index]);
    if (index != tabs.Length - 1)
    {
     sb.Append(';');
    }
   }
   string tab = sb.ToString();
   this.RibbonSelectorTabs = tab.TrimEnd(';');
   return (true);
  }
  /// <summary>
  /// Succeeds only when sId is absent and sInsertBefore is present. The new ID goes directly before
  /// the first match, so inserting X before B on A;B gives A;X;B.
  /// </summary>
  public bool Insert(string sId, string sInsertBefore)
  {
   if (string.IsNullOrEmpty(sId) || string.IsNullOrEmpty(sInsertBefore))
   {
    return (false);
   }
   if (this.Contains(sId))
   {
    return (false);
   }
   if (this.Contains(sInsertBefore) == false)
   {
    return (false);
   }
   System.Collections.ArrayList tempList = new System.Collections.ArrayList(this.Tabs);
   if (tempList == null)
   {
    return (false);
   }
   int index = -1;
   for (int i = 0; i < tempList.Count; i++)
   {
    if (string.CompareOrdinal(sInsertBefore, (tempList [i]) as string) == 0)
    {
     index = i;
     break;
    }
   }
   if (index >= 0)
   {
    tempList.Insert(index, sId);
    StringBuilder sb = new StringBuilder();
    for (int i = 0; i < tempList.Count; i++)
    {
     sb.Append(tempList [i]);
     if (i != tempList.Count - 1)
     {
      sb.Append(';');
     }
    }
    this.RibbonSelectorTabs = sb.ToString();
    return (true);
   }
   return (false);
  }
  #endregion
  #region Overrides
  internal override void PostProcess(ElementBase parent)
  {
   base.PostProcess (parent);
  }
  internal override string GetUIDPrefix()
  {
   return "RBN" + UserPrefix();
  }
  /// <summary>
  /// Left empty, so a selector shows no properties in the editor, not even those the base class
  /// would add.
  /// </summary>
  public override void FillPropertyBag(IPropertyBag bag)
  {
  }
  #endregion
 }
}
