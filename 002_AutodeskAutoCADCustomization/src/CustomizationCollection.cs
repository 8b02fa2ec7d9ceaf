using System;
using System.Collections;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A base class for all the Customization Collections.
    /// </summary>
    public class CustomizationCollection : System.Collections.CollectionBase
    {
        private bool _beginUpdate;
        private WeakReference _owner;

        /// <summary>
        /// Indicates the beginning of a collection modification that will cause several collection change events to be fired.
        /// </summary>
        public void BeginUpdate()
        {
            _beginUpdate = true;
        }

        /// <summary>
        /// Indicates the end of a collection modification that will cause several collection change events to be fired.
        /// </summary>
        public void EndUpdate()
        {
            if (_beginUpdate)
            {
                OnModified();
            }
            _beginUpdate = false;
        }

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="owner">The owner of this collection.</param>
        protected CustomizationCollection(CustomizationElement owner)
        {
            Owner = owner;
        }

        /// <summary>
        /// A collection without an owner yet, as the serializer makes it; PostProcessCollection
        /// sets the owner.
        /// </summary>
        protected CustomizationCollection()
        {
        }

        /// <include file='../acCui.xml' path='acdoc/members/member[@name="M:OnClear"]/doc/*'/>
        protected override void OnClear()
        {
            foreach (object item in List)
            {
                RemoveReferences(item);
            }

            base.OnClear();

        }

        /// <include file='../acCui.xml' path='acdoc/members/member[@name="M:OnRemoveComplete"]/doc/*'/>
        protected override void OnRemoveComplete(int idx, object o)
        {
            if (!_beginUpdate && !CustomizationSection.IsParsing)
                OnModified();

            RemoveReferences(o);
        }

        /// <summary>
        /// Internal method used by the extended classes to remove references.
        /// </summary>
        /// <exclude/>
        protected virtual void RemoveReferences(object o)
        {
            IReference reference = o as IReference;
            CustomizationElement element = o as CustomizationElement;

            if (reference != null && element != null)
            {
                element.GetCUI().RemoveMacroRef(reference.MacroID, element);
            }
            if (Owner != null && element != null)
            {
                CustomizationSection cs = Owner.CustomizationSection;
                cs?.UIDTable.Remove(element.ElementID);
            }
        }
        /// <include file='../acCui.xml' path='acdoc/members/member[@name="M:OnInsertComplete"]/doc/*'/>
        protected override void OnInsertComplete(int idx, object o)
        {
            if (!_beginUpdate && !CustomizationSection.IsParsing)
                OnModified();

            if (!CustomizationSection.IsParsing && Owner != null)
            {
                IReference reference = o as IReference;
                CustomizationElement element = o as CustomizationElement;

                if (reference != null && element != null && reference.MacroID != null)
                {
                    CustomizationSection cs = Owner.CustomizationSection;
                    cs?.CUI.AddMacroRef(reference.MacroID, element);
                }

                if (element != null && !(element is Workspace))
                {
                    element.Parent = Owner;
                }

                //only relevant when from API
                //if object already existed somehow, the UIDTable entry will be owned by another object (like, another workspace)
                if (element != null)
                {
                    CustomizationSection cs = Owner.CustomizationSection;
                    if (cs != null && cs.CUI.getMenuObj(element.ElementID) as CustomizationElement != element)
                    {
                        element.ElementID = element.ElementID; //force to update the UIDTable
                    }
                }
            }
        }
        /// <include file='../acCui.xml' path='acdoc/members/member[@name="M:OnSetComplete"]/doc/*'/>
        protected override void OnSetComplete(int idx, object oldObject, object newObject)
        {
            if (!_beginUpdate && !CustomizationSection.IsParsing)
                OnModified();
        }

        /// <summary>
        /// Set the Revision and fire the Modified Event.
        /// </summary>
        protected virtual void OnModified()
        {
            if (Owner == null)
                return;
            Owner.SetRevision();
            Owner.FireModifiedEvent();
        }

        /// <summary>
        /// The owner of the collection.
        /// </summary>
        protected CustomizationElement Owner
        {
            get
            {
                if (_owner != null)
                    return _owner.Target as CustomizationElement;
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
        /// Initialize the owner.  Expected to be implemented by the derived classes.
        /// </summary>
        /// <param name="owner">The owner of this collection.</param>
        /// <exclude/>
        internal virtual void PostProcessCollection(CustomizationElement owner)
        {
            Owner = owner;
        }

        /// <summary>
        /// Gets an element at the specified index.
        /// </summary>
        public CustomizationElement this[int index]
        {
            get { return (CustomizationElement)List[index]; }
            set { List[index] = value; }
        }

        /// <summary>
        /// Indicates if the collection contains an element with the same ElementID as the specified element.
        /// </summary>
        /// <param name="customElement">The element to verify.</param>
        /// <returns>True if the element is in the collection.</returns>
        public virtual bool Contains(CustomizationElement customElement)
        {
            if (List == null)
                return false;
            foreach (CustomizationElement w in List)
            {
                if (w.ElementID == customElement.ElementID)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Locate an element in the collection by its element id.
        /// </summary>
        /// <param name="elementId">The element Id of the element to find.</param>
        /// <returns>The zero based index of the element or -1 if the element
        /// is not in the collection.</returns>
        public virtual int IndexOf(string elementId)
        {
            if (List == null || Util.IsEmpty(elementId))
                return -1;

            for (int i = 0; i < List.Count; i++)
            {
                if (Util.IsEqualNoCase((List[i] as CustomizationElement).ElementID, elementId))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Overridable method used by derived classes to do custom validation when setting or inserting elements.
        /// </summary>
        /// <param name="element">The extested element being inserted or set.</param>
        protected virtual void OnInsert(int index, CustomizationElement element)
        {
            if (!CustomizationSection.IsParsing && Owner != null)
            {
                ElementBase owner = Owner;
                if (owner is HeaderSection)
                    owner = owner.Parent;
            }
        }

        /// <summary>
        /// Replace an element in the collection with a new element. Do not edit old element.
        /// </summary>
        /// <param name="newElement">The new element.</param>
        /// <param name="existElement">The old element.</param>
        public virtual void Replace(CustomizationElement existElement, CustomizationElement newElement)
        {
            if (List.IndexOf(existElement) > -1)//only called to replace metadata' macroref.
            {
                existElement.Replace(newElement);
            }
        }

        /// <summary>
        /// Move the elements of this list.
        /// </summary>
        /// <param name="tabItemInsertBefore">The element in this list to insert the moved elements into.  If null the moved elements are placed at the end.</param>
        /// <param name="movedItems">An ArrayList containing references to the MenuItemTab elements to move.</param>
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

            CustomizationCollection tabItemSplit = (CustomizationCollection)Activator.CreateInstance(GetType(), true);
            tabItemSplit.Owner = Owner;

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
                List.Insert(itemLoc++, m);
            }
        }
    }
}
