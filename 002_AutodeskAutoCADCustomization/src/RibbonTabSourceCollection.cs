using System;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// The tabs of a ribbon root.
    /// </summary>
    public class RibbonTabSourceCollection : RibbonItemsCollectionBase<RibbonTabSource>
    {
        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="owner">The ribbon root that holds the tabs.</param>
        internal RibbonTabSourceCollection(RibbonRoot owner) : base(owner)
        {
        }

        /// <summary>
        /// Adds a copy of a tab, placed before insertBefore or at the end. Tabs are told apart by
        /// their element ids, and the copy gets a new one, so it never clashes with a tab that is
        /// already here and action is left unchanged. Panels the tab refers to that this ribbon
        /// lacks are copied along with it.
        /// </summary>
        public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
        {
            RibbonTabSource tab = source as RibbonTabSource;
            if (tab == null)
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
            RibbonTabSource clone = new RibbonTabSource(Owner as RibbonRoot);
            clone.CopyFrom(tab);
            int index = (insertBefore != null) ? List.IndexOf(insertBefore) : -1;
            if (index > -1)
            {
                List.Insert(index, clone);
            }
            else
            {
                List.Add(clone);
            }
            return clone;
        }
    }
}
