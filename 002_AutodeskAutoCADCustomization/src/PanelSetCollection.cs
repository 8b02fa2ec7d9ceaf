using System;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// The dashboard panel sets of a menu group.
    /// </summary>
    public class PanelSetCollection : MenuGroupItemsCollection
    {
        internal PanelSetCollection(MenuGroup owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Appends a panel set.
        /// </summary>
        public void Add(PanelSet panelSet)
        {
            List.Add(panelSet);
        }

        /// <summary>
        /// Inserts a panel set at the given index.
        /// </summary>
        public void Insert(int index, PanelSet panelSet)
        {
            List.Insert(index, panelSet);
        }

        /// <summary>
        /// Gets the panel set at the specified index.
        /// </summary>
        public new PanelSet this[int index]
        {
            get { return (PanelSet)List[index]; }
        }

        internal override void PostProcessCollection(MenuGroup owner)
        {
            base.PostProcessCollection(owner);

            foreach (PanelSet panelSet in List)
            {
                panelSet.PostProcess(owner);
            }
        }
    }
}
