using System;
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A row of ribbon items inside a panel.
    /// </summary>
    public class RibbonRow : RibbonItem, ICustomizationContainer
    {
        /// <summary>
        /// Parameterless constructor creates the items without an owner; PostProcess makes this
        /// element their owner.
        /// </summary>
        internal RibbonRow() : base((CustomizationElement)null)
        {
            this.mItems = new RibbonItemCollection();
        }

        private RibbonItemCollection mItems;
        private bool mbIsInSlideoutPanel;

        /// <summary>
        /// The items it holds.
        /// </summary>
        public RibbonItemCollection Items
        {
            get { return mItems; }
        }

        /// <summary>
        /// The items it holds.
        /// </summary>
        public CustomizationCollection ContainerCollection
        {
            get { return this.Items; }
        }

        /// <summary>
        /// Whether the row lies in the part of the panel that slides out.
        /// </summary>
        public bool IsInSlideoutPanel
        {
            get { return mbIsInSlideoutPanel; }
            set
            {
                if (mbIsInSlideoutPanel != value)
                {
                    mbIsInSlideoutPanel = value;
                    UpdateRevision();
                }
            }
        }

        private void CopyProperties(RibbonItem source)
        {
            RibbonRow other = source as RibbonRow;
            if (other == null)
            {
                return;
            }
            this.IsInSlideoutPanel = other.IsInSlideoutPanel;
        }

        /// <summary>
        /// Copies the values of another one of the same kind and appends copies of its items.
        /// </summary>
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            RibbonRow other = source as RibbonRow;
            if (other == null)
            {
                return;
            }
            CopyProperties(source);
            this.Items.AddCopies(other.Items, this);
        }

        /// <summary>
        /// Takes the values of another one of the same kind; the items are cleared.
        /// </summary>
        public override void Replace(CustomizationElement element)
        {
            base.Replace(element);
            RibbonRow source = element as RibbonRow;
            if (source == null)
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
            CopyProperties(source);
            this.Items.Clear();
        }

        internal override void PostProcess(ElementBase parent)
        {
            base.PostProcess(parent);
            Items.PostProcessCollection(this);
        }

        internal override void GetMenuMacros(Collection<MenuMacro> menuMacros)
        {
            Items.GetMenuMacros(menuMacros);
        }
    }
}
