/*
 * Issues unique string IDs for customization elements and, in a second table, for XlateString
 * objects. IssueUID keeps a proposed ID when it is free or already belongs to the same item.
 * Otherwise GenerateNewID builds prefix, version and a five-character suffix, retries until the ID
 * is unused, registers it and raises OnNewUIDGenerated. The PostProcess methods register IDs that
 * objects already carry without overwriting another entry.
 */
using System;
using System.Collections;

namespace Autodesk.AutoCAD.Customization
{
    internal class UIDTable
    {
        internal delegate void UIDTableEventHandler(object item, string elementID);

        internal event UIDTableEventHandler OnNewUIDGenerated;

        /// <summary>
        /// These two fields are static, so the non-random switch and the countdown are shared by
        /// every UIDTable.
        /// </summary>
        private static bool generateNonRandomIDs;
        private static int fakeUID = 0xFFFFF;

        private Hashtable m_uidTable = new Hashtable(5000);
        private Hashtable m_stringIds = new Hashtable(2000);

        public UIDTable()
        {
        }

        public CustomizationElement this[string uid]
        {
            get
            {
                // Hashtable returns null for a missing key; the setter adds or replaces directly,
                // bypassing IssueUID's clash check.
                return (CustomizationElement)m_uidTable[uid];
            }
            set
            {
                m_uidTable[uid] = value;
            }
        }

        public bool Contains(string uid)
        {
            return m_uidTable.Contains(uid);
        }

        public void Remove(string uid)
        {
            if (uid != null)
                m_uidTable.Remove(uid);
        }

        public string IssueUID(string proposedUID, string prefix, CustomizationElement item)
        {
            CustomizationElement existing = null;
            // A null or empty proposal goes straight to generation; only a clash with a different
            // item forces a new ID.
            if (!string.IsNullOrEmpty(proposedUID))
            {
                existing = (CustomizationElement)m_uidTable[proposedUID];
                if ((object)existing == (object)item)
                    return proposedUID;

                if (existing == null)
                {
                    m_uidTable.Add(proposedUID, item);
                    return proposedUID;
                }
            }
            return GenerateNewID(m_uidTable, prefix, item);
        }

        private string GenerateNewID(Hashtable idTable, string prefix, object item)
        {
            string newId = null;
            do
            {
                string suffix;
                if (!GenerateNonRandomIDs)
                    suffix = Guid.NewGuid().ToString().Substring(0, 5).ToUpper();
                else
                    suffix = (fakeUID--).ToString("X5");

                // With prefix "ID", versions 2 and 1, and suffix "FFFFF", the result is
                // "ID_21_FFFFF"; the major and minor versions are joined without a separator.
                newId = string.Format("{0}_{1}{2}_{3}", prefix, CustomizationSection.CurrMajorVer, CustomizationSection.CurrMinorVer, suffix);
            } while (idTable.ContainsKey(newId));

            idTable.Add(newId, item);

            if (OnNewUIDGenerated != null)
                OnNewUIDGenerated(item, newId);

            return newId;
        }

        private void PostProcessID(Hashtable idTable, string id, string prefix, object item, bool allowDuplicates)
        {
            if (id == null)
                return;

            // Returns early if the ID already maps to this same object or duplicates are allowed;
            // otherwise the ID is added only when no other object holds it.
            if (idTable[id] == item | allowDuplicates)
                return;

            if (!idTable.ContainsKey(id))
                idTable.Add(id, item);
        }

        public void PostProcessElement(CustomizationElement item)
        {
            PostProcessID(m_uidTable, item.ElementID, item.GetUIDPrefix(), item, false);
        }

        public void PostProcessXlateString(XlateString str)
        {
            if (str == null)
                return;

            PostProcessID(m_stringIds, str.UID, "XLS", str, true);
        }

        public string IssueStringID(object xlateString)
        {
            return GenerateNewID(m_stringIds, "XLS", xlateString);
        }

        public ICollection GetUIDs()
        {
            return m_uidTable.Keys;
        }

        public static bool GenerateNonRandomIDs
        {
            get
            {
                return generateNonRandomIDs;
            }
            set
            {
                // Setting the switch either way restarts the countdown at FFFFF; the retry loop
                // skips any ID already present in a table.
                fakeUID = 0xFFFFF;
                generateNonRandomIDs = value;
            }
        }
    }
}
