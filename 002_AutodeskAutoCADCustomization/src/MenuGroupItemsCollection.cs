using System;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Abstract base class for collections of elements that can be contained within a MenuGroup (ButtonGroup, MacroGroup).
    /// </summary>
    public class MenuGroupItemsCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// The owner is held weakly, so this collection alone does not keep its MenuGroup alive.
        /// Owner turns null once the group is collected, which is why every hook checks it.
        /// </summary>
        private WeakReference _owner;
        /// <exclude />
        internal MenuGroupItemsCollection(MenuGroup owner)
        {
            Owner = owner;
        }

        /// <summary>
        /// A collection without an owner yet, as the serializer makes it; PostProcessCollection
        /// sets the owner.
        /// </summary>
        /// <exclude />
        internal MenuGroupItemsCollection()
        {
        }

        /// <summary> See <see cref="System.Collections.CollectionBase.OnClear"/> </summary>
        protected override void OnClear()
        {
            foreach (object o in List)
            {
                // References are dropped for every item before base.OnClear runs, because the list
                // is still filled at this point.
                RemoveReferences(o);
            }
            base.OnClear();
        }

        /// <summary> See <see cref="System.Collections.CollectionBase.OnRemoveComplete"/> </summary>
        protected override void OnRemoveComplete(int idx, object o)
        {
            // While parsing, removals do not mark anything modified, so loading a file does not
            // flag it as changed.
            if (!CustomizationSection.IsParsing)
                OnModified();
            RemoveReferences(o);
        }

        /// <summary>
        /// Internal method used by the derived classes to remove references.
        /// </summary>
        /// <exclude />
        protected virtual void RemoveReferences(object o)
        {
            CustomizationElement element = o as CustomizationElement;

            if (Owner != null && element != null)
            {
                // Unlike the CustomizationCollection version, this one has no null check on
                // CustomizationSection.
                Owner.CustomizationSection.UIDTable.Remove(element.ElementID);
            }
        }

        /// <summary>
        /// See <see cref="System.Collections.CollectionBase.OnInsertComplete(int,object)"/>
        /// </summary>
        protected override void OnInsertComplete(int idx, object o)
        {
            if (!CustomizationSection.IsParsing && Owner != null)
            {
                // OnModified and the parent assignment run only when not parsing and when an owner
                // exists. During a parse both are left to PostProcessCollection.
                OnModified();
                ElementBase eb = o as ElementBase;
                CustomizationElement element = o as CustomizationElement;
                eb.Parent = Owner;

                //only relevant when from API
                //if object already existed somehow, the UIDTable entry will be owned by another object (like, another workspace)
                if (element != null && Owner.GetCUI().getMenuObj(element.ElementID) as CustomizationElement != element)
                {
                    // Assigning ElementID to itself makes the setter register this instance in the
                    // UIDTable. That matters when another object already holds the entry under the
                    // same id.
                    element.ElementID = element.ElementID; //force to update the UIDTable
                }
            }
        }

        /// <summary>
        /// <see cref="System.Collections.CollectionBase.OnSetComplete(int,object,object)"/>
        /// </summary>
        protected override void OnSetComplete(int idx, object o, object o2)
        {
            if (!CustomizationSection.IsParsing)
                OnModified();
        }

        /// <include file='../acCui.xml' path='acdoc/members/member[@name="M:OnModified"]/doc/*'/>
        protected virtual void OnModified()
        {
            if (Owner == null)
                return;

            // The modified flag goes on the first element and not on the owner. An empty
            // collection therefore records no change, even after its last item was removed.
            if (List != null && List.Count > 0)
            {
                ElementBase eb = List[0] as ElementBase;
                if (eb != null)
                    eb.SetIsModified();
            }
        }

        /// <summary>
        /// The parent if this collection.
        /// </summary>
        public MenuGroup Owner
        {
            get
            {
                if (_owner != null)
                    return _owner.Target as MenuGroup;
                return null;
            }
            set
            {
                if (_owner == null)
                    _owner = new WeakReference(value);
                else
                    _owner.Target = value;
            }
        }

        /// <summary>
        /// Initializes the parent or owner of this collection. Can be overriden by
        /// derived classes.
        /// </summary>
        /// <param name="owner">The parent of this collection.</param>
        /// <exclude />
        internal virtual void PostProcessCollection(MenuGroup owner)
        {
            Owner = owner;
        }

        /// <exclude/>
        public virtual CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
        {
            // The base class clones nothing and returns null. ButtonGroupCollection overrides this
            // method.
            return null;
        }

        /// <summary>
        /// Locate an element in the collection. It requires a unique element id.
        /// </summary>
        /// <param name="elementId">The element Id of the element to find.</param>
        /// <returns>The the zero based index of the element or -1 if the element
        /// is not in the collection.</returns>
        public virtual int IndexOf(string elementId)
        {
            // A null or empty id returns -1 without scanning. Matching ignores case, so "ID_A"
            // finds "id_a".
            if (List == null || Util.IsEmpty(elementId))
                return -1;

            for (int i = 0; i < List.Count; i++)
            {
                if (Util.IsEqualNoCase(((CustomizationElement)List[i]).ElementID, elementId))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Gets one element of this collection with the index specifed.
        /// </summary>
        public CustomizationElement this[int index]
        {
            get { return (CustomizationElement)List[index]; }
        }

        /// <summary>
        /// Moves the elements within this collection.
        /// </summary>
        /// <param name="tabItemInsertBefore">The element in this collection before which to
        /// move the elements. Set to null to move them to the end of the collection.</param>
        /// <param name="movedItems">The elements to move.</param>
        internal void MoveItems(Object tabItemInsertBefore, System.Collections.ArrayList movedItems)
        {
            //Spit the tabItems from the publicMenu so we don't lock up the menu if there is an error.
            if (tabItemInsertBefore != null && List.IndexOf(tabItemInsertBefore) < 0)
                return;

            // When the insert-before element is itself moved, anchor on the next element that stays.
            if (tabItemInsertBefore != null && movedItems.Contains(tabItemInsertBefore))
            {
                int anchor = List.IndexOf(tabItemInsertBefore);
                while (anchor < List.Count && movedItems.Contains(List[anchor]))
                    anchor++;
                tabItemInsertBefore = anchor < List.Count ? List[anchor] : null;
            }

            // The temporary collection is created with the same Owner, so Owner-based checks in
            // its hooks work during the move.
            MenuGroupItemsCollection tabItemSplit = new MenuGroupItemsCollection(Owner);

            // Take the moved items away from the element list and put them in tabItemSplit list.
            foreach (Object o in movedItems)
            {
                if (o != null)
                {
                    CustomizationElement menuItemTab = o as CustomizationElement;
                    if (menuItemTab != null)
                    {
                        // Move the tab item to the end of the public menu list
                        tabItemSplit.List.Add(menuItemTab);
                        // We have to remove the item since it may still be a reference
                        // to an item in the public menu.
                        List.Remove(menuItemTab);
                    }
                }
            }

            // Determine the index of the place where the tabItems should be reinserted.
            int itemLoc = tabItemInsertBefore == null ? Count : List.IndexOf(tabItemInsertBefore);

            // Move items in the tabItemSplit list into the element list.
            foreach (CustomizationElement m in tabItemSplit)
            {
                // The index is taken after the removals, so it points at insertBefore's new
                // position. Moved items keep the order in which they appear in movedItems.
                List.Insert(itemLoc++, m);
            }
        }
    }
}
