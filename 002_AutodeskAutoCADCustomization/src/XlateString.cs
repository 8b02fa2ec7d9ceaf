using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A string of an element that may be translated: its text, the UID of its entry in the
    /// string table and whether that entry is used.
    /// </summary>
    [XmlType]
    public class XlateString
    {
        #region Private members
        private string m_text;
        private string m_uid;
        #endregion

        /// <summary>
        /// If true, and the UID is not null, then the string comes from the string table.
        /// If false, then the string is the string.
        /// </summary>
        [XmlAttribute]
        public bool xlate;

        /// <summary>
        /// Default constructor; text and UID are null.
        /// </summary>
        public XlateString()
        {
        }

        /// <summary>
        /// A translatable string with the given text and no UID yet.
        /// </summary>
        public XlateString(string text)
        {
            m_text = text;
            xlate = true;
        }

        /// <summary>
        /// Gets/sets the text.
        /// </summary>
        [XmlText]
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        /// <summary>
        /// Gets/sets the ID of the string's entry in the string table.
        /// </summary>
        [XmlAttribute]
        public string UID
        {
            get { return m_uid; }
            set { m_uid = value; }
        }

        /// <summary>
        /// The text of a string that may be null; null gives null.
        /// </summary>
        public static string ToString(XlateString str)
        {
            if (str == null)
                return null;
            return str.Text;
        }

        /// <summary>
        /// Gives the string an element stores after its text is set to value. A null value clears
        /// the string. Otherwise a new string takes the value: the old UID named the old text's
        /// entry, so it is dropped, and a new string ID is issued when the owner is attached to a
        /// section. A detached owner's string keeps no UID.
        /// </summary>
        /// <param name="owner">The element the string belongs to.</param>
        /// <param name="oldString">The string the element held so far; may be null.</param>
        /// <param name="value">The new text.</param>
        /// <returns>The string to store.</returns>
        public static XlateString Assign(ElementBase owner, XlateString oldString, string value)
        {
            if (value == null)
                return null;

            XlateString str = new XlateString(value);
            if (owner != null && owner.Parent != null && owner.CustomizationSection != null)
            {
                str.UID = owner.CustomizationSection.UIDTable.IssueStringID(str);
            }
            return str;
        }
    }
}
