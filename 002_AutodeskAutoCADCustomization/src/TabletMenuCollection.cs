/*
 * Holds a menu group's tablet menus with typed list access. Clone builds a copy of a tablet menu
 * placed before a given one or at the end, then clones each of the source's items into the copy.
 * PostProcessCollection hands the owner group to every tablet menu after the base pass.
 */
namespace Autodesk.AutoCAD.Customization {
  public class TabletMenuCollection:MenuGroupItemsCollection  {
    // Internal constructor - used to create database object.
    internal TabletMenuCollection() : base(null) {
    }
    internal TabletMenuCollection(MenuGroup owner) : base(owner) {
    }
    public void Add(TabletMenu tabletMenu)
    {
        List.Add(tabletMenu);
    }
    public void Remove(int index)
    {
        List.RemoveAt(index);
    }
    public void Remove(TabletMenu element)
    {
        // Removing a tablet menu that is not present does nothing.
        if(List.Contains(element))
            List.Remove(element);
    }
    public TabletMenu this[int index]
    {
      get
      {
        return (TabletMenu) List[index];
      }
      set
      {
                List[index] = value;
      }
    }
    public void Insert(int index, TabletMenu value)
    {
        List.Insert(index, value);
    }
    public int IndexOf(TabletMenu value)
    {
        return (List.IndexOf(value));
    }
    public bool Contains(TabletMenu value)
    {
        return (List.Contains(value));
    }
    public void CopyTo(TabletMenu[] array, int index)
    {
        List.CopyTo(array,index);
    }

    public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action) 
    {
        TabletMenu tsTablet = source as TabletMenu;
        TabletMenu itTablet = insertBefore as TabletMenu;

        // Only the source must be a TabletMenu. An insertBefore of another type becomes null.
        if (tsTablet == null) 
        {
                throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
        }
        return Clone(tsTablet, itTablet);
    }
    public TabletMenu Clone(TabletMenu sourceTabletMenu, TabletMenu insertBefore)
    {
        // Stays -1 when insertBefore is null or is not in this collection.
        int targetIndex = -1;//append
        if(insertBefore != null)
            targetIndex = IndexOf(insertBefore);

        TabletMenu targetTabletMenu = new TabletMenu(sourceTabletMenu, Owner, targetIndex);

        // A constructor result is never null, so this branch always runs and the items are always
        // copied.
        if(targetTabletMenu != null)
        {
            foreach(TabletMenuItem tabletItem in sourceTabletMenu.TabletMenuItems)
            {
                // Source items are cloned one by one with a null insertBefore, in source order.
                targetTabletMenu.TabletMenuItems.Clone(tabletItem, null);
            }
        }
        
        return targetTabletMenu;
    }

    internal override void PostProcessCollection(MenuGroup owner)
    {
        base.PostProcessCollection(owner);

        foreach(TabletMenu tabletMenu in List)
        {
            // Each tablet menu receives the owner in list order after the base collection step.
            tabletMenu.PostProcess(owner);
        }
    }
  }
}
