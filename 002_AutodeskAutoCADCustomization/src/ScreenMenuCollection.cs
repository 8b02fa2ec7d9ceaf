/*
 * Holds a menu group's screen menus and clones them with attention to names. Clone first checks
 * whether the source's name is already used here. A free name gives a plain copy. A clash is
 * settled by the caller's ContainerCloneAction: Rename makes a numbered copy name, Replace
 * overwrites the existing menu, Check throws, and any other value gives no result. Whenever a
 * target menu results, the source's items are cloned into it. PostProcessCollection passes the
 * owner group to every menu.
 */
namespace Autodesk.AutoCAD.Customization {
  public class ScreenMenuCollection:MenuGroupItemsCollection  {
    // Internal constructor - used to create database object.
    internal ScreenMenuCollection() : base(null) {
    }
    internal ScreenMenuCollection(MenuGroup owner) : base(owner) {
    }
    public void Add(ScreenMenu screenMenu)
    {
        List.Add(screenMenu);
    }
    public void Remove(int index)
    {
        List.RemoveAt(index);
    }
    public void Remove(ScreenMenu element)
    {
        // An element not in the list is ignored.
        if(List.Contains(element))
            List.Remove(element);
    }
    public ScreenMenu this[int index]
    {
      get
      {
        return (ScreenMenu) List[index];
      }
      set
      {
                List[index] = value;
      }
    }
    public void Insert(int index, ScreenMenu value)
    {
        List.Insert(index, value);
    }
    public int IndexOf(ScreenMenu value)
    {
        return (List.IndexOf(value));
    }
    public bool Contains(ScreenMenu value)
    {
        return (List.Contains(value));
    }
    public void CopyTo(ScreenMenu[] array, int index)
    {
        List.CopyTo(array,index);
    }

    public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action) 
    {
        ScreenMenu ssm = source as ScreenMenu;
        ScreenMenu sism = insertBefore as ScreenMenu;

        // A source of another type is rejected. An insertBefore of another type becomes null, so
        // no anchor index is looked up.
        if (ssm == null) 
        {
                throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
        }
       
        // The action is passed on by reference to the typed overload.
        return Clone(ssm, sism, ref action);
    }
    public ScreenMenu Clone(ScreenMenu sourceScreenMenu, ScreenMenu insertBefore, ref ContainerCloneAction cAction)
    {
        int targetIndex = -1;//append
        if(insertBefore != null)
            targetIndex = IndexOf(insertBefore);

        bool bCloneIsNotUsedInThisGroup = true;
        string sName = sourceScreenMenu.Name;
        string replacementMenuName;


        //first we will try to locate duplicates.
        foreach(ScreenMenu sm in this)
        {
            // Names are compared with ==, so the check is exact and case-sensitive.
            if(sName == sm.Name)
            {
                bCloneIsNotUsedInThisGroup = false;
                break;
            }
        }
        replacementMenuName = sourceScreenMenu.Name;
        ScreenMenu targetScreenMenu = null;
        //if the name is not used then we have nothing to do, write the clone
        if(bCloneIsNotUsedInThisGroup)
        {
            targetScreenMenu = new ScreenMenu(sourceScreenMenu, Owner, targetIndex);
            // In this branch the name written back equals the source name.
            targetScreenMenu.Name = replacementMenuName;    //clone overwrites name
        }
        else
        {//please make sure that the following code is consistent with menu clone code
            switch(cAction)
            {
                case ContainerCloneAction.Rename:
                    // Example: if "Main" is taken, the candidates are the localized prefix plus
                    // "Main1", then "Main2" and so on. The first one not used by any menu here is
                    // taken.
                    sName = LocalAPIResources.GetString("CSTW_CopyOf") + sName;
                    //by default and simplicity 1 will be the first number
                    int i = 1;
                    while(bCloneIsNotUsedInThisGroup == false)
                    {
                        replacementMenuName = sName + i.ToString();
                        // Each candidate starts out as free, and a scan of every menu clears the
                        // flag on an exact match, which repeats the loop with the next number.
                        bCloneIsNotUsedInThisGroup = true;
                        foreach(ScreenMenu sm in this)
                        {
                            if(replacementMenuName == sm.Name)
                            {
                                bCloneIsNotUsedInThisGroup = false;
                                break;
                            }
                        }
                        i++;
                    }
                    targetScreenMenu = new ScreenMenu(sourceScreenMenu, Owner, targetIndex);
                    targetScreenMenu.Name = replacementMenuName;    //clone overwrites name.
                    break;
                case ContainerCloneAction.Replace:
                    //we will find the menu and replace its items and properties

                    foreach(ScreenMenu sm in this)
                    {
                        // replacementMenuName still holds the source name here, so the menu that
                        // caused the clash is found. Its contents are then replaced in place and
                        // no new menu is made.
                        if(replacementMenuName == sm.Name)
                        {
                            targetScreenMenu = sm;
                            break;
                        }
                    }
                    if(targetScreenMenu == null)//should not happen!
                    {
                        throw new System.ArgumentNullException();
                    }
                    targetScreenMenu.Replace(sourceScreenMenu);
                    break;
                case ContainerCloneAction.Check:
                    // Check throws DuplicateContainerException as soon as a name clash is found,
                    // before anything is built.
                    throw new DuplicateContainerException();
                // Any other action leaves the target null, so no items are cloned and null is
                // returned.
                default://first duplicate
                    break;
            }//end switch
        }

        if(null != targetScreenMenu)
        {//now we will clone items.
            // Items are cloned with a null insertBefore in source order. In the Replace case they
            // go into the existing menu after its Replace call.
            foreach(ScreenMenuItem sourceScreenMenuItem in sourceScreenMenu.ScreenMenuItems)
            {
                targetScreenMenu.ScreenMenuItems.Clone(sourceScreenMenuItem, null);
            }
        }

        return targetScreenMenu;
    }
    
    internal override void PostProcessCollection(MenuGroup owner)
    {
        base.PostProcessCollection(owner);

        foreach(ScreenMenu screenMenu in List)
        {
            // Each menu is post-processed in list order after the base collection step.
            screenMenu.PostProcess(owner);
        }
    }
  }
}
