using System;
using System.Collections.Specialized;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// The owner must be a CustomizationElement or a MenuGroup. The setter throws for anything
    /// else, including null.
    /// </summary>
    public class CuiFileCollectionBase : StringCollection
    {
        private WeakReference _owner;

        /// <summary>
        /// The owner of this collection. Usually a MenuGroup or a CustomizationElement.
        /// </summary>
        internal ElementBase Owner
        {
            get
            {
                if (_owner != null)
                    return _owner.Target as ElementBase;
                return null;
            }
            set
            {
                // Because null fails both type tests, assigning null throws rather than clearing
                // the owner.
                if ((!(value is CustomizationElement)) && (!(value is MenuGroup)))
                {
                    throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
                }
                if (_owner == null)
                    _owner = new WeakReference(value);
                else
                {
                    _owner.Target = value;
                }
            }
        }

        /// <include file='../acCui.xml' path='acdoc/members/member[@name="M:OnInsert"]/doc/*'/>
        protected void OnValidate(object value)
        {
            // This method neither overrides nor is called by StringCollection, so it is not
            // invoked during Add or Insert.
            if (!(value is string))
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
        }

        /// <include file='../acCui.xml' path='acdoc/members/member[@name="M:OnModified"]/doc/*'/>
        protected virtual void OnModified()
        {
            if (!CustomizationSection.IsParsing && Owner != null)
            {
                Owner.SetIsModified();
            }
        }

        /// <summary>
        /// Adds a Cui file to the collection.
        /// </summary>
        /// <param name="fileName">Absolute path to the CUI file.</param>
        /// <returns>The index of the file in the collection, or -1 if the file name is empty.</returns>
        public int Add(String fileName)
        {
            if (String.IsNullOrEmpty(fileName))
                return -1;

            // Matching is on the file name alone. For example, "C:\a\x.cui" matches "D:\b\X.CUI",
            // so a different folder for the same name is treated as the same entry.
            int index = IndexOf(fileName);
            if (index >= 0)
            {
                // If the files are the same case, do nothing
                if (!Util.IsEqualNoCase(base[index], fileName))
                {
                    base[index] = fileName;
                    OnModified();
                }
                return index;
            }

            int ret = base.Add(fileName);
            OnModified();
            return ret;
        }

        /// <summary>
        /// Adds a CUI file to the collection before the given file. If the Cui file is already in
        /// the collection, no action is taken.
        /// </summary>
        /// <param name="fileName">Absolute path to the CUI file.</param>
        /// <param name="insertBefore">The file before which to insert; if not found, the file is added at the end.</param>
        public void Add(String fileName, Object insertBefore)
        {
            if (String.IsNullOrEmpty(fileName))
                return;

            int index = IndexOf(fileName);
            if (index >= 0)
            {
                // If the files are the same case, do nothing
                if (!Util.IsEqualNoCase(base[index], fileName))
                {
                    base[index] = fileName;
                    OnModified();
                }
                return;
            }

            string pStringInsertBefore = insertBefore as string;
            // A null or non-string insertBefore gives -1, so the file is appended.
            int insertIndex = IndexOf(pStringInsertBefore);
            if (insertIndex < 0)
            {
                base.Add(fileName);
            }
            else
            {
                base.Insert(insertIndex, fileName);
            }
            OnModified();
        }

        /// <summary>
        /// Inserts a Cui file to the list at a specific index.
        /// </summary>
        /// <param name="index">The index at which to insert the Cui file.</param>
        /// <param name="fileName">Absolute path to the CUI file.</param>
        public void Insert(int index, String fileName)
        {
            if (String.IsNullOrEmpty(fileName))
                return;

            int indexIn = IndexOf(fileName);
            if (indexIn >= 0)
            {
                // If the files are the same case, do nothing
                if (!Util.IsEqualNoCase(base[indexIn], fileName))
                {
                    base[indexIn] = fileName;
                    OnModified();
                }
                return;
            }
            // Insert adds no duplicates. When the name already exists, the file stays at its old
            // position and index is ignored.
            base.Insert(index, fileName);
            OnModified();
        }

        /// <summary>
        /// Determines the index of specific Cui file.
        /// </summary>
        /// <param name="fileName">The Cui file.</param>
        /// <returns>The index.</returns>
        public int IndexOf(String fileName)
        {
            if (String.IsNullOrEmpty(fileName))
                return -1;
            for (int i = 0; i < Count; i++)
            {
                // The filename must match (case insensitive) and comparison performed on the filename only.
                if (Util.IsEqualNoCase(System.IO.Path.GetFileName(base[i]), System.IO.Path.GetFileName(fileName)))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Removes a given Cui file.
        /// </summary>
        /// <param name="fileName">The filename to remove.</param>
        public void Remove(String fileName)
        {
            if (String.IsNullOrEmpty(fileName))
                return;
            int index = IndexOf(fileName);
            if (index > -1)
            {
                RemoveAt(index);
                OnModified();
            }
        }

        /// <summary>
        /// Replace the oldFile filename with the newFile filename.
        /// </summary>
        /// <param name="newFile">The new filename.</param>
        /// <param name="oldFile">The old filename.</param>
        public void Replace(String newFile, String oldFile)
        {
            // No empty check is made on newFile, so an empty string can replace an entry.
            int i = IndexOf(oldFile);
            if (i >= 0)
            {
                base[i] = newFile;
                OnModified();
            }
        }

        /// <include file='../acCui.xml' path='acdoc/members/member[@name="M:Contains(System.String)"]/doc/*'/>
        public bool Contains(String fileName)
        {
            return IndexOf(fileName) > -1;
        }

        /// <summary>
        /// Gets the filename of a file by index.
        /// </summary>
        /// <param name="index">The index to use.</param>
        /// <returns>The filename at the specified index.</returns>
        public String GetFileNameByIndex(int index)
        {
            return base[index];
        }
    }

    /// <summary>
    /// Collection of files containing LISP routines in a custom interface (CUI) file.
    /// </summary>
    public class LspFileCollection : CuiFileCollectionBase
    {
        internal LspFileCollection()
        {
        }

        /// <exclude />
        internal LspFileCollection(MenuGroup owner)
        {
            Owner = owner;
        }

        /// <exclude />
        internal virtual void PostProcessCollection(MenuGroup owner)
        {
            Owner = owner;
        }

        /// <summary>
        /// Inserts the file names, specified in the collection, starting at position of the startIndex.
        /// </summary>
        /// <param name="startIndex">The start index.</param>
        /// <param name="newItems">An ArrayList of file names.</param>
        public void InsertRange(int startIndex, System.Collections.ArrayList newItems)
        {
            int insertIndex = startIndex;

            for (int i = 0; i < newItems.Count; i++)
            {
                if (newItems[i] as string != null)
                {
                    // A name that already exists is not inserted and does not advance insertIndex.
                    // Later items then follow the last item actually inserted.
                    int countBefore = Count;
                    Insert(insertIndex, (String)newItems[i]);
                    if (Count > countBefore)
                        insertIndex++;
                }
            }
            // OnModified runs even when no item was inserted.
            OnModified();
        }
    }

    /// <summary>
    /// Collection of partial CUI (PCUI) files.
    /// </summary>
    public class PartialCuiFileCollection : CuiFileCollectionBase
    {
        internal PartialCuiFileCollection()
        {
        }

        /// <exclude />
        internal PartialCuiFileCollection(CommonItems owner)
        {
            Owner = owner;
        }

        /// <exclude />
        internal virtual void PostProcessCollection(CommonItems owner)
        {
            Owner = owner;
        }
    }
}
