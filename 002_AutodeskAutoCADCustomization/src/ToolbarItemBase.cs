using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Abstract base class of the items of a toolbar: ToolbarButton, ToolbarFlyout and
    /// ToolbarControl.
    /// </summary>
    public abstract class ToolbarItemBase : CustomizationElement
    {
        private string _loader;

        /// <summary>
        /// Parent may be null for items made by the XML reader; PostProcess later supplies it.
        /// </summary>
        internal ToolbarItemBase(Toolbar parent)
            : base(parent)
        {
        }

        /// <summary>
        /// The loader of this toolbar item.
        /// </summary>
        [XmlAttribute]
        public string Loader
        {
            get { return _loader; }
            set { _loader = value; }
        }

        /// <summary>
        /// The toolbar that holds this item.
        /// </summary>
        [XmlIgnore]
        public new Toolbar Parent
        {
            get { return (Toolbar)base.Parent; }
        }

        /// <summary>
        /// Changes are recorded on the toolbar.
        /// </summary>
        public override void SetIsModified()
        {
            if (Parent != null)
                Parent.SetIsModified();
        }

        /// <summary>
        /// Puts the item at index in its toolbar, or appends it when index is out of range.
        /// </summary>
        internal void AddToParent(int index)
        {
            if (index > -1 && index < Parent.ToolbarItems.Count)
                Parent.ToolbarItems.Insert(index, this);
            else
                Parent.ToolbarItems.Add(this);
        }
    }
}
