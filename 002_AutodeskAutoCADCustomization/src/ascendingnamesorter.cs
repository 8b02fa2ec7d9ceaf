/*
 * Orders ObjectType instances by DisplayName, using string CompareTo, for non-generic sorting.
 */
using System;
using System.Collections;

namespace Autodesk.AutoCAD.Customization {


	public class AscendingNameSorter:IComparer
	{
		#region IComparer Members

        public int Compare(object x, object y)
        {
            ObjectType objectType1 = x as ObjectType;
            ObjectType objectType2 = y as ObjectType;
            if(objectType1 != null && objectType2 != null)
            {
                return objectType1.DisplayName.CompareTo(objectType2.DisplayName);
            }
            // If either argument is not an ObjectType, x is ranked first.
            return -1;
        }

	#endregion
	}
}
