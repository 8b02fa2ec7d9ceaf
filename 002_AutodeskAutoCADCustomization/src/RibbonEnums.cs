using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// How a ribbon shown as a palette hides its panels.
    /// </summary>
    [XmlType]
    public enum RibbonAutoHideMode
    {
        None = 0,
        HidePanelBar = 1,
        HidePanel = 2,
        TruncatePanelBar = 3
    }

    /// <summary>
    /// The text and image layout of a ribbon button.
    /// </summary>
    [XmlType]
    public enum RibbonButtonStyle
    {
        [Description("PROP_Value_LargeWithText")]
        LargeWithText = 0,
        [Description("PROP_Value_LargeWithHorizontalText")]
        LargeWithHorizontalText = 1,
        [Description("PROP_Value_SmallWithText")]
        SmallWithText = 2,
        [Description("PROP_Value_SmallWithoutText")]
        SmallWithoutText = 3,
        [Description("PROP_Value_LargeWithoutText")]
        LargeWithoutText = 4
    }

    /// <summary>
    /// Size of an item in a fold panel.
    /// </summary>
    [XmlType]
    public enum RibbonFoldPanelItemSize
    {
        [Description("PROP_Value_Small")]
        Small = 0,
        [Description("PROP_Value_Medium")]
        Medium = 1,
        [Description("PROP_Value_Large")]
        Large = 2
    }

    /// <summary>
    /// Whether a fold panel may shrink when the ribbon runs out of room.
    /// </summary>
    [XmlType]
    public enum RibbonFoldPanelResizeStyle
    {
        [Description("PROP_Value_None")]
        None = 0,
        [Description("PROP_Value_DoNotResize")]
        DoNotResize = 1
    }

    /// <summary>
    /// Image size of an older-format ribbon item.
    /// </summary>
    [XmlType]
    public enum RibbonImageSize
    {
        [Description("PROP_Value_None")]
        None = 0,
        [Description("PROP_Value_Standard")]
        Standard = 1,
        [Description("PROP_Value_Large")]
        Large = 2
    }

    /// <summary>
    /// Size of a ribbon item.
    /// </summary>
    [XmlType]
    public enum RibbonItemSize
    {
        [Description("PROP_Value_Standard")]
        Standard = 0,
        [Description("PROP_Value_Medium")]
        Medium = 1,
        [Description("PROP_Value_Large")]
        Large = 2
    }

    /// <summary>
    /// What parts of a workspace ribbon are locked against moving.
    /// </summary>
    [XmlType]
    public enum RibbonLockModes
    {
        None = 0,
        LockDockedPanels = 1,
        LockFloatingPanels = 2,
        LockTabs = 3,
        LockAll = 4
    }

    /// <summary>
    /// Whether a ribbon panel is docked in its tab or floats. Float is the older name of
    /// Floating.
    /// </summary>
    [XmlType]
    public enum RibbonPanelOrient
    {
        [Description("PROP_Value_Docked")]
        Docked = 0,
        [Description("PROP_Value_Floating")]
        Floating = 1,
        Float = Floating
    }

    /// <summary>
    /// How a ribbon panel collapses when the ribbon runs out of room.
    /// </summary>
    [XmlType]
    public enum RibbonPanelResizeStyle
    {
        [Description("PROP_Value_Default")]
        Default = 0,
        [Description("PROP_Value_NoCollapse")]
        NoCollapse = 1,
        [Description("PROP_Value_CollapseLast")]
        CollapseLast = 2
    }

    /// <summary>
    /// How a row panel shrinks when the ribbon runs out of room.
    /// </summary>
    [XmlType]
    public enum RibbonRowPanelResizeStyle
    {
        [Description("PROP_Value_None")]
        None = 0,
        [Description("PROP_Value_NeverWrap")]
        NeverWrap = 1,
        [Description("PROP_Value_NeverShrink")]
        NeverShrink = 2,
        [Description("PROP_Value_NeverHideText")]
        NeverHideText = 3,
        [Description("PROP_Value_DoNotResize")]
        DoNotResize = 4
    }

    /// <summary>
    /// How a ribbon separator is drawn.
    /// </summary>
    [XmlType]
    public enum RibbonSeparatorStyle
    {
        [Description("PROP_Value_Line")]
        Line = 0,
        [Description("PROP_Value_Spacer")]
        Spacer = 1
    }

    /// <summary>
    /// How a split button acts when clicked and whether it follows the last item used.
    /// </summary>
    [XmlType]
    public enum RibbonSplitButtonBehavior
    {
        [Description("PROP_Value_DropDownFollow")]
        DropDownFollow = 0,
        [Description("PROP_Value_DropDownNoFollow")]
        DropDownNoFollow = 1,
        [Description("PROP_Value_SplitFollow")]
        SplitFollow = 2,
        [Description("PROP_Value_SplitNoFollow")]
        SplitNoFollow = 3,
        [Description("PROP_Value_SplitFollowStaticText")]
        SplitFollowStaticText = 4
    }

    /// <summary>
    /// How the drop-down list of a split button shows its items.
    /// </summary>
    [XmlType]
    public enum RibbonSplitButtonListStyle
    {
        [Description("PROP_Value_Icon")]
        Icon = 0,
        [Description("PROP_Value_IconText")]
        IconText = 1,
        [Description("PROP_Value_Descriptive")]
        Descriptive = 2
    }
}
