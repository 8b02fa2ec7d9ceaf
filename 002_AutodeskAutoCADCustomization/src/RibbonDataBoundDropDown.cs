using System;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A drop-down whose entries the host takes from its data, for example the values of a
    /// system variable; the item is found by its <see cref="RibbonItem.Id"/>.
    /// </summary>
    /// <seealso cref="RibbonSplitButton" />
    public class RibbonDataBoundDropDown : RibbonControlBase
    {
        /// <summary>
        /// Parameterless constructor leaves the element without a parent.
        /// </summary>
        internal RibbonDataBoundDropDown() { }

        private string msSmallImage;
        private string msLargeImage;
        private RibbonSplitButtonListStyle mListStyle;
        private RibbonButtonStyle mButtonStyle;
        private string msKeyTip;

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

        private void CopyProperties(RibbonItem source)
        {
            RibbonDataBoundDropDown dropDown = source as RibbonDataBoundDropDown;
            if (dropDown == null)
            {
                return;
            }
            this.SmallImage = dropDown.SmallImage;
            this.LargeImage = dropDown.LargeImage;
            this.ListStyle = dropDown.ListStyle;
            this.ButtonStyle = dropDown.ButtonStyle;
            this.KeyTip = dropDown.KeyTip;
        }

        /// <summary>
        /// Copies the base item values, then the drop-down's own values.
        /// </summary>
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            CopyProperties(source);
        }

        /// <summary>
        /// Takes the values of another drop-down.
        /// </summary>
        public override void Replace(CustomizationElement element)
        {
            base.Replace(element);
            RibbonDataBoundDropDown source = element as RibbonDataBoundDropDown;
            if (source == null)
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
            CopyProperties(source);
        }
    }
}
