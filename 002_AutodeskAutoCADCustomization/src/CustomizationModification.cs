/*
 * Holds one CUIX file's modifications, split by action into four collections: removals, additions,
 * modifications and reservations. It loads and saves them as XML through CUIXParser. Each
 * collection reports inserts, replacements and removals back to its owner, which marks itself
 * dirty and raises Modified, except while a file is being parsed. ModificationItem equality rests
 * only on ElementID, so adding through Add keeps at most one item per ID in a collection. Opening
 * a missing file first saves the current, still-empty content to create it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Autodesk.AutoCAD.Customization
{
    internal class CustomizationModification
    {
        CustomizationSection _parent;
        ModificationCollection m_removes;
        ModificationCollection m_adds;
        ModificationCollection m_mods;
        ModificationCollection m_reserves;
        string _filename;
        /// <summary>
        /// Set by CUIXParser for the span of a read, so collection inserts made while parsing do
        /// not mark the object dirty.
        /// </summary>
        bool isParsing = false;
        bool isDirty = false;

        internal CustomizationModification(CustomizationSection parent)
        {
            Parent = parent;
            m_removes = new ModificationCollection(this);
            m_adds = new ModificationCollection(this);
            m_mods = new ModificationCollection(this);
            m_reserves = new ModificationCollection(this);
        }

        internal CustomizationModification(string filename, CustomizationSection parent)
        {
            Parent = parent;
            m_removes = new ModificationCollection(this);
            m_adds = new ModificationCollection(this);
            m_mods = new ModificationCollection(this);
            m_reserves = new ModificationCollection(this);
            _filename = filename;
            // Open wraps IO and access errors itself and returns false for any other failure, so
            // construction fails either way.
            if (!Open(filename))
                throw new FileOpenException(string.Format("MSG_FileReadError", Path.GetFileName(filename)), (Exception)null);
        }

        CustomizationSection Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                // Null and the current value are ignored, so once the parent is set it cannot be
                // cleared.
                if (_parent != value && value != null)
                    _parent = value;
            }
        }

        /// <summary>
        /// Full file name for CUIX file, including path.
        /// </summary>
        public string CUIXFileName
        {
            get
            {
                return _filename;
            }

            internal set
            {
                _filename = value;
            }
        }

        internal bool Open(string filename)
        {
            _filename = filename;

            // If creating the file fails, Save throws FileSaveException before any read is tried.
            if (!File.Exists(filename))
            {
                // this CUIX file will likely be created the 
                // first time it's saved.
                Save();
            }
            FileStream fs = null;
            try
            {
                // read_CUIX_File
                fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);

                // The parser fills this instance instead of returning a new one, and sets
                // IsParsing for the duration.
                CUIXParser cmSer = new CUIXParser(this);
                // DTDs are parsed, but with no XmlResolver, external references are not fetched.
                // Whitespace-only nodes are skipped, so the reader sees only elements and text.
                var reader =
                    XmlReader.Create(fs, new XmlReaderSettings()
                    {
                        IgnoreWhitespace = true,
                        DtdProcessing = DtdProcessing.Parse,
                        XmlResolver = null
                    });

                cmSer.Deserialize(reader);
                fs.Close();
            }
            catch (IOException e)
            {
                throw new FileOpenException(string.Format("MSG_FileReadError", Path.GetFileName(CUIXFileName)), e);
            }
            catch (UnauthorizedAccessException e)
            {
                throw new FileOpenException(string.Format("MSG_FileAccessError", Path.GetFileName(CUIXFileName)), e);
            }
            catch (Exception)
            {
                if (fs != null)
                {
                    // if the exception was thrown after we opened the file stream, be sure to close it.
                    fs.Close();
                }
                // Any other failure, such as malformed XML or an Action text that names no enum
                // member, is reported as false rather than thrown.
                return false;
            }
            return true;
        }

        internal bool Save()
        {
            FileStream fs;

            bool success;

            try
            {
                // Create/open the file for writting.
                fs = new FileStream(CUIXFileName, FileMode.Create, FileAccess.Write, FileShare.Read);

                CUIXParser cmSer = new CUIXParser(this);
                // Serialize creates the writer and calls Write_CustMod on this object.
                // FileMode.Create above has already truncated any existing file.
                cmSer.Serialize(fs, this);
                fs.Close();

                // Mark the content clean, since we just wrote it (and no modifications are possible).
                makeClean();

                success = true;
            }
            catch (IOException e)
            {
                throw new FileSaveException(string.Format("MSG_UnableToSaveFileIOError", Path.GetFileName(CUIXFileName)), e);
            }
            catch (UnauthorizedAccessException e)
            {
                string msg = string.Empty;
                // The message depends on whether the file exists: an existing file is reported as
                // write-protected, and a missing one as a directory that cannot be written.
                try
                {
                    if (File.Exists(CUIXFileName))
                    {
                        msg = "MSG_UnableToSaveFileWriteProtected";
                        msg = string.Format(msg, Path.GetFileName(CUIXFileName));
                    }
                    else
                    {
                        msg = "MSG_UnableToCreateFileDirAccess";
                        msg = string.Format(msg, CUIXFileName);
                    }
                }
                finally
                {
                    // Thrown from finally, so this handler always ends in FileSaveException, even
                    // if building the message fails.
                    throw new FileSaveException(msg, e);
                }
            }
            // Reached only on success, because every handled failure throws instead of returning
            // false.
            return success;
        }

        internal bool SaveAs(string filename)
        {
            // The new name is kept even if the save throws.
            CUIXFileName = filename;
            return Save();
        }

        /// <summary>
        /// This method will add a customization item to this customization modification
        /// according to its operation type (mods/adds/removes/reserves).
        /// </summary>
        internal bool AddItem(ModificationItem mi)
        {
            ModificationCollection mods;
            // Picks the collection by action, and an unrecognised action is rejected with false.
            switch (mi.ModAction)
            {
                case MODIFICATIONACTION.Remove:
                    mods = Removes;
                    break;
                case MODIFICATIONACTION.Add:
                    mods = Adds;
                    break;
                case MODIFICATIONACTION.Modify:
                    mods = Modifications;
                    break;
                case MODIFICATIONACTION.Reserve:
                    mods = Reserves;
                    break;
                default:
                    return false;
            }
            // Contains compares with ModificationItem.Equals. An item whose ElementID is already
            // in that collection is refused and false is returned, even if its other fields
            // differ.
            if (!mods.Contains(mi))
            {
                mods.Add(mi);
            }
            else
            {
                return false;
            }
            return true;
        }

        internal bool DeleteItem(string ElementID)
        {
            // Without an action, only the Removes collection is searched.
            return DeleteItem(MODIFICATIONACTION.Remove, ElementID);
        }

        internal bool DeleteItem(MODIFICATIONACTION action, string ElementID)
        {
            ModificationCollection mods;
            switch (action)
            {
                case MODIFICATIONACTION.Remove:
                    mods = Removes;
                    break;
                case MODIFICATIONACTION.Add:
                    mods = Adds;
                    break;
                case MODIFICATIONACTION.Modify:
                    mods = Modifications;
                    break;
                case MODIFICATIONACTION.Reserve:
                    mods = Reserves;
                    break;
                default:
                    return false;
            }
            // IndexOf(string) returns the first match found through Util.IsEqualNoCase, and only
            // that one item is removed.
            int i = mods.IndexOf(ElementID);
            if (i >= 0)
                mods.RemoveAt(i);
            else
                return false;

            return true;
        }

        internal event EventHandler Modified;

        internal void FireModifiedEvent()
        {
            if (Modified != null)
            {
                Modified(this, EventArgs.Empty);
            }
        }

        public ModificationCollection Removes
        {
            get
            {
                return m_removes;
            }
        }

        public ModificationCollection Adds
        {
            get
            {
                return m_adds;
            }
        }

        public ModificationCollection Modifications
        {
            get
            {
                return m_mods;
            }
        }

        public ModificationCollection Reserves
        {
            get
            {
                return m_reserves;
            }
        }

        internal bool IsParsing
        {
            get
            {
                return isParsing;
            }
            set
            {
                isParsing = value;
            }
        }

        internal void MakeDirty()
        {
            isDirty = true;
            // Modified is raised on every call, even when the object was already dirty.
            FireModifiedEvent();
        }

        internal void makeClean()
        {
            isDirty = false;
        }

        internal bool isModified
        {
            get
            {
                return isDirty;
            }
        }

        public string MenuGroupName
        {
            get;
            set;
        }

        public string MenuGroupDisplayName
        {
            get;
            set;
        }
    }


    internal class ModificationItem
    {
        MODIFICATIONACTION action;
        string itemID;
        string containerID;
        string insertAfter;

        internal ModificationItem()
        {
        }

        internal ModificationItem(MODIFICATIONACTION ac, string ID)
        {
            action = ac;
            itemID = ID;
        }

        internal ModificationItem(MODIFICATIONACTION ac, string ID, string insertAfterID)
        {
            action = ac;
            itemID = ID;
            insertAfter = insertAfterID;
        }

        internal ModificationItem(MODIFICATIONACTION ac, string ID, string contID, string insertAfterID)
        {
            action = ac;
            itemID = ID;
            containerID = contID;
            insertAfter = insertAfterID;
        }

        internal MODIFICATIONACTION ModAction
        {
            get
            {
                return action;
            }
            set
            {
                action = value;
            }
        }

        internal string ElementID
        {
            get
            {
                return itemID;
            }
            set
            {
                itemID = value;
            }
        }

        internal string ContainerID
        {
            get
            {
                return containerID;
            }
            set
            {
                containerID = value;
            }
        }

        internal string InsertAfter
        {
            get
            {
                return insertAfter;
            }
            set
            {
                insertAfter = value;
            }
        }

        /// <summary>
        /// Two items are equal when they have the same runtime type and the same ElementID by
        /// ordinary string equality. Action, container and insert position are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;
            return ElementID == ((ModificationItem)obj).ElementID;
        }

        public override int GetHashCode()
        {
            // Requires ElementID to be set, since it is hashed directly.
            return ElementID.GetHashCode();
        }

        public static bool operator ==(ModificationItem mi1, ModificationItem mi2)
        {
            // object.Equals handles nulls first: two nulls are equal, and one null is not.
            return object.Equals(mi1, mi2);
        }

        public static bool operator !=(ModificationItem mi1, ModificationItem mi2)
        {
            return !object.Equals(mi1, mi2);
        }
    }
    /// <summary>
    /// Typed list of ModificationItem built on CollectionBase. Its completion hooks report each
    /// change to the owning CustomizationModification.
    /// </summary>
    internal class ModificationCollection : CollectionBase
    {
        CustomizationModification _owner;

        internal ModificationCollection(CustomizationModification owner)
        {
            _owner = owner;
        }

        internal void Add(ModificationItem mi)
        {
            // Ignores an item whose ElementID is already present, unlike Insert and the indexer,
            // which add or replace without checking.
            if (!this.Contains(mi))
            {
                List.Add(mi);
            }
        }

        internal void Remove(int index)
        {
            // RemoveAt through List runs OnRemoveComplete, so this also marks the owner dirty.
            List.RemoveAt(index);

        }

        internal void Remove(ModificationItem mi)
        {
            if (List.Contains(mi))
            {
                List.Remove(mi);
            }
        }

        internal ModificationItem this[int index]
        {
            get { return (ModificationItem)List[index]; }
            set { List[index] = value; }
        }

        internal void Insert(int index, ModificationItem value) { List.Insert(index, value); }

        internal int IndexOf(ModificationItem item)
        {
            return List.IndexOf(item);
        }

        internal int IndexOf(string ElementID)
        {
            // Linear scan that returns the first index whose ElementID matches through
            // Util.IsEqualNoCase, or -1.
            for (int i = 0; i < List.Count; i++)
                if (Util.IsEqualNoCase((List[i] as ModificationItem).ElementID, ElementID))
                    return i;
            return -1;
        }

        internal ModificationItem FindByID(string ElementID)
        {
            int i = IndexOf(ElementID);
            if (i == -1)
                return null;
            return (ModificationItem)List[i];
        }

        internal bool Contains(ModificationItem value)
        {
            return List.Contains(value);
        }

        internal bool Contains(string elementID)
        {
            if (List == null)
                return false;
            foreach (ModificationItem item in List)
            {
                // Uses plain string equality, unlike IndexOf(string).
                if (item.ElementID == elementID)
                    return true;
            }

            return false;
        }

        protected override void OnRemoveComplete(int idx, Object o)
        {
            // This hook checks the parsing flag on CustomizationSection, while the insert and set
            // hooks check the owner's own flag.
            if (!CustomizationSection.IsParsing)
                OnModified();
        }

        protected override void OnInsertComplete(int idx, Object o)
        {
            // Items added while the file is being read do not make the object dirty.
            if (!_owner.IsParsing)
                OnModified();
        }

        protected override void OnSetComplete(int idx, Object o, Object o2)
        {
            if (!_owner.IsParsing)
                OnModified();
        }

        protected void OnModified()
        {
            _owner.MakeDirty();
        }
    }
}
