using System;

namespace Autodesk.AutoCAD.Customization
{
    #region MacroGroupCollection
    /// <summary>
    /// Collection of MacroGroups in a custom interface (CUI) file.
    /// </summary>
    public class MacroGroupCollection : MenuGroupItemsCollection
    {
        /// <exclude />
        internal MacroGroupCollection(MenuGroup owner)
            : base(owner)
        {
        }
        /// <summary>
        /// Adds a macroGroup to the collection.
        /// </summary>
        /// <param name="macroGroup">MacroGroup to reference.</param>
        /// <exception cref="System.ArgumentException">A MacroGroup already exists in the collection with the same name as the macroGroup parameter.</exception>
        public void Add(MacroGroup macroGroup)
        {
            // During parsing the name check is skipped, so a loaded file may hold macro groups
            // with duplicate names.
            if (CustomizationSection.IsParsing)
            {
                List.Add(macroGroup);
                return;
            }

            // Names are compared without regard to case, so "Acad" and "ACAD" count as the same
            // group.
            if (Contains(macroGroup.Name))
            {
                throw new ArgumentException();
            }

            List.Add(macroGroup);
        }

        /// <summary>
        /// Removes a macroGroup from the collection.
        /// </summary>
        /// <param name="index">Index of the MacroGroup to remove.</param>
        public void Remove(int index)
        {
            // Class A groups cannot be removed. An out-of-range index passes the check and then
            // makes RemoveAt throw.
            if ((index < Count) && this[index].IsClassA())
            {
                throw new InvalidOperationException(LocalAPIResources.GetString("API_CANNOT_DELETE_CLASS_A"));
            }
            else
            {
                List.RemoveAt(index);
            }
        }

        /// <summary>
        /// The MacroGroup at the specified index in the list.
        /// </summary>
        /// <doc>Index for the zero based list.</doc>
        public MacroGroup this[int index]
        {
            get { return (MacroGroup)List[index]; }
            set { List[index] = value; }
        }

        /// <summary>
        /// Insert a MacroGroup into the collection at a specific location.
        /// </summary>
        /// <param name="index">Index to inert the MacroGroup into.</param>
        /// <param name="value">MacroGroup to insert.</param>
        public void Insert(int index, MacroGroup value)
        {
            List.Insert(index, value);
        }

        /// <summary>
        /// Determines the index of a specific MacroGroup value.
        /// </summary>
        /// <param name="value">The MacroGroup.</param>
        /// <returns>The zero based index of the MacroGroup.</returns>
        public int IndexOf(MacroGroup value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Determines if the collection contains the specified MacroGroup.
        /// </summary>
        /// <param name="value">The MacroGroup.</param>
        /// <returns>True if the collection contains it.</returns>
        public bool Contains(MacroGroup value)
        {
            return List.Contains(value);
        }

        /// <summary>
        /// Determines if the collection contains a macroGroup with the same name.
        /// </summary>
        /// <param name="name">The MacroGroup name.</param>
        /// <returns>True if the collection contains a macroGroup with the same name.</returns>
        public bool Contains(String name)
        {
            foreach (object o in List)
            {
                if (Util.IsEqualNoCase(((MacroGroup)o).Name, name))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies the elements of the MacroGroupCollection to an Array,
        /// starting at a particular Array index.
        /// </summary>
        /// <param name="array">The one-dimensional Array.</param>
        /// <param name="index">The zero-based index in Array to start copying.</param>
        public void CopyTo(MacroGroup[] array, int index)
        {
            List.CopyTo(array, index);
        }

        /// <summary>
        /// This returns the first macro, in group order, whose ElementID matches without regard to
        /// case, or null if none matches.
        /// </summary>
        internal MenuMacro FindMenuMacro(string macroId)
        {
            // Loop through the macro groups and return the menuMacro with
            // the matching macroId.
            foreach (MacroGroup mg in List)
            {
                int ndx = mg.MenuMacros.IndexOf(macroId);
                if (ndx > -1)
                {
                    return mg.MenuMacros[ndx];
                }
            }

            return null;
        }

        /// <summary>
        /// This is used to clone an existing 'source Macrogroup' by copying all
        /// the properties and returning the newly created macroGroup.
        /// </summary>
        /// <param name="sourceMacroGroup">MacroGroup to copy from.</param>
        /// <returns>The new macroGroup, or null if a MacroGroup with the same name already exists in the collection.</returns>
        public MacroGroup Clone(MacroGroup sourceMacroGroup)
        {
            // A clone fails and returns null when the name is already used in this collection.
            // Cloning within one collection therefore always fails.
            if (Contains(sourceMacroGroup.Name))
            {
                return null;
            }

            // The group is built with Owner, and each MenuMacro is created with m as its owner.
            // That constructor is relied on to attach itself, which is why its result is not kept.
            MacroGroup m = new MacroGroup(sourceMacroGroup.Name, sourceMacroGroup.IsClassA(), Owner);

            foreach (MenuMacro x in sourceMacroGroup.MenuMacros)
            {
                new MenuMacro(x, m, true);
            }
            return m;
        }
    }
}
#endregion
