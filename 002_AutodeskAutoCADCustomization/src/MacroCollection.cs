using System;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Collection of Macros in a custom interface (CUI) file.
    /// </summary>
    /// <remarks>The list is always sorted by revision number.</remarks>
    public class MacroCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// Adds a Macro to the collection sorted by revision number.
        /// </summary>
        /// <param name="macro">Macro to add.</param>
        /// <returns>The index at which the macro was inserted into the sorted list.</returns>
        public int Add(Macro macro)
        {
            // The list is kept in descending order of Revision, with at most one macro per
            // revision. For example, revisions [5,3,1] with Add(3) replaces the 3; with Add(4) it
            // gives [5,4,3,1].
            int i = 0;
            while (i < List.Count)
            {
                Macro m = (Macro)List[i];
                if (m.Revision == macro.Revision)
                {
                    List.RemoveAt(i);
                    break;
                }
                else if (m.Revision < macro.Revision)
                {
                    break;
                }
                i++;
            }
            List.Insert(i, macro);
            return i;
        }

        /// <summary>
        /// Removes a Macro from the collection.
        /// </summary>
        /// <param name="index">Index of the macro in the collection.</param>
        public void Remove(int index)
        {
            List.RemoveAt(index);
        }

        /// <summary>
        /// The Macro at the specified index in the list.
        /// </summary>
        /// <doc>The index of the macro.</doc>
        public Macro this[int index]
        {
            get { return (Macro)List[index]; }
        }

        /// <summary>
        /// Determines the index of a specified Macro in the collection.
        /// </summary>
        /// <param name="value">Macro to find.</param>
        /// <returns>The index of the macro.</returns>
        public int IndexOf(Macro value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Determines if the collection contains the specified Macro.
        /// </summary>
        /// <param name="value">Macro to find.</param>
        /// <returns>True if the collection contains the specified macro.</returns>
        public bool Contains(Macro value)
        {
            return List.Contains(value);
        }

        /// <summary>
        /// Copies the elements of the MacroCollection to an Array, starting at a particular Array index.
        /// </summary>
        /// <param name="array">The array to receive the elements.</param>
        /// <param name="index">The beginning index.</param>
        public void CopyTo(System.Array array, int index)
        {
            List.CopyTo(array, index);
        }

        /// <include file='../acCui.xml' path='acdoc/members/member[@name="P:IsSynchronized"]/doc/*'/>
        public bool IsSynchronized
        {
            get { return List.IsSynchronized; }
        }

        /// <include file='../acCui.xml' path='acdoc/members/member[@name="P:SyncRoot"]/doc/*'/>
        public object SyncRoot
        {
            get { return List.SyncRoot; }
        }
    }
}
