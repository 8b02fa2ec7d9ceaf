using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// The dockable windows of a workspace (the WSESWRoot element).
    /// </summary>
    [XmlType]
    public class WorkspaceDockableWindowCollection : CustomizationCollection
    {
        private string m_name;

        /// <summary>
        /// Used by CustomizationCollection.MoveItems, which makes a collection of the same type.
        /// </summary>
        internal WorkspaceDockableWindowCollection()
            : base(null)
        {
        }

        internal WorkspaceDockableWindowCollection(Workspace owner)
            : base(owner)
        {
        }

        /// <summary>
        /// The name kept on the WSESWRoot element.
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Adds a dockable window; outside parsing a window already in the collection is not
        /// added again.
        /// </summary>
        public void Add(WorkspaceDockableWindow window)
        {
            if (!CustomizationSection.IsParsing && Contains(window))
                return;
            OnInsert(List.Count, window);
            List.Add(window);
        }

        /// <summary>
        /// Gets the dockable window at the specified index.
        /// </summary>
        public new WorkspaceDockableWindow this[int index]
        {
            get { return (WorkspaceDockableWindow)List[index]; }
        }

        /// <summary>
        /// Determines whether the dockable window is in the collection.
        /// </summary>
        public bool Contains(WorkspaceDockableWindow window)
        {
            return List.Contains(window);
        }

        /// <summary>
        /// Gets the index of the first dockable window with the given class name (compared
        /// ordinal), or -1.
        /// </summary>
        public int IndexOfClassName(string className)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if (String.CompareOrdinal(((WorkspaceDockableWindow)List[i]).ClassName, className) == 0)
                    return i;
            }
            return -1;
        }

        protected override void OnValidate(Object value)
        {
            base.OnValidate(value);
            if (!(value is WorkspaceDockableWindow))
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
        }

        internal override void PostProcessCollection(CustomizationElement ws)
        {
            base.PostProcessCollection((Workspace)ws);
            foreach (WorkspaceDockableWindow window in List)
                window.PostProcess(ws);
        }
    }
}
