/*
 * Holds a tablet menu's items, restricted to TabletMenuItem, and exposes its owner as a
 * TabletMenu. Insert clamps the index and sets each inserted item's parent. Clone adds a copy
 * before an existing item or at the end and raises a modified notice when a copy is made.
 * RemoveRange and InsertRange handle blocks of items, and InsertRange goes through Insert for each
 * item.
 */
using System;
using System.Collections;
namespace Autodesk.AutoCAD.Customization {
  public class TabletMenuItemCollection: CustomizationCollection  {
    
    /// <summary>
    /// Hides the base Owner with a typed view. The result is null when the owner is not a
    /// TabletMenu.
    /// </summary>
    protected TabletMenu Owner
    {
        get{return base.Owner as TabletMenu;}
    }
    // Internal constructor - used  for a quick copy for insertcomponent
    internal TabletMenuItemCollection(CustomizationElement owner) : base(owner) 
    {
    }
    
    // Internal constructor - used to copy over the collection. Item is copied by reference
    internal TabletMenuItemCollection(CustomizationElement owner, CustomizationCollection nodes) : base(owner) 
    {
        // Items are shared by reference, not copied. The typed foreach throws InvalidCastException
        // if the source holds any other type.
        foreach(TabletMenuItem item in nodes)
        {
            List.Add(item);
        }
    }
    protected override void OnValidate(object value) 
    {
        base.OnValidate(value);
            if (!(value is TabletMenuItem)) 
            {
                throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
    }
    public void Add(TabletMenuItem tabletMenuItem)
    {
        // During parsing the duplicate check is skipped, so the same item can be added twice.
        if (! CustomizationSection.IsParsing)
            if (Contains(tabletMenuItem))
                return;
        OnInsert(List.Count, tabletMenuItem);
            
        List.Add(tabletMenuItem);
    }
    public void Remove(int index)
    {
        List.RemoveAt(index);
    }
    public void Remove(TabletMenuItem element)
    {
        if(List.Contains(element))
            List.Remove(element);
    }
    public TabletMenuItem this[int index]
    {
      get
      {
        return (TabletMenuItem) List[index];
      }
      set
      {
        List[index] = value;
      }
    }
    public void Insert(int index, TabletMenuItem item)
    {
        // An index past the end is clamped. Example: with 3 items, index 7 becomes 3. A negative
        // index is not adjusted.
        if(index > List.Count)
        {
            index = List.Count;
        }
        List.Insert(index, item);
        // The item's parent is set after insertion. It becomes null when the owner is not a
        // TabletMenu.
        item.Parent = Owner;
    }
    public int IndexOf(TabletMenuItem item)
    {
        return (List.IndexOf(item));
    }
    public bool Contains(TabletMenuItem item)
    {
        return (List.Contains(item));
    }
    public void CopyTo(TabletMenuItem[] array, int index)
    {
        List.CopyTo(array,index);
    }

    public TabletMenuItem Clone(TabletMenuItem sourceMenuItem, TabletMenuItem insertBefore)
    {
        int targetIndex = -1;//append
        TabletMenuItem tmi = null;
        if(insertBefore != null)
        {
            targetIndex = IndexOf(insertBefore);
            // An insertBefore that is not in this collection yields no copy. The method then
            // returns null and raises no modified notice.
            if(targetIndex != -1)
                tmi = new TabletMenuItem(Owner, sourceMenuItem, targetIndex);
        }
        else
            tmi = new TabletMenuItem(Owner, sourceMenuItem, -1);

        if(tmi != null)
            OnModified();

        return tmi;
    }

    public void RemoveRange(int startIndex, int endIndex)
    {
        int s, e;

        if (startIndex > endIndex)
        {
            s = endIndex;
            e = startIndex;
        }
        else
        {
            s = startIndex;
            e = endIndex;
        }

        // Works from the higher index down to just above the lower one, so the lower bound itself
        // stays. Example: RemoveRange(2, 5) removes 5, 4 and 3 and keeps 2. Going downward keeps
        // the remaining indices valid.
        for (int i = e; i > s; i--)
        {
            List.RemoveAt(i);
        }
    }

    public void InsertRange(int startIndex, ArrayList newItems)
    {
        int index = startIndex;

        for (int i = 0; i < newItems.Count; i++)
        {
            // Entries that are not TabletMenuItem are skipped without advancing the index, so the
            // valid ones stay contiguous. Example: start 1 with [a, "x", b] puts a at 1 and b at
            // 2.
            TabletMenuItem newItem = newItems[i] as TabletMenuItem;
            if (newItem != null)
            {
                Insert(index, newItem);
                index++;
            }
        }
    }
  }
}
