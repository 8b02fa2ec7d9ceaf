using System;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Class used to contain a string which may contain diesel variables and may require translation
    /// </summary>
    [XmlType]
    internal class XlateStringRef : ElementBase
    {
        private string m_uid;

        /// <summary>
        /// If the translation service is available and the xlate attribute is true, then the UID
        /// is set to the entry in the tblstr section of the file that contains the string.
        /// </summary>
        [XmlAttribute]
		public string UID
        {   
            get { return m_uid; }
            set
            {
                // While Parent is null the given value is kept as is; once attached, any
                // assignment is ignored and a fresh ID is issued from the UID table, so the ID
                // stays unique within the section.
                if (Parent == null)
                {
                    // Called from constructor or XML deserializer
                    m_uid = value;
                }
                else
                {
                    // Called from property grid: ensure unique ID
                    m_uid = CustomizationSection.UIDTable.IssueStringID(this);
                }
            }
        }

        // If true, and the UID is not null, then the string comes from the string table 
        // If false, then the string is the string

        [XmlAttribute]
		public bool xlate;

        // The actual string  
        string prvtText;

        /// <summary>
        /// If the UID is present, e.g. the string comes from the lookup table, then this member
        /// contains the string. Otherwise, it contains a string of the form (n) (e.g. "(27)")
        /// that refers to a numbered string in the acad.rod file. These numbered strings should not be used
        /// anymore because they do not support diesel translation or localization in the future. 
        /// </summary>
        [XmlText]
        public string Text
        {
            get { return prvtText; }
            set
            {
                // Whitespace is trimmed on every assignment, including XML text, so a caption
                // padded in the file compares equal to its trimmed form.
                prvtText = value;
                if (prvtText != null)
                    prvtText = prvtText.Trim();
            }
        }

        public XlateStringRef() : base(null) { }

        /// <summary>
        /// Fields are copied directly rather than through the setters, so the text is not trimmed
        /// and the UID is taken as is even though a parent is set.
        /// </summary>
        public XlateStringRef(XlateString xStr, PopMenuItem par)
            : base(par)
        {
            prvtText = xStr.Text;
            xlate = xStr.xlate;
            m_uid = xStr.UID;
        }

        public XlateStringRef(string text, PopMenuItem par): base(par)
        {
            this.Text = text;
            this.xlate = true;
            // This goes through the UID setter; with a non-null parent it issues a new string ID
            // instead of leaving the UID null.
            this.UID = null;
        }

        /// <summary>
        /// Gets a string that can be used in any context - e.g. menu item captions, palette bar names... 
        /// It resolves diesel references, masks mnemonics etc.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetDisplayName(string name)
        {
            if (name == null)
                return null;
            // Null input gives null output, so callers can pass an unset caption straight through.
            string sRet = name;
 

            // Handle diesel 
            if (ContainsDiesel(name) && CustomizationSection.HostServices != null)
            {
                // There will be no host services if we're not in AutoCAD
                sRet = CustomizationSection.HostServices.GetDieselEvalString(sRet);
            }

            // Handle mnemonics
            sRet = Regex.Replace(sRet, "&(?!&)", ""); // "&", "" - The regular expression is supporting the possibility to use & inside the macro
            // The first replace removes every single '&' that is not followed by another '&', so
            // "&File" becomes "File". This second replace then drops any one-character group in
            // parentheses, so "Open(N)" becomes "Open". It also catches any other bracketed single
            // character.
            sRet = Regex.Replace(sRet, @"\(.\)", ""); // Handle (&N) groupings
            return sRet;
        }

        /// <summary>
        /// Check. a string to see if it might contain a diesel string. Note that this is not sufficient, since if the
        /// string starts with ~ or $ , we may need to convert it to (eval. That conversion is done by the tblstr compiler, so
        /// here we just serialize what we find, which may or may not be a misnomer after tblstr does its thing.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool ContainsDiesel(string str)
        {
            if (str == null)
                return false;
            // Only the first character is tested: text starting with '$', '!' or '~' counts as
            // diesel, and a marker later in the string does not.
            return str.StartsWith("$", StringComparison.Ordinal) || str.StartsWith("!", StringComparison.Ordinal)
                || str.StartsWith("~", StringComparison.Ordinal);
        }

        /// <summary>
        /// Function that can be used for fixing-up names derived from legacy sources such
        /// as CSV or MNL/MNS files. If the name does not already contain a mnemonic, we
        /// look for one at the mnemonicIndex, if any, or for the mnemonicChar, if any.
        /// 
        /// Finally, if there is a diesel string, we prepend it to the name.
        /// </summary>
        /// <returns></returns>
        public static string FixupLegacyName(string name, int mnemonicIndex, string mnemonicChar, string diesel)
        {
            // A name that already contains '&' keeps its mnemonic, but a diesel prefix is still
            // prepended below.
            if (name != null && name.IndexOf("&", StringComparison.Ordinal) == -1)
            {
                // if the mnemonicIndex is valid, insert it in the string
                if (mnemonicIndex != -1 && mnemonicIndex < name.Length)
                {
                    // For example, name "Open" with mnemonicIndex 1 becomes "O&pen". An index of
                    // -1, or one at or past the end, falls through to the character search.
                    name = name.Insert(mnemonicIndex, "&");
                }

                // else, if the mnemonicChar is not empty, try inserting it
                else if (!(Util.IsEmpty(mnemonicChar)))
                {
                    // The match is case-insensitive and takes the first occurrence. For "Save As"
                    // with mnemonicChar "a", the '&' goes before index 1, giving "S&ave As".
                    mnemonicIndex = name.ToUpper().IndexOf(mnemonicChar.ToUpper(), System.StringComparison.Ordinal);

                    if (mnemonicIndex >= 0)
                    {
                        name = name.Insert(mnemonicIndex, "&");
                    }
                }
            }

            // Deal with diesel strings
            if (diesel != null)
            {
                // The diesel is prepended even when name is null, in which case the result is the
                // diesel alone.
                name = diesel + name;
            }

            return name;
        }

        /// <summary>
        /// Checks to see if the string contains diesel references.
        /// </summary>
        public bool HasDiesel
        {
            get
            {

                return ContainsDiesel(Text);
            }
        }
    }
}
