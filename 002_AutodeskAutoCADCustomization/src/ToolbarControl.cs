using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A control of a toolbar, such as the layer or linetype list, or a custom control named by
    /// CustomControlName.
    /// </summary>
    [XmlType]
    public class ToolbarControl : ToolbarItemBase
    {
        private ControlType m_controlType;
        private string m_customControlName;

        /// <summary>
        /// Used by the XML reader.
        /// </summary>
        internal ToolbarControl()
            : base(null)
        {
        }

        /// <summary>
        /// Creates a control of the given type and appends it to the toolbar.
        /// </summary>
        public ToolbarControl(ControlType controlType, Toolbar parent)
            : base(parent)
        {
            m_controlType = controlType;
            AddToParent(-1);
        }

        /// <summary>
        /// Copy constructor: the copy is put at index in the toolbar, or appended.
        /// </summary>
        public ToolbarControl(ToolbarControl source, Toolbar parent, int index)
            : base(parent)
        {
            m_controlType = source.ControlType;
            m_customControlName = source.CustomControlName;
            Loader = source.Loader;
            AddToParent(index);
        }

        /// <summary>
        /// The kind of control.
        /// </summary>
        [XmlAttribute("Control")]
        public ControlType ControlType
        {
            get { return m_controlType; }
            set
            {
                if (m_controlType != value)
                {
                    m_controlType = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The name of a custom control (ControlType.CustomControl).
        /// </summary>
        [XmlIgnore]
        public string CustomControlName
        {
            get { return m_customControlName; }
            set
            {
                if (m_customControlName != value)
                {
                    m_customControlName = value;
                    UpdateRevision();
                }
            }
        }

        /// <internalonly/>
        internal override string GetUIDPrefix()
        {
            return "TBC" + UserPrefix();
        }
    }
}
