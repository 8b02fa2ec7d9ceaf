using System;
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// The items of a ribbon panel, row, sub-panel, split button or quick access toolbar.
    /// </summary>
    public class RibbonItemCollection : RibbonItemsCollectionBase<RibbonItem>
    {
        /// <summary>
        /// Creates a collection without an owner; the owner is set when the owner is post-processed.
        /// </summary>
        internal RibbonItemCollection() : base(null)
        {
        }

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="owner">The element that holds the items.</param>
        internal RibbonItemCollection(CustomizationElement owner) : base(owner)
        {
        }

        /// <summary>
        /// Appends deep copies of the items of source, each made through its own CopyFrom. A copy
        /// gets owner as its parent first when owner has a parent.
        /// </summary>
        internal void AddCopies(RibbonItemCollection source, RibbonItem owner)
        {
            foreach (RibbonItem item in source)
            {
                RibbonItem clone = (RibbonItem)Activator.CreateInstance(item.GetType(), true);
                if (owner.Parent != null)
                {
                    clone.Parent = owner;
                }
                clone.CopyFrom(item);
                this.Add(clone);
            }
        }

        /// <summary>
        /// Adds the menu macros of all items to menuMacros; a null menuMacros does nothing.
        /// </summary>
        internal void GetMenuMacros(Collection<MenuMacro> menuMacros)
        {
            if (menuMacros == null)
            {
                return;
            }
            foreach (RibbonItem item in this)
            {
                item.GetMenuMacros(menuMacros);
            }
        }
    }
}
