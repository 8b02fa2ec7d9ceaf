/*
 * Fills a customization object graph from XML, reading forward-only through the XmlReader that the
 * XmlSerializationReader base exposes as Reader. Read_GenericRootElementHandler picks a starting
 * reader from the root element's name. Each ReadN method then checks xsi:type, passes stray
 * attributes to UnknownNode, walks its child elements in a loop and calls the next reader down. A
 * reader either fills an object passed in or returns a new one. Element and attribute names are
 * matched by reference against the string fields, and a per-method flag array lets each
 * single-valued child be taken only once. Read3_FileVersion publishes the file version in the
 * static CUIParser.currentFileVersion, which Read7_CommonItems reads later, so the version must be
 * read before the common items.
 */
using Autodesk.AutoCAD.Customization;

#pragma warning disable 1591

namespace Autodesk.AutoCAD.Customization {
    using System;
    using System.Xml.Serialization;
    
    
    internal partial class CuiSerializationReader : System.Xml.Serialization.XmlSerializationReader {
        /// <summary>
        /// Local names, and one namespace, that the readers match against. Every comparison below
        /// casts both sides to object, so it tests reference identity, not string content. A field
        /// matches only when it holds the same string instance that the reader's name table returns
        /// for that name, and a field left null matches nothing.
        /// </summary>
        string id1_CustSection;
        string id3_FileVersion;
        string id3_ModifiedRev;
        string id3_Revision;
        string id4_Header;
        string id5_MenuGroup;
        string id6_AcCustElement;
        string id7_TabletMenuItem;
        string id8_TabletMenu;
        string id9_TabletMenuRoot;
        string id10_ImageMenuItem;
        string id11_ImageMenu;
        string id12_ImageMenuRoot;
        string id13_ScreenMenuItem;
        string id14_ScreenMenu;
        string id15_ScreenMenuRoot;
        string id16_ToolbarButton;
        string id17_ToolbarFlyout;
        string id18_ToolbarControl;
        string id19_Toolbar;
        string id20_ToolbarRoot;
        string id21_PopMenuRef;
        string id22_PopMenuItem;
        string id22_XlateStringRef;
        string id23_PopMenu;
        string id24_PopMenuRoot;
        string id25_ButtonItem;
        string id26_ButtonGroup;
        string id27_ButtonRoot;
        string id28_OverrideItem;
        string id29_OverrideKey;
        string id30_Override;
        string id31_OverrideRoot;
        string id32_MacroRef;
        string id33_MenuItem;
        string id34_Accelerator;
        string id35_MenuAccelerator;
        string id36_AcceleratorRoot;
        string id37_MenuRoot;
        string id38_Macro;
        string id39_MenuMacro;
        string id40_MacroGroup;
        string id41_WSESW;
        string id42_WSESWRoot;
        string id43_WSToolbar;
        string id44_WSToolbarRoot;
        string id45_WSPop;
        string id46_WSPopRoot;
        string id47_Workspace;
        string id48_WorkspaceConfig;
        string id49_WorkspaceConfigRoot;
        string id50_WorkspaceRoot;
        string id51_CommonItems;
        string id52_CommonConfiguration;
        string id53_Time;
        string id54_Item;
        /// <summary>
        /// The namespace that every version attribute in Read3_Revision and Read3_FileVersion must
        /// carry. An attribute with the right local name in any other namespace, or in none, fails
        /// every branch and, unless it is an xmlns declaration, goes to UnknownNode.
        /// </summary>
        string id55_Date;
        string id56_MajorVersion;
        string id57_IncrementalVersion;
        string id57_MinorVersion;
        string id58_UserVersion;
        string id58_UpdateVersion;
        string id58_UpdateType;
        string id58_UpdateSource;
        string id59_Label;
        string id60_AccelKeyCombo;
        string id61_Image;
        string id62_XlateString;
        string id63_ToolbarOrient;
        string id64_DockedFloatingIgnoreToggle;
        string id65_YesNoIgnoreToggle;
        string id66_OnOffIgnoreToggle;
        string id67_MacroType;
        string id68_AccelKeys;
        string id69_ControlType;
        string id70_ToolbarVisible;
        string id71_UID;
        string id_UserData;
        string id72_PartialMenuFile;
        string id73_Display;
        string id74_myWorkspace;
        string id75_Name;
        string id76_xlate;
        string id77_ScrollBars;
        string id78_ScreenMenus;
        string id79_LayoutModelTabs;
        string id80_Description;
        string id81_pUID;
        string id82_RevisionLabel;
        string id83_xval;
        string id84_yval;
        string id85_rows;
        string id86_dockrow;
        string id87_dockcolumn;
        string id88_DockFloat;
        string id89_Orientation;
        string id90_AllowDock;
        string id91_AutoHide;
        string id92_UseTransparency;
        string id93_TransparencyAmount;
        string id94_Height;
        string id95_Width;
        string id96_dockxval;
        string id97_dockyval;
        string id98_dockwidth;
        string id99_dockheight;
        string id100_DefaultGroup;
        string id101_ClassName;
        string id102_CommandName;
        string id103_CommandPosition;
        string id104_Citizen;
        string id105_type;
        string id106_Command;
        string id107_HelpString;
        string id108_SmallImage;
        string id109_LargeImage;
        string id110_ResourceImage;
        string id111_MouseButtonRoot;
        string id112_DigitizerButtonRoot;
        string id113_LSPFile;
        string id114_KeyCombo;
        string id115_accKeys;
        string id116_AccelChar;
        string id117_VirtualChar;
        string id118_bUseVirtual;
        string id119_MenuMacroID;
        string id120_Key;
        string id121_Code;
        string id122_KeyState;
        string id123_Alias;
        string id124_BlankLine;
        string id125_hasDiesel;
        string id126_mnemonic;
        string id127_mnemonicIndex;
        string id128_diesel;
        string id129_IsSeparator;
        string id130_strDiesel;
        string id131_Control;
        string id132_NameRef;
        string id132_UseOwnIcon;
        string id133_MenuGrp;
        string id134_pTargetAlias;
        string id135_FlyoutName;
        string id136_StartLine;
        string id137_DialogTitle;
        string id138_SlideLibrary;
        string id139_SlideName;
        string id140_TabletArea;
        string id141_Rows;
        string id142_Columns;
        string id143_PanelSetRoot;
        string id144_ToolPanel;
        string id177_ModelLayoutIgnoreToggle;
        string id_AnchorPosition;
        string id_AutoHideMode;
        string id_Behavior;
        string id_ButtonStyle;
        string id_CategoryId;
        string id_CommandId;
        string id_CommandType;
        string id_CompareByGuid;
        string id_ContextPopMenuRoot;
        string id_ControlName;
        string id_CustomType;
        string id_DefaultDisplay;
        string id_DefaultSize;
        string id_DialogBoxLauncher;
        string id_Dispid;
        string id_DisplayMode;
        string id_DisplayName;
        string id_DisplayType;
        string id_DoubleClickAction;
        string id_DoubleClickRoot;
        string id_DrawSeparator;
        string id_DxfName;
        string id_ExtendedMinWidth;
        string id_FileRefContentSource;
        string id_FileRefContentSources;
        string id_FileReferences;
        string id_FloatingGroup;
        string id_FloatingOrder;
        string id_FloatingOrientation;
        string id_Grouping;
        string id_GroupName;
        string id_Guid;
        string id_HasSubtypes;
        string id_HelpId;
        string id_HiddenInEditor;
        string id_Id;
        string id_InitialFloatingLocation;
        string id_IsActive;
        string id_IsCheckable;
        string id_IsEnabledInBlockEditor;
        string id_IsEnabledInModelSpace;
        string id_IsEnabledInPaperSpace;
        string id_IsFloating;
        string id_IsInSlideoutPanel;
        string id_IsRowBreak;
        string id_IsSplit;
        string id_IsSynchronizedWithCurrentItem;
        string id_IsVisibleInTab;
        string id_KeyTip;
        string id_ListImageSize;
        string id_ListStyle;
        string id_Loader;
        string id_LockMode;
        string id_LSPFile;
        string id_LSPFiles;
        string id_MaxHeight;
        string id_MaximumSize;
        string id_MaxWidth;
        string id_MenuBar;
        string id_MinHeight;
        string id_MinimumSize;
        string id_MinWidth;
        string id_Module;
        string id_NavigationBar;
        string id_OffCondition;
        string id_OffMacro;
        string id_OnMacro;
        string id_Panel;
        string id_PanelId;
        string id_PanelResizeOrder;
        string id_PanelSet;
        string id_PanelSourceId;
        string id_QuickAccessToolbar;
        string id_QuickAccessToolbarItem;
        string id_QuickAccessToolbarItems;
        string id_QuickAccessToolbarRoot;
        string id_QuickAccessToolbarStandardItem;
        string id_QuickClassName;
        string id_QuickObjectProperty;
        string id_QuickObjectPropertyCategory;
        string id_QuickObjectType;
        string id_QuickProperties;
        string id_QuickPropertiesRoot;
        string id_ResizePriority;
        string id_ResizeStyle;
        string id_ResourceImage_ImageResourceId;
        string id_ResourceImage_LargeImageResourceId;
        string id_Ribbon;
        string id_RibbonButton;
        string id_RibbonCommandButton;
        string id_RibbonCommandToggleButton;
        string id_RibbonCommandToggleButton_OffCondition;
        string id_RibbonCommandToggleButton_OffMacro;
        string id_RibbonCommandToggleButton_OnMacro;
        string id_RibbonCommandToggleButton_SystemVariable;
        string id_RibbonContent_MenuMacroId;
        string id_RibbonContentRoot;
        string id_RibbonControl;
        string id_RibbonControlBase;
        string id_RibbonDataBoundDropDown;
        string id_RibbonFoldPanel;
        string id_RibbonGalleryControl;
        string id_RibbonPanel;
        string id_RibbonPanelBreak;
        string id_RibbonPanelSource;
        string id_RibbonPanelSourceCollection;
        string id_RibbonPanelSourceReference;
        string id_RibbonProperty_HiddenInEditor;
        string id_RibbonRoot;
        string id_RibbonRow;
        string id_RibbonRowPanel;
        string id_RibbonSeparator;
        string id_RibbonSplitButton;
        string id_RibbonSystemVariableDropDownButton;
        string id_RibbonTab;
        string id_RibbonTabSelector;
        string id_RibbonTabSelectors;
        string id_RibbonTabSet;
        string id_RibbonTabSource;
        string id_RibbonTabSourceCollection;
        string id_RibbonToggleButton;
        string id_RibbonWorkspace;
        string id_RibbonWorkspace_Tabs;
        string id_RibbonWorkspace_ToolPaletteGroup;
        string id_RibbonWorkspaceCollection;
        string id_RibbonWorkspaceTab;
        string id_RibbonWorkspaceTabCollection;
        string id_RolloverTooltipRoot;
        string id_Rule;
        string id_Script;
        string id_SeparatorStyle;
        string id_Show;
        string id_ShowPanelTitleInHorizontalOrientation;
        string id_ShowPanelTitleInVerticalOrientation;
        string id_ShowText;
        string id_Size;
        string id_SourceId;
        string id_SourceItemName;
        string id_StatusBar;
        string id_SubtypeGUID;
        string id_Subtypes;
        string id_SystemVariable;
        string id_SystemVariableDropDownButton_SystemVariableValue;
        string id_SystemVariableName;
        string id_SystemVariableValue;
        string id_TabId;
        string id_Tabs;
        string id_Tags;
        string id_Text;
        string id_Title;
        string id_ToolbarId;
        string id_ToolPaletteGroup;
        string id_ToolPanelRef;
        string id_ToolPanelRoot;
        string id_ToolTip;
        string id_ToolTipFileReferences;
        string id_TooltipTitle;
        string id_TopJustify;
        string id_TTBasicContent;
        string id_TTCLICommand;
        string id_TTCommandName;
        string id_TTEnableHelp;
        string id_TTExtendedContent;
        string id_TTHelpSource;
        string id_TTHelpTopic;
        string id_TTSourceKey;
        string id_TTUriSource;
        string id_WorkspaceBehavior;
        string id_WSDefaultWorkspace;
        string id_WSPanel;
        string id_WSPanelRoot;
        string id_WSQuickAccessToolbarReference;
        string id_WSQuickAccessToolbarRoot;
        string id_WSRibbonPanelSourceReference;
        string id_WSRibbonRoot;
        string id_WSRibbonTabSourceReference;

        /// <summary>
        /// Entry point. After moving to the first content node, it picks a reader by the root
        /// element's name. A CustSection root fills the whole section. A WorkspaceRoot root fills
        /// only o.Workspaces, and a MenuGroup root fills only o.MenuGroup. Any other element name
        /// goes to Read_MenuRoot_RootElements with the menu group. If the first content node is not
        /// an element, UnknownNode(null) is called and o is left unchanged.
        /// </summary>
        public void Read_GenericRootElementHandler(CustomizationSection o) {
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                // Only the Read_MenuRoot_RootElements branch uses this flag array, passing it by
                // reference; the three named branches ignore it.
                bool[] paramsRead = new bool[20];
                if ((object) (Reader.LocalName) == (object)this.id1_CustSection) {
                    Read1_CustSection(o, false, true);
                }
                else if ((object) (Reader.LocalName) == (object)this.id50_WorkspaceRoot) {
                    // The workspace collection is filled in place, as it is when the same element
                    // appears inside a Header.
                    Read8_WorkspaceRoot(o.Workspaces, false, true);
                }
                else if ((object) (Reader.LocalName) == (object)this.id5_MenuGroup) {
                    Read23_MenuGroup(o.MenuGroup, false, true);
                }
                else Read_MenuRoot_RootElements(o.MenuGroup, false, true, ref paramsRead);
            }
            else UnknownNode(null);
        }

        /// <summary>
        /// Fills o from a CustSection element and creates nothing new at this level. Only xmlns
        /// attributes are accepted on the element. The children FileVersion, Header and MenuGroup
        /// are each taken once, in whatever order they appear. A repeat of any of them, or any
        /// other child, is passed to UnknownNode.
        /// </summary>
        void Read1_CustSection(CustomizationSection o, bool isNullable, bool checkType) {
            // ReadNull is consulted only when the caller allows a nil element. Every call in this
            // class passes false, so xsi:nil is never treated as null here.
            if (isNullable && ReadNull()) return;
        
            if (checkType) {
                // GetXsiType returns null when the element has no xsi:type attribute, so an
                // untyped element is accepted. Only an explicit type with a different name is
                // rejected.
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object) (xsiType.Name) != (object)this.id1_CustSection) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            // Slots 0, 1 and 2 record that FileVersion, Header and MenuGroup have been read, so a
            // second copy of one of them goes to UnknownNode instead of being read again.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o); 
            }
            // Moves the reader back from the attribute scan to the element itself, so the
            // IsEmptyElement test and ReadStartElement act on the element node.
            Reader.MoveToElement();
            // A self-closing element has no end tag for ReadEndElement to consume. Skip moves past
            // it and leaves o exactly as the caller passed it.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // The loop stops at this element's own end tag. Each child reader consumes its whole
            // subtree, end tag included, before returning, so the next test sees the following
            // sibling.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object) (Reader.LocalName) == (object)this.id3_FileVersion)) {
                        o.FileVersionInternal = Read3_FileVersion(false, true);
                        paramsRead[0] = true;
                        // The check runs as soon as FileVersion is read, so no later child is
                        // parsed for a too-new file. Children placed before FileVersion have
                        // already been read into o by then. For example, a file with major version
                        // 9 against a supported major version of 8 throws
                        // FileIncompatibleException here.
                        if (o.FileVersionInternal.MajorVersion > CustomizationSection.CUIFileMajorVersion) {
                            throw new FileIncompatibleException();
                        }
                    } else if (!paramsRead[1] && ((object) (Reader.LocalName) == (object)this.id4_Header)) {
                        Read5_Header(o.HeaderSection, false, true);
                        paramsRead[1] = true;
                    } else if (!paramsRead[2] && ((object) (Reader.LocalName) == (object)this.id5_MenuGroup)) {
                        Read23_MenuGroup(o.MenuGroup, false, true);
                        paramsRead[2] = true;
                    }
                    else UnknownNode(o); 
                }
                else UnknownNode(o); 
                // Skips whitespace, comments and processing instructions, so the loop test lands
                // on the next element or on the end tag.
                Reader.MoveToContent();
            }
            // Consumes this element's end tag, so the caller resumes at the following node.
            ReadEndElement();
        }

        /// <summary>
        /// Builds a new Revision from attributes only. The xsi:type may name either Revision or
        /// ModifiedRev, because both elements are read by this method. Child content is never
        /// stored: each child node goes to UnknownNode. An empty element returns the object with
        /// only its attribute values set.
        /// </summary>
        Revision Read3_Revision(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
        
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null
                    && (object) (xsiType.Name) != (object)this.id3_Revision
                    && (object) (xsiType.Name) != (object)this.id3_ModifiedRev) 
                {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            Revision o;
            o = new Revision();
            // Slots 2 through 7 record which of the six version attributes have been taken.
            bool[] paramsRead = new bool[8];
            // The try covers only the attribute loop, so a conversion failure is reported with the
            // offending attribute's name. Failures in the child loop below are not wrapped.
            try {
                while (Reader.MoveToNextAttribute()) {
                    if (!paramsRead[2] && ((object) (Reader.LocalName) == (object)this.id56_MajorVersion) && ((object) (Reader.NamespaceURI) == (object)this.id54_Item)) {
                        // XmlConvert.ToInt32 throws on text that is not an XML integer or does not
                        // fit in 32 bits, for example "1.5" or "3000000000". The catch below
                        // rewraps that exception.
                        o.SerializedMajorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object) (Reader.LocalName) == (object)this.id57_MinorVersion) && ((object) (Reader.NamespaceURI) == (object)this.id54_Item)) {
                        o.SerializedMinorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && ((object) (Reader.LocalName) == (object)this.id58_UserVersion) && ((object) (Reader.NamespaceURI) == (object)this.id54_Item)) {
                        o.SerializedUserVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && ((object) (Reader.LocalName) == (object)this.id58_UpdateVersion) && ((object) (Reader.NamespaceURI) == (object)this.id54_Item)) {
                        o.SerializedUpdateVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                        paramsRead[5] = true;
                    }
                    else if (!paramsRead[6] && ((object) (Reader.LocalName) == (object)this.id58_UpdateType) && ((object) (Reader.NamespaceURI) == (object)this.id54_Item)) {
                        // Parsing ignores case and also accepts a numeric string. A name that
                        // matches no UpdateType member makes Enum.Parse throw ArgumentException,
                        // which the catch rewraps.
                        o.SerializedUpdateType = ((UpdateType) (System.Enum.Parse(typeof(UpdateType), Reader.Value, true)));
                        paramsRead[6] = true;
                    }
                    else if (!paramsRead[7] && ((object) (Reader.LocalName) == (object)this.id58_UpdateSource) && ((object) (Reader.NamespaceURI) == (object)this.id54_Item)) {
                        // Kept as the raw attribute text with no conversion, so this branch cannot
                        // throw.
                        o.SerializedUpdateSource = Reader.Value;
                        paramsRead[7] = true;
                    }
                    else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o); 
                }
            }
            catch (Exception e) {
                // The reader is still positioned on the failing attribute, so Reader.LocalName is
                // that attribute's name. For example, a bad value on an attribute named X gives
                // the message "[X] " followed by the original message, with the original kept as
                // InnerException. Callers therefore see a plain Exception rather than the specific
                // exception type.
                throw new Exception(
                    "[" + Reader.LocalName + "] " + e.Message, e);
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            // Reached only for a non-empty element. The child loop consumes and reports any
            // content, then ReadEndElement consumes the end tag.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) 
                    UnknownNode(o); 
                else 
                    UnknownNode(o); 
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Creates the FileVersion for the document from up to four integer attributes and
        /// publishes it before filling it in. Any child content is passed to UnknownNode.
        /// </summary>
        FileVersion Read3_FileVersion(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object) (xsiType.Name) != (object)this.id3_FileVersion) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            FileVersion o;
            o = new FileVersion();
            // Stores the new object in static shared state before its attributes are set.
            // FileVersion is a reference type, so the stored object carries the values filled in
            // below. Read7_CommonItems compares against this object to decide where a Revision
            // goes. A CommonItems section read before any FileVersion therefore sees whatever was
            // stored earlier.
            CUIParser.currentFileVersion = o;
            // Slots 2 through 5 record the attributes matched by the MajorVersion, MinorVersion,
            // IncrementalVersion and UserVersion fields.
            bool[] paramsRead = new bool[6];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[2] && ((object) (Reader.LocalName) == (object)this.id56_MajorVersion) && ((object) (Reader.NamespaceURI) == (object)this.id54_Item)) {
                    // Unlike in Read3_Revision, conversion errors here are not wrapped.
                    // XmlConvert's FormatException or OverflowException reaches the caller
                    // unchanged and names no attribute.
                    o.SerializedMajorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object) (Reader.LocalName) == (object)this.id57_MinorVersion) && ((object) (Reader.NamespaceURI) == (object)this.id54_Item)) {
                    o.SerializedMinorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && ((object) (Reader.LocalName) == (object)this.id57_IncrementalVersion) && ((object) (Reader.NamespaceURI) == (object)this.id54_Item)) {
                    o.SerializedIncrementalVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && ((object) (Reader.LocalName) == (object)this.id58_UserVersion) && ((object) (Reader.NamespaceURI) == (object)this.id54_Item)) {
                    o.SerializedUserVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[5] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o); 
            }
            Reader.MoveToElement();
            // An empty element still returns the object, already published to
            // CUIParser.currentFileVersion, with whatever attributes it carried.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) 
                    UnknownNode(o); 
                else 
                    UnknownNode(o); 
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Fills the existing HeaderSection in place. CommonConfiguration and WorkspaceRoot
        /// populate objects that o already holds, while FileReferences gets a newly created object.
        /// Each of the three children is taken once; anything else goes to UnknownNode.
        /// </summary>
        void Read5_Header(HeaderSection o, bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return;
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object) (xsiType.Name) != (object)this.id4_Header) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            // Slots 1, 2 and 3 guard CommonConfiguration, WorkspaceRoot and FileReferences against
            // a second occurrence.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o); 
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[1] && ((object) (Reader.LocalName) == (object)this.id52_CommonConfiguration)) {
                        Read6_CommonConfiguration(o.CommonConfiguration, false, true);
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object) (Reader.LocalName) == (object)this.id50_WorkspaceRoot)) {
                        Read8_WorkspaceRoot(o.Workspaces, false, true);
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object) (Reader.LocalName) == (object)this.id_FileReferences)) {
                        // Replaces any FileReferences object o held before. If the element is
                        // absent, o.FileReferences keeps its earlier value.
                        o.FileReferences = new FileReferences();
                        Read_FileReferences(o.FileReferences, false, true);
                        paramsRead[3] = true;
                    }
                    else UnknownNode(o); 
                }
                else UnknownNode(o); 
                Reader.MoveToContent();
            }
            ReadEndElement();
        }

        /// <summary>
        /// Fills the given FileReferences from at most one ToolTipFileReferences child. A second
        /// one, or any other child, goes to UnknownNode.
        /// </summary>
        void Read_FileReferences(FileReferences o, bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return;
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object) (xsiType.Name) != (object)this.id_FileReferences) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o); 
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[1] && ((object) (Reader.LocalName) == (object)this.id_ToolTipFileReferences)) {
                        // The returned object is always newly created, so even an empty
                        // ToolTipFileReferences element yields a non-null, empty instance.
                        o.ToolTipFileReferences = Read_ToolTipFileReferences(false, true);
                        paramsRead[1] = true;
                    }
                    else UnknownNode(o); 
                }
                else UnknownNode(o); 
                Reader.MoveToContent();
            }
            ReadEndElement();
        }

        /// <summary>
        /// Returns a new ToolTipFileReferences whose ContentSources come from at most one
        /// FileRefContentSources child. Without that child, ContentSources keeps whatever the
        /// constructor gave it.
        /// </summary>
        ToolTipFileReferences Read_ToolTipFileReferences(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object) (xsiType.Name) != (object)this.id_ToolTipFileReferences) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            ToolTipFileReferences o;
            o = new ToolTipFileReferences();
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o); 
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object) (Reader.LocalName) == (object)this.id_FileRefContentSources)) {
                        o.ContentSources = Read_ToolTipDefaultContentSources(false, true);
                        paramsRead[0] = true;
                    }
                    else UnknownNode(o); 
                }
                else UnknownNode(o); 
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Returns a new ToolTipDefaultContentSources holding the text of each FileRefContentSource
        /// child, in document order, appended to the ContentSources list the constructor provides.
        /// </summary>
        ToolTipDefaultContentSources Read_ToolTipDefaultContentSources(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object) (xsiType.Name) != (object)this.id_ToolTipFileReferences) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            ToolTipDefaultContentSources o;
            o = new ToolTipDefaultContentSources();
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o); 
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // No flag guards this branch, so every FileRefContentSource element is
                    // appended and duplicate text is kept. For example, three such children give
                    // three list entries.
                    if ((object) (Reader.LocalName) == (object)this.id_FileRefContentSource) {
                        // ReadElementString returns the element's text and moves past its end tag,
                        // so the MoveToContent below starts at the next sibling. An element that
                        // contains child elements instead throws XmlException.
                        o.ContentSources.Add((string) Reader.ReadElementString());
                    }
                    else UnknownNode(o); 
                }
                else UnknownNode(o); 
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Fills o.CommonItems from at most one CommonItems child, replacing whatever object o held
        /// before. Without that child, o.CommonItems is left unchanged.
        /// </summary>
        void Read6_CommonConfiguration(CommonConfiguration o, bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return;
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object) (xsiType.Name) != (object)this.id52_CommonConfiguration) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o); 
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[1] && ((object) (Reader.LocalName) == (object)this.id51_CommonItems)) {
                        o.CommonItems = Read7_CommonItems(false, true);
                        paramsRead[1] = true;
                    }
                    else UnknownNode(o); 
                }
                else UnknownNode(o); 
                Reader.MoveToContent();
            }
            ReadEndElement();
        }

        /// <summary>
        /// Builds a new CommonItems from Revision, ModifiedRev and PartialMenuFile children.
        /// Revision is taken once, and where it goes depends on the current file version.
        /// ModifiedRev and PartialMenuFile may each appear any number of times.
        /// </summary>
        CommonItems Read7_CommonItems(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return null;
        
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object) (xsiType.Name) != (object)this.id51_CommonItems) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            CommonItems o;
            o = new CommonItems();
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o); 
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object) (Reader.LocalName) == (object)this.id3_Revision)) {
                        // Chooses the destination of the first Revision using the version that
                        // Read3_FileVersion stored. A version below PostRioFileVer puts it in
                        // SerializedRevision; any other version puts it only in
                        // CompatibilityRevision. Either way paramsRead[0] is set, so a second
                        // Revision goes to UnknownNode.
                        if (CUIParser.currentFileVersion < PostRioFileVer) {                        
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        } else {           
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if ((object) (Reader.LocalName) == (object)this.id3_ModifiedRev) {       
                            o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if ((object) (Reader.LocalName) == (object)this.id72_PartialMenuFile) {
                            // The element's text is the partial file name exactly as written in
                            // the document.
                            string fileName = Reader.ReadElementString();
                            string foundFileName = null;
                            // HostServices is static and may be null. When it is null, or when
                            // FindFile returns null, the name from the document is kept unchanged.
                            if (CustomizationSection.HostServices != null) {
                                foundFileName = CustomizationSection.HostServices.FindFile(fileName);							
                            }
                            if (foundFileName != null) {
                                fileName = foundFileName;
                            }
                            // Stored lowercased using the current culture's rules, and duplicates
                            // are not filtered. For example, "Extra.CUIX" that the host cannot
                            // resolve is added as "extra.cuix".
                            o.PartialMenuCollection.Add(fileName.ToLower());
                    }
                    else UnknownNode(o); 
                }
                else UnknownNode(o); 
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Fills the given WorkspaceCollection. At most one WorkspaceConfigRoot child fills
        /// o.WorkspaceConfigurations. Every Workspace child is parsed, but it is added to o only
        /// when it reports itself compatible.
        /// </summary>
        void Read8_WorkspaceRoot(WorkspaceCollection o, bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return;
        
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object) (xsiType.Name) != (object)this.id50_WorkspaceRoot) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o); 
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // Only the first WorkspaceConfigRoot is read; a later one goes to UnknownNode.
                    if (!paramsRead[1] && ((object) (Reader.LocalName) == (object)this.id49_WorkspaceConfigRoot)) {
                        Read9_WorkspaceConfigRoot(o.WorkspaceConfigurations, false, true);
                        paramsRead[1] = true;
                    }
                    else if ((object) (Reader.LocalName) == (object)this.id47_Workspace) {
                        // The workspace is read in full before the compatibility test, so the
                        // reader moves past it even when it is dropped. Incompatible workspaces
                        // are discarded without any report.
                        Workspace w = Read12_Workspace(false, true); 
                        if (w.IsCompatible) {
                            o.Add(w);
                        } 
                    }
                    else UnknownNode(o); 
                }
                else UnknownNode(o); 
                Reader.MoveToContent();
            }
            ReadEndElement();
        }

        /// <summary>
        /// Fills the given collection's WorkspaceConfigs list with each compatible WorkspaceConfig
        /// child. Any other child element goes to UnknownNode.
        /// </summary>
        void Read9_WorkspaceConfigRoot(WorkspaceConfigurationCollection o, bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) return;
        
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object) (xsiType.Name) != (object)this.id49_WorkspaceConfigRoot) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o); 
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if ((object) (Reader.LocalName) == (object)this.id48_WorkspaceConfig) {
                        // When there is no list to receive configurations, each WorkspaceConfig
                        // element and its whole subtree are skipped unread, so none of their
                        // content is checked or converted.
                        if (o.WorkspaceConfigs == null) {
                             Reader.Skip();
                        } else {
                            // Read10_WorkspaceConfig returns the parsed configuration. It is added
                            // only when IsCompatible is true; others are consumed and dropped, and
                            // the order of the kept entries follows the document.
                            WorkspaceConfig wsc = Read10_WorkspaceConfig(false, true);
                            if (wsc.IsCompatible) {
                                o.WorkspaceConfigs.Add(wsc);
                            }
                        }
                    }     
                    else UnknownNode(o); 
                }
                else UnknownNode(o); 
                Reader.MoveToContent();
            }
            // Consumes the WorkspaceConfigRoot end tag, returning control to Read8_WorkspaceRoot's
            // child loop.
            ReadEndElement();
        }  
    }
}

#pragma warning restore 1591
