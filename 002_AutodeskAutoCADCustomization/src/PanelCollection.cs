using System;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// The panels of a dashboard PanelSet.
    /// </summary>
    public class PanelCollection : CustomizationCollection
    {
        internal PanelCollection(PanelSet owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Adds a panel; outside parsing a panel already in the collection is not added again.
        /// </summary>
        public void Add(Panel panel)
        {
            if (!CustomizationSection.IsParsing && Contains(panel))
                return;
            OnInsert(List.Count, panel);
            List.Add(panel);
        }

        /// <summary>
        /// Inserts a panel at the given index.
        /// </summary>
        public void Insert(int index, Panel panel)
        {
            List.Insert(index, panel);
        }

        /// <summary>
        /// Removes a panel from the collection.
        /// </summary>
        public void Remove(Panel panel)
        {
            if (List.Contains(panel))
                List.Remove(panel);
        }

        /// <summary>
        /// Determines whether the panel is in the collection.
        /// </summary>
        public bool Contains(Panel panel)
        {
            return List.Contains(panel);
        }

        /// <summary>
        /// True when no panel has the given name (compared without case); a null name is never
        /// free.
        /// </summary>
        public bool IsNameFree(string panelName)
        {
            if (panelName == null)
                return false;

            foreach (Panel panel in List)
            {
                if (panel.Name != null && Util.IsEqualNoCase(panel.Name, panelName))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the first panel that has the given alias (compared without case), or null.
        /// </summary>
        public Panel FindPanelWithAlias(string panelAlias)
        {
            if (panelAlias == null)
                return null;

            foreach (Panel panel in List)
            {
                foreach (string alias in panel.Aliases)
                {
                    if (Util.IsEqualNoCase(alias, panelAlias))
                        return panel;
                }
            }
            return null;
        }

        protected override void OnValidate(Object value)
        {
            base.OnValidate(value);
            if (!(value is Panel))
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
        }
    }
}
