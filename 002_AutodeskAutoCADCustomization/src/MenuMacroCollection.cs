using System;
using System.Collections;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Collection of macros in a custom interface (CUI) file.
    /// </summary>
    public class MenuMacroCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// Adds a macro to the macro collection.
        /// </summary>
        /// <param name="menuMacro">MenuMacro to add.</param>
        public void Add(MenuMacro menuMacro)
        {
            // Duplicates are rejected only outside parsing, and by reference equality, not by
            // ElementID. A parse may add the same macro twice.
            if (!CustomizationSection.IsParsing && Contains(menuMacro))
                return;
            List.Add(menuMacro);
        }

        /// <summary>
        /// Removes a specified macro from the macro collection.
        /// </summary>
        /// <param name="index">Index of the macro to delete.</param>
        public void Remove(int index)
        {
            List.RemoveAt(index);
        }

        /// <summary>
        /// Removes a specified macro from the macro collection.
        /// </summary>
        /// <param name="element">Macro to delete.</param>
        public void Remove(MenuMacro element)
        {
            if (List.Contains(element))
                List.Remove(element);
        }

        /// <summary>
        /// The MenuMacro at the specified index in the list.
        /// </summary>
        /// <doc>Index for the zero based list.</doc>
        public MenuMacro this[int index]
        {
            get { return (MenuMacro)List[index]; }
            set { List[index] = value; }
        }

        /// <summary>
        /// Inserts a menu macro at the specified index in the collection.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <param name="value">The MenuMacro to insert.</param>
        public void Insert(int index, MenuMacro value)
        {
            List.Insert(index, value);
        }

        /// <summary>
        /// Determines the index of a specific menu macro in the collection.
        /// </summary>
        /// <param name="item">The MenuMacro.</param>
        /// <returns>The zero based index of the MenuMacro.</returns>
        public int IndexOf(MenuMacro item)
        {
            return List.IndexOf(item);
        }

        /// <summary>
        /// Determines the index of a macro in this collection based on macroId.
        /// </summary>
        /// <param name="macroID">The Macro Id.</param>
        /// <returns>The zero based index of the menu macro.</returns>
        public int IndexOf(string macroID)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if (Util.IsEqualNoCase(((MenuMacro)List[i]).ElementID, macroID))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Determines if the collection contains the specified MenuMacro.
        /// </summary>
        /// <param name="value">The MenuMacro.</param>
        /// <returns>True if the collection contains it.</returns>
        public bool Contains(MenuMacro value)
        {
            return List.Contains(value);
        }

        /// <summary>
        /// Copies the elements of the MacroCollection to an Array, starting at a particular Array index.
        /// </summary>
        /// <param name="array">The one-dimensional Array.</param>
        /// <param name="index">The zero-based index in Array to start copying.</param>
        public void CopyTo(MenuMacro[] array, int index)
        {
            List.CopyTo(array, index);
        }

        /// <summary> See <see cref="System.Collections.CollectionBase.OnClear"/> </summary>
        protected override void OnClear()
        {
            foreach (object o in List)
            {
                RemoveReferences(o);
            }
            base.OnClear();
        }

        /// <summary> See <see cref="System.Collections.CollectionBase.OnRemoveComplete"/> </summary>
        protected override void OnRemoveComplete(int idx, object o)
        {
            // Here a removal never marks anything modified. Only the UIDTable entry is dropped,
            // and only outside parsing.
            if (!CustomizationSection.IsParsing)
                RemoveReferences(o);
        }

        /// <summary>
        /// Internal method used by the derived classes to remove references.
        /// </summary>
        protected void RemoveReferences(object o)
        {
            CustomizationElement element = o as CustomizationElement;
            // The section is reached through the first remaining element. When the last macro has
            // been removed, List is already empty, so its UIDTable entry stays.
            if (List.Count > 0)
            {
                // This line assumes o is a CustomizationElement. Any other type makes element null
                // here.
                this[0].CustomizationSection.UIDTable.Remove(element.ElementID);
            }
        }

        /// <summary>
        /// See <see cref="System.Collections.CollectionBase.OnInsertComplete(int,object)"/>
        /// </summary>
        protected override void OnInsertComplete(int idx, object o)
        {
            if (!CustomizationSection.IsParsing)
            {
                CustomizationElement element = o as CustomizationElement;
                if (element != null)
                {
                    CustomizationElement element2 = null;
                    if (List.Count > 0)
                    {
                        // element2 is computed but not used afterwards, so an insert leaves the
                        // UIDTable unchanged.
                        element2 = this[0].GetCUI().getMenuObj(element.ElementID) as CustomizationElement;
                    }
                }
            }
        }
        /// <include file='../acCui.xml' path='acdoc/members/member[@name="P:AllTags"]/doc/*'/>
        public ArrayList AllTags
        {
            get
            {
                ArrayList tags = new ArrayList();
                // Tags are collected without duplicates, using ordinal Contains, and the list is
                // then sorted. For example, tags {b,a} and {a,c} give [a,b,c].
                foreach (MenuMacro m in List) //foreach of the macros
                {
                    foreach (string tag in m.macro.Tags) //foreach of the macro tags
                    {
                        if (!tags.Contains(tag))
                            tags.Add(tag);
                    }
                }
                tags.Sort();
                return tags;
            }
        }
    }
}
