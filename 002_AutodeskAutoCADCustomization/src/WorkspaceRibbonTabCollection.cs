using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// The ribbon tab references of a workspace; owned by its WSRibbonRoot.
    /// </summary>
    public class WorkspaceRibbonTabCollection : CustomizationCollection
    {
        /// <summary>
        /// Creates a collection without an owner; the owner is set when the ribbon root is
        /// post-processed.
        /// </summary>
        public WorkspaceRibbonTabCollection()
            : base(null)
        {
        }

        internal WorkspaceRibbonTabCollection(WSRibbonRoot owner)
            : base(owner)
        {
        }

        /// <summary>
        /// The owning ribbon root.
        /// </summary>
        [XmlIgnore]
        public new WSRibbonRoot Owner
        {
            get { return (WSRibbonRoot)base.Owner; }
            set { base.Owner = value; }
        }

        /// <summary>
        /// Adds a tab reference; outside parsing a reference already in the collection is not
        /// added again.
        /// </summary>
        public void Add(WSRibbonTabSourceReference tab)
        {
            if (!CustomizationSection.IsParsing && Contains(tab))
                return;
            OnInsert(List.Count, tab);
            List.Add(tab);
        }

        /// <summary>
        /// Inserts a tab reference at the given index.
        /// </summary>
        public void Insert(int index, WSRibbonTabSourceReference tab)
        {
            List.Insert(index, tab);
        }

        /// <summary>
        /// Removes a tab reference from the collection.
        /// </summary>
        public void Remove(WSRibbonTabSourceReference tab)
        {
            if (List.Contains(tab))
                List.Remove(tab);
        }

        /// <summary>
        /// Gets the index of the tab reference, or -1.
        /// </summary>
        public int IndexOf(WSRibbonTabSourceReference tab)
        {
            return List.IndexOf(tab);
        }

        /// <summary>
        /// Determines whether the tab reference is in the collection.
        /// </summary>
        public bool Contains(WSRibbonTabSourceReference tab)
        {
            return List.Contains(tab);
        }

        /// <summary>
        /// Gets the tab reference at the specified index.
        /// </summary>
        public new WSRibbonTabSourceReference this[int index]
        {
            get { return (WSRibbonTabSourceReference)List[index]; }
        }

        /// <summary>
        /// Enumerates the tab references.
        /// </summary>
        public new IEnumerator<WSRibbonTabSourceReference> GetEnumerator()
        {
            foreach (WSRibbonTabSourceReference tab in List)
                yield return tab;
        }

        protected override void OnValidate(Object value)
        {
            base.OnValidate(value);
            if (!(value is WSRibbonTabSourceReference))
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
        }
    }
}
