using System;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A gallery that the host fills, shown as a window, a combo box or a button.
    /// </summary>
    /// <seealso cref="RibbonControl" />
    public class RibbonGalleryControl : RibbonControl
    {
        /// <summary>
        /// Parameterless constructor leaves the element without a parent.
        /// </summary>
        internal RibbonGalleryControl() { }

        private GalleryDisplayMode mDisplayMode;

        /// <summary>
        /// How the gallery is shown.
        /// </summary>
        public GalleryDisplayMode DisplayMode
        {
            get { return mDisplayMode; }
            set
            {
                if (mDisplayMode != value)
                {
                    mDisplayMode = value;
                    UpdateRevision();
                }
            }
        }

        private void CopyProperties(RibbonItem source)
        {
            RibbonGalleryControl gallery = source as RibbonGalleryControl;
            if (gallery == null)
            {
                return;
            }
            this.DisplayMode = gallery.DisplayMode;
        }

        /// <summary>
        /// Copies the control values, then the display mode.
        /// </summary>
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            CopyProperties(source);
        }

        /// <summary>
        /// Takes the values of another gallery.
        /// </summary>
        public override void Replace(CustomizationElement element)
        {
            base.Replace(element);
            RibbonGalleryControl source = element as RibbonGalleryControl;
            if (source == null)
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
            CopyProperties(source);
        }
    }
}
