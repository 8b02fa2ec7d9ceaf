/*
 * Holds a menu group's keyboard accelerators and accepts only MenuAccelerator items. Outside
 * parsing, an insert registers the item's macro ID with its customization and tells the owning
 * group that a shortcut key changed. Removes and clears drop those macro references again. Clone
 * builds a copy of an accelerator placed before a given item or at the end. PostProcessCollection
 * hands the owner group to each accelerator after the base pass.
 */
namespace Autodesk.AutoCAD.Customization {
  public class AcceleratorCollection:MenuGroupItemsCollection  {
    // Internal constructor - used to create database object.
    internal AcceleratorCollection() : base(null) {
    }
    internal AcceleratorCollection(MenuGroup owner) : base(owner) {
    }
    protected override void OnValidate(object value) 
    {
        base.OnValidate(value);
            // After the base checks, any object that is not a MenuAccelerator is rejected with a
            // localized InvalidCastException.
            if (!(value is MenuAccelerator)) 
            {
                throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
    }
    protected override void OnClear() 
    {
        // Each item's references are dropped while the items are still in the list, before the
        // base clear empties it.
        foreach(object o in List)
        {
            RemoveReferences(o);
        }
        base.OnClear();    
    }
    protected override void OnRemoveComplete(int idx, object o) 
    {
        // During parsing no modified notice is raised, but RemoveReferences still runs.
        if(! CustomizationSection.IsParsing)
            OnModified();
        RemoveReferences(o);
    }
    protected override void RemoveReferences(object o) 
    {
        // The base removal is skipped during parsing. The macro reference is still removed in both
        // cases, for any item that is both an IReference and a CustomizationElement.
        if (! CustomizationSection.IsParsing)
            base.RemoveReferences(o);

        IReference Ref = o as IReference;
        CustomizationElement element = o as CustomizationElement;
        if(Ref != null && element != null)
            element.GetCUI().RemoveMacroRef(Ref.MacroID, element);
    }
    protected override void OnInsertComplete(int idx, object o) 
    {
        // During parsing an insert does nothing here: no base hook runs, no macro reference is
        // registered and no key event fires.
        if(! CustomizationSection.IsParsing)
        {
            base.OnInsertComplete(idx, o);

            // A collection built with the parameterless constructor has no owner. It still runs
            // the base hook but registers no reference and raises no key event.
            if(Owner != null)
            {
                IReference Ref = o as IReference;
                CustomizationElement element = o as CustomizationElement;
                // An item whose MacroID is null is not registered.
                if(Ref != null && element != null && Ref.MacroID != null)
                    element.GetCUI().AddMacroRef(Ref.MacroID, element);

                IShortcutKeyCombo shortcutKey = o as IShortcutKeyCombo;
                if(shortcutKey != null)
                    Owner.FireShortcutKeyChanged(shortcutKey, ShortcutKeyChangeAction.KeyChanged);
                
            }
        }
    }

    public void Add(MenuAccelerator menuAccelerator)
    {
        List.Add(menuAccelerator);
    }
    public void Remove(int index)
    {
        List.RemoveAt(index);
    }
    public void Remove(MenuAccelerator element)
    {
        // Removing an element that is not in the list is silently ignored.
        if(List.Contains(element))
            List.Remove(element);
    }
    public MenuAccelerator this[int index]
    {
      get
      {
        return (MenuAccelerator) List[index];
      }
      set
      {
                List[index] = value;
      }
    }
    public void Insert(int index, MenuAccelerator value)
    {
        List.Insert(index, value);
    }
    public int IndexOf(MenuAccelerator value)
    {
        return (List.IndexOf(value));
    }
    public bool Contains(MenuAccelerator value)
    {
        return (List.Contains(value));
    }
    public void CopyTo(MenuAccelerator[] array, int index)
    {
        List.CopyTo(array,index);
    }

    public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action) 
    {
        MenuAccelerator smAccel = source as MenuAccelerator;
        MenuAccelerator imAccel = insertBefore as MenuAccelerator;

        if (smAccel == null) 
        {
                throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
        }
        // An insertBefore of another type arrives here as null, so the copy has no anchor item.
        return Clone(smAccel, imAccel);
    }
    public MenuAccelerator Clone(MenuAccelerator sourceMenuAccelerator, MenuAccelerator insertBefore)
    {
        // Stays -1 when insertBefore is null or is not in this collection, because IndexOf returns
        // -1 for a missing item.
        int targetIndex = -1;
        if(insertBefore != null)
            targetIndex = IndexOf(insertBefore);

        // The copy is built with the owner and the target index. This method makes no List call
        // itself.
        return new MenuAccelerator(sourceMenuAccelerator, Owner, targetIndex);
    }
    internal override void PostProcessCollection(MenuGroup owner)
    {
        base.PostProcessCollection(owner);

        // Runs after the base post-processing, so each accelerator sees the owner after the
        // collection-level step.
        foreach(MenuAccelerator accel in List)
        {
            accel.PostProcess(owner);
        }
    }
  }
}
