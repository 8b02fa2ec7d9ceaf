using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Where a toolbar sits. The member names are the serialized form, and the numbers are the
    /// ones the legacy menu parser hands over (0 floating to 4 right); keep both.
    /// </summary>
    [XmlType]
    public enum ToolbarOrient
    {
        [Description("PROP_Value_Floating")]
        floating = 0,
        [Description("PROP_Value_Top")]
        top = 1,
        [Description("PROP_Value_Bottom")]
        bottom = 2,
        [Description("PROP_Value_Left")]
        left = 3,
        [Description("PROP_Value_Right")]
        right = 4
    }

    /// <summary>
    /// Whether a toolbar is shown. Lowercase member names are the serialized form.
    /// </summary>
    [XmlType]
    public enum ToolbarVisible
    {
        [Description("PROP_Value_Hide")]
        hide = 0,
        [Description("PROP_Value_Show")]
        show = 1
    }

    /// <summary>
    /// A workspace setting that is turned on, turned off or left as it is. Lowercase member names
    /// are the serialized form.
    /// </summary>
    [XmlType]
    public enum YesNoIgnoreToggle
    {
        [Description("PROP_Value_Yes")]
        yes = 0,
        [Description("PROP_Value_No")]
        no = 1,
        [Description("PROP_Value_Ignore")]
        ignore = 2
    }

    /// <summary>
    /// How a ribbon tab of a partial file joins the workspaces of the main file.
    /// </summary>
    [XmlType]
    public enum TabWorkspaceBehavior
    {
        [Description("PROP_Value_MergeOrAddTab")]
        MergeOrAddTab = 0,
        [Description("PROP_Value_MergeTabOnly")]
        MergeTabOnly = 1,
        [Description("PROP_Value_AddTabOnly")]
        AddTabOnly = 2
    }

    /// <summary>
    /// What changed on a shortcut key when ShortcutKeyChanged fires.
    /// </summary>
    public enum ShortcutKeyChangeAction
    {
        KeyChanged = 0,
        NameChanged = 1
    }

    /// <summary>
    /// Whether a control delivered in a seamless update is new or changed. None, the default, is
    /// not written to the file.
    /// </summary>
    [XmlType]
    public enum UpdateType
    {
        None = 0,
        New = 1,
        Modified = 2
    }

    /// <summary>
    /// Check state of a quick properties or rollover tooltip entry. Only Off and On are stored; a
    /// type whose subtypes differ reports Indet.
    /// </summary>
    public enum CheckState
    {
        CheckedStateOff = 0,
        CheckedStateOn = 1,
        CheckedStateIndet = 2
    }

    /// <summary>
    /// Property category ids an object property can be given in place of a real dispid.
    /// </summary>
    public enum ObjectPropertyCategoryId
    {
        /// <summary>
        /// A dynamic property, which has no fixed dispid; no real dispid is negative.
        /// </summary>
        Dynamic = -1
    }
}
