using System;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A separator between ribbon items: a line or an empty space.
    /// </summary>
    public class RibbonSeparator : RibbonItem
    {
        /// <summary>
        /// Parameterless constructor leaves the element without a parent.
        /// </summary>
        internal RibbonSeparator() : base((CustomizationElement)null) { }

        private RibbonSeparatorStyle mSeparatorStyle;

        /// <summary>
        /// Whether the separator is drawn as a line or left as space.
        /// </summary>
        public RibbonSeparatorStyle SeparatorStyle
        {
            get { return mSeparatorStyle; }
            set
            {
                if (mSeparatorStyle != value)
                {
                    mSeparatorStyle = value;
                    UpdateRevision();
                }
            }
        }

        private void CopyProperties(RibbonItem source)
        {
            RibbonSeparator separator = source as RibbonSeparator;
            if (separator == null)
            {
                return;
            }
            this.SeparatorStyle = separator.SeparatorStyle;
        }

        /// <summary>
        /// Copies the base item values, then the style.
        /// </summary>
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            CopyProperties(source);
        }

        /// <summary>
        /// Takes the values of another separator.
        /// </summary>
        public override void Replace(CustomizationElement element)
        {
            base.Replace(element);
            RibbonSeparator source = element as RibbonSeparator;
            if (source == null)
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
            CopyProperties(source);
        }
    }
}
