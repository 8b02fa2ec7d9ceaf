/*
 * Static helpers for testing membership and equality of string arrays and StringCollection
 * objects, and for converting and growing them. Both Contains overloads scan linearly with an
 * invariant-culture String.Compare, optionally ignoring case. Equals builds on Contains, so arrays
 * match by presence of elements, not by position.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;

namespace Autodesk.AutoCAD.Customization
{
    internal class StringArrayUtilities
    {
        /// <summary>
        /// The private constructor stops instances from being created; every member is static.
        /// </summary>
        private StringArrayUtilities() { }

        public static bool Contains(string[] a, string b, bool ignoreCase)
        {
            // A null list yields false instead of throwing; a null search string matches a null
            // element, since String.Compare treats two nulls as equal.
            if (a == null)
                return false;

            int count = a.Length;
            for (int i = 0; i < count; i++)
                if (String.
					Compare(a[i], b, ignoreCase, CultureInfo.InvariantCulture) == 0)
                    return true;
            return false;
        }

        public static bool Contains(StringCollection a, string b, bool ignoreCase)
        {
            if (a == null)
                return false;

            int count = a.Count;
            for (int i = 0; i < count; i++)
                if (String.
					Compare(a[i], b, ignoreCase, CultureInfo.InvariantCulture) == 0)
                    return true;
            return false;
        }

        public static bool Equals(string[] a, string[] b, bool ignoreCase)
        {
            if (a == null && b == null)
                return true;

            // Null and empty are treated alike, e.g. null against new string[0] gives true, while
            // null against {"x"} gives false.
            if (a == null && b != null)
            {
                if (b.Length == 0)
                    return true;
                else
                    return false;
            }

            if (b == null && a != null)
            {
                if (a.Length == 0)
                    return true;
                else
                    return false;
            }

            if (a.Length != b.Length)
                return false;

            // Order is ignored: {"a","b"} against {"B","a"} with ignoreCase true gives true.
            for (int i = 0; i < a.Length; i++)
            {
                if (!Contains(b, a[i], ignoreCase))
                    return false;
            }
            return true;
        }

        public static string[] FromCollection(StringCollection col)
        {
            string[] arr = new string[col.Count];
            col.CopyTo(arr, 0);
            return arr;
        }

        public static StringCollection ToCollection(string[] arr)
        {
            StringCollection col = new StringCollection();
            // A null array throws NullReferenceException on arr.Length here.
            for (int i = 0; i < arr.Length; i++)
            {
                col.Add(arr[i]);
            }
            return col;
        }

        /// <summary>
        /// Always returns a new array one slot longer and leaves a unchanged, e.g. {"x"} plus "y"
        /// gives {"x","y"}; a null a gives {"y"}.
        /// </summary>
        public static string[] Add(string[] a, string b)
        {
            int newSize = 1;

            if (a != null)
                newSize = a.Length + 1;

            string[] c = new string[newSize];
            if (a != null)
                System.Array.Copy(a, 0, c, 0, newSize - 1);
            c[newSize - 1] = b;
            return c;
        }
    }
}
