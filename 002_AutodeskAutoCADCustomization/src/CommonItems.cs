using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Items common to the whole file, kept in the header: the list of partial customization
    /// files the main file loads.
    /// </summary>
    [XmlType]
    internal class CommonItems : CustomizationElement
    {
        #region Private members
        private PartialCuiFileCollection m_partialMenus;
        #endregion

        /// <summary>
        /// Used for de-serialization; the owner of the list is set by PostProcess.
        /// </summary>
        public CommonItems()
            : base(null)
        {
            m_partialMenus = new PartialCuiFileCollection();
        }

        public CommonItems(CommonConfiguration parent)
            : base(parent)
        {
            m_partialMenus = new PartialCuiFileCollection(this);
        }

        [XmlIgnore]
        public CommonConfiguration Parent
        {
            get { return (CommonConfiguration)base.Parent; }
            set { base.Parent = value; }
        }

        /// <summary>
        /// Gets the partial files, in load order.
        /// </summary>
        public PartialCuiFileCollection PartialMenuCollection
        {
            get { return m_partialMenus; }
        }

        /// <summary>
        /// Adds a partial file before insertBefore, or at the end.
        /// </summary>
        public void AddPartialMenuToCollection(string fileName, object insertBefore)
        {
            m_partialMenus.Add(fileName, insertBefore);
        }

        public void RemovePartialMenuFromCollection(string fileName)
        {
            m_partialMenus.Remove(fileName);
        }

        public void ReplacePartialMenu(string newFile, string oldFile)
        {
            m_partialMenus.Replace(newFile, oldFile);
        }

        /// <summary>
        /// The common items are part of the header, so a change marks the header modified.
        /// </summary>
        public override void SetIsModified()
        {
            if (Parent != null && Parent.Parent != null)
            {
                Parent.Parent.SetIsModified();
            }
        }

        /// <internalonly/>
        override internal void PostProcess(ElementBase parent)
        {
            base.PostProcess(parent);

            if (m_partialMenus == null)
            {
                m_partialMenus = new PartialCuiFileCollection(this);
            }
            m_partialMenus.PostProcessCollection(this);
        }
    }
}
