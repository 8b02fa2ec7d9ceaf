/*
 * Shared helpers for the customization classes: property-grid category labels, null-or-empty and
 * case-insensitive string tests, a case-insensitive comparer, image-path detection, the primary
 * screen's work-area size, and newline flattening. The category labels differ in leading tabs
 * (three, two, one or none). Because a tab sorts before printable characters in an ordinal sort,
 * labels with more tabs come first.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Customization
{
    public class Util
    {
		/// <summary>
		/// These are expression-bodied properties, so the resource lookup and concatenation run
		/// again on every read; nothing is cached.
		/// </summary>
		internal static string PROP_CAT_General => "\t\t\t" + LocalAPIResources.GetString("PROP_CAT_General");
		internal static string PROP_CAT_Display_Name => "\t\t\t" + LocalAPIResources.GetString("PROP_CAT_Display");
		internal static string PROP_CAT_Appearance => "\t\t" + LocalAPIResources.GetString("PROP_CAT_Appearance");
		internal static string PROP_CAT_Resize => "\t\t" + LocalAPIResources.GetString("PROP_CAT_Resize");
		internal static string PROP_CAT_Macro => "\t" + LocalAPIResources.GetString("PROP_CAT_Macro");
		internal static string PROP_CAT_Advanced => LocalAPIResources.GetString("PROP_CAT_Advanced");
		internal static string PROP_CAT_Images => LocalAPIResources.GetString("PROP_CAT_Images");
		internal static string PROP_CAT_Access => LocalAPIResources.GetString("PROP_CAT_Access");
		internal static string PROP_CAT_Size => LocalAPIResources.GetString("PROP_CAT_Size");
		internal static string PROP_CAT_Display => LocalAPIResources.GetString("PROP_CAT_Display");
		internal static string PROP_CAT_DefaultGroup => LocalAPIResources.GetString("PROP_CAT_DefaultGroup");
		internal static string PROP_CAT_Shortcut => LocalAPIResources.GetString("PROP_CAT_Shortcut");
		internal static string PROP_CAT_Slide => LocalAPIResources.GetString("PROP_CAT_Slide");
		/// <summary>
		/// This is the only label taken as fixed text rather than from the resources.
		/// </summary>
		internal static string PROP_CAT_Internal => "~ Internal Use Only ~";
		internal static string PROP_CAT_PartialFileBehavior => "\t\t" + LocalAPIResources.GetString("PROP_CAT_PartialFileBehavior");


		public static bool IsEmpty(string s)
        {
            // Only null and "" count as empty; a string of spaces does not.
            return s == null || s == string.Empty;
        }

        public static bool IsEqualNoCase(string s1, string s2)
        {
            // This uses the invariant culture rather than ordinal rules, and two nulls compare as
            // equal.
            return String.Compare(s1, s2, true, CultureInfo.InvariantCulture) == 0;
        }

        /// <summary>
        /// Comparer that is not case sensitive.
        /// </summary>
        internal class CaseInsensitiveComparer : IEqualityComparer, IComparer
        {
            #region IEqualityComparer Members

            /// <summary>
            /// The new modifier hides the static object.Equals(object, object) while implementing
            /// IEqualityComparer.Equals.
            /// </summary>
            public new bool Equals(object x, object y)
            {
                if (x == null && y == null)
                    return true;

                if (x == null || y == null)
                    return false;

                if (x is string && y is string)
                {
                    // Two strings match with ordinal case-insensitive rules, e.g. "Image" and
                    // "IMAGE"; any other pair falls back to the objects' own Equals.
                    return String.Compare((string)x, (string)y, StringComparison.OrdinalIgnoreCase) == 0;
                }
                else
                {
                    return x.Equals(y);
                }
            }

            public int GetHashCode(object obj)
            {
                if (obj == null)
                {
                    return 0;
                }
                // Lowercasing the ToString text makes strings that differ only in case hash alike,
                // so hashed collections can find "IMAGE" under "Image".
                return obj.ToString().ToLower().GetHashCode();
            }

            #endregion

            #region IComparer Members

            public int Compare(object x, object y)
            {
                if (x is string && y is string)
                {
                    return String.Compare((string)x, (string)y, StringComparison.OrdinalIgnoreCase);
                }
                else
                {
                    // When either argument is not a string, both are reported as equal.
                    return 0;
                }
            }
            #endregion
        }

        /// <summary>
        /// IndexOf that is not case sensitive so that "Image" can be found in an ArrayList containting "IMAGE".
        /// </summary>
        internal static int CaseInsensitiveIndexOf(IList list, string o)
        {
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                // Each element is cast to string, so a non-string element throws
                // InvalidCastException. The first matching index is returned, and -1 means no
                // match.
                if (String.Compare((string)list[i], o, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Determines if a string is a valid image path based on the image path extensions.
        /// </summary>
        internal static bool IsImagePath(string s)
        {
            // A name without a dot is rejected before Path.GetExtension runs, and a null s throws
            // here. Only .bmp, .rle and .dib are accepted, in any case: "icon.BMP" gives true and
            // "icon.png" gives false.
            if (s.IndexOf(".", StringComparison.Ordinal) == -1)
            {
                return false;
            }
            try
            {
                string t = Path.GetExtension(s).ToLower();
                if (t == ".bmp" || t == ".rle" || t == ".dib")
                {
                    return true;
                }
            }
            catch (ArgumentException)
            {
                // Path.GetExtension can throw ArgumentException for some path characters, and that
                // case is treated as not an image path.
                return false;
            }
            return false;
        }

        internal static int ScreenWidth()
        {
            // WorkingArea leaves out docked areas such as the taskbar, and only the primary screen
            // is measured.
            return Screen.PrimaryScreen.WorkingArea.Width;
        }

        internal static int ScreenHeight()
        {
            return Screen.PrimaryScreen.WorkingArea.Height;
        }

        internal static string ReplaceNewLineWithSpace(string s)
        {
            if (IsEmpty(s))
            {
                return s;
            }
            // Both the two-character texts \r and \n (a backslash and a letter) and real
            // carriage-return characters become single spaces, e.g. "A\\nB" becomes "A B".
            return s.Replace("\\r", " ").Replace("\\n", " ").Replace("\r", " ");
        }
    }
}
