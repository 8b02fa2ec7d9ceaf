/*
 * Reads legacy ribbon elements from CUI XML: a separator, a row panel, a split drop-down button
 * and a system-variable drop-down. Each reader runs in the same order. It first applies an
 * optional nil and xsi:type gate, then makes one pass over the attributes, using a flag array so
 * each attribute is taken once. Next it builds a Revision from any version attributes, and finally
 * it loops over child elements until the closing tag. All readers share the Reader position. They
 * compare CUIParser.currentFileVersion with PostRioFileVer to decide where a nested Revision
 * element goes. Nested rows are read through Read_LegacyRibbonRow, and only items whose
 * IsCompatible is true are kept.
 */
#pragma warning disable 1591

namespace Autodesk.AutoCAD.Customization {
    using System.Windows;
    using System;
    using System.Windows.Input;
    using System.Windows.Controls;
    
    
    internal partial class CuiSerializationReader : System.Xml.Serialization.XmlSerializationReader {

        //Legacy Elements
        #region ReadMethods

        private RibbonSeparator Read_LegacyRibbonSeparator(string name, bool isNullable, bool checkType, MenuGroup menugroup) {
            // Because of the short-circuit, ReadNull runs only when the caller allows null; for a
            // nil element it returns null and no object is created.
            if (((isNullable && this.ReadNull()) == true)) {
                return null;
            }
            // With checkType set, an xsi:type that IsNotA the expected name raises an unknown-type
            // exception before any attribute is read, so a mistyped element never yields a partly
            // filled separator.
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType2 = this.GetXsiType();
                if (Extensions.IsNotA(name, xsiType2)) {
                    throw CreateUnknownTypeException(xsiType2);
                }
            }
            RibbonSeparator ribbonSeparator = null;
            ribbonSeparator = new RibbonSeparator();
            // Each index marks one item as already read: 1 UID, 2 SeparatorStyle, 3 to 5 the three
            // version numbers, 0 the Revision child element. A second occurrence of an attribute
            // fails its flag test and falls through to UnknownNode.
            bool[] flagArray = new bool[7];
            // Created only when the first of MajorVersion, MinorVersion or UserVersion appears, so
            // a separator with none of them keeps whatever SerializedRevision it had on
            // construction.
            Revision rev = null;
            while (Reader.MoveToNextAttribute()) {
                //Bug on not detecting revision attributes on Legacy UI files      
                //Revision reads on all items that contain one  or both of these types of attributes
                if (!flagArray[1] && object.ReferenceEquals(Reader.LocalName, id71_UID) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item)) {
                    ribbonSeparator.ElementID = Reader.Value;
                    flagArray[1] = true;
                }
                else if (!flagArray[2] && object.ReferenceEquals(Reader.LocalName, id_SeparatorStyle) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item)) {
                    // The raw attribute text is handed to Read_RibbonSeparatorStyle for
                    // conversion.
                    ribbonSeparator.SeparatorStyle = Read_RibbonSeparatorStyle(Reader.Value);
                    flagArray[2] = true;
                }
                else if (!flagArray[3] && object.ReferenceEquals(Reader.LocalName, id56_MajorVersion) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item)) {
                    if ((rev == null)) {
                        rev = new Revision();
                    }
                    // XmlConvert.ToInt32 throws on text such as "3.0" or "99999999999", so one
                    // malformed version attribute aborts the whole read.
                    rev.SerializedMajorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    flagArray[3] = true;
                }
                else if (!flagArray[4] && object.ReferenceEquals(Reader.LocalName, id57_MinorVersion) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item)) {
                    if ((rev == null)) {
                        rev = new Revision();
                    }
                    rev.SerializedMinorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    flagArray[4] = true;
                }
                else if (!flagArray[5] && object.ReferenceEquals(Reader.LocalName, id58_UserVersion) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item)) {
                    if ((rev == null)) {
                        rev = new Revision();
                    }
                    rev.SerializedUserVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    flagArray[5] = true;
                }
                else {
                    // xmlns declarations may appear on any element and are passed over silently;
                    // every other unrecognized or repeated attribute goes to UnknownNode.
                    if (!IsXmlnsAttribute(Reader.Name)) {
                        UnknownNode(ribbonSeparator);
                    }
                }
            }
            // Assigned after the attribute pass so that version attributes given in any order end
            // up in one Revision object.
            if (!(rev is null)) {
                ribbonSeparator.SerializedRevision = rev;
            }
            // Returns from the last attribute to the element node, because IsEmptyElement and
            // ReadStartElement both need the reader positioned on the element itself.
            Reader.MoveToElement();
            // A self-closing element has no end tag, so Skip consumes it and the method returns
            // before the child loop, which would otherwise wait for an EndElement that never
            // comes.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return ribbonSeparator;
            }
            Reader.ReadStartElement();
            // MoveToContent steps over whitespace, comments and processing instructions, so the
            // loop sees only elements, text and the closing tag.
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Only the first Revision child is taken. Below PostRioFileVer it replaces the
                    // SerializedRevision built from the attributes; at or above that version it is
                    // kept apart as CompatibilityRevision.
                    if (!flagArray[0] && object.ReferenceEquals(Reader.LocalName, id3_Revision)) {
                        if (CUIParser.currentFileVersion < PostRioFileVer) {
                            ribbonSeparator.SerializedRevision = Read3_Revision(false, true);
                            flagArray[0] = true;
                        }
                        else {
                            ribbonSeparator.CompatibilityRevision = Read3_Revision(false, true);
                            flagArray[0] = true;
                        }
                    }
                    else if (object.ReferenceEquals(Reader.LocalName, id3_ModifiedRev)) {
                        ribbonSeparator.SerializedRevision = Read3_Revision(false, true);
                    }
                    else {
                        UnknownNode(ribbonSeparator);
                    }
                }
                else {
                    // Non-element content such as stray text is reported through UnknownNode
                    // rather than silently dropped.
                    UnknownNode(ribbonSeparator);
                }
                Reader.MoveToContent();
            }
            // Consumes the closing tag, so the caller's reader is left on the node after this
            // element.
            ReadEndElement();
            return ribbonSeparator;
        }

        private RibbonRowPanel Read_LegacyRibbonRowPanel(string name, bool isNullable, bool checkType, MenuGroup menugroup) {
            // Uses the same nil and xsi:type gate as the separator reader.
            if (((isNullable && this.ReadNull()) == true)) {
                return null;
            }
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType5 = this.GetXsiType();
                if (Extensions.IsNotA(name, xsiType5)) {
                    throw CreateUnknownTypeException(xsiType5);
                }
            }
            RibbonRowPanel ribbonRowPanel = null;
            ribbonRowPanel = new RibbonRowPanel();
            // Flag indices here are 2 Text, 3 to 5 the version numbers, 6 UID and 0 the Revision
            // child element.
            bool[] flagArray = new bool[7];
            Revision rev = null;
            while (Reader.MoveToNextAttribute()) {
                //Bug on not detecting revision attributes on Legacy UI files
                //Revision reads on all items that contain one  or both of these types of attributes
                if (!flagArray[2] && (object.ReferenceEquals(Reader.LocalName, id_Text) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    // Text is stored as given, including an empty value, unlike the split-button
                    // reader, which ignores empty Text.
                    ribbonRowPanel.Text = Reader.Value;
                    flagArray[2] = true;
                }
                else if (!flagArray[3] && (object.ReferenceEquals(Reader.LocalName, id56_MajorVersion) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    if ((rev == null)) {
                        rev = new Revision();
                    }
                    rev.SerializedMajorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    flagArray[3] = true;
                }
                else if (!flagArray[4] && (object.ReferenceEquals(Reader.LocalName, id57_MinorVersion) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    if ((rev == null)) {
                        rev = new Revision();
                    }
                    rev.SerializedMinorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    flagArray[4] = true;
                }
                else if (!flagArray[5] && (object.ReferenceEquals(Reader.LocalName, id58_UserVersion) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    if ((rev == null)) {
                        rev = new Revision();
                    }
                    rev.SerializedUserVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    flagArray[5] = true;
                }
                else if (!flagArray[6] && (object.ReferenceEquals(Reader.LocalName, id71_UID) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    ribbonRowPanel.ElementID = Reader.Value;
                    flagArray[6] = true;
                }
                else {
                    if (!IsXmlnsAttribute(Reader.Name)) {
                        UnknownNode(ribbonRowPanel);
                    }
                }
            }
            if ((rev != null)) {
                ribbonRowPanel.SerializedRevision = rev;
            }
            Reader.MoveToElement();
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return ribbonRowPanel;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Uses the same file-version routing of the first Revision child as the
                    // separator reader.
                    if ((!flagArray[0] && object.ReferenceEquals(Reader.LocalName, id3_Revision))) {
                        if (CUIParser.currentFileVersion < PostRioFileVer) {
                            ribbonRowPanel.SerializedRevision = Read3_Revision(false, true);
                            flagArray[0] = true;
                        }
                        else {
                            ribbonRowPanel.CompatibilityRevision = Read3_Revision(false, true);
                            flagArray[0] = true;
                        }
                    }
                    else if ((object.ReferenceEquals(Reader.LocalName, "RibbonRow") == true)) {
                        var item = Read_LegacyRibbonRow("RibbonRow", false, true, menugroup);
                        if (item.IsCompatible) {
                            ribbonRowPanel.Items.Add(item);
                        }
                    }
                    else if ((object.ReferenceEquals(Reader.LocalName, id3_ModifiedRev) == true)) {
                        ribbonRowPanel.SerializedRevision = Read3_Revision(false, true);
                    }
                    else {
                        UnknownNode(ribbonRowPanel);
                    }
                }
                else {
                    UnknownNode(ribbonRowPanel);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return ribbonRowPanel;
        }

        /// <summary>
        /// Maps ListImageSize text to RibbonImageSize by exact, case-sensitive match. Any other
        /// text, such as "large" or an empty string, falls back to Standard rather than throwing.
        /// </summary>
        private RibbonImageSize Read_RibbonImageSize(string s) {
            switch (s) {
                case "None": {
                        return RibbonImageSize.None;
                    }
                case "Standard": {
                        return RibbonImageSize.Standard;
                    }
                case "Large": {
                        return RibbonImageSize.Large;
                    }
                default: {
                        return RibbonImageSize.Standard;
                    }
            }
        }

        private RibbonItem Read_LegacyRibbonDropDownButton(string name, bool isNullable, bool checkType, MenuGroup menugroup) {
            // Uses the same nil and xsi:type gate as the other readers.
            if (((isNullable && this.ReadNull()) == true)) {
                return null;
            }
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType6 = this.GetXsiType();
                if (Extensions.IsNotA(name, xsiType6)) {
                    throw CreateUnknownTypeException(xsiType6);
                }
            }
            // These locals collect attributes that are combined only after the attribute pass,
            // because Behavior and ButtonStyle each depend on several attributes that may come in
            // any order. popup starts as true, so a button without a ButtonStyle attribute is
            // treated as a flyout.
            bool popup = true;
            bool isSynchronizedWithCurrentItem = false;
            var size = RibbonItemSize.Standard;
            string listStyleValue = "";
            string buttonStyleValue = "";
            bool showText = false;
            System.Windows.Controls.Orientation menuOrientation = System.Windows.Controls.Orientation.Horizontal;
            var sBtn = new RibbonSplitButton();
            // Flag indices: 1 UID, 2 Text, 3 and 4 the two images, 5 ButtonStyle, 6
            // IsSynchronizedWithCurrentItem, 7 ListStyle, 8 Size, 9 to 11 versions, 12 ShowText,
            // 13 Orientation, 0 the Revision child element.
            bool[] flagArray = new bool[17];
            Revision rev = null;
            while (Reader.MoveToNextAttribute()) {
                if (!flagArray[1] && (object.ReferenceEquals(Reader.LocalName, id71_UID) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    sBtn.ElementID = Reader.Value;
                    flagArray[1] = true;
                }
                else if (!flagArray[2] && object.ReferenceEquals(Reader.LocalName, id_Text) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item)) {
                    // An empty Text attribute leaves the button's existing Text unchanged instead
                    // of blanking it.
                    if (!string.IsNullOrEmpty(Reader.Value)) {
                        sBtn.Text = Reader.Value;
                    }
                    flagArray[2] = true;
                }
                else if (!flagArray[3] && (object.ReferenceEquals(Reader.LocalName, id_ResourceImage_ImageResourceId) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    sBtn.SmallImage = Reader.Value;
                    flagArray[3] = true;
                }
                else if (!flagArray[4] && (object.ReferenceEquals(Reader.LocalName, id_ResourceImage_LargeImageResourceId) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    sBtn.LargeImage = Reader.Value;
                    flagArray[4] = true;
                }
                else if (!flagArray[5] && (object.ReferenceEquals(Reader.LocalName, id_ButtonStyle) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    buttonStyleValue = Reader.Value;
                    // The match is exact and case-sensitive: "Flyout" gives popup true, while any
                    // other value, including "flyout", gives false.
                    popup = Reader.Value == "Flyout" ? true : false;
                    flagArray[5] = true;
                }
                else if (!flagArray[6] && (object.ReferenceEquals(Reader.LocalName, id_IsSynchronizedWithCurrentItem) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    // XmlConvert.ToBoolean accepts only lowercase "true" and "false" or "1" and
                    // "0", so lowercasing first lets "True" or "FALSE" parse; any other text
                    // throws.
                    isSynchronizedWithCurrentItem = System.Xml.XmlConvert.ToBoolean(Reader.Value.ToLower());
                    flagArray[6] = true;
                }
                else if ((!flagArray[7] && (object.ReferenceEquals(Reader.LocalName, id_ListStyle) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item)))) {
                    listStyleValue = Reader.Value;
                    flagArray[7] = true;
                }
                else if ((!flagArray[8] && (object.ReferenceEquals(Reader.LocalName, id_Size) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item)))) {
                    // Size feeds the button style together with ShowText and Orientation, whose
                    // defaults are Standard, false and Horizontal.
                    size = this.Read_RibbonItemSize(Reader.Value);
                    flagArray[8] = true;
                }
                else if ((!flagArray[9] && (object.ReferenceEquals(Reader.LocalName, id56_MajorVersion) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item)))) {
                    if ((rev is null)) {
                        rev = new Revision();
                    }
                    rev.SerializedMajorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    flagArray[9] = true;
                }
                else if ((!flagArray[10] && (object.ReferenceEquals(Reader.LocalName, id57_MinorVersion) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item)))) {
                    if ((rev is null)) {
                        rev = new Revision();
                    }
                    rev.SerializedMinorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    flagArray[10] = true;
                }
                else if ((!flagArray[11] && (object.ReferenceEquals(Reader.LocalName, id58_UserVersion) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item)))) {
                    if ((rev is null)) {
                        rev = new Revision();
                    }
                    rev.SerializedUserVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    flagArray[11] = true;
                }
                else if ((!flagArray[12] && (object.ReferenceEquals(Reader.LocalName, id_ShowText) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item)))) {
                    showText = System.Xml.XmlConvert.ToBoolean(Reader.Value.ToLower());
                    flagArray[12] = true;
                }
                else if (!flagArray[13] && (object.ReferenceEquals(Reader.LocalName, id89_Orientation) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    menuOrientation = Read_ControlOrientation(Reader.Value);
                    flagArray[13] = true;
                }
                else {
                    if (!IsXmlnsAttribute(Reader.Name)) {
                        // Unknown attributes on this element are reported with a null object
                        // rather than with the button.
                        UnknownNode(null);
                    }
                }
            }
            // making sure RibbonSplitButton Gallery style maps to what it used to be pre-Iris
            if (!string.IsNullOrEmpty(listStyleValue) && listStyleValue == "Gallery") {
                sBtn.ListStyle = RibbonSplitButtonListStyle.Descriptive;
            }
            else {
                if (!string.IsNullOrEmpty(listStyleValue)) {
                    sBtn.ListStyle = Read_RibbonSplitButtonListStyle(listStyleValue);
                }
                // When the file sets no IsSynchronizedWithCurrentItem, a Flyout button style in
                // any letter case turns it on. For example, ButtonStyle="flyout" with no ListStyle
                // leaves popup false from the exact check above but sets
                // isSynchronizedWithCurrentItem to true.
                if (!flagArray[6] && string.Compare(buttonStyleValue, "Flyout", StringComparison.OrdinalIgnoreCase) == 0) {
                    isSynchronizedWithCurrentItem = true;
                }
            }
            if ((rev != null)) {
                sBtn.SerializedRevision = rev;
            }
            // Behavior and ButtonStyle are set before the empty-element check, so a self-closing
            // button still receives both.
            sBtn.Behavior = RibbonUtil.GetSplitButtonBehavior(popup, isSynchronizedWithCurrentItem);

            sBtn.ButtonStyle = RibbonUtil.GetButtonStyle(showText, size, menuOrientation);
            Reader.MoveToElement();
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return sBtn;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!flagArray[0] && object.ReferenceEquals(Reader.LocalName, id3_Revision))) {
                        if (CUIParser.currentFileVersion < PostRioFileVer) {
                            sBtn.SerializedRevision = Read3_Revision(false, true);
                            flagArray[0] = true;
                        }
                        else {
                            sBtn.CompatibilityRevision = Read3_Revision(false, true);
                            flagArray[0] = true;
                        }
                    }
                    else if ((object.ReferenceEquals(Reader.LocalName, id3_ModifiedRev) == true)) {
                        sBtn.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if (Reader.LocalName == "RibbonDropDownButton.PanelSource") {
                        Reader.ReadStartElement();
                        if (Reader.LocalName == "RibbonPanelSource") {
                            Reader.ReadStartElement();
                            var row = Read_LegacyRibbonRow("RibbonRow", false, true, menugroup);
                            // Can be null if none of its items are valid
                            if (row is not null) {
                                foreach (RibbonItem item in row.Items) {
                                    if (item.IsCompatible) {
                                        sBtn.Items.Add(item);
                                    }
                                }
                            }
                            // The two ReadEndElement calls close RibbonPanelSource and then the
                            // wrapper, in that order, leaving the reader on the next sibling for
                            // MoveToContent.
                            Reader.ReadEndElement();
                        }
                        Reader.ReadEndElement();
                    }
                    else {
                        UnknownNode(sBtn);
                    }
                }
                else {
                    UnknownNode(sBtn);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return sBtn;
        }

        private RibbonDataBoundDropDown Read_LegacySystemVariableDropDownButton(string name, bool isNullable, bool checkType, MenuGroup menugroup) {
            // Uses the same nil and xsi:type gate as the other readers.
            if (((isNullable && this.ReadNull()) == true)) {
                return null;
            }
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType7 = this.GetXsiType();
                if (Extensions.IsNotA(name, xsiType7)) {
                    throw CreateUnknownTypeException(xsiType7);
                }
            }
            RibbonDataBoundDropDown sysVDropDown = null;
            sysVDropDown = new RibbonDataBoundDropDown();
            // Large is used when ListImageSize is absent. For this control the image size, not an
            // item size, is passed to GetButtonStyle along with ShowText and Orientation.
            var imgSize = RibbonImageSize.Large;
            var showText = false;
            // Flag indices: 1 UID, 2 Text, 3 and 4 images, 5 ListStyle, 6 ListImageSize, 7
            // SystemVariableName, 8 to 10 versions, 11 ShowText, 12 Orientation, 0 the Revision
            // child element.
            bool[] flagArray = new bool[13];
            string sysvariable = "";
            var orientation = System.Windows.Controls.Orientation.Horizontal;
            Revision rev = null;
            while (Reader.MoveToNextAttribute()) {
                if (!flagArray[1] && (object.ReferenceEquals(Reader.LocalName, id71_UID) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    sysVDropDown.ElementID = Reader.Value;
                    flagArray[1] = true;
                }
                else if (!flagArray[2] && (object.ReferenceEquals(Reader.LocalName, id_Text) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    sysVDropDown.Text = Reader.Value;
                    flagArray[2] = true;
                }
                else if (!flagArray[3] && (object.ReferenceEquals(Reader.LocalName, id_ResourceImage_ImageResourceId) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    sysVDropDown.SmallImage = Reader.Value;
                    flagArray[3] = true;
                }
                else if (!flagArray[4] && (object.ReferenceEquals(Reader.LocalName, id_ResourceImage_LargeImageResourceId) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    sysVDropDown.LargeImage = Reader.Value;
                    flagArray[4] = true;
                }
                else if (!flagArray[5] && (object.ReferenceEquals(Reader.LocalName, id_ListStyle) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    // Unlike the split-button reader, ListStyle is parsed directly, with no
                    // Gallery remapping.
                    sysVDropDown.ListStyle = Read_RibbonSplitButtonListStyle(Reader.Value);
                    flagArray[5] = true;
                }
                else if (!flagArray[6] && (object.ReferenceEquals(Reader.LocalName, id_ListImageSize) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    imgSize = Read_RibbonImageSize(Reader.Value);
                    flagArray[6] = true;
                }
                else if (!flagArray[7] && (object.ReferenceEquals(Reader.LocalName, id_SystemVariableName) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    // The literal markup "{x:Null}" counts as no variable and leaves sysvariable
                    // empty; any other value is stored as given.
                    if ((0 != string.CompareOrdinal("{x:Null}", Reader.Value))) {
                        sysvariable = Reader.Value;
                    }
                    flagArray[7] = true;
                }
                else if (!flagArray[8] && (object.ReferenceEquals(Reader.LocalName, id56_MajorVersion) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    if ((rev == null)) {
                        rev = new Revision();
                    }
                    rev.SerializedMajorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    flagArray[8] = true;
                }
                else if (!flagArray[9] && (object.ReferenceEquals(Reader.LocalName, id57_MinorVersion) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    if ((rev == null)) {
                        rev = new Revision();
                    }
                    rev.SerializedMinorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    flagArray[9] = true;
                }
                else if (!flagArray[10] && (object.ReferenceEquals(Reader.LocalName, id58_UserVersion) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    if ((rev == null)) {
                        rev = new Revision();
                    }
                    rev.SerializedUserVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    flagArray[10] = true;
                }
                else if (!flagArray[11] && (object.ReferenceEquals(Reader.LocalName, id_ShowText) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    showText = System.Xml.XmlConvert.ToBoolean(Reader.Value.ToLower());
                    flagArray[11] = true;
                }
                else if (!flagArray[12] && (object.ReferenceEquals(Reader.LocalName, id89_Orientation) && object.ReferenceEquals(Reader.NamespaceURI, id54_Item))) {
                    orientation = Read_ControlOrientation(Reader.Value);
                    flagArray[12] = true;
                }
                else {
                    if ((IsXmlnsAttribute(Reader.Name) == false)) {
                        UnknownNode(null);
                    }
                }
            }
            // The style is computed after every attribute has been read, so attribute order does
            // not matter; it is also set before the empty-element return.
            sysVDropDown.ButtonStyle = RibbonUtil.GetButtonStyle(showText, imgSize, orientation);
            // The Id is derived only when a variable name was given: SystemVariableName="X" yields
            // "AcXDataBoundDropDown". With no name or "{x:Null}", Id keeps its prior value.
            if ((sysvariable != string.Empty)) {
                sysVDropDown.Id = "Ac" + sysvariable + "DataBoundDropDown";
            }
            if ((rev != null)) {
                sysVDropDown.SerializedRevision = rev;
            }

            Reader.MoveToElement();
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return sysVDropDown;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // Only revision children are recognized here; any other child element or text is
            // passed to UnknownNode with the drop-down.
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!flagArray[0] && object.ReferenceEquals(Reader.LocalName, id3_Revision))) {
                        if (CUIParser.currentFileVersion < PostRioFileVer) {
                            sysVDropDown.SerializedRevision = Read3_Revision(false, true);
                            flagArray[0] = true;
                        }
                        else {
                            sysVDropDown.CompatibilityRevision = Read3_Revision(false, true);
                            flagArray[0] = true;
                        }
                    }
                    else if ((object.ReferenceEquals(Reader.LocalName, id3_ModifiedRev) == true)) {
                        sysVDropDown.SerializedRevision = Read3_Revision(false, true);
                    }
                    else {
                        UnknownNode(sysVDropDown);
                    }
                }
                else {
                    UnknownNode(sysVDropDown);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return sysVDropDown;
        }
        #endregion

        /// <summary>
        /// AUX takes the underlying value of MouseButton, which is 0, so the two compare equal;
        /// DigitizerButton is 1 and Unknown is 2.
        /// </summary>
        private enum ButtonType { MouseButton, DigitizerButton, Unknown, AUX = MouseButton };

        /// <summary>
        /// This threshold is compared with CUIParser.currentFileVersion. In files below it, a
        /// nested Revision element becomes SerializedRevision; at or above it, that element becomes
        /// CompatibilityRevision.
        /// </summary>
        private readonly FileVersion PostRioFileVer = new FileVersion(0, 3, 2, 0);
        
        private System.Collections.Generic.Dictionary<string, string> mRenamedPanelIds = new System.Collections.Generic.Dictionary<string, string>();

        private System.Collections.Generic.Dictionary<string, RibbonItem> mLegacyRibbonMetaDataItems = new System.Collections.Generic.Dictionary<string, RibbonItem>();
                
        private System.Collections.ObjectModel.Collection<RibbonItem> mRibbonControlItems = new System.Collections.ObjectModel.Collection<RibbonItem>();

        /// <summary>
        /// The fields above are initialized by their declarations, so each new reader starts with
        /// empty dictionaries and an empty collection.
        /// </summary>
        public CuiSerializationReader() {
        }
    }
}

#pragma warning restore 1591
