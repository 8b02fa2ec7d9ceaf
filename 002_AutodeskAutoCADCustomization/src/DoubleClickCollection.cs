/*
 * Holds a menu group's double-click actions and gives typed add, remove, index and copy members
 * over the underlying list. Add ignores an action already present, except during parsing. Clone
 * builds a copy placed before a given action or at the end. PostProcessCollection passes the owner
 * group to every action after the base pass.
 */
using System; 

namespace Autodesk.AutoCAD.Customization
{
  public class DoubleClickCollection:MenuGroupItemsCollection  
  {
    // Internal constructor - used to create database object.
    internal DoubleClickCollection() : base(null) 
    {
    }

    internal DoubleClickCollection(MenuGroup owner) : base(owner) 
    {
    }
    public void Add(DoubleClickAction doubleclickAction)
    {        
        // While parsing, an action is stored even if the same instance is already listed.
        // Otherwise a duplicate is dropped.
        if (CustomizationSection.IsParsing || !Contains(doubleclickAction))
        {
            List.Add(doubleclickAction);
        }
    }
    public void Remove(int index)
    {
        List.RemoveAt(index);
    }
    public void Remove(DoubleClickAction element)
    {
        // An element not in the list is ignored rather than raising an error.
        if(List.Contains(element))
            List.Remove(element);
    }
    public DoubleClickAction this[int index]
    {
      get
      {
        return (DoubleClickAction) List[index];
      }
      set
      {
                List[index] = value;
      }
    }
    public void Insert(int index, DoubleClickAction value)
    {
        List.Insert(index, value);
    }
    public int IndexOf(DoubleClickAction value)
    {
        return (List.IndexOf(value));
    }
    public bool Contains(DoubleClickAction value)
    {
        return (List.Contains(value));
    }
    public void CopyTo(DoubleClickAction[] array, int index)
    {
        List.CopyTo(array,index);
    }

    public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action) 
    {
        DoubleClickAction sm = source as DoubleClickAction;
        DoubleClickAction im = insertBefore as DoubleClickAction;

        // Only the source must be a DoubleClickAction. An insertBefore of another type becomes
        // null, so no anchor index is looked up.
        if (sm == null) 
        {
                throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
        }
        
       
        return Clone(sm, im);
    }

    public DoubleClickAction Clone(DoubleClickAction sourceDoubleClickAction, DoubleClickAction insertBefore)
    {
        // Stays -1 when there is no insertBefore or it is not in this collection.
        int targetIndex = -1;
        if(insertBefore != null)
            targetIndex = IndexOf(insertBefore);

        // The constructor receives the owner, the source and the index, in that order. This method
        // makes no List call itself.
        return new DoubleClickAction(Owner, sourceDoubleClickAction, targetIndex);
    }

    internal override void PostProcessCollection(MenuGroup owner)
    {
        base.PostProcessCollection(owner);

        // Each action is post-processed in list order after the base collection step.
        foreach(DoubleClickAction action in List)
        {
            action.PostProcess(owner);
        }
    }
  }
}
