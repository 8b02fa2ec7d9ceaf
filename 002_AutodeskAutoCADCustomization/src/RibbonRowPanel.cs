using System;
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A sub-panel that stacks ribbon rows.
    /// </summary>
    public class RibbonRowPanel : RibbonItem, ICustomizationContainer
    {
        /// <summary>
        /// Parameterless constructor creates the items without an owner; PostProcess makes this
        /// element their owner.
        /// </summary>
        internal RibbonRowPanel() : base((CustomizationElement)null)
        {
            this.mItems = new RibbonItemCollection();
        }

        private RibbonItemCollection mItems;
        private RibbonRowPanelResizeStyle mResizeStyle;
        private int mResizePriority;
        private bool mbTopJustify;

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
        /// How the sub-panel shrinks when the ribbon gets narrow.
        /// </summary>
        public RibbonRowPanelResizeStyle ResizeStyle
        {
            get { return mResizeStyle; }
            set
            {
                if (mResizeStyle != value)
                {
                    mResizeStyle = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The order in which sub-panels shrink.
        /// </summary>
        public int ResizePriority
        {
            get { return mResizePriority; }
            set
            {
                if (mResizePriority != value)
                {
                    mResizePriority = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Whether the rows are aligned to the top.
        /// </summary>
        public bool TopJustify
        {
            get { return mbTopJustify; }
            set
            {
                if (mbTopJustify != value)
                {
                    mbTopJustify = value;
                    UpdateRevision();
                }
            }
        }

        private void CopyProperties(RibbonItem source)
        {
            RibbonRowPanel other = source as RibbonRowPanel;
            if (other == null)
            {
                return;
            }
            this.ResizeStyle = other.ResizeStyle;
            this.ResizePriority = other.ResizePriority;
            this.TopJustify = other.TopJustify;
        }

        /// <summary>
        /// Copies the values of another one of the same kind and appends copies of its items.
        /// </summary>
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            RibbonRowPanel other = source as RibbonRowPanel;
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
            RibbonRowPanel source = element as RibbonRowPanel;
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
