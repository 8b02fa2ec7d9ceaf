using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A ribbon button with a drop-down list of other ribbon items.
    /// </summary>
    /// <seealso cref="RibbonSplitButtonCommand" />
    public class RibbonSplitButton : RibbonItem, ICustomizationContainer
    {
        /// <summary>
        /// Parameterless constructor creates the items and the command without an owner;
        /// PostProcess makes this button their owner.
        /// </summary>
        internal RibbonSplitButton() : base((CustomizationElement)null)
        {
            this.mItems = new RibbonItemCollection();
            this.mCommand = new RibbonSplitButtonCommand();
        }

        private RibbonItemCollection mItems;
        private RibbonSplitButtonCommand mCommand;
        private RibbonSplitButtonBehavior mBehavior;
        private RibbonSplitButtonListStyle mListStyle;
        private RibbonButtonStyle mButtonStyle;
        private bool mbGrouping;
        private string msKeyTip;
        private string msSmallImage;
        private string msLargeImage;
        private XlateString msDescription;
        private XlateString msTooltipTitle;

        /// <summary>
        /// The items of the drop-down list.
        /// </summary>
        public RibbonItemCollection Items
        {
            get { return mItems; }
        }

        /// <summary>
        /// The items of the drop-down list.
        /// </summary>
        public CustomizationCollection ContainerCollection
        {
            get { return this.Items; }
        }

        /// <summary>
        /// The command the button itself runs.
        /// </summary>
        public RibbonSplitButtonCommand Command
        {
            get { return mCommand; }
        }

        /// <summary>
        /// Whether the button is split and whether it follows the last item used.
        /// </summary>
        public RibbonSplitButtonBehavior Behavior
        {
            get { return mBehavior; }
            set
            {
                if (mBehavior != value)
                {
                    mBehavior = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// How the entries of the list are shown.
        /// </summary>
        public RibbonSplitButtonListStyle ListStyle
        {
            get { return mListStyle; }
            set
            {
                if (mListStyle != value)
                {
                    mListStyle = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Size of the button and whether it shows its text.
        /// </summary>
        public RibbonButtonStyle ButtonStyle
        {
            get { return mButtonStyle; }
            set
            {
                if (mButtonStyle != value)
                {
                    mButtonStyle = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Whether the list shows its items in groups.
        /// </summary>
        public bool Grouping
        {
            get { return mbGrouping; }
            set
            {
                if (mbGrouping != value)
                {
                    mbGrouping = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The keyboard shortcut within the panel. A value longer than three characters is
        /// ignored and the old value is kept.
        /// </summary>
        public string KeyTip
        {
            get { return msKeyTip; }
            set
            {
                if (this.KeyTip != value)
                {
                    if (value != null && value.Length > 3)
                    {
                        return; // Ignore invalid value
                    }
                    msKeyTip = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The name of the small image.
        /// </summary>
        public string SmallImage
        {
            get { return msSmallImage; }
            set
            {
                if (msSmallImage != value)
                {
                    msSmallImage = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The name of the large image.
        /// </summary>
        public string LargeImage
        {
            get { return msLargeImage; }
            set
            {
                if (msLargeImage != value)
                {
                    msLargeImage = value;
                    UpdateRevision();
                }
            }
        }

        internal XlateString SerializedDescription
        {
            get { return msDescription; }
            set { msDescription = value; }
        }

        /// <summary>
        /// The description of the button.
        /// </summary>
        [XmlIgnore]
        public string Description
        {
            get { return XlateString.ToString(msDescription); }
            set
            {
                if (Description != value) { msDescription = XlateString.Assign(this, msDescription, value); UpdateRevision(); }
            }
        }

        internal XlateString SerializedTooltipTitle
        {
            get { return msTooltipTitle; }
            set { msTooltipTitle = value; }
        }

        /// <summary>
        /// The title shown in the button's tooltip.
        /// </summary>
        [XmlIgnore]
        public string TooltipTitle
        {
            get { return XlateString.ToString(msTooltipTitle); }
            set
            {
                if (TooltipTitle != value) { msTooltipTitle = XlateString.Assign(this, msTooltipTitle, value); UpdateRevision(); }
            }
        }

        private void CopyProperties(RibbonItem source)
        {
            RibbonSplitButton button = source as RibbonSplitButton;
            if (button == null)
            {
                return;
            }
            this.Behavior = button.Behavior;
            this.ListStyle = button.ListStyle;
            this.ButtonStyle = button.ButtonStyle;
            this.Grouping = button.Grouping;
            this.KeyTip = button.KeyTip;
            this.SmallImage = button.SmallImage;
            this.LargeImage = button.LargeImage;
            this.Description = button.Description;
            this.TooltipTitle = button.TooltipTitle;
            this.Command.CopyFrom(button.Command);
        }

        /// <summary>
        /// Copies the values of another split button and appends copies of its items.
        /// </summary>
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            RibbonSplitButton button = source as RibbonSplitButton;
            if (button == null)
            {
                return;
            }
            CopyProperties(source);
            this.Items.AddCopies(button.Items, this);
        }

        /// <summary>
        /// Takes the values of another split button; the items are cleared.
        /// </summary>
        public override void Replace(CustomizationElement element)
        {
            base.Replace(element);
            RibbonSplitButton source = element as RibbonSplitButton;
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
            this.Command.PostProcess(this);
        }

        internal override void GetMenuMacros(Collection<MenuMacro> menuMacros)
        {
            this.Command.GetMenuMacros(menuMacros);
            Items.GetMenuMacros(menuMacros);
        }
    }
}
