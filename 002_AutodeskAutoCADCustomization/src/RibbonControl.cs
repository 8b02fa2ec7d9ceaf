using System;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A control that the host builds, with its width limits, key tip and images.
    /// </summary>
    /// <seealso cref="RibbonGalleryControl" />
    public class RibbonControl : RibbonControlBase
    {
        /// <summary>
        /// Parameterless constructor leaves the element without a parent.
        /// </summary>
        internal RibbonControl() { }

        // NaN means "not set": the writer leaves such a width out of the file.
        private double mMinWidth = double.NaN;
        private double mMaxWidth = double.NaN;
        private string msKeyTip;
        private string msSmallImage;
        private string msLargeImage;

        /// <summary>
        /// The smallest width of the control; NaN when not set.
        /// </summary>
        public double MinWidth
        {
            get { return mMinWidth; }
            set
            {
                if (!mMinWidth.Equals(value))
                {
                    mMinWidth = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The largest width of the control; NaN when not set.
        /// </summary>
        public double MaxWidth
        {
            get { return mMaxWidth; }
            set
            {
                if (!mMaxWidth.Equals(value))
                {
                    mMaxWidth = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The keyboard shortcut of the control within its panel. A value longer than three
        /// characters is ignored and the old value is kept.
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

        private void CopyProperties(RibbonItem source)
        {
            RibbonControl control = source as RibbonControl;
            if (control == null)
            {
                return;
            }
            this.MinWidth = control.MinWidth;
            this.MaxWidth = control.MaxWidth;
            this.KeyTip = control.KeyTip;
            this.SmallImage = control.SmallImage;
            this.LargeImage = control.LargeImage;
        }

        /// <summary>
        /// Copies the base item values, then the control's own values.
        /// </summary>
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            CopyProperties(source);
        }

        /// <summary>
        /// Takes the values of another control of the same kind.
        /// </summary>
        public override void Replace(CustomizationElement element)
        {
            base.Replace(element);
            RibbonControl source = element as RibbonControl;
            if (source == null)
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
            CopyProperties(source);
        }
    }
}
