/*
 * Reads toolbar items (controls, flyouts and buttons) and the legacy screen, image and tablet menu
 * elements of a customization XML document into their object model, as part of a partial
 * XmlSerializationReader subclass. Each Read method validates the optional xsi:type, reads its
 * known attributes, then walks the child elements until the matching end tag, leaving the reader
 * just past that element. A bool array in each method ensures a given attribute or single-valued
 * child is taken only once, and later copies fall through to UnknownNode. Revision handling in
 * every item reads the static CUIParser.currentFileVersion, so that value must be set before any
 * of these methods run. Root readers fill a caller-supplied collection and keep only children
 * whose IsCompatible is true.
 */
using System.Xml.Serialization;


namespace Autodesk.AutoCAD.Customization {
    internal partial class CuiSerializationReader : System.Xml.Serialization.XmlSerializationReader 
    {
        /// <summary>
        /// Builds a ToolbarControl from the current element; isToolPanel is passed to
        /// Read51_ControlType and widens the set of control names recognised as built-in types.
        /// </summary>
        private Autodesk.AutoCAD.Customization.ToolbarControl Read50_ToolbarControl(bool isNullable, bool checkType, bool isToolPanel)
        {
            // With isNullable set, an element marked xsi:nil is consumed by ReadNull and yields
            // null; callers in this reader pass false, so nil is not checked here.
            if (isNullable && ReadNull()) return null;
            if (checkType)
            {
                // An xsi:type is optional; when present, its name must be the ToolbarControl id or
                // the read fails with an unknown-type exception, while a missing xsi:type is
                // accepted.
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object) xsiType.Name != (object)id18_ToolbarControl)
                    throw CreateUnknownTypeException(xsiType);
            }
            var toolbarControl = new Autodesk.AutoCAD.Customization.ToolbarControl();
            // Slot 0 guards the Revision child and slots 1 to 3 guard the Control, UID and Loader
            // attributes, so a second copy of any of them is routed to UnknownNode instead of
            // overwriting the first.
            var flags = new bool[4];
            // Attributes are visited before the content because MoveToNextAttribute only works
            // while the reader is positioned on the start tag.
            while (Reader.MoveToNextAttribute())
            {
                // Names are compared by reference, which matches only when the id field holds the
                // same atomized string the reader's name table returns; attributes must also be in
                // the id54_Item namespace to be taken.
                if (!flags[1] && (object)Reader.LocalName == (object)id131_Control && (object)Reader.NamespaceURI == (object)id54_Item)
                {
                    string customControlName;
                    // The attribute text is mapped to an enum value, and any name not in the
                    // built-in table comes back as CustomControl with the raw text in
                    // customControlName.
                    toolbarControl.ControlType = Read51_ControlType(Reader.Value, isToolPanel, out customControlName);
                    // CustomControlName is written only for custom controls, so a built-in type
                    // such as LayerControl leaves that property at whatever the new object started
                    // with.
                    if (toolbarControl.ControlType == ControlType.CustomControl)
                        toolbarControl.CustomControlName = customControlName;
                    flags[1] = true;
                }
                else if (!flags[2] && (object)Reader.LocalName == (object)id71_UID && (object)Reader.NamespaceURI == (object)id54_Item)
                {
                    toolbarControl.ElementID = Reader.Value;
                    flags[2] = true;
                }
                else if (!flags[3] && (object)Reader.LocalName == (object)id_Loader && (object)Reader.NamespaceURI == (object)id54_Item)
                {
                    toolbarControl.Loader = Reader.Value;
                    flags[3] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(toolbarControl, null);
            }
            // Returns from the last attribute to the element node so IsEmptyElement and
            // ReadStartElement see the element itself.
            Reader.MoveToElement();
            // A self-closing tag has no content to read, so Skip consumes it and the control is
            // returned with only its attribute values set.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return toolbarControl;
            }
            // Consumes the start tag so the loop below begins at the first child node.
            Reader.ReadStartElement();
            // MoveToContent steps over whitespace, comments and processing instructions so the
            // loop sees only elements, text or the closing tag.
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    // Only the first Revision child is read; a repeat fails the flag test, does
                    // not match ModifiedRev, and ends in UnknownNode.
                    if (!flags[0] && (object)Reader.LocalName == (object)id3_Revision)
                    {
                        // Files older than PostRioFileVer keep their Revision as
                        // SerializedRevision, while newer files store it as CompatibilityRevision;
                        // a ModifiedRev child is read into SerializedRevision in both cases with
                        // no flag, so a later one replaces an earlier value, including one taken
                        // from an old-format Revision.
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            toolbarControl.SerializedRevision = Read3_Revision(false, true);
                            flags[0] = true;
                        }
                        else
                        {
                            toolbarControl.CompatibilityRevision = Read3_Revision(false, true);
                            flags[0] = true;
                        }
                    }
                    else if ((object)Reader.LocalName == (object)id3_ModifiedRev) toolbarControl.SerializedRevision = Read3_Revision(false, true);
                    else UnknownNode(toolbarControl, null);
                }
                else UnknownNode(toolbarControl, null);
                // Repositions after each child, which the read helpers or UnknownNode have already
                // moved past, so the loop test checks the next real node.
                Reader.MoveToContent();
            }
            // Consumes the closing tag, leaving the reader on the node after this element for the
            // caller.
            ReadEndElement();
            return toolbarControl;
        }

        /// <summary>
        /// Maps a control name to a ControlType with case-sensitive string matching; the panel
        /// table is a superset of the toolbar table, and any unmatched name is treated as a custom
        /// control rather than an error.
        /// </summary>
        private Autodesk.AutoCAD.Customization.ControlType Read51_ControlType(string s, bool isPanelControl, out string customControlName)
        {
            customControlName = null;
            // Panel controls accept 28 names that are not valid on ordinary toolbars, followed by
            // the same 19 shared names used in the second switch.
            if (isPanelControl)
            {
                switch (s)
                {
                    // The names here start with a digit, so their enum members carry a leading
                    // underscore; the XML text itself has no underscore.
                    case "3DNavViewComboCtrl": return Autodesk.AutoCAD.Customization.ControlType._3DNavViewComboCtrl;
                    case "3DNavZoomSliderControl": return Autodesk.AutoCAD.Customization.ControlType._3DNavZoomSliderControl;
                    case "3DNavStepSizeSliderControl": return Autodesk.AutoCAD.Customization.ControlType._3DNavStepSizeSliderControl;
                    case "3DNavStepsPerSecSliderControl": return Autodesk.AutoCAD.Customization.ControlType._3DNavStepsPerSecSliderControl;
                    case "3DNavPointTriplet1": return Autodesk.AutoCAD.Customization.ControlType._3DNavPointTriplet1;
                    case "3DNavPointTriplet2": return Autodesk.AutoCAD.Customization.ControlType._3DNavPointTriplet2;
                    case "LightSliderControl1": return Autodesk.AutoCAD.Customization.ControlType.LightSliderControl1;
                    case "LightSliderControl2": return Autodesk.AutoCAD.Customization.ControlType.LightSliderControl2;
                    case "LightSliderControl3": return Autodesk.AutoCAD.Customization.ControlType.LightSliderControl3;
                    case "LightSliderControl4": return Autodesk.AutoCAD.Customization.ControlType.LightSliderControl4;
                    case "LightSliderControl5": return Autodesk.AutoCAD.Customization.ControlType.LightSliderControl5;
                    case "LightColorCorrectCtrl": return Autodesk.AutoCAD.Customization.ControlType.LightColorCorrectCtrl;
                    case "RenderStyleControl": return Autodesk.AutoCAD.Customization.ControlType.RenderStyleControl;
                    case "RenderProgressControl": return Autodesk.AutoCAD.Customization.ControlType.RenderProgressControl;
                    case "RenderImageQualityControl": return Autodesk.AutoCAD.Customization.ControlType.RenderImageQualityControl;
                    case "RenderOutputFileControl": return Autodesk.AutoCAD.Customization.ControlType.RenderOutputFileControl;
                    case "RenderOutputSizeControl": return Autodesk.AutoCAD.Customization.ControlType.RenderOutputSizeControl;
                    case "VSStylesComboControl": return Autodesk.AutoCAD.Customization.ControlType.VSStylesComboControl;
                    case "VSEdgeColorControl": return Autodesk.AutoCAD.Customization.ControlType.VSEdgeColorControl;
                    case "VSEdgeOverhangSliderControl": return Autodesk.AutoCAD.Customization.ControlType.VSEdgeOverhangSliderControl;
                    case "VSJitterEdgeSliderControl": return Autodesk.AutoCAD.Customization.ControlType.VSJitterEdgeSliderControl;
                    case "VSSilhouetteEdgeWidthSliderControl": return Autodesk.AutoCAD.Customization.ControlType.VSSilhouetteEdgeWidthSliderControl;
                    case "VSObscuredEdgeColorControl": return Autodesk.AutoCAD.Customization.ControlType.VSObscuredEdgeColorControl;
                    case "VSIntersectionEdgeColorControl": return Autodesk.AutoCAD.Customization.ControlType.VSIntersectionEdgeColorControl;
                    case "LayerStateComboControl": return Autodesk.AutoCAD.Customization.ControlType.LayerStateComboControl;
                    case "LayerLockTransparencySliderControl": return Autodesk.AutoCAD.Customization.ControlType.LayerLockTransparencySliderControl;
                    case "LayerFilterComboControl": return Autodesk.AutoCAD.Customization.ControlType.LayerFilterComboControl;
                    case "TextHeightComboControl": return Autodesk.AutoCAD.Customization.ControlType.TextHeightComboControl;
                    // From here to FindTextControl the cases repeat the toolbar table below, so a
                    // change to a shared name must be made in both switches.
                    case "LayerControl": return Autodesk.AutoCAD.Customization.ControlType.LayerControl;
                    case "LineTypeControl": return Autodesk.AutoCAD.Customization.ControlType.LineTypeControl;
                    case "OPTColorControl": return Autodesk.AutoCAD.Customization.ControlType.OPTColorControl;
                    case "LineWeightControl": return Autodesk.AutoCAD.Customization.ControlType.LineWeightControl;
                    case "RefblknameControl": return Autodesk.AutoCAD.Customization.ControlType.RefblknameControl;
                    case "ArrayEditNameControl": return Autodesk.AutoCAD.Customization.ControlType.ArrayEditNameControl;
                    case "ViewportScaleControl": return Autodesk.AutoCAD.Customization.ControlType.ViewportScaleControl;
                    case "ViewControl": return Autodesk.AutoCAD.Customization.ControlType.ViewControl;
                    case "PlotStyleControl": return Autodesk.AutoCAD.Customization.ControlType.PlotStyleControl;
                    case "UCSControl": return Autodesk.AutoCAD.Customization.ControlType.UCSControl;
                    case "DimStyleControl": return Autodesk.AutoCAD.Customization.ControlType.DimStyleControl;
                    case "UndoSkinnyButtonControl": return Autodesk.AutoCAD.Customization.ControlType.UndoSkinnyButtonControl;
                    case "RedoSkinnyButtonControl": return Autodesk.AutoCAD.Customization.ControlType.RedoSkinnyButtonControl;
                    case "TxtStyleControl": return Autodesk.AutoCAD.Customization.ControlType.TxtStyleControl;
                    case "TblStyleControl": return Autodesk.AutoCAD.Customization.ControlType.TblStyleControl;
                    case "NamedViewControl": return Autodesk.AutoCAD.Customization.ControlType.NamedViewControl;
                    case "WorkspacesControl": return Autodesk.AutoCAD.Customization.ControlType.WorkspacesControl;
                    case "MldStyleControl": return Autodesk.AutoCAD.Customization.ControlType.MldStyleControl;
                    case "FindTextControl": return Autodesk.AutoCAD.Customization.ControlType.FindTextControl;
                    // customControlName is set only on this path; every built-in match returns
                    // with it still null from the assignment at the top.
                    default: customControlName = s; return Autodesk.AutoCAD.Customization.ControlType.CustomControl;
                }
            }
            // Reached only when isPanelControl is false, so panel-only names fall to the default
            // case here.
            switch (s)
            {
                case "LayerControl": return Autodesk.AutoCAD.Customization.ControlType.LayerControl;
                case "LineTypeControl": return Autodesk.AutoCAD.Customization.ControlType.LineTypeControl;
                case "OPTColorControl": return Autodesk.AutoCAD.Customization.ControlType.OPTColorControl;
                case "LineWeightControl": return Autodesk.AutoCAD.Customization.ControlType.LineWeightControl;
                case "RefblknameControl": return Autodesk.AutoCAD.Customization.ControlType.RefblknameControl;
                case "ArrayEditNameControl": return Autodesk.AutoCAD.Customization.ControlType.ArrayEditNameControl;
                case "ViewportScaleControl": return Autodesk.AutoCAD.Customization.ControlType.ViewportScaleControl;
                case "ViewControl": return Autodesk.AutoCAD.Customization.ControlType.ViewControl;
                case "PlotStyleControl": return Autodesk.AutoCAD.Customization.ControlType.PlotStyleControl;
                case "UCSControl": return Autodesk.AutoCAD.Customization.ControlType.UCSControl;
                case "DimStyleControl": return Autodesk.AutoCAD.Customization.ControlType.DimStyleControl;
                case "UndoSkinnyButtonControl": return Autodesk.AutoCAD.Customization.ControlType.UndoSkinnyButtonControl;
                case "RedoSkinnyButtonControl": return Autodesk.AutoCAD.Customization.ControlType.RedoSkinnyButtonControl;
                case "TxtStyleControl": return Autodesk.AutoCAD.Customization.ControlType.TxtStyleControl;
                case "TblStyleControl": return Autodesk.AutoCAD.Customization.ControlType.TblStyleControl;
                case "NamedViewControl": return Autodesk.AutoCAD.Customization.ControlType.NamedViewControl;
                case "WorkspacesControl": return Autodesk.AutoCAD.Customization.ControlType.WorkspacesControl;
                case "MldStyleControl": return Autodesk.AutoCAD.Customization.ControlType.MldStyleControl;
                case "FindTextControl": return Autodesk.AutoCAD.Customization.ControlType.FindTextControl;
                // For example, "RenderStyleControl" with isPanelControl false is not listed in
                // this switch, so it returns CustomControl and customControlName becomes
                // "RenderStyleControl", whereas the same text with isPanelControl true returns
                // ControlType.RenderStyleControl.
                default: customControlName = s; return Autodesk.AutoCAD.Customization.ControlType.CustomControl;
            }
        }

        /// <summary>
        /// Builds a ToolbarFlyout from the current element, reading its icon choice, target
        /// reference, UID and loader from attributes and its names, description and two images from
        /// child elements.
        /// </summary>
        private Autodesk.AutoCAD.Customization.ToolbarFlyout Read52_ToolbarFlyout(bool isNullable, bool checkType)
        {
            if (isNullable && ReadNull()) return null;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object) xsiType.Name != (object)id17_ToolbarFlyout)
                    throw CreateUnknownTypeException(xsiType);
            }
            var toolbarFlyout = new Autodesk.AutoCAD.Customization.ToolbarFlyout();
            // Slots 0 to 5 guard the child elements and slots 4, 7, 8 and 9 the attributes; slot 4
            // is used only for the UseOwnIcon attribute.
            var flags = new bool[10];
            while (Reader.MoveToNextAttribute())
            {
                if (!flags[4] && (object)Reader.LocalName == (object)id132_UseOwnIcon && (object)Reader.NamespaceURI == (object)id54_Item)
                {
                    // XmlConvert.ToBoolean accepts only "true", "false", "1" or "0" after trimming
                    // whitespace, and throws a FormatException for any other text such as "yes".
                    toolbarFlyout.UseOwnIcon = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    flags[4] = true;
                }
                else if (!flags[7] && (object)Reader.LocalName == (object)id134_pTargetAlias && (object)Reader.NamespaceURI == (object)id54_Item)
                {
                    // The pTargetAlias attribute is stored as ToolbarReference, the link to the
                    // toolbar this flyout shows.
                    toolbarFlyout.ToolbarReference = Reader.Value;
                    flags[7] = true;
                }
                else if (!flags[8] && (object)Reader.LocalName == (object)id71_UID && (object)Reader.NamespaceURI == (object)id54_Item)
                {
                    toolbarFlyout.ElementID = Reader.Value;
                    flags[8] = true;
                }
                else if (!flags[9] && (object)Reader.LocalName == (object)id_Loader && (object)Reader.NamespaceURI == (object)id54_Item)
                {
                    toolbarFlyout.Loader = Reader.Value;
                    flags[9] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(toolbarFlyout, null);
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return toolbarFlyout;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!flags[0] && (object)Reader.LocalName == (object)id3_Revision)
                    {
                        // Same version split as the other items: old files record Revision as
                        // SerializedRevision, newer files as CompatibilityRevision.
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            toolbarFlyout.SerializedRevision = Read3_Revision(false, true);
                            flags[0] = true;
                        }
                        else
                        {
                            toolbarFlyout.CompatibilityRevision = Read3_Revision(false, true);
                            flags[0] = true;
                        }
                    }
                    else if ((object)Reader.LocalName == (object)id3_ModifiedRev) toolbarFlyout.SerializedRevision = Read3_Revision(false, true);
                    else if (!flags[1] && (object)Reader.LocalName == (object)id135_FlyoutName)
                    {
                        // FlyoutName and Description are read as translatable strings with type
                        // checking on, and each is accepted once.
                        toolbarFlyout.SerializedFlyoutName = Read11_XlateString(false, true);
                        flags[1] = true;
                    }
                    else if (!flags[5] && (object)Reader.LocalName == (object)id80_Description)
                    {
                        toolbarFlyout.SerializedDescription = Read11_XlateString(false, true);
                        flags[5] = true;
                    }
                    else if (!flags[2] && (object)Reader.LocalName == (object)id108_SmallImage)
                    {
                        // SmallImage and LargeImage are each read once through ReadImage; a second
                        // element of either kind goes to UnknownNode.
                        toolbarFlyout.SmallImage = ReadImage(false, true);
                        flags[2] = true;
                    }
                    else if (!flags[3] && (object)Reader.LocalName == (object)id109_LargeImage)
                    {
                        toolbarFlyout.LargeImage = ReadImage(false, true);
                        flags[3] = true;
                    }
                    else UnknownNode(toolbarFlyout, null);
                }
                else UnknownNode(toolbarFlyout, null);
                Reader.MoveToContent();
            }
            // Closes the flyout element so the enclosing toolbar reader resumes at its next child.
            ReadEndElement();
            return toolbarFlyout;
        }

        /// <summary>
        /// Builds a ToolbarButton from the current element, taking row-break, UID, loader and
        /// separator settings from attributes and its revisions, macro reference and name from
        /// child elements.
        /// </summary>
        private Autodesk.AutoCAD.Customization.ToolbarButton Read53_ToolbarButton(bool isNullable, bool checkType)
        {
            if (isNullable && ReadNull()) return null;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object) xsiType.Name != (object)id16_ToolbarButton)
                    throw CreateUnknownTypeException(xsiType);
            }
            var toolbarButton = new Autodesk.AutoCAD.Customization.ToolbarButton();
            var flags = new bool[7];
            while (Reader.MoveToNextAttribute())
            {
                if (!flags[4] && (object)Reader.LocalName == (object)id_IsRowBreak && (object)Reader.NamespaceURI == (object)id54_Item)
                {
                    // IsRowBreak is parsed with XmlConvert.ToBoolean, so only the XML boolean
                    // forms are accepted and other text throws.
                    toolbarButton.IsRowBreak = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    flags[4] = true;
                }
                else if (!flags[3] && (object)Reader.LocalName == (object)id71_UID && (object)Reader.NamespaceURI == (object)id54_Item)
                {
                    toolbarButton.ElementID = Reader.Value;
                    flags[3] = true;
                }
                else if (!flags[5] && (object)Reader.LocalName == (object)id_Loader && (object)Reader.NamespaceURI == (object)id54_Item)
                {
                    toolbarButton.Loader = Reader.Value;
                    flags[5] = true;
                }
                else if (!flags[6] && (object)Reader.LocalName == (object)id_DrawSeparator && (object)Reader.NamespaceURI == (object)id54_Item)
                {
                    // DrawSeparator follows the same boolean parsing rules as IsRowBreak.
                    toolbarButton.DrawSeparator = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    flags[6] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(toolbarButton, null);
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return toolbarButton;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!flags[0] && (object)Reader.LocalName == (object)id3_Revision)
                    {
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            toolbarButton.SerializedRevision = Read3_Revision(false, true);
                            flags[0] = true;
                        }
                        else
                        {
                            toolbarButton.CompatibilityRevision = Read3_Revision(false, true);
                            flags[0] = true;
                        }
                    }
                    else if ((object)Reader.LocalName == (object)id3_ModifiedRev) toolbarButton.SerializedRevision = Read3_Revision(false, true);
                    else if (!flags[1] && (object)Reader.LocalName == (object)id33_MenuItem)
                    {
                        // The MenuItem child holds the reference to the macro the button runs,
                        // read through ReadMacroID and accepted once.
                        toolbarButton.MacroID = ReadMacroID(false, true);
                        flags[1] = true;
                    }
                    else if (!flags[2] && (object)Reader.LocalName == (object)id75_Name) toolbarButton.SerializedName = Read11_XlateString(false, false);
                    else UnknownNode(toolbarButton, null);
                }
                else UnknownNode(toolbarButton, null);
                Reader.MoveToContent();
            }
            ReadEndElement();
            return toolbarButton;
        }

        /// <summary>
        /// Converts the text of a visibility value to ToolbarVisible; matching is exact and
        /// case-sensitive, so "Show" or "HIDE" do not match.
        /// </summary>
        private Autodesk.AutoCAD.Customization.ToolbarVisible Read54_ToolbarVisible(string s)
        {
            switch (s)
            {
                case "hide": return Autodesk.AutoCAD.Customization.ToolbarVisible.hide;
                case "show": return Autodesk.AutoCAD.Customization.ToolbarVisible.show;
                // Any other value, including an empty string, raises the serializer's
                // unknown-constant exception naming ToolbarVisible.
                default: throw CreateUnknownConstantException(s, typeof(Autodesk.AutoCAD.Customization.ToolbarVisible));
            }
        }

        /// <summary>
        /// Reads a screen menu root element into the caller's collection rather than returning a
        /// new object, appending each compatible ScreenMenu child in document order.
        /// </summary>
        private void Read55_ScreenMenuRoot(bool isNullable, bool checkType, Autodesk.AutoCAD.Customization.ScreenMenuCollection o)
        {
            if (isNullable && ReadNull()) return;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object) xsiType.Name != (object)id15_ScreenMenuRoot)
                    throw CreateUnknownTypeException(xsiType);
            }
            var flags = new bool[3];
            // The root defines no attributes of its own, so every attribute other than a namespace
            // declaration is reported through UnknownNode.
            while (Reader.MoveToNextAttribute())
            {
                if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o, null);
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if ((object)Reader.LocalName == (object)id14_ScreenMenu)
                    {
                        // With no collection supplied, ScreenMenu children are skipped whole so
                        // the reader stays in step with the document.
                        if (o == null) Reader.Skip();
                        else
                        {
                            // Each menu is fully read even when it will be discarded, which keeps
                            // the reader positioned correctly; only menus whose IsCompatible is
                            // true are added.
                            var obj = Read56_ScreenMenu(false, true);
                            if (obj.IsCompatible) o.Add(obj);
                        }
                    }
                    else UnknownNode(o, null);
                }
                else UnknownNode(o, null);
                Reader.MoveToContent();
            }
            ReadEndElement();
        }

        /// <summary>
        /// Builds a ScreenMenu from the current element, reading its start line and UID from
        /// attributes and its revisions, aliases, name, description and items from child elements.
        /// </summary>
        private Autodesk.AutoCAD.Customization.ScreenMenu Read56_ScreenMenu(bool isNullable, bool checkType)
        {
            if (isNullable && ReadNull()) return null;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object) xsiType.Name != (object)id14_ScreenMenu)
                    throw CreateUnknownTypeException(xsiType);
            }
            var screenMenu = new Autodesk.AutoCAD.Customization.ScreenMenu();
            var flags = new bool[7];
            while (Reader.MoveToNextAttribute())
            {
                if (!flags[5] && (object)Reader.LocalName == (object)id136_StartLine && (object)Reader.NamespaceURI == (object)id54_Item)
                {
                    // StartLine is parsed with XmlConvert.ToInt32, which throws on non-numeric
                    // text such as "abc" or on values outside the Int32 range.
                    screenMenu.StartLine = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    flags[5] = true;
                }
                else if (!flags[6] && (object)Reader.LocalName == (object)id71_UID && (object)Reader.NamespaceURI == (object)id54_Item)
                {
                    screenMenu.ElementID = Reader.Value;
                    flags[6] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(screenMenu, null);
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return screenMenu;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // Alias children carry no flag, so every Alias element is read as plain text with
            // ReadElementString and appended, allowing any number of aliases in document order.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!flags[0] && (object)Reader.LocalName == (object)id3_Revision)
                    {
                        // Revision handling matches the toolbar items and depends on
                        // CUIParser.currentFileVersion having been set for the current file.
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            screenMenu.SerializedRevision = Read3_Revision(false, true);
                            flags[0] = true;
                        }
                        else
                        {
                            screenMenu.CompatibilityRevision = Read3_Revision(false, true);
                            flags[0] = true;
                        }
                    }
                    else if ((object)Reader.LocalName == (object)id3_ModifiedRev) screenMenu.SerializedRevision = Read3_Revision(false, true);
                    else if ((object)Reader.LocalName == (object)id123_Alias) screenMenu.Aliases.Add(Reader.ReadElementString());
                    else if (!flags[2] && (object)Reader.LocalName == (object)id75_Name)
                    {
                        screenMenu.SerializedName = Read11_XlateString(false, true);
                        flags[2] = true;
                    }
                    else if (!flags[3] && (object)Reader.LocalName == (object)id80_Description)
                    {
                        screenMenu.SerializedDescription = Read11_XlateString(false, true);
                        flags[3] = true;
                    }
                    else if ((object)Reader.LocalName == (object)id13_ScreenMenuItem)
                    {
                        // If the menu exposes no item list, each ScreenMenuItem child is skipped
                        // rather than read.
                        if (screenMenu.ScreenMenuItems == null) Reader.Skip();
                        else
                        {
                            var obj = Read57_ScreenMenuItem(false, true);
                            // Items whose IsCompatible is false are read and then dropped, so the
                            // item list may be shorter than the number of ScreenMenuItem elements.
                            if (obj.IsCompatible) screenMenu.ScreenMenuItems.Add(obj);
                        }
                    }
                    else UnknownNode(screenMenu, null);
                }
                else UnknownNode(screenMenu, null);
                Reader.MoveToContent();
            }
            ReadEndElement();
            return screenMenu;
        }

        /// <summary>
        /// Builds a ScreenMenuItem from the current element, taking only its UID from attributes
        /// and its revisions, display name and macro reference from child elements.
        /// </summary>
        private Autodesk.AutoCAD.Customization.ScreenMenuItem Read57_ScreenMenuItem(bool isNullable, bool checkType)
        {
            if (isNullable && ReadNull()) return null;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object) xsiType.Name != (object)id13_ScreenMenuItem)
                    throw CreateUnknownTypeException(xsiType);
            }
            var screenMenuItem = new Autodesk.AutoCAD.Customization.ScreenMenuItem();
            var flags = new bool[5];
            while (Reader.MoveToNextAttribute())
            {
                if (!flags[3] && (object)Reader.LocalName == (object)id71_UID && (object)Reader.NamespaceURI == (object)id54_Item)
                {
                    screenMenuItem.ElementID = Reader.Value;
                    flags[3] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(screenMenuItem, null);
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return screenMenuItem;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!flags[0] && (object)Reader.LocalName == (object)id3_Revision)
                    {
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            screenMenuItem.SerializedRevision = Read3_Revision(false, true);
                            flags[0] = true;
                        }
                        else
                        {
                            screenMenuItem.CompatibilityRevision = Read3_Revision(false, true);
                            flags[0] = true;
                        }
                    }
                    else if ((object)Reader.LocalName == (object)id3_ModifiedRev) screenMenuItem.SerializedRevision = Read3_Revision(false, true);
                    else if (!flags[4] && (object)Reader.LocalName == (object)id_DisplayName)
                    {
                        // The DisplayName child supplies the item's name as a translatable string
                        // and is accepted only once.
                        screenMenuItem.SerializedName = Read11_XlateString(false, true);
                        flags[4] = true;
                    }
                    else if (!flags[1] && (object)Reader.LocalName == (object)id33_MenuItem)
                    {
                        // The MenuItem child links the screen item to its macro through
                        // ReadMacroID, accepted only once.
                        screenMenuItem.MacroID = ReadMacroID(false, true);
                        flags[1] = true;
                    }
                    else UnknownNode(screenMenuItem, null);
                }
                else UnknownNode(screenMenuItem, null);
                Reader.MoveToContent();
            }
            ReadEndElement();
            return screenMenuItem;
        }

        /// <summary>
        /// Reads an image menu root into the caller's collection in the same way as the screen menu
        /// root, appending each compatible ImageMenu child.
        /// </summary>
        private void Read58_ImageMenuRoot(bool isNullable, bool checkType, Autodesk.AutoCAD.Customization.ImageMenuCollection o)
        {
            if (isNullable && ReadNull()) return;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object) xsiType.Name != (object)id12_ImageMenuRoot)
                    throw CreateUnknownTypeException(xsiType);
            }
            var flags = new bool[3];
            while (Reader.MoveToNextAttribute())
            {
                if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o, null);
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if ((object)Reader.LocalName == (object)id11_ImageMenu)
                    {
                        // A null collection causes each ImageMenu child to be skipped without
                        // being read.
                        if (o == null) Reader.Skip();
                        else
                        {
                            var obj = Read59_ImageMenu(false, true);
                            if (obj.IsCompatible) o.Add(obj);
                        }
                    }
                    else UnknownNode(o, null);
                }
                else UnknownNode(o, null);
                Reader.MoveToContent();
            }
            ReadEndElement();
        }

        /// <summary>
        /// Builds an ImageMenu from the current element, taking its UID from an attribute and its
        /// revisions, aliases, dialog title, description and items from child elements.
        /// </summary>
        private Autodesk.AutoCAD.Customization.ImageMenu Read59_ImageMenu(bool isNullable, bool checkType)
        {
            if (isNullable && ReadNull()) return null;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object) xsiType.Name != (object)id11_ImageMenu)
                    throw CreateUnknownTypeException(xsiType);
            }
            var imageMenu = new Autodesk.AutoCAD.Customization.ImageMenu();
            var flags = new bool[6];
            while (Reader.MoveToNextAttribute())
            {
                if (!flags[5] && (object)Reader.LocalName == (object)id71_UID && (object)Reader.NamespaceURI == (object)id54_Item)
                {
                    imageMenu.ElementID = Reader.Value;
                    flags[5] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(imageMenu, null);
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return imageMenu;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!flags[0] && (object)Reader.LocalName == (object)id3_Revision)
                    {
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            imageMenu.SerializedRevision = Read3_Revision(false, true);
                            flags[0] = true;
                        }
                        else
                        {
                            imageMenu.CompatibilityRevision = Read3_Revision(false, true);
                            flags[0] = true;
                        }
                    }
                    else if ((object)Reader.LocalName == (object)id3_ModifiedRev) imageMenu.SerializedRevision = Read3_Revision(false, true);
                    else if ((object)Reader.LocalName == (object)id123_Alias) imageMenu.Aliases.Add(Reader.ReadElementString());
                    else if (!flags[2] && (object)Reader.LocalName == (object)id137_DialogTitle)
                    {
                        // The dialog title is stored as a translatable string; only the first
                        // DialogTitle child is used and later ones go to UnknownNode.
                        imageMenu.SerializedDialogTitle = Read11_XlateString(false, true);
                        flags[2] = true;
                    }
                    else if (!flags[3] && (object)Reader.LocalName == (object)id80_Description)
                    {
                        imageMenu.SerializedDescription = Read11_XlateString(false, true);
                        flags[3] = true;
                    }
                    else if ((object)Reader.LocalName == (object)id10_ImageMenuItem)
                    {
                        // As with screen menus, a missing item list causes ImageMenuItem children
                        // to be skipped, and incompatible items are read but not added.
                        if (imageMenu.ImageMenuItems == null) Reader.Skip();
                        else
                        {
                            var obj = Read60_ImageMenuItem(false, true);
                            if (obj.IsCompatible) imageMenu.ImageMenuItems.Add(obj);
                        }
                    }
                    else UnknownNode(imageMenu, null);
                }
                else UnknownNode(imageMenu, null);
                Reader.MoveToContent();
            }
            ReadEndElement();
            return imageMenu;
        }

        /// <summary>
        /// Builds an ImageMenuItem from the current element, reading its slide library, slide name
        /// and UID from attributes and its revisions, display name and macro reference from child
        /// elements.
        /// </summary>
        private Autodesk.AutoCAD.Customization.ImageMenuItem Read60_ImageMenuItem(bool isNullable, bool checkType)
        {
            if (isNullable && ReadNull()) return null;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object) xsiType.Name != (object)id10_ImageMenuItem)
                    throw CreateUnknownTypeException(xsiType);
            }
            var imageMenuItem = new Autodesk.AutoCAD.Customization.ImageMenuItem();
            var flags = new bool[7];
            while (Reader.MoveToNextAttribute())
            {
                if (!flags[3] && (object)Reader.LocalName == (object)id138_SlideLibrary && (object)Reader.NamespaceURI == (object)id54_Item)
                {
                    // SlideLibrary and SlideName are stored as raw attribute text with no parsing
                    // or checks, and each is accepted once.
                    imageMenuItem.SlideLibrary = Reader.Value;
                    flags[3] = true;
                }
                else if (!flags[4] && (object)Reader.LocalName == (object)id139_SlideName && (object)Reader.NamespaceURI == (object)id54_Item)
                {
                    imageMenuItem.SlideName = Reader.Value;
                    flags[4] = true;
                }
                else if (!flags[5] && (object)Reader.LocalName == (object)id71_UID && (object)Reader.NamespaceURI == (object)id54_Item)
                {
                    imageMenuItem.ElementID = Reader.Value;
                    flags[5] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(imageMenuItem, null);
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return imageMenuItem;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!flags[0] && (object)Reader.LocalName == (object)id3_Revision)
                    {
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            imageMenuItem.SerializedRevision = Read3_Revision(false, true);
                            flags[0] = true;
                        }
                        else
                        {
                            imageMenuItem.CompatibilityRevision = Read3_Revision(false, true);
                            flags[0] = true;
                        }
                    }
                    else if ((object)Reader.LocalName == (object)id3_ModifiedRev) imageMenuItem.SerializedRevision = Read3_Revision(false, true);
                    else if (!flags[6] && (object)Reader.LocalName == (object)id_DisplayName)
                    {
                        // DisplayName is read as a translatable string and, like the other
                        // single-valued children, only its first occurrence is kept.
                        imageMenuItem.SerializedName = Read11_XlateString(false, true);
                        flags[6] = true;
                    }
                    else if (!flags[1] && (object)Reader.LocalName == (object)id33_MenuItem)
                    {
                        imageMenuItem.MacroID = ReadMacroID(false, true);
                        flags[1] = true;
                    }
                    else UnknownNode(imageMenuItem, null);
                }
                else UnknownNode(imageMenuItem, null);
                Reader.MoveToContent();
            }
            ReadEndElement();
            return imageMenuItem;
        }

        /// <summary>
        /// Reads a tablet menu root into the caller's collection, following the same pattern as the
        /// screen and image menu roots.
        /// </summary>
        private void Read61_TabletMenuRoot(bool isNullable, bool checkType, Autodesk.AutoCAD.Customization.TabletMenuCollection o)
        {
            if (isNullable && ReadNull()) return;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object) xsiType.Name != (object)id9_TabletMenuRoot)
                    throw CreateUnknownTypeException(xsiType);
            }
            var flags = new bool[3];
            while (Reader.MoveToNextAttribute())
            {
                if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(o, null);
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if ((object)Reader.LocalName == (object)id8_TabletMenu)
                    {
                        // Without a collection, TabletMenu children are skipped so the rest of the
                        // root can still be read.
                        if (o == null) Reader.Skip();
                        else
                        {
                            var obj = Read62_TabletMenu(false, true);
                            // Each TabletMenu is read in full with type checking, then added only
                            // when IsCompatible is true.
                            if (obj.IsCompatible) o.Add(obj);
                        }
                    }
                    else UnknownNode(o, null);
                }
                else UnknownNode(o, null);
                Reader.MoveToContent();
            }
            // Consumes the root's closing tag; the method returns nothing because its result lives
            // in the collection passed in.
            ReadEndElement();
        }
    }
}
