using System;
using System.Collections;
using System.Resources;
using System.Xml.Serialization;
using Autodesk.AutoCAD.Runtime;
using System.Collections.Generic;
using System.Collections.Specialized;


namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// ObjectTypeCollection represents a collection of ObjectType Customization objects
    /// </summary>
    public class ObjectTypeCollection : MenuGroupItemsCollection, INotifyCollectionChanged
    {
        private bool _bIsRolloverTooltip;

        public ObjectTypeCollection(MenuGroup owner, bool isRolloverTooltip) : base(owner)
        {
            _bIsRolloverTooltip = isRolloverTooltip;
        }

        public bool IsRooloverTooltip
        {
            get
            {
                return _bIsRolloverTooltip;
            }
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        protected void OnCollectionChanged(NotifyCollectionChangedAction action)
        {
            var collectionChanged = CollectionChanged;

            if (collectionChanged != null)
            {
                collectionChanged(this, new NotifyCollectionChangedEventArgs(action));
            }
        }

        /// <summary>
        /// Overridden. Validates the specified object.
        /// </summary>
        /// <param name="value"></param>
        protected override void OnValidate(object value)
        {
            base.OnValidate(value);

            if (!(value is ObjectType))
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
        }

        /// <summary>
        /// Raises the CollectionChanged event.
        /// </summary>
        protected override void OnInsertComplete(int idx, object o)
        {
            base.OnInsertComplete(idx, o);

            OnCollectionChanged(NotifyCollectionChangedAction.Reset);
        }

        /// <summary>
        /// Adds the specified object type to the collection
        /// </summary>
        /// <param name="ObjectType">The item to add to this collection</param>
        public void Add(ObjectType ObjectType)
        {
            // Objects will be parsed in a tree hierarchy. Children will be
            // parsed and added to the collection first. We must not attempt
            // to add the object to the collection a second time when the
            // parent is finally added. This check will prevent this from occurring.
            if (CustomizationSection.IsParsing == true)
            {
                // We don't need to check if it's already in the collection
                // because we know that by definition this cannot ever occur.
                List.Add(ObjectType);
                // Returning here skips the Contains scan, so during a load each add costs constant
                // time instead of a linear search over the list.
                return;
            }

            // Outside parsing, Add is a no-op for an item already present. It raises no
            // CollectionChanged itself; only the OnInsertComplete override signals the insert.
            if (!Contains(ObjectType))
            {
                List.Add(ObjectType);
            }
        }


        public void Remove(int index)
        {
            List.RemoveAt(index);
            // RemoveAt throws on an index out of range before any event is raised.
            OnCollectionChanged(NotifyCollectionChangedAction.Reset);
        }

        public void Remove(ObjectType element)
        {
            // Removing an item that is not present does nothing and raises no event.
            if (List.Contains(element))
            {
                List.Remove(element);
                OnCollectionChanged(NotifyCollectionChangedAction.Reset);
            }
        }

        /// <summary>
        /// Listeners are told of the reset once the list has been emptied, so a handler sees the
        /// cleared collection.
        /// </summary>
        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            OnCollectionChanged(NotifyCollectionChangedAction.Reset);
        }

        /// <summary>
        /// Gets/Sets the specified item in the collection
        /// </summary>
        public new ObjectType this[int index]
        {
            get { return (ObjectType)List[index]; }
            // Setting through the indexer raises no CollectionChanged, unlike Insert and Remove.
            set { List[index] = value; }
        }

        /// <summary>
        /// Insert an item at the specified index in this collection
        /// </summary>
        /// <param name="index">Index to insert the object</param>
        /// <param name="value">Value to insert</param>
        public void Insert(int index, ObjectType value)
        {
            List.Insert(index, value);
            // This fires a Reset, and the OnInsertComplete override fires another one for the same
            // insert.
            OnCollectionChanged(NotifyCollectionChangedAction.Reset);
        }

        /// <summary>
        /// Returns the index of the specified ObjectType object
        /// </summary>
        /// <param name="value">The item to search for</param>
        /// <returns>The index of the item if found, otherwise -1</returns>
        public int IndexOf(ObjectType value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Returns true if this collection contains the specified item
        /// </summary>
        /// <param name="value">The ObjectType to check</param>
        public bool Contains(ObjectType value)
        {
            return List.Contains(value);
        }

        public bool Contains(string className)
        {
            foreach(ObjectType obj in List)
            {
                // The match ignores case and uses ordinal comparison, so "acdbline" matches
                // "AcDbLine" whatever the current culture.
                if (string.Compare(obj.ClassName, className, StringComparison.OrdinalIgnoreCase) == 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Copies the elements of this collection to an Array, starting at a 
        /// specified index.
        /// </summary>
        /// <param name="array">The destination Array.</param>
        /// <param name="index">The index in array where copying begins.</param>
        public void CopyTo(ObjectType[] array, int index)
        {
            List.CopyTo(array, index);
        }


        public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
        {
            ObjectType sourceObjectType = source as ObjectType;
            ObjectType insertBeforeObject = insertBefore as ObjectType;

            // Only the source must be an ObjectType. An insertBefore of any other type becomes
            // null, and the copy is appended.
            if (sourceObjectType == null)
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));



            return Clone(sourceObjectType, insertBeforeObject);
        }

        /// <summary>
        /// Clones the specified object together with its properties and subtypes.
        /// </summary>
        /// <param name="sourceObjectType">The item to clone</param>
        /// <param name="insertBefore"></param>
        public ObjectType Clone(ObjectType sourceObjectType, ObjectType insertBefore)
        {
            int idx = -1;

            //Set the insertion starting point, if any
            if (insertBefore != null)
                idx = IndexOf(insertBefore);

            //Add new object type
            ObjectType ot = new ObjectType(Owner, sourceObjectType, this.IsRooloverTooltip);

            // Add any parent properties
            foreach (ObjectPropertyBase prop in sourceObjectType.PropCollection)
            {
                // Each property is cloned through the new type's own collection with no insert
                // point, so the copies keep the source order.
                ot.GetPropertyCollection().Clone(prop, null);
            }

            foreach (ObjectSubtype subType in sourceObjectType.SubtypeList)
            {
                // create the new object subtype element
                ObjectSubtype newSubType = new ObjectSubtype(this.Owner, subType.ClassName, subType.DisplayName, subType.GUID, ot);

                //Add any sub type properties
                foreach (ObjectPropertyBase prop in subType.PropCollection)
                {
                    newSubType.GetPropertyCollection().Clone(prop, null);
                }
                // add the new subtype to our new object type object
                ot.SubtypeList.Add(newSubType);
            }

            ObjectTypeCollection targetCollection = null;

            // The copy goes into the owner's list of the same kind as this collection, not always
            // into this instance. If this collection is not the owner's list of that kind, the
            // insert index found above belongs to a different list.
            if (this.IsRooloverTooltip == true)
            {
                targetCollection = Owner.RolloverTooltipObjectTypes;
            }
            else
            {
                targetCollection = Owner.QuickPropertiesObjectTypes;
            }

            // Insert new Object Type object into Object Type list
            if (idx > -1 && idx < targetCollection.Count)
                targetCollection.Insert(idx, ot);
            else
                targetCollection.Add(ot);

            return ot;
        }

        public ObjectType FindWithName(string className)
        {
            foreach (ObjectType objectType in List) {
                if (string.Compare(objectType.ClassName, className, StringComparison.OrdinalIgnoreCase) == 0) {
                    return objectType;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns true if there are any object types without properties enabled
        /// </summary>
        public bool ObjectTypesWithNoProperties(ArrayList objectTypesToRemoveList)
        {
            bool bFound = false;

            // A type with subtypes is judged only by its subtypes, never by its own property
            // collection. In that case the list gets ObjectSubtype items, not the parent type.
            foreach (ObjectType objType in this.List)
            {
                // we do not want to remove this 
                if (String.Compare(objType.ClassName, "AcDbEntity", StringComparison.Ordinal) == 0)
                    continue;

                // subtypes could have selected properties - iterate if present
                if (objType.SubtypeList.Count == 0)
                {
                    PropertyCollection pc = objType.PropCollection;

                    //Make sure that there are properties contained within this one.                    

                    if (pc != null && pc.AnyPropsSelected() == false)
                    {
                        bFound = true;
                        objectTypesToRemoveList.Add(objType);
                    }
                }
                else
                {
                    foreach (ObjectSubtype objSubType in objType.SubtypeList)
                    {
                        PropertyCollection pc = objSubType.PropCollection;

                        if (pc != null && pc.AnyPropsSelected() == false)
                        {
                            bFound = true;
                            objectTypesToRemoveList.Add(objSubType);
                        }
                    }
                }
            }

            return bFound;
        }

        /// <summary>
        /// Uses a custom IComparer to sort our object types in
        /// alphabetical order based on DisplayName.
        /// </summary>
        public void SortByDisplayName()
        {
            IComparer myComparer = new AscendingNameSorter();

            // Sorting InnerList directly bypasses the collection's hooks, so no CollectionChanged
            // event is raised for the new order.
            InnerList.Sort(myComparer);
        }

        internal override void PostProcessCollection(MenuGroup owner)
        {
            base.PostProcessCollection(owner);
            // Each item is cast without a check. Items reach the list only through OnValidate,
            // which rejects anything that is not an ObjectType.
            foreach (object it in List)
            {
                ObjectType i = (ObjectType)it;
                i.PostProcess(owner);
            }
        }

    }



    internal class CUIParser : XmlSerializer
    {
        public static FileVersion currentFileVersion = null;
        public static HashSet<string> itemsToSkip = new HashSet<string>();

        private CustomizationSection _cs = null;

        public static string id_CustSection;
        public static string id_WorkspaceRoot;
        public static string id_MenuGroup;
        public static string id_AcceleratorRoot;
        public static string id_OverrideRoot;
        public static string id_MouseButtonRoot;
        public static string id_PopMenuRoot;
        public static string id_ContextPopMenuRoot;
        public static string id_ToolbarRoot;
        public static string id_DoubleClickRoot;
        public static string id_QuickPropertiesRoot;
        public static string id_RolloverTooltipRoot;
        public static string id_RibbonRoot;
        public static string id_QuickAccessToolbarRoot;
        public static string id_ToolPanelRoot;
        public static string id_PanelSetRoot;
        public static string id_ScreenMenuRoot;
        public static string id_ImageMenuRoot;
        public static string id_TabletMenuRoot;
        public static string id_DigitizerButtonRoot;
        public static string id_LSPFiles;

        public CUIParser(CustomizationSection cs)
        {
            _cs = cs;
            MenuPackageSerialization = false;
            InitIDs();
        }

        public bool MenuPackageSerialization { get; set; }

        public string RootElementName { get; set; }


        /// <summary>
        /// These fields are static, so building any parser resets them for every user of the class.
        /// </summary>
        private void InitIDs()
        {
            id_CustSection = "CustSection";
            id_WorkspaceRoot = "WorkspaceRoot";
            id_MenuGroup = "MenuGroup";
            id_AcceleratorRoot = "AcceleratorRoot";
            id_OverrideRoot = "OverrideRoot";
            id_MouseButtonRoot = "MouseButtonRoot";
            id_PopMenuRoot = "PopMenuRoot";
            id_ContextPopMenuRoot = "ContextPopMenuRoot";
            id_ToolbarRoot = "ToolbarRoot";
            id_DoubleClickRoot = "DoubleClickRoot";
            id_QuickPropertiesRoot = "QuickPropertiesRoot";
            id_RolloverTooltipRoot = "RolloverTooltipRoot";
            id_RibbonRoot = "RibbonRoot";
            id_QuickAccessToolbarRoot = "QuickAccessToolbarRoot";
            id_ToolPanelRoot = "ToolPanelRoot";
            id_PanelSetRoot = "PanelSetRoot";
            id_ScreenMenuRoot = "ScreenMenuRoot";
            id_ImageMenuRoot = "ImageMenuRoot";
            id_TabletMenuRoot = "TabletMenuRoot";
            id_DigitizerButtonRoot = "DigitizerButtonRoot";
            id_LSPFiles = "LSPFiles";
        }
        
        protected override object Deserialize(XmlSerializationReader reader)
        {
            try
            {
                // The flag is static, so it affects every collection's Add for the whole load. The
                // finally block always clears it, even when the reader throws; left set, later Add
                // calls would skip the duplicate check.
                CustomizationSection.IsParsing = true;

                // The cast holds because CreateReader always returns this type.
                CuiSerializationReader r = (CuiSerializationReader)reader;
                r.Read_GenericRootElementHandler(_cs);
            }
            catch (Exception ex)
            {
                // Parse failures are logged and never rethrown. The caller always gets the section
                // back, possibly only partly filled.
                _cs.CUIParseLogError(ex.Message);
            }
            finally
            {
                CustomizationSection.IsParsing = false;
            }
            // The same section passed to the constructor is returned, not a new object from the
            // reader.
            return _cs;
        }

        protected override XmlSerializationReader CreateReader()
        {
            return new CuiSerializationReader();
        }

        protected override void Serialize(object value, XmlSerializationWriter writer)
        {
            CuiSerializationWriter w = (CuiSerializationWriter)writer;
            // A root element name is passed only for menu package output. Otherwise null is
            // passed, and the writer picks its own root.
            w.Write_GenericRootElement(value, MenuPackageSerialization ? RootElementName : null);
        }

        protected override XmlSerializationWriter CreateWriter()
        {
            return new CuiSerializationWriter(MenuPackageSerialization);
        }
    }
}
