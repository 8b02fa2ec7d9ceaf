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
        /// Parameterless constructor creates the items without an owner; the public constructor
        /// passes this element as the owner.
        /// </summary>
        internal RibbonRow() : base((CustomizationElement)null)
        {
            this.mItems = new RibbonItemCollection();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The element that contains the new one.</param>
        public RibbonRow(CustomizationElement parent)
            : base(parent)
        {
            this.mItems = new RibbonItemCollection(this);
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
            foreach (RibbonItem item in other.Items)
            {
                // Child items are deep-copied through their own CopyFrom and appended.
                RibbonItem clone = (RibbonItem)Activator.CreateInstance(item.GetType(), true);
                if (this.Parent != null)
                {
                    clone.Parent = this;
                }
                clone.CopyFrom(item);
                this.Items.Add(clone);
            }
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
            if (menuMacros == null)
            {
                return;
            }
            foreach (RibbonItem item in Items)
            {
                item.GetMenuMacros(menuMacros);
            }
        }
    }
}
