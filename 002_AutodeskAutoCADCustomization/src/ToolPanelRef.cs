using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// The reference from a dashboard Panel to one of its two tool panels (upper or lower), by
    /// the tool panel's alias.
    /// </summary>
    [XmlType]
    public class ToolPanelRef : CustomizationElement
    {
        private string m_panelReference;

        /// <summary>
        /// Used by the XML reader.
        /// </summary>
        internal ToolPanelRef()
            : base(null)
        {
        }

        /// <summary>
        /// Creates a reference to the tool panel and makes it the upper or lower tool panel of
        /// the panel.
        /// </summary>
        public ToolPanelRef(ToolPanel toolPanel, Panel parent, PanelPosition position)
            : base(parent)
        {
            m_panelReference = toolPanel.Aliases[0];
            if (position == PanelPosition.Upper)
                parent.UpperPanel = this;
            else
                parent.LowerPanel = this;
        }

        /// <summary>
        /// The alias of the referenced tool panel.
        /// </summary>
        [XmlAttribute("UID")]
        public string PanelReference
        {
            get { return m_panelReference; }
            set
            {
                if (m_panelReference != value)
                {
                    m_panelReference = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The panel that holds this reference.
        /// </summary>
        [XmlIgnore]
        public new Panel Parent
        {
            get { return (Panel)base.Parent; }
            set { base.Parent = value; }
        }

        /// <internalonly/>
        internal override string GetUIDPrefix()
        {
            return "TPR" + UserPrefix();
        }
    }
}
