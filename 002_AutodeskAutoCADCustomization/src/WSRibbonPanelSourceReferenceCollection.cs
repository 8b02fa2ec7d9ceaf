using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// The panel references of a workspace ribbon tab; owned by its WSRibbonTabSourceReference.
    /// WorkspaceRibbonPanelCollection is the name the tab uses for it.
    /// </summary>
    public class WSRibbonPanelSourceReferenceCollection : CustomizationCollection
    {
        internal WSRibbonPanelSourceReferenceCollection(WSRibbonTabSourceReference owner)
            : base(owner)
        {
        }

        /// <summary>
        /// The owning tab reference.
        /// </summary>
        [XmlIgnore]
        public new WSRibbonTabSourceReference Owner
        {
            get { return (WSRibbonTabSourceReference)base.Owner; }
            set { base.Owner = value; }
        }

        /// <summary>
        /// Adds a panel reference; outside parsing a reference already in the collection is not
        /// added again.
        /// </summary>
        public void Add(WSRibbonPanelSourceReference panel)
        {
            if (!CustomizationSection.IsParsing && Contains(panel))
                return;
            OnInsert(List.Count, panel);
            List.Add(panel);
        }

        /// <summary>
        /// Removes a panel reference from the collection.
        /// </summary>
        public void Remove(WSRibbonPanelSourceReference panel)
        {
            if (List.Contains(panel))
                List.Remove(panel);
        }

        /// <summary>
        /// Determines whether the panel reference is in the collection.
        /// </summary>
        public bool Contains(WSRibbonPanelSourceReference panel)
        {
            return List.Contains(panel);
        }

        /// <summary>
        /// Gets the panel reference at the specified index.
        /// </summary>
        public new WSRibbonPanelSourceReference this[int index]
        {
            get { return (WSRibbonPanelSourceReference)List[index]; }
        }

        protected override void OnValidate(Object value)
        {
            base.OnValidate(value);
            if (!(value is WSRibbonPanelSourceReference))
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
        }
    }
}
