namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A ribbon collection whose elements are all of one ribbon item type.
    /// </summary>
    /// <typeparam name="T">The type of the elements.</typeparam>
    public abstract class RibbonItemsCollectionBase<T> : RibbonItemsCollectionBase where T : RibbonItem
    {
        // The constructor.
        internal RibbonItemsCollectionBase(CustomizationElement owner) : base(owner)
        {
        }

        /// <summary>
        /// Appends an element.
        /// </summary>
        public void Add(T item)
        {
            List.Add(item);
        }

        /// <summary>
        /// Removes an element; an element that is not in the collection is ignored.
        /// </summary>
        public void Remove(T item)
        {
            if (List.Contains(item))
            {
                List.Remove(item);
            }
        }

        /// <summary>
        /// Gets the element at the specified index.
        /// </summary>
        public new T this[int index]
        {
            get { return (T)List[index]; }
        }

        /// <summary>
        /// Sets the owner, then gives each element its parent.
        /// </summary>
        internal override void PostProcessCollection(CustomizationElement owner)
        {
            base.PostProcessCollection(owner);
            foreach (T item in List)
            {
                item.PostProcess(owner);
            }
        }
    }
}
