using System;
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A sub-panel whose items fold between a small, a medium and a large size.
    /// </summary>
    public class RibbonFoldPanel : RibbonItem, ICustomizationContainer
    {
        /// <summary>
        /// Parameterless constructor creates the items without an owner; PostProcess makes this
        /// element their owner.
        /// </summary>
        internal RibbonFoldPanel() : base((CustomizationElement)null)
        {
            this.mItems = new RibbonItemCollection();
        }

        private RibbonItemCollection mItems;
        private RibbonFoldPanelResizeStyle mResizeStyle;
        private int mResizePriority;
        private bool mbTopJustify;
        private RibbonFoldPanelItemSize mDefaultSize = RibbonFoldPanelItemSize.Large;
        private RibbonFoldPanelItemSize mMaximumSize = RibbonFoldPanelItemSize.Large;
        private RibbonFoldPanelItemSize mMinimumSize = RibbonFoldPanelItemSize.Small;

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
        public RibbonFoldPanelResizeStyle ResizeStyle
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
        /// Whether the items are aligned to the top.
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

        /// <summary>
        /// The size the items are shown at.
        /// </summary>
        public RibbonFoldPanelItemSize DefaultSize
        {
            get { return mDefaultSize; }
            set
            {
                if (mDefaultSize != value)
                {
                    mDefaultSize = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The largest size the items grow to.
        /// </summary>
        public RibbonFoldPanelItemSize MaximumSize
        {
            get { return mMaximumSize; }
            set
            {
                if (mMaximumSize != value)
                {
                    mMaximumSize = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The smallest size the items fold to.
        /// </summary>
        public RibbonFoldPanelItemSize MinimumSize
        {
            get { return mMinimumSize; }
            set
            {
                if (mMinimumSize != value)
                {
                    mMinimumSize = value;
                    UpdateRevision();
                }
            }
        }

        private void CopyProperties(RibbonItem source)
        {
            RibbonFoldPanel other = source as RibbonFoldPanel;
            if (other == null)
            {
                return;
            }
            this.ResizeStyle = other.ResizeStyle;
            this.ResizePriority = other.ResizePriority;
            this.TopJustify = other.TopJustify;
            this.DefaultSize = other.DefaultSize;
            this.MaximumSize = other.MaximumSize;
            this.MinimumSize = other.MinimumSize;
        }

        /// <summary>
        /// Copies the values of another one of the same kind and appends copies of its items.
        /// </summary>
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            RibbonFoldPanel other = source as RibbonFoldPanel;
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
            RibbonFoldPanel source = element as RibbonFoldPanel;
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
