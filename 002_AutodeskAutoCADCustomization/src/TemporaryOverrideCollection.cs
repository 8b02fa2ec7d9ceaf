namespace Autodesk.AutoCAD.Customization {
  /// <summary>
  /// Temporary key overrides. Each entry owns a down macro and an up macro, so removing it also
  /// removes both macros.
  /// </summary>
  public class TemporaryOverrideCollection:MenuGroupItemsCollection  {
    // Internal constructor - used to create database object.
    internal TemporaryOverrideCollection() : base(null) {
    }
    internal TemporaryOverrideCollection(MenuGroup owner) : base(owner) {
    }
    public void Add(TemporaryOverride temporaryOverride)
    {
        List.Add(temporaryOverride);
    }
    /// <summary>
    /// An out-of-range index does nothing. Both macros are removed from their parent first, because
    /// the entry is needed to reach them.
    /// </summary>
    public void Remove(int index)
    {
        if(index > -1 && index < List.Count)
        {
            TemporaryOverride toToRemove = this[index];
            toToRemove.DownOverride.MenuMacroReference.Parent.MenuMacros.Remove(toToRemove.DownOverride.MenuMacroReference);
            toToRemove.UpOverride.MenuMacroReference.Parent.MenuMacros.Remove(toToRemove.UpOverride.MenuMacroReference);
            bool wasShift = toToRemove.Key.isShiftKey();
            List.RemoveAt(index);
            // Shift overrides go in pairs: removing one Shift override also removes the first
            // remaining one. Returning right away avoids changing the list further while it is
            // being enumerated.
            if(wasShift == true)
            {
                foreach(TemporaryOverride to in List)
                {
                    if(to.Key.isShiftKey())
                    {
                        List.RemoveAt(IndexOf(to));
                        return;
                    }
                }
            }
        }
    }
    public void Remove(TemporaryOverride element)
    {
        if(Contains(element))
            Remove(IndexOf(element));
    }
    public TemporaryOverride this[int index]
    {
      get
      {
        return (TemporaryOverride) List[index];
      }
      set
      {
                List[index] = value;
      }
    }
    public void Insert(int index, TemporaryOverride value)
    {
        List.Insert(index, value);
    }
    public int IndexOf(TemporaryOverride value)
    {
        return (List.IndexOf(value));
    }
    public bool Contains(TemporaryOverride value)
    {
        return (List.Contains(value));
    }
    public void CopyTo(TemporaryOverride[] array, int index)
    {
        List.CopyTo(array,index);
    }

    public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action) 
    {
        TemporaryOverride sourceOverride = source as TemporaryOverride;
        TemporaryOverride insertBeforeOverride = insertBefore as TemporaryOverride;

        if (sourceOverride == null) 
        {
                throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
        }
        return Clone(sourceOverride, insertBeforeOverride);
    }
    /// <summary>
    /// The source must not be null; Owner is used without a check, so a collection without an owner
    /// throws.
    /// </summary>
    public TemporaryOverride Clone(TemporaryOverride sourceTemporaryOverride, TemporaryOverride insertBefore)
    {
        int targetIndex = -1;
        if(insertBefore != null)
            targetIndex = IndexOf(insertBefore);

        //
        // Cloning has two modes in CUI, one uses replace the other new guids
        // This function handles (but not clone the existing menus) only the replace
        // case, in the rename case the upper layers clones are no longer in CUI
        // use CloneMenuMacro to clone them for the new guid case. How do we know if we
        // need to use a new guid case?, the source's guid is still available.
        // FindMenuMacro is used, it goes through Recall, so if there is no macro, then found is
        // null, otherwise it contains the  macro that we are trying to clone.
        // the new CUI supports recalling of macros, so with that if found is of type recall
        // do regular clone is done, if it is an overrides, check if it is used by previously existing temporaryoverride
        // if that is the case then we cannot use the replace logic, use the CloneMenuMacro to clone it
        //  
        MenuMacro upOverrideMacro = null; 
        MenuMacro downOverrideMacro = null;

        if(sourceTemporaryOverride != null && sourceTemporaryOverride.UpOverride != null)
        {
            bool bUseReplacement = true;
            MenuMacro found = Owner.CustomizationSection.FindMenuMacro(sourceTemporaryOverride.UpOverride.MenuMacroReference.ElementID);
            // Only an Overrides-type macro that no current entry references is used as it is; a
            // recall macro, one not found, or one already in use is cloned so that entries do not
            // share it.
            if(found != null && found.macro.type == MacroType.Overrides)
            {
                bUseReplacement = false;
                foreach(TemporaryOverride to in List)
                {
                    // Throws if any existing entry lacks a down or up override.
                    if(to.DownOverride.MenuMacroReference.ElementID == found.ElementID || to.UpOverride.MenuMacroReference.ElementID == found.ElementID)
                    {
                        bUseReplacement = true;
                    }
                    if(bUseReplacement)
                        break;
                }
            }
            if(bUseReplacement)
            {
                upOverrideMacro = Owner.CustomizationSection.CloneMenuMacro(sourceTemporaryOverride.UpOverride.MenuMacroReference, false);
            }
            else
            {
                upOverrideMacro = sourceTemporaryOverride.UpOverride.MenuMacroReference;
            }
        }

        // Same choice as for the up macro, made separately, so each side can end up shared or
        // cloned on its own.
        if(sourceTemporaryOverride != null && sourceTemporaryOverride.DownOverride != null)
        {
            bool bUseReplacement = true;
            MenuMacro found = Owner.CustomizationSection.FindMenuMacro(sourceTemporaryOverride.DownOverride.MenuMacroReference.ElementID);
            if(found != null && found.macro.type == MacroType.Overrides)
            {
                bUseReplacement = false;
                foreach(TemporaryOverride to in List)
                {
                    if(to.DownOverride.MenuMacroReference.ElementID == found.ElementID || to.UpOverride.MenuMacroReference.ElementID == found.ElementID)
                    {
                        bUseReplacement = true;
                    }
                    if(bUseReplacement)
                        break;
                }
            }
            if(bUseReplacement)
            {
                downOverrideMacro = Owner.CustomizationSection.CloneMenuMacro(sourceTemporaryOverride.DownOverride.MenuMacroReference, false);
            }
            else
            {
                downOverrideMacro = sourceTemporaryOverride.DownOverride.MenuMacroReference;
            }
        }
        return new TemporaryOverride(Owner, sourceTemporaryOverride, downOverrideMacro, upOverrideMacro, targetIndex);
    }
    /// <summary>
    /// Comparison ignores case, and entries without a name never count as taken.
    /// </summary>
    public bool IsNameFree(string name)
    {
        if(List != null)
        {
            foreach(TemporaryOverride to in List)
            {
                if(to.Name != null && Util.IsEqualNoCase(to.Name, name))
                    return false;
            }
        }
        return true;
    }
    internal override void PostProcessCollection(MenuGroup owner)
    {
        base.PostProcessCollection(owner);

        foreach(TemporaryOverride toItem in List)
        {
            toItem.PostProcess(owner);
        }
    } 

    /// <summary>
    /// A null name finds nothing; otherwise returns the first entry whose name matches ignoring
    /// case.
    /// </summary>
    public TemporaryOverride FindTemporaryOverrideWithName(string toName)
    {
        if(toName == null)
        {
            return null;
        }
        foreach(TemporaryOverride to in List)
        {
            if(to.Name != null &&Util.IsEqualNoCase(to.Name, toName))
                return to;
        }
        return null;
    }
  }
}
