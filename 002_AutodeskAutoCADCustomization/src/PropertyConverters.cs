/*
 * Numbers the converter kinds that IPropertyBag.AddProperty accepts, so a caller names a converter
 * by an enum value rather than by a type.
 */
namespace Autodesk.AutoCAD.Customization
{
    public enum PropertyConverters
    {
        /// <summary>
        /// Values are explicit and run 0 to 31 without gaps, so default(PropertyConverters) is
        /// ButtonStyleConverter.
        /// </summary>
        ButtonStyleConverter = 0,
        ControlConverter = 1,
        DefaultGroupConverter = 2,
        EnumDescConverter = 3,
        EnumDescConverterESWOrientLeftRight = 4,
        EnumDescConverterKnownControlType = 5,
        EnumDescConverterToolbarControlType = 6,
        FlyoutStyleConverter = 7,
        GalleryControlItemSizeConverter = 8,
        GalleryControlModeConverter = 9,
        LocalizedBooleanConverter = 10,
        NumberErrorReflector = 11,
        OrientationConverter = 12,
        RibbonPanelOrientConverter = 13,
        RibbonPanelResizeStyleConverter = 14,
        RibbonFoldPanelResizeStyleConverter = 15,
        RibbonFoldPanelItemSizeConverter = 16,
        RibbonRowPanelResizeStyleConverter = 17,
        RibbonSeparatorStyleConverter = 18,
        SizeConverter = 19,
        StringCollectionConverter = 20,
        VisibilityConverter = 21,
        YesNoIgnoreToggleConverter = 22,
        RibbonSplitButtonListStyleConverter = 23,
        RibbonImageSizeConverter = 24,
        RibbonSplitButtonBehaviorConverter = 25,
        RibbonButtonStyleConverter = 26,
        GalleryDisplayModeConverter = 27,
        /// <summary>
        /// The no-converter choice sits at 28 rather than 0, so a caller wanting no converter has
        /// to pass it explicitly.
        /// </summary>
        NOCONVERTER = 28,
        ContextualTabDisplayTypeConverter = 29,
        UpdateTypeConverter = 30,
        EnumFilteredConverter = 31
    }
}
