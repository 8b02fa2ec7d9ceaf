/*
 * Holds the entries of an object type or of a property category: single properties and nested
 * categories. Its own add, remove, insert and clear operations raise an INotifyCollectionChanged
 * Reset. OnValidate remembers the item being validated. The next OnModified forwards the modified
 * notice only if that item's state is positive and quick properties are not being populated, then
 * forgets the item. Lookups search by name, by GUID, or by name plus category id, and the last one
 * recurses into categories. Clone copies a single property or a whole category tree under this
 * collection's owner.
 */
using System;
using System.Collections.Specialized;
namespace Autodesk.AutoCAD.Customization {
    public class PropertyCollection: CustomizationCollection, System.Collections.Specialized.INotifyCollectionChanged  {
        /// <summary>
        /// The last item accepted by OnValidate. OnModified reads it and then clears it, so a
        /// modified notice depends on validation of that same item having run first.
        /// </summary>
        ObjectPropertyBase _newProperty;
        /// <summary>
        /// Read and written only through Initialized. Nothing in this class checks it.
        /// </summary>
        bool _intialized;
        
        public PropertyCollection(ObjectType owner) : base(owner) 
        {
        }
        
        public PropertyCollection(ObjectPropertyBase owner) : base(owner) 
        {
        }
        protected override void OnValidate(object value) 
        {
            base.OnValidate(value);
                if (!(value is ObjectPropertyBase)) 
                {
                    throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
                }
                // This line is reached only after the type check passes, so the stored value is
                // never a non-property object.
                _newProperty = value as ObjectPropertyBase;
        }
        protected override void OnModified() 
        {
            try
            {
                // Example: an item with state 0 produces no modified notice. An item with state 1
                // produces one, unless quick properties are being populated.
                if(_newProperty != null && _newProperty.state > 0 && ! CustomizationSection.IsPopulatingQuickProperties)
                    base.OnModified();
            }
            finally
            {
                // Cleared in finally, so it is reset even if the base notice throws. A later
                // OnModified with no fresh validation then forwards nothing.
                _newProperty = null;
            }
        }

        public void Add(ObjectPropertyBase objPropBase)
        {
            // The duplicate check is skipped during parsing, so the same instance can be added
            // twice while loading.
            if (! CustomizationSection.IsParsing)
                if (Contains(objPropBase))
                    return;

            // OnInsert runs with the end position before the item is stored and before the Reset
            // notice.
            OnInsert(List.Count, objPropBase);

            List.Add(objPropBase);

            //notify of collection change event
            OnCollectionChanged(NotifyCollectionChangedAction.Reset);
        }        
        public void Remove(int index)
        {
            List.RemoveAt(index);

            //notify of collection change event
            OnCollectionChanged(NotifyCollectionChangedAction.Reset);
        }
        public void Remove(ObjectPropertyBase element)
        {
            // A present element leads to two Reset notices: one from Remove(int) and one below. An
            // absent element still leads to one.
            if(Contains(element))
                Remove(IndexOf(element));

            //notify of collection change event
            OnCollectionChanged(NotifyCollectionChangedAction.Reset);
        }

        //
        // CALLED WHEN THE COLLECTION IS CLEARED
        //
        protected override void OnClearComplete()
        {
            // Runs the base step first, then raises a Reset so bound listeners refresh after a
            // Clear.
            base.OnClearComplete();

            //notify of collection change event
            OnCollectionChanged(NotifyCollectionChangedAction.Reset);
        }

        public ObjectPropertyBase this[int index]
        {
          get
          {
            return (ObjectPropertyBase) List[index];
          }
          set
          {
                    // Replacing through the indexer raises no CollectionChanged notice.
                    List[index] = value;
          }
        }
        
        public void Insert(int index, ObjectPropertyBase value)
        {
            List.Insert(index, value);
        
            //notify of collection change event
            OnCollectionChanged(NotifyCollectionChangedAction.Reset);
        }
        public int IndexOf(ObjectPropertyBase value)
        {
            return (List.IndexOf(value));
        }
        public bool Contains(ObjectPropertyBase value)
        {
            return (List.Contains(value));
        }
        public bool Contains(string name)
        {
            // Every item is cast to ObjectPropertyBase. Names are compared ordinally, ignoring
            // case, and only at this level.
            foreach(object o in List)
            {
                if(String.Compare(((ObjectPropertyBase)o).Name, name, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }
            }
            return false;
        }
        public void CopyTo(ObjectPropertyBase[] array, int index)
        {
            List.CopyTo(array,index);
        }

        //
        // specialisation
        //
        public ObjectPropertyBase FindWithName(string name)
        {
            // Returns the first match at this level only, without searching inside categories.
            // Returns null if none is found.
            foreach(ObjectPropertyBase opb in List)
            {
                if(String.Compare(opb.Name, name, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return opb;
                }
            }
            return null;
        }
        //
        //specialisation
        //
        public ObjectPropertyBase FindWithNameAndCatid(string name, int catid)
        {
            // Categories are searched through their own PropertyList. Another entry matches only
            // when its parent is a category with the given categoryId and the name is equal,
            // ignoring case. The first hit in list order wins, and a hit nested in an earlier
            // category beats a later direct entry.
            foreach(ObjectPropertyBase opb in List)
            {
                if(opb is ObjectPropertyCategory) 
                {
                    ObjectPropertyCategory opc = opb as ObjectPropertyCategory;
                    if(opc != null && opc.PropertyList != null)
                    {
                        ObjectPropertyBase prop = opc.PropertyList.FindWithNameAndCatid(name, catid);
                        if(prop != null)//if null go on
                        {
                            return prop;
                        }
                    }
                }
                else
                {
                    // An entry whose parent is not a category can never match here.
                    if(opb.Parent is ObjectPropertyCategory) 
                    {
                        ObjectPropertyCategory opc = opb.Parent as ObjectPropertyCategory;
                        if(opc != null && opc.categoryId == catid && String.Compare(opb.Name, name, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            return opb;
                        }
                    }
                }
            }
            return null;
        }

        public bool AnyPropsSelected()
        {
            foreach(object o in List)
            {
                // Any nonzero state counts as selected, negative values included. An empty list
                // gives false.
                if(((ObjectPropertyBase)o).state != 0)
                {
                    return true;
                }
            }
            return false;
        }
        public ObjectPropertyBase FindWithGUID(string strGUID)
        {
            foreach(object o in List)
            {
                // Only ObjectProperty entries are compared, by guid, ordinally and ignoring case.
                // Categories are skipped and not searched into.
                ObjectProperty op = (ObjectPropertyBase)o as ObjectProperty;
                if(op != null && String.Compare(op.guid, strGUID, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return op;
                }
            }
            return null;
        }
        public ObjectPropertyBase Clone(ObjectPropertyBase sourceObjectProperty, ObjectPropertyBase insertBefore)
        {
            // Stays -1 when insertBefore is null or is not found in this collection.
            int targetIndex = -1;
            ObjectPropertyBase targetObjectProperty = null;
            if(insertBefore != null)
                targetIndex = IndexOf(insertBefore);

            if(sourceObjectProperty is ObjectProperty)
            {
                // The owner decides which constructor is used. An owner that is neither a category
                // nor an ObjectType fails the cast with InvalidCastException.
                if(Owner is ObjectPropertyCategory)
                {
                    targetObjectProperty = new ObjectProperty(sourceObjectProperty as ObjectProperty, (ObjectPropertyCategory)Owner, targetIndex);
                }
                else
                {
                    targetObjectProperty = new ObjectProperty(sourceObjectProperty as ObjectProperty, (ObjectType)Owner, targetIndex);
                }
            }
            else if(sourceObjectProperty is ObjectPropertyCategory)
            {
                // A source that is neither an ObjectProperty nor a category falls through both
                // branches, and the method returns null.
                ObjectPropertyCategory schild = sourceObjectProperty as ObjectPropertyCategory;
                ObjectPropertyCategory ochild = null;
                if(Owner is ObjectPropertyCategory)
                {
                    ochild = new ObjectPropertyCategory(schild, (ObjectPropertyCategory)Owner, targetIndex);
                }
                else
                {
                    ochild = new ObjectPropertyCategory(schild, (ObjectType)Owner, targetIndex);
                }
                targetObjectProperty = ochild;
                foreach(ObjectPropertyBase objectPropertyBase in schild.PropertyList)
                {
                    // Each child is cloned into the new category with a null insertBefore, in the
                    // source's order. Nested categories recurse through this same method.
                    ochild.PropertyList.Clone(objectPropertyBase, null);
                }
            }

            //no modified event is fired here, this is for initialisation only

            return targetObjectProperty;            
        }

        //raised when the content of the collection changes
        public event NotifyCollectionChangedEventHandler CollectionChanged;
        
        //the event handler which fires the system event
        protected void OnCollectionChanged(NotifyCollectionChangedAction action) 
        {
            // With no subscribers nothing happens. Otherwise handlers receive the given action
            // with no item list.
            if (CollectionChanged != null) 
            {
                CollectionChanged( this, new NotifyCollectionChangedEventArgs(action));      //fire the event with no new items
            }
        }
        
        public ObjectType ObjectTypeInfo
        {
            get {
                    // Casts the owner's Parent to ObjectType. A Parent of another type throws
                    // InvalidCastException, and a null Parent yields null.
                    return (ObjectType)Owner.Parent;
                }
        }
        public bool Initialized
        {
            get {return _intialized;}
            set {_intialized = value;}
        }
    }
}
