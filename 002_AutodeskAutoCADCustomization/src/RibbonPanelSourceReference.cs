using System;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// An entry of a ribbon tab: it names a panel of the ribbon root by its element id.
    /// </summary>
    /// <seealso cref="RibbonTabSource" />
    public class RibbonPanelSourceReference : RibbonItem
    {
        /// <summary>
        /// Parameterless constructor leaves the element without a parent; the owner is assigned
        /// later, for example when the element is read back from XML.
        /// </summary>
        internal RibbonPanelSourceReference() : base((CustomizationElement)null) { }

        private string msPanelId;
        private RibbonPanelResizeStyle mResizeStyle;

        /// <summary>
        /// The element id of the referenced <see cref="RibbonPanelSource"/>.
        /// </summary>
        public string PanelId
        {
            get { return msPanelId; }
            set
            {
                if (msPanelId != value)
                {
                    msPanelId = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// How the panel collapses when the ribbon gets narrow.
        /// </summary>
        public RibbonPanelResizeStyle ResizeStyle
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

        private void CopyProperties(RibbonItem source)
        {
            RibbonPanelSourceReference reference = source as RibbonPanelSourceReference;
            if (reference == null)
            {
                return;
            }
            this.PanelId = reference.PanelId;
            this.ResizeStyle = reference.ResizeStyle;
        }

        /// <summary>
        /// Copies the base item values, then the panel id and resize style.
        /// </summary>
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            CopyProperties(source);
        }

        /// <summary>
        /// Takes the values of another reference.
        /// </summary>
        public override void Replace(CustomizationElement element)
        {
            base.Replace(element);
            RibbonPanelSourceReference source = element as RibbonPanelSourceReference;
            if (source == null)
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
            CopyProperties(source);
        }
    }
}
