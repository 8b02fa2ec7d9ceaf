/*
 * Parses the quick access toolbar parts of a customization XML document on top of
 * XmlSerializationReader, after first atomizing every element and attribute name the reader
 * compares against. InitIDs stores each name as the reader's NameTable returns it, so the read
 * methods can test Reader.LocalName with reference equality instead of string comparison.
 * Read_QuickAccessToolbarRoot walks the children of a root element, hands each QuickAccessToolbar
 * element to Read_QATToolbar, and adds only compatible results to the menu group's collection.
 * Read_QATToolbar fills one toolbar's UID, revision, aliases, name, description and ribbon items.
 * Read_QuickAccessToolbarData reads a separate element's ToolbarId and Orientation attributes into
 * an object the caller supplies.
 */
namespace Autodesk.AutoCAD.Customization
{
    using Autodesk.AutoCAD.Runtime;
    using Autodesk.AutoCAD.Ribbon;
    using System;
    using System.Drawing;
    using System.Windows;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.ComponentModel;

#pragma warning disable CS1591

    internal partial class CuiSerializationReader : System.Xml.Serialization.XmlSerializationReader
    {

        /// <summary>
        /// Has to run before any Read method, because every field it sets is an atom that the later
        /// (object) comparisons depend on. If a field were left null, or filled from a different
        /// name table, each matching test would fail and the node would go to UnknownNode.
        /// NameTable.Add returns the already stored instance when the same text is added again, so
        /// fields given identical text hold the same reference.
        /// </summary>
        protected override void InitIDs()
        {
            id1_CustSection = Reader.NameTable.Add(@"CustSection");
            id3_Revision = Reader.NameTable.Add(@"Revision");
            // ModifiedRev is the child element Read_QATToolbar reads through Read3_Revision into
            // SerializedRevision.
            id3_ModifiedRev = Reader.NameTable.Add(@"ModifiedRev");
            id3_FileVersion = Reader.NameTable.Add(@"FileVersion");
            id4_Header = Reader.NameTable.Add(@"Header");
            id5_MenuGroup = Reader.NameTable.Add(@"MenuGroup");
            id6_AcCustElement = Reader.NameTable.Add(@"AcCustElement");
            id7_TabletMenuItem = Reader.NameTable.Add(@"TabletMenuItem");
            id8_TabletMenu = Reader.NameTable.Add(@"TabletMenu");
            id9_TabletMenuRoot = Reader.NameTable.Add(@"TabletMenuRoot");
            id10_ImageMenuItem = Reader.NameTable.Add(@"ImageMenuItem");
            id11_ImageMenu = Reader.NameTable.Add(@"ImageMenu");
            id12_ImageMenuRoot = Reader.NameTable.Add(@"ImageMenuRoot");
            id13_ScreenMenuItem = Reader.NameTable.Add(@"ScreenMenuItem");
            id14_ScreenMenu = Reader.NameTable.Add(@"ScreenMenu");
            id15_ScreenMenuRoot = Reader.NameTable.Add(@"ScreenMenuRoot");
            id16_ToolbarButton = Reader.NameTable.Add(@"ToolbarButton");
            id17_ToolbarFlyout = Reader.NameTable.Add(@"ToolbarFlyout");
            id18_ToolbarControl = Reader.NameTable.Add(@"ToolbarControl");
            id19_Toolbar = Reader.NameTable.Add(@"Toolbar");
            id20_ToolbarRoot = Reader.NameTable.Add(@"ToolbarRoot");
            id21_PopMenuRef = Reader.NameTable.Add(@"PopMenuRef");
            id22_PopMenuItem = Reader.NameTable.Add(@"PopMenuItem");
            id22_XlateStringRef = Reader.NameTable.Add(@"XlateStringRef");
            id23_PopMenu = Reader.NameTable.Add(@"PopMenu");
            id24_PopMenuRoot = Reader.NameTable.Add(@"PopMenuRoot");
            id25_ButtonItem = Reader.NameTable.Add(@"ButtonItem");
            id26_ButtonGroup = Reader.NameTable.Add(@"ButtonGroup");
            id27_ButtonRoot = Reader.NameTable.Add(@"ButtonRoot");
            id28_OverrideItem = Reader.NameTable.Add(@"OverrideItem");
            id29_OverrideKey = Reader.NameTable.Add(@"OverrideKey");
            id30_Override = Reader.NameTable.Add(@"Override");
            id31_OverrideRoot = Reader.NameTable.Add(@"OverrideRoot");
            id32_MacroRef = Reader.NameTable.Add(@"MacroRef");
            id33_MenuItem = Reader.NameTable.Add(@"MenuItem");
            id34_Accelerator = Reader.NameTable.Add(@"Accelerator");
            id35_MenuAccelerator = Reader.NameTable.Add(@"MenuAccelerator");
            id36_AcceleratorRoot = Reader.NameTable.Add(@"AcceleratorRoot");
            id37_MenuRoot = Reader.NameTable.Add(@"MenuRoot");
            id38_Macro = Reader.NameTable.Add(@"Macro");
            id39_MenuMacro = Reader.NameTable.Add(@"MenuMacro");
            id40_MacroGroup = Reader.NameTable.Add(@"MacroGroup");
            id41_WSESW = Reader.NameTable.Add(@"WSESW");
            id42_WSESWRoot = Reader.NameTable.Add(@"WSESWRoot");
            id43_WSToolbar = Reader.NameTable.Add(@"WSToolbar");
            id44_WSToolbarRoot = Reader.NameTable.Add(@"WSToolbarRoot");
            id45_WSPop = Reader.NameTable.Add(@"WSPop");
            id46_WSPopRoot = Reader.NameTable.Add(@"WSPopRoot");
            id47_Workspace = Reader.NameTable.Add(@"Workspace");
            id48_WorkspaceConfig = Reader.NameTable.Add(@"WorkspaceConfig");
            id49_WorkspaceConfigRoot = Reader.NameTable.Add(@"WorkspaceConfigRoot");
            id50_WorkspaceRoot = Reader.NameTable.Add(@"WorkspaceRoot");
            id51_CommonItems = Reader.NameTable.Add(@"CommonItems");
            id52_CommonConfiguration = Reader.NameTable.Add(@"CommonConfiguration");
            id53_Time = Reader.NameTable.Add(@"Time");
            id54_Item = Reader.NameTable.Add(@"");
            id55_Date = Reader.NameTable.Add(@"Date");
            id56_MajorVersion = Reader.NameTable.Add(@"MajorVersion");
            id57_MinorVersion = Reader.NameTable.Add(@"MinorVersion");
            id57_IncrementalVersion = Reader.NameTable.Add(@"IncrementalVersion");
            id58_UserVersion = Reader.NameTable.Add(@"UserVersion");
            id58_UpdateVersion = Reader.NameTable.Add(@"UpdateVersion");
            id58_UpdateType = Reader.NameTable.Add(@"UpdateType");
            id58_UpdateSource = Reader.NameTable.Add(@"UpdateSource");
            id59_Label = Reader.NameTable.Add(@"Label");
            id60_AccelKeyCombo = Reader.NameTable.Add(@"AccelKeyCombo");
            id61_Image = Reader.NameTable.Add(@"Image");
            id62_XlateString = Reader.NameTable.Add(@"XlateString");
            id63_ToolbarOrient = Reader.NameTable.Add(@"ToolbarOrient");
            id64_DockedFloatingIgnoreToggle = Reader.NameTable.Add(@"DockedFloatingIgnoreToggle");
            id65_YesNoIgnoreToggle = Reader.NameTable.Add(@"YesNoIgnoreToggle");
            id66_OnOffIgnoreToggle = Reader.NameTable.Add(@"OnOffIgnoreToggle");
            id67_MacroType = Reader.NameTable.Add(@"MacroType");
            id68_AccelKeys = Reader.NameTable.Add(@"AccelKeys");
            id69_ControlType = Reader.NameTable.Add(@"ControlType");
            id70_ToolbarVisible = Reader.NameTable.Add(@"ToolbarVisible");
            // Read_QATToolbar matches a UID attribute only when its local name is this atom and
            // its NamespaceURI is the id54_Item atom as well.
            id71_UID = Reader.NameTable.Add(@"UID");
            id_UserData = Reader.NameTable.Add(@"UserData");
            id72_PartialMenuFile = Reader.NameTable.Add(@"PartialMenuFile");
            id73_Display = Reader.NameTable.Add(@"Display");
            id74_myWorkspace = Reader.NameTable.Add(@"myWorkspace");
            // Name is read as an XlateString child in Read_QATToolbar.
            id75_Name = Reader.NameTable.Add(@"Name");
            id76_xlate = Reader.NameTable.Add(@"xlate");
            id77_ScrollBars = Reader.NameTable.Add(@"ScrollBars");
            id78_ScreenMenus = Reader.NameTable.Add(@"ScreenMenus");
            id79_LayoutModelTabs = Reader.NameTable.Add(@"LayoutModelTabs");
            id80_Description = Reader.NameTable.Add(@"Description");
            id81_pUID = Reader.NameTable.Add(@"pUID");
            id82_RevisionLabel = Reader.NameTable.Add(@"RevisionLabel");
            id83_xval = Reader.NameTable.Add(@"xval");
            id84_yval = Reader.NameTable.Add(@"yval");
            id85_rows = Reader.NameTable.Add(@"rows");
            id86_dockrow = Reader.NameTable.Add(@"dockrow");
            id87_dockcolumn = Reader.NameTable.Add(@"dockcolumn");
            id88_DockFloat = Reader.NameTable.Add(@"DockFloat");
            // Orientation is matched as an attribute name in Read_QuickAccessToolbarData.
            id89_Orientation = Reader.NameTable.Add(@"Orientation");
            id90_AllowDock = Reader.NameTable.Add(@"AllowDock");
            id91_AutoHide = Reader.NameTable.Add(@"AutoHide");
            id92_UseTransparency = Reader.NameTable.Add(@"UseTransparency");
            id93_TransparencyAmount = Reader.NameTable.Add(@"TransparencyAmount");
            id94_Height = Reader.NameTable.Add(@"Height");
            id95_Width = Reader.NameTable.Add(@"Width");
            id96_dockxval = Reader.NameTable.Add(@"dockxval");
            id97_dockyval = Reader.NameTable.Add(@"dockyval");
            id98_dockwidth = Reader.NameTable.Add(@"dockwidth");
            id99_dockheight = Reader.NameTable.Add(@"dockheight");
            id100_DefaultGroup = Reader.NameTable.Add(@"DefaultGroup");
            id101_ClassName = Reader.NameTable.Add(@"ClassName");
            id102_CommandName = Reader.NameTable.Add(@"CommandName");
            id103_CommandPosition = Reader.NameTable.Add(@"CommandPosition");
            id104_Citizen = Reader.NameTable.Add(@"Citizen");
            id105_type = Reader.NameTable.Add(@"type");
            id106_Command = Reader.NameTable.Add(@"Command");
            id107_HelpString = Reader.NameTable.Add(@"HelpString");
            id108_SmallImage = Reader.NameTable.Add(@"SmallImage");
            id109_LargeImage = Reader.NameTable.Add(@"LargeImage");
            id110_ResourceImage = Reader.NameTable.Add(@"ResourceImage");
            id111_MouseButtonRoot = Reader.NameTable.Add(@"MouseButtonRoot");
            id112_DigitizerButtonRoot = Reader.NameTable.Add(@"DigitizerButtonRoot");
            id113_LSPFile = Reader.NameTable.Add(@"LSPFile");
            id114_KeyCombo = Reader.NameTable.Add(@"KeyCombo");
            id115_accKeys = Reader.NameTable.Add(@"accKeys");
            id116_AccelChar = Reader.NameTable.Add(@"AccelChar");
            id117_VirtualChar = Reader.NameTable.Add(@"VirtualChar");
            id118_bUseVirtual = Reader.NameTable.Add(@"bUseVirtual");
            id119_MenuMacroID = Reader.NameTable.Add(@"MenuMacroID");
            id120_Key = Reader.NameTable.Add(@"Key");
            id121_Code = Reader.NameTable.Add(@"Code");
            id122_KeyState = Reader.NameTable.Add(@"KeyState");
            // Alias is the only repeatable text child of a toolbar, and each occurrence is
            // appended to its Aliases.
            id123_Alias = Reader.NameTable.Add(@"Alias");
            id124_BlankLine = Reader.NameTable.Add(@"BlankLine");
            id125_hasDiesel = Reader.NameTable.Add(@"hasDiesel");
            id126_mnemonic = Reader.NameTable.Add(@"mnemonic");
            id127_mnemonicIndex = Reader.NameTable.Add(@"mnemonicIndex");
            id128_diesel = Reader.NameTable.Add(@"diesel");
            id129_IsSeparator = Reader.NameTable.Add(@"IsSeparator");
            id130_strDiesel = Reader.NameTable.Add(@"strDiesel");
            id131_Control = Reader.NameTable.Add(@"Control");
            id132_UseOwnIcon = Reader.NameTable.Add(@"UseOwnIcon");
            id132_NameRef = Reader.NameTable.Add(@"NameRef");
            id133_MenuGrp = Reader.NameTable.Add(@"MenuGrp");
            id134_pTargetAlias = Reader.NameTable.Add(@"pTargetAlias");
            id135_FlyoutName = Reader.NameTable.Add(@"FlyoutName");
            id136_StartLine = Reader.NameTable.Add(@"StartLine");
            id137_DialogTitle = Reader.NameTable.Add(@"DialogTitle");
            id138_SlideLibrary = Reader.NameTable.Add(@"SlideLibrary");
            id139_SlideName = Reader.NameTable.Add(@"SlideName");
            id140_TabletArea = Reader.NameTable.Add(@"TabletArea");
            id141_Rows = Reader.NameTable.Add(@"Rows");
            id142_Columns = Reader.NameTable.Add(@"Columns");
            id143_PanelSetRoot = Reader.NameTable.Add(@"PanelSetRoot");
            id144_ToolPanel = Reader.NameTable.Add(@"ToolPanel");

            // The field named for a toggle holds the atom for StartOn, so any comparison against
            // id177_ModelLayoutIgnoreToggle matches nodes whose local name is StartOn.
            id177_ModelLayoutIgnoreToggle = Reader.NameTable.Add(@"StartOn");
            id_ContextPopMenuRoot = Reader.NameTable.Add(@"ContextPopMenuRoot");
            id_IsRowBreak = Reader.NameTable.Add(@"IsRowBreak");
            id_DoubleClickRoot = Reader.NameTable.Add(@"DoubleClickRoot");
            id_DoubleClickAction = Reader.NameTable.Add(@"DoubleClickAction");
            id_DxfName = Reader.NameTable.Add(@"DxfName");
            id_ToolPanelRoot = Reader.NameTable.Add(@"ToolPanelRoot");
            id_Ribbon = Reader.NameTable.Add(@"Ribbon");
            // id_RibbonContentRoot holds RibbonContent, with no Root suffix, so it matches
            // elements of exactly that name.
            id_RibbonContentRoot = Reader.NameTable.Add(@"RibbonContent");

            id_WSPanelRoot = Reader.NameTable.Add(@"WSPanelRoot");
            id_WSRibbonRoot = Reader.NameTable.Add(@"WSRibbonRoot");
            id_WSRibbonTabSourceReference = Reader.NameTable.Add(@"WSRibbonTabSourceReference");
            id_WSRibbonPanelSourceReference = Reader.NameTable.Add(@"WSRibbonPanelSourceReference");
            id_WSPanel = Reader.NameTable.Add(@"WSPanel");
            // id_WSDefaultWorkspace matches DefaultWorkspace, not a name carrying the WS prefix.
            id_WSDefaultWorkspace = Reader.NameTable.Add(@"DefaultWorkspace");

            id_Script = Reader.NameTable.Add(@"Script");
            id_DisplayName = Reader.NameTable.Add(@"DisplayName");
            id_Loader = Reader.NameTable.Add(@"Loader");
            id_PanelSet = Reader.NameTable.Add(@"PanelSet");
            id_Panel = Reader.NameTable.Add(@"Panel");
            // id_ToolPanelRef holds the atom for PanelItemRef, so comparisons against it match
            // that element name.
            id_ToolPanelRef = Reader.NameTable.Add(@"PanelItemRef");
            id_DrawSeparator = Reader.NameTable.Add(@"DrawSeparator");
            id_StatusBar = Reader.NameTable.Add(@"StatusBar");
            id_NavigationBar = Reader.NameTable.Add(@"NavigationBar");

            id_ToolTip = Reader.NameTable.Add(@"ToolTip");
            // CommandName was already added for id102_CommandName, so this call returns that same
            // instance and the two fields are interchangeable in reference comparisons.
            id_TTCommandName = Reader.NameTable.Add(@"CommandName");
            id_TTCLICommand = Reader.NameTable.Add(@"CLICommand");
            id_TTEnableHelp = Reader.NameTable.Add(@"EnableHelp");
            id_TTHelpSource = Reader.NameTable.Add(@"HelpSource");
            id_TTHelpTopic = Reader.NameTable.Add(@"HelpTopic");
            id_TTBasicContent = Reader.NameTable.Add(@"BasicContent");
            id_TTExtendedContent = Reader.NameTable.Add(@"ExtendedContent");
            id_TTUriSource = Reader.NameTable.Add(@"UriSource");
            id_TTSourceKey = Reader.NameTable.Add(@"SourceKey");
            id_FileReferences = Reader.NameTable.Add(@"FileReferences");
            id_ToolTipFileReferences = Reader.NameTable.Add(@"ToolTipFileReferences");
            id_FileRefContentSources = Reader.NameTable.Add(@"ContentSources");
            id_FileRefContentSource = Reader.NameTable.Add(@"ContentSource");
            id_RolloverTooltipRoot = Reader.NameTable.Add(@"RolloverTooltipRoot");
            id_QuickPropertiesRoot = Reader.NameTable.Add(@"QuickPropertiesRoot");
            id_QuickObjectType = Reader.NameTable.Add(@"QuickObjectType");
            id_QuickProperties = Reader.NameTable.Add(@"QuickProperties");
            id_QuickObjectPropertyCategory = Reader.NameTable.Add(@"QuickObjectPropertyCategory");
            id_QuickObjectProperty = Reader.NameTable.Add(@"QuickObjectProperty");
            id_QuickClassName = Reader.NameTable.Add(@"QuickClassName");
            id_Tags = Reader.NameTable.Add(@"Tags");
            id_SubtypeGUID = Reader.NameTable.Add(@"SubtypeGUID");
            id_HasSubtypes = Reader.NameTable.Add(@"HasSubtypes");
            id_CustomType = Reader.NameTable.Add(@"CustomType");
            id_Subtypes = Reader.NameTable.Add(@"Subtypes");
            id_Dispid = Reader.NameTable.Add(@"Dispid");
            id_Guid = Reader.NameTable.Add(@"Guid");
            id_CompareByGuid = Reader.NameTable.Add(@"CompareByGuid");
            id_CategoryId = Reader.NameTable.Add(@"CategoryId");
            id_MenuBar = Reader.NameTable.Add(@"MenuBar");
            id_TabId = Reader.NameTable.Add(@"TabId");
            id_PanelId = Reader.NameTable.Add(@"PanelId");
            id_ResizeStyle = Reader.NameTable.Add(@"ResizeStyle");
            id_Show = Reader.NameTable.Add(@"Show");
            id_RibbonRoot = Reader.NameTable.Add(@"RibbonRoot");
            id_RibbonPanelSourceCollection = Reader.NameTable.Add(@"RibbonPanelSourceCollection");
            id_RibbonTabSourceCollection = Reader.NameTable.Add(@"RibbonTabSourceCollection");
            id_RibbonTabSelectors = Reader.NameTable.Add(@"RibbonTabSelectors");
            id_RibbonTabSelector = Reader.NameTable.Add(@"RibbonTabSelector");
            id_Title = Reader.NameTable.Add(@"Title");
            id_RibbonCommandButton = Reader.NameTable.Add(@"RibbonCommandButton");
            id_RibbonControl = Reader.NameTable.Add(@"RibbonControl");
            id_Id = Reader.NameTable.Add(@"Id");
            id_RibbonRow = Reader.NameTable.Add(@"RibbonRow");
            id_RibbonRowPanel = Reader.NameTable.Add(@"RibbonRowPanel");
            id_RibbonFoldPanel = Reader.NameTable.Add(@"RibbonFoldPanel");
            id_Text = Reader.NameTable.Add(@"Text");
            id_Size = Reader.NameTable.Add(@"Size");
            id_ShowText = Reader.NameTable.Add(@"ShowText");
            id_RibbonTabSource = Reader.NameTable.Add(@"RibbonTabSource");
            id_RibbonPanelSourceReference = Reader.NameTable.Add(@"RibbonPanelSourceReference");
            id_RibbonPanelSource = Reader.NameTable.Add(@"RibbonPanelSource");
            id_RibbonSplitButton = Reader.NameTable.Add(@"RibbonSplitButton");
            id_IsSplit = Reader.NameTable.Add(@"IsSplit");
            id_IsSynchronizedWithCurrentItem = Reader.NameTable.Add(@"IsSynchronizedWithCurrentItem");
            id_ListStyle = Reader.NameTable.Add(@"ListStyle");
            id_ListImageSize = Reader.NameTable.Add(@"ListImageSize");
            id_RibbonSeparator = Reader.NameTable.Add(@"RibbonSeparator");
            id_RibbonPanelBreak = Reader.NameTable.Add(@"RibbonPanelBreak");
            id_SeparatorStyle = Reader.NameTable.Add(@"SeparatorStyle");
            id_IsCheckable = Reader.NameTable.Add(@"IsCheckable");
            id_RibbonCommandToggleButton = Reader.NameTable.Add(@"RibbonCommandToggleButton");
            id_RibbonToggleButton = Reader.NameTable.Add(@"RibbonToggleButton");
            id_OnMacro = Reader.NameTable.Add(@"OnMacro");
            id_OffMacro = Reader.NameTable.Add(@"OffMacro");
            id_SystemVariable = Reader.NameTable.Add(@"SystemVariable");
            id_OffCondition = Reader.NameTable.Add(@"OffCondition");
            id_PanelSourceId = Reader.NameTable.Add(@"PanelSourceId");
            // Names containing a dot are stored whole. An XML local name may contain dots, so an
            // element written as RibbonContent.MenuMacroId is matched by this single atom rather
            // than being split at the dot.
            id_RibbonContent_MenuMacroId = Reader.NameTable.Add(@"RibbonContent.MenuMacroId");
            id_ResourceImage_ImageResourceId = Reader.NameTable.Add(@"ResourceImage.ImageResourceId");
            id_ResourceImage_LargeImageResourceId = Reader.NameTable.Add(@"ResourceImage.LargeImageResourceId");
            id_ButtonStyle = Reader.NameTable.Add(@"ButtonStyle");
            id_IsInSlideoutPanel = Reader.NameTable.Add(@"IsInSlideoutPanel");
            id_SourceItemName = Reader.NameTable.Add(@"SourceItemName");
            id_RibbonCommandToggleButton_OffMacro = Reader.NameTable.Add(@"RibbonCommandToggleButton.OffMacro");
            id_RibbonCommandToggleButton_OnMacro = Reader.NameTable.Add(@"RibbonCommandToggleButton.OnMacro");
            id_RibbonCommandToggleButton_SystemVariable = Reader.NameTable.Add(@"RibbonCommandToggleButton.SystemVariable");
            id_RibbonCommandToggleButton_OffCondition = Reader.NameTable.Add(@"RibbonCommandToggleButton.OffCondition");
            id_ControlName = Reader.NameTable.Add(@"ControlName");
            id_SystemVariableValue = Reader.NameTable.Add(@"SystemVariableValue");
            id_SystemVariableName = Reader.NameTable.Add(@"SystemVariableName");
            id_IsEnabledInModelSpace = Reader.NameTable.Add(@"IsEnabledInModelSpace");
            id_IsEnabledInPaperSpace = Reader.NameTable.Add(@"IsEnabledInPaperSpace");
            id_IsEnabledInBlockEditor = Reader.NameTable.Add(@"IsEnabledInBlockEditor");
            id_RibbonSystemVariableDropDownButton = Reader.NameTable.Add(@"RibbonSystemVariableDropDownButton");
            id_SystemVariableDropDownButton_SystemVariableValue = Reader.NameTable.Add(@"SystemVariableDropDownButton.SystemVariableValue");
            id_SourceId = Reader.NameTable.Add(@"SourceId");
            id_RibbonTabSet = Reader.NameTable.Add(@"RibbonTabSet");
            id_RibbonTab = Reader.NameTable.Add(@"RibbonTab");
            id_RibbonPanel = Reader.NameTable.Add(@"RibbonPanel");
            id_MinWidth = Reader.NameTable.Add(@"MinWidth");
            id_MaxWidth = Reader.NameTable.Add(@"MaxWidth");
            id_MinHeight = Reader.NameTable.Add(@"MinHeight");
            id_MaxHeight = Reader.NameTable.Add(@"MaxHeight");
            id_ExtendedMinWidth = Reader.NameTable.Add(@"ExtendedMinWidth");
            id_Rule = Reader.NameTable.Add(@"Rule");
            id_Tabs = Reader.NameTable.Add(@"Tabs");
            id_RibbonWorkspaceCollection = Reader.NameTable.Add(@"RibbonWorkspaceCollection");
            id_RibbonWorkspace = Reader.NameTable.Add(@"RibbonWorkspace");
            id_RibbonWorkspace_Tabs = Reader.NameTable.Add(@"RibbonWorkspace.Tabs");
            id_RibbonWorkspaceTabCollection = Reader.NameTable.Add(@"RibbonWorkspaceTabCollection");
            id_RibbonWorkspaceTab = Reader.NameTable.Add(@"RibbonWorkspaceTab");
            id_IsVisibleInTab = Reader.NameTable.Add(@"IsVisibleInTab");
            id_IsFloating = Reader.NameTable.Add(@"IsFloating");
            id_RibbonWorkspace_ToolPaletteGroup = Reader.NameTable.Add(@"RibbonWorkspace.ToolPaletteGroup");
            id_InitialFloatingLocation = Reader.NameTable.Add(@"InitialFloatingLocation");
            id_AutoHideMode = Reader.NameTable.Add(@"AutoHideMode");
            id_LockMode = Reader.NameTable.Add(@"LockMode");
            id_ShowPanelTitleInHorizontalOrientation = Reader.NameTable.Add(@"ShowPanelTitleInHorizontalOrientation");
            id_ShowPanelTitleInVerticalOrientation = Reader.NameTable.Add(@"ShowPanelTitleInVerticalOrientation");
            id_IsActive = Reader.NameTable.Add(@"IsActive");
            id_RibbonProperty_HiddenInEditor = Reader.NameTable.Add(@"RibbonProperty.HiddenInEditor");
            id_HiddenInEditor = Reader.NameTable.Add(@"HiddenInEditor");
            id_Module = Reader.NameTable.Add(@"Module");

            id_WSQuickAccessToolbarRoot = Reader.NameTable.Add(@"WSQuickAccessToolbarRoot");
            id_WSQuickAccessToolbarReference = Reader.NameTable.Add(@"WSQuickAccessToolbarReference");
            id_QuickAccessToolbarRoot = Reader.NameTable.Add(@"QuickAccessToolbarRoot");
            // QuickAccessToolbar serves two roles: it is the child element
            // Read_QuickAccessToolbarRoot looks for, and it is the only xsi:type name
            // Read_QATToolbar accepts.
            id_QuickAccessToolbar = Reader.NameTable.Add(@"QuickAccessToolbar");
            // ToolbarId is read as an attribute in Read_QuickAccessToolbarData.
            id_ToolbarId = Reader.NameTable.Add(@"ToolbarId");
            id_LSPFiles = Reader.NameTable.Add(@"LSPFiles");
            // LSPFile was also added for id113_LSPFile, so both fields refer to one string
            // instance.
            id_LSPFile = Reader.NameTable.Add(@"LSPFile");

            id_Behavior = Reader.NameTable.Add(@"Behavior");
            id_RibbonDataBoundDropDown = Reader.NameTable.Add(@"RibbonDataBoundDropDown");

            id_KeyTip = Reader.NameTable.Add(@"KeyTip");
            id_DefaultDisplay = Reader.NameTable.Add(@"DefaultDisplay");
            id_RibbonButton = Reader.NameTable.Add(@"RibbonButton");
            id_RibbonGalleryControl = Reader.NameTable.Add(@"RibbonGalleryControl");
            id_DisplayMode = Reader.NameTable.Add(@"DisplayMode");
            id_DisplayType = Reader.NameTable.Add(@"DisplayType");

            id_HelpId = Reader.NameTable.Add(@"HelpId");
            // Read_QuickAccessToolbarData accepts an xsi:type only when its name is this atom.
            id_QuickAccessToolbarItems = Reader.NameTable.Add(@"QuickAccessToolbarItems");
            id_QuickAccessToolbarItem = Reader.NameTable.Add(@"QuickAccessToolbarItem");
            id_ToolPaletteGroup = Reader.NameTable.Add(@"ToolPaletteGroup");

            id_RibbonControlBase = Reader.NameTable.Add(@"RibbonControlBase");
            // The field is spelled CommandId, but the atom is CommandID; matching is
            // case-sensitive, so only the latter spelling in a document matches.
            id_CommandId = Reader.NameTable.Add(@"CommandID");
            id_CommandType = Reader.NameTable.Add(@"CommandType");

            id_Grouping = Reader.NameTable.Add(@"Grouping");
            id_GroupName = Reader.NameTable.Add(@"GroupName");

            id_DialogBoxLauncher = Reader.NameTable.Add(@"DialogBoxLauncher");

            // This is the first of nine element names that Read_QATToolbar treats as ribbon items.
            id_QuickAccessToolbarStandardItem = Reader.NameTable.Add(@"QuickAccessToolbarStandardItem");

            id_TooltipTitle = Reader.NameTable.Add(@"TooltipTitle");

            id_FloatingGroup = Reader.NameTable.Add(@"FloatingGroup");
            id_FloatingOrder = Reader.NameTable.Add(@"FloatingOrder");
            id_FloatingOrientation = Reader.NameTable.Add(@"FloatingOrientation");
            id_WorkspaceBehavior = Reader.NameTable.Add(@"WorkspaceBehavior");
            id_ResizePriority = Reader.NameTable.Add(@"ResizePriority");
            id_TopJustify = Reader.NameTable.Add(@"TopJustify");
            id_DefaultSize = Reader.NameTable.Add(@"DefaultSize");
            id_MinimumSize = Reader.NameTable.Add(@"MinimumSize");
            id_MaximumSize = Reader.NameTable.Add(@"MaximumSize");
            id_PanelResizeOrder = Reader.NameTable.Add(@"PanelResizeOrder");
            id_AnchorPosition = Reader.NameTable.Add(@"AnchorPosition");
        }

        /// <summary>
        /// Reads one QuickAccessToolbar element at the reader's position and returns the filled
        /// toolbar, or null for a nil element when isNullable is true. menugroup is only passed
        /// through to Read_RibbonItem. The caller decides whether to keep the result by checking
        /// its IsCompatible flag.
        /// </summary>
        private QuickAccessToolbar Read_QATToolbar(bool isNullable, bool checkType, MenuGroup menugroup)
        {
            // ReadNull consumes a nil element and reports it. Read_QuickAccessToolbarRoot passes
            // false, so a nil marker is not checked on that path.
            if (isNullable && ReadNull()) return null;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            // A declared xsi:type is accepted only if its name is the same atom as
            // QuickAccessToolbar, and any other declared type throws instead of being read as a
            // toolbar. When no xsi:type is present, xsiType is null and reading goes on.
            if (xsiType != null && (object)xsiType.Name != (object)id_QuickAccessToolbar) throw CreateUnknownTypeException(xsiType);

            Autodesk.AutoCAD.Customization.QuickAccessToolbar o = new Autodesk.AutoCAD.Customization.QuickAccessToolbar();

            // There is one flag per single-valued field: [0] UID, [1] ModifiedRev, [2] Name, [3]
            // Description. Once a flag is set, a second occurrence no longer matches its branch,
            // so the first value wins. Example: with two Name children, SerializedName comes from
            // the first; the second fails the Name test, matches no later branch and goes to
            // UnknownNode.
            bool[] paramsRead = new bool[4];
            // Ribbon items are added straight into the toolbar's own RibbonItems collection
            // through this local reference.
            RibbonItemCollection items = o.RibbonItems;

            // Attributes are scanned before the content. xmlns declarations are passed over
            // silently, and every other attribute, apart from the first matching UID, goes to
            // UnknownNode.
            while (Reader.MoveToNextAttribute())
            {
                if (!paramsRead[0] && ((object)Reader.LocalName == (object)id71_UID && (object)Reader.NamespaceURI == (object)id54_Item))
                {
                    // The UID is kept as raw text in ElementID, without any format check.
                    o.ElementID = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(o);
                }
            }
            // Moves back from the attribute nodes to the element itself, because IsEmptyElement
            // and ReadStartElement both need the reader positioned on the element node.
            Reader.MoveToElement();

            if (Reader.IsEmptyElement)
            {
                // A self-closing element has no content or end tag to consume, so Skip moves past
                // it and the toolbar is returned holding only what its attributes set.
                Reader.Skip();
                return o;
            }

            Reader.ReadStartElement();
            // MoveToContent skips whitespace, comments and processing instructions, so the loop
            // starts on a real child or on the closing tag.
            Reader.MoveToContent();

            // The loop ends only at an EndElement, which at this depth is the toolbar's own
            // closing tag, because each child branch reads that child's whole subtree. Any branch
            // that left the reader in place would make this loop run forever.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!paramsRead[1] && ((object)Reader.LocalName == (object)id3_ModifiedRev))
                    {
                        o.SerializedRevision = Read3_Revision(false, true);
                        paramsRead[1] = true;
                    }
                    else if ((object)Reader.LocalName == (object)id123_Alias)
                    {
                        // Alias has no flag, so every Alias child is appended in document order.
                        // ReadElementString returns the text content and moves past the element.
                        o.Aliases.Add(Reader.ReadElementString());
                    }
                    else if (!paramsRead[2] && ((object)Reader.LocalName == (object)id75_Name))
                    {
                        // Name and Description are both XlateString elements read by
                        // Read11_XlateString, but each is stored in its own field and guarded by
                        // its own flag.
                        o.SerializedName = Read11_XlateString(false, true);
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object)Reader.LocalName == (object)id80_Description))
                    {
                        o.SerializedDescription = Read11_XlateString(false, true);
                        paramsRead[3] = true;
                    }
                    else if ((object)Reader.LocalName == (object)id_QuickAccessToolbarStandardItem || (object)Reader.LocalName == (object)id_RibbonToggleButton || (object)Reader.LocalName == (object)id_RibbonCommandButton || (object)Reader.LocalName == (object)id_RibbonButton || (object)Reader.LocalName == (object)id_RibbonSplitButton || (object)Reader.LocalName == (object)id_RibbonSeparator || (object)Reader.LocalName == (object)id_RibbonControl || (object)Reader.LocalName == (object)id_RibbonGalleryControl || (object)Reader.LocalName == (object)id_RibbonDataBoundDropDown)
                    {
                        
                        if (items == null) Reader.Skip();
                        // The local name is passed so that Read_RibbonItem can decide which of the
                        // nine accepted element kinds to build; type checking is on and null is
                        // not allowed.
                        RibbonItem ri = Read_RibbonItem(Reader.LocalName,false, true, menugroup);
                        // An item whose IsCompatible is false has still been fully read, so the
                        // reader is past it, but it is left out of the toolbar's items.
                        if (ri.IsCompatible) items.Add(ri);
                    }
                    else
                    {
                        // Any other child element, including a repeat of a flagged field, is
                        // reported through UnknownNode with the toolbar as the owning object.
                        UnknownNode(o);
                    }
                }
                else
                {
                    // Text and other non-element nodes between children are reported through
                    // UnknownNode in the same way.
                    UnknownNode(o);
                }
                // After each child, the reader is moved to the next content node, so the
                // EndElement test sees either a child or the closing tag rather than whitespace.
                Reader.MoveToContent();
            }

            // Consumes the toolbar's closing tag, leaving the reader on whatever follows so the
            // caller's loop can continue from there.
            ReadEndElement();
            return o;

        }

        /// <summary>
        /// Reads the root element that holds quick access toolbars and adds each compatible toolbar
        /// to menuGroup.QuickAccessToolbars. Nothing is returned, and any toolbars already in that
        /// collection remain. menuGroup is dereferenced whenever an attribute or child is unknown
        /// or a toolbar is added, so it must be non-null for any root that has attributes or
        /// children.
        /// </summary>
        private void Read_QuickAccessToolbarRoot(bool isNullable, bool checkType, MenuGroup menuGroup)
        {
            // A nil root returns without touching the collection.
            if (isNullable && ReadNull()) return;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            // The same xsi:type rule as for a toolbar applies, but the only accepted name here is
            // QuickAccessToolbarRoot.
            if (xsiType != null && (object)xsiType.Name != (object)id_QuickAccessToolbarRoot) throw CreateUnknownTypeException(xsiType);

            while (Reader.MoveToNextAttribute())
            {
                // The root has no attributes of its own, so everything other than an xmlns
                // declaration is reported against the toolbar collection.
                if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(menuGroup.QuickAccessToolbars);
                }
            }
            Reader.MoveToElement();

            if (Reader.IsEmptyElement)
            {
                // An empty root is stepped over and leaves the collection unchanged.
                Reader.Skip();
                return;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if ((object)Reader.LocalName == (object)id_QuickAccessToolbar)
                    {
                        // Each QuickAccessToolbar child is read with type checking on and
                        // isNullable off. Example: three toolbar children, the second of them
                        // incompatible, result in two toolbars being added; the incompatible one
                        // is still read to its end, so the reader stays in step.
                        QuickAccessToolbar qat = Read_QATToolbar(false, true, menuGroup);
                        if (qat.IsCompatible) menuGroup.QuickAccessToolbars.Add(qat);
                    }
                    else
                    {
                        // Other child elements, such as an Alias placed directly under the root,
                        // are reported through UnknownNode and not read as toolbars.
                        UnknownNode(menuGroup.QuickAccessToolbars);
                    }
                }
                else
                {
                    UnknownNode(menuGroup.QuickAccessToolbars);
                }
                // Skips any whitespace before the next child or the closing tag, so the loop
                // condition is tested on real content.
                Reader.MoveToContent();
            }

            // Consumes the root's closing tag.
            ReadEndElement();
        }

        /// <summary>
        /// Fills a QuickAccessToolbarData that the caller has already created, using only the
        /// attributes of the element at the reader's position. Unlike the two readers above, it
        /// neither creates nor returns an object, so a nil element leaves data exactly as it was.
        /// </summary>
        internal void Read_QuickAccessToolbarData(QuickAccessToolbarData data, bool isNullable, bool checkType)
        {
            if (isNullable && ReadNull()) return;
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            // An xsi:type is accepted only when it names QuickAccessToolbarItems; any other
            // declared type throws before data is changed.
            if (xsiType != null && (object)xsiType.Name != (object)id_QuickAccessToolbarItems) throw CreateUnknownTypeException(xsiType);

            // The flags are [0] ToolbarId and [1] Orientation; as in Read_QATToolbar, the first
            // occurrence of each wins.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute())
            {
                // ToolbarId is matched by local name alone, with no namespace test (unlike UID in
                // Read_QATToolbar), so a ToolbarId attribute in any namespace is taken.
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id_ToolbarId)
                {
                    // The attribute text is stored unchanged in data.Id.
                    data.Id = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id89_Orientation)
                {
                    // The Orientation text is converted by Read_QuickAccessToolbarOrientation, and
                    // that method decides what an unrecognised value becomes.
                    data.Orientation = Read_QuickAccessToolbarOrientation(Reader.Value);
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                {
                    // A repeated ToolbarId or Orientation, or any other attribute that is not an
                    // xmlns declaration, is reported through UnknownNode with data as the owner.
                    UnknownNode(data);
                }
            }
            Reader.MoveToElement();

            if (Reader.IsEmptyElement)
            {
                // A self-closing element is stepped over; all of its data has already been taken
                // from the attributes.
                Reader.Skip();
                return;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                // Both branches do the same thing: every child node, element or not, is reported
                // through UnknownNode, so no content under this element ever reaches data.
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    UnknownNode(data);
                }
                else
                {
                    UnknownNode(data);
                }
                // Skips whitespace after each reported node, so the loop stops on the closing tag.
                Reader.MoveToContent();
            }

            // Consumes the closing tag, leaving the reader after this element for the caller.
            ReadEndElement();
        }
    }
}
