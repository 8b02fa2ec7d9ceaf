/*
 * Reads ribbon items and legacy ribbon data from customization XML, as part of an
 * XmlSerializationReader. Each item reader follows the same steps: an optional nil check, an
 * optional xsi:type check, a loop over attributes that fills a new object, and then a loop over
 * child elements for Revision, ModifiedRev and a few name elements. A bool array marks each
 * attribute and the first Revision child once read, so later repeats fall through to UnknownNode.
 * The static CUIParser.currentFileVersion, compared with PostRioFileVer, decides where a Revision
 * child is stored, so it has to hold the version of the file being read. Read_LegacyRibbon hands
 * the legacy Ribbon children to collection readers and then runs the legacy control
 * post-processing.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

#pragma warning disable 618, 1591

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// The readers of the single ribbon items that Read_RibbonItem dispatches to, each reading
    /// what the writer's matching Write_ method writes, and the readers of the legacy Ribbon
    /// element and of the legacy workspace tabs.
    /// </summary>
    internal partial class CuiSerializationReader : XmlSerializationReader
    {
        /// <summary>
        /// Reads a ribbon button: the attributes and children that Write_RibbonButton writes. Only the first of each
        /// attribute counts; a repeated one is reported as unknown.
        /// </summary>
        private RibbonButton Read_RibbonButton(bool isNullable, bool checkType, MenuGroup menugroup) {
            // ReadNull consumes an element marked xsi:nil and returns true, so null comes back
            // without touching attributes. With isNullable false, a nil element is read as an
            // ordinary button.
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            if (checkType) {
                // The xsi:type is checked only when checkType is set. A type that
                // Extensions.IsNotA rejects ends the read with an exception rather than returning
                // a partly filled button.
                global::System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
                if (Extensions.IsNotA(this.id_RibbonButton, xsiType)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            RibbonButton o = new RibbonButton();
            // Slot 0 guards the Revision child. Slots 1 to 5 guard the UID, Id, Text, ButtonStyle
            // and KeyTip attributes. Once a slot is set, a repeated name falls through to
            // UnknownNode.
            bool[] paramsRead = new bool[6];
            while (this.Reader.MoveToNextAttribute()) {
                // Names are compared by reference. This relies on the reader's atomized names and
                // the id fields coming from the same name table; equal text from another table
                // would not match.
                if (((!paramsRead[1] && Object.ReferenceEquals(this.Reader.LocalName, this.id71_UID)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    // The UID attribute goes to ElementID, while the separate Id attribute below
                    // is stored as Id, so the two are not interchangeable.
                    o.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] && Object.ReferenceEquals(this.Reader.LocalName, this.id_Id)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.Id = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else if (((!paramsRead[3] && Object.ReferenceEquals(this.Reader.LocalName, this.id_Text)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    // An empty Text leaves the default Text in place.
                    if ((string.IsNullOrEmpty(this.Reader.Value) == false))
                    {
                        o.Text = this.Reader.Value;
                    }
                    paramsRead[3] = true;
                }
                else if (((!paramsRead[4] && Object.ReferenceEquals(this.Reader.LocalName, this.id_ButtonStyle)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    // The raw attribute text is handed to Read_RibbonButtonStyle, which produces
                    // the style value.
                    o.ButtonStyle = this.Read_RibbonButtonStyle(this.Reader.Value);
                    paramsRead[4] = true;
                }
                else if (((!paramsRead[5] && Object.ReferenceEquals(this.Reader.LocalName, this.id_KeyTip)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.KeyTip = this.Reader.Value;
                    paramsRead[5] = true;
                }
                else {
                    // xmlns declarations can appear on any element and are passed over silently.
                    // Every other unmatched or repeated attribute is reported through UnknownNode,
                    // and reading carries on.
                    if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
            }
            // MoveToElement returns from the last attribute to the element node, which
            // IsEmptyElement and ReadStartElement both need.
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                // Skip consumes a self-closing element, so the caller's next MoveToContent lands
                // on the following sibling; the button keeps only its attribute values.
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // Each branch must consume the node it is on, through a Read method or UnknownNode, or
            // this loop would never reach the closing tag.
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && Object.ReferenceEquals(this.Reader.LocalName, this.id3_Revision))) {
                        // In a file older than PostRioFileVer, the Revision child is the item's
                        // own revision. In later files it is kept as CompatibilityRevision, and
                        // ModifiedRev carries the serialized one.
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            o.SerializedRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            o.CompatibilityRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (Object.ReferenceEquals(this.Reader.LocalName, this.id3_ModifiedRev)) {
                        // ModifiedRev has no slot, so each occurrence overwrites
                        // SerializedRevision. For example, in a file below PostRioFileVer, a
                        // Revision child followed by a ModifiedRev child sets SerializedRevision
                        // twice, and the ModifiedRev value is what remains.
                        o.SerializedRevision = this.Read3_Revision(false, true);
                    }
                    else if (Object.ReferenceEquals(this.Reader.LocalName, this.id_GroupName)) {
                        // GroupName is read as an XlateString and stored in SerializedGroupName;
                        // it may appear more than once, in which case the last one wins.
                        o.SerializedGroupName = this.Read11_XlateString(false, false);
                    }
                    else {
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    // Text, CDATA and other non-element content inside the button is also handed
                    // to UnknownNode, which skips it.
                    UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
            }
            // ReadEndElement consumes the closing tag and leaves the reader just after this button
            // for the caller.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a command button; MenuMacroID names the macro it runs. Only the first of each
        /// attribute counts; a repeated one is reported as unknown.
        /// </summary>
        private RibbonCommandButton Read_RibbonCommandButton(bool isNullable, bool checkType, MenuGroup menugroup) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            if (checkType) {
                global::System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
                if (Extensions.IsNotA(this.id_RibbonCommandButton, xsiType)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            RibbonCommandButton o = new RibbonCommandButton();
            // There are seven slots: 0 for the Revision child, then 1 to 6 for UID, Id, Text,
            // ButtonStyle, MenuMacroID and KeyTip.
            bool[] paramsRead = new bool[7];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] && Object.ReferenceEquals(this.Reader.LocalName, this.id71_UID)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] && Object.ReferenceEquals(this.Reader.LocalName, this.id_Id)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.Id = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else if (((!paramsRead[3] && Object.ReferenceEquals(this.Reader.LocalName, this.id_Text)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    // An empty Text leaves the default Text in place.
                    if ((string.IsNullOrEmpty(this.Reader.Value) == false))
                    {
                        o.Text = this.Reader.Value;
                    }
                    paramsRead[3] = true;
                }
                else if (((!paramsRead[4] && Object.ReferenceEquals(this.Reader.LocalName, this.id_ButtonStyle)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.ButtonStyle = this.Read_RibbonButtonStyle(this.Reader.Value);
                    paramsRead[4] = true;
                }
                else if (((!paramsRead[5] && Object.ReferenceEquals(this.Reader.LocalName, this.id119_MenuMacroID)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    // MenuMacroID is kept as text in MacroID; no macro is looked up while reading.
                    o.MacroID = this.Reader.Value;
                    paramsRead[5] = true;
                }
                else if (((!paramsRead[6] && Object.ReferenceEquals(this.Reader.LocalName, this.id_KeyTip)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.KeyTip = this.Reader.Value;
                    paramsRead[6] = true;
                }
                else {
                    if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // The same version rule as for plain buttons decides where the first Revision
                    // child goes.
                    if ((!paramsRead[0] && Object.ReferenceEquals(this.Reader.LocalName, this.id3_Revision))) {
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            o.SerializedRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            o.CompatibilityRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (Object.ReferenceEquals(this.Reader.LocalName, this.id3_ModifiedRev)) {
                        o.SerializedRevision = this.Read3_Revision(false, true);
                    }
                    else if (Object.ReferenceEquals(this.Reader.LocalName, this.id_GroupName)) {
                        o.SerializedGroupName = this.Read11_XlateString(false, false);
                    }
                    else if (Object.ReferenceEquals(this.Reader.LocalName, this.id_TooltipTitle)) {
                        // A command button also accepts a TooltipTitle child, read as an
                        // XlateString like GroupName. The plain button reader has no such branch
                        // and reports that child as unknown.
                        o.SerializedTooltipTitle = this.Read11_XlateString(false, false);
                    }
                    else {
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a toggle button, which has no macro and no group name. Only the first of each
        /// attribute counts; a repeated one is reported as unknown.
        /// </summary>
        private RibbonToggleButton Read_RibbonToggleButton(bool isNullable, bool checkType, MenuGroup menugroup) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            if (checkType) {
                global::System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
                if (Extensions.IsNotA(this.id_RibbonToggleButton, xsiType)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            RibbonToggleButton o = new RibbonToggleButton();
            // There are six slots, in the plain button's layout: Revision, UID, Id, Text,
            // ButtonStyle and KeyTip.
            bool[] paramsRead = new bool[6];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] && Object.ReferenceEquals(this.Reader.LocalName, this.id71_UID)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] && Object.ReferenceEquals(this.Reader.LocalName, this.id_Id)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.Id = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else if (((!paramsRead[3] && Object.ReferenceEquals(this.Reader.LocalName, this.id_Text)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    // An empty Text leaves the default Text in place.
                    if ((string.IsNullOrEmpty(this.Reader.Value) == false))
                    {
                        o.Text = this.Reader.Value;
                    }
                    paramsRead[3] = true;
                }
                else if (((!paramsRead[4] && Object.ReferenceEquals(this.Reader.LocalName, this.id_ButtonStyle)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.ButtonStyle = this.Read_RibbonButtonStyle(this.Reader.Value);
                    paramsRead[4] = true;
                }
                else if (((!paramsRead[5] && Object.ReferenceEquals(this.Reader.LocalName, this.id_KeyTip)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.KeyTip = this.Reader.Value;
                    paramsRead[5] = true;
                }
                else {
                    if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && Object.ReferenceEquals(this.Reader.LocalName, this.id3_Revision))) {
                        // For example, in a file below PostRioFileVer, a first Revision child sets
                        // SerializedRevision and paramsRead[0]. A second Revision child then fails
                        // both tests and reaches UnknownNode.
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            o.SerializedRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            o.CompatibilityRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (Object.ReferenceEquals(this.Reader.LocalName, this.id3_ModifiedRev)) {
                        o.SerializedRevision = this.Read3_Revision(false, true);
                    }
                    else {
                        // Any other child, including GroupName, goes to UnknownNode and is not
                        // kept on the toggle button.
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a separator. An unknown SeparatorStyle throws. Only the first of each
        /// attribute counts; a repeated one is reported as unknown.
        /// </summary>
        private RibbonSeparator Read_RibbonSeparator(bool isNullable, bool checkType, MenuGroup menugroup) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            if (checkType) {
                global::System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
                if (Extensions.IsNotA(this.id_RibbonSeparator, xsiType)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            RibbonSeparator o = new RibbonSeparator();
            // There are four slots: Revision, UID, Id and SeparatorStyle. A separator has no Text
            // or KeyTip branch, so those attributes are reported as unknown.
            bool[] paramsRead = new bool[4];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] && Object.ReferenceEquals(this.Reader.LocalName, this.id71_UID)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] && Object.ReferenceEquals(this.Reader.LocalName, this.id_Id)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.Id = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else if (((!paramsRead[3] && Object.ReferenceEquals(this.Reader.LocalName, this.id_SeparatorStyle)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    // Read_RibbonSeparatorStyle throws on any text but Line or Spacer. Unlike an
                    // unknown attribute name, a bad value therefore aborts the whole read.
                    o.SeparatorStyle = this.Read_RibbonSeparatorStyle(this.Reader.Value);
                    paramsRead[3] = true;
                }
                else {
                    if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                // A self-closing separator keeps whatever SeparatorStyle its constructor set if
                // the attribute was absent.
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && Object.ReferenceEquals(this.Reader.LocalName, this.id3_Revision))) {
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            o.SerializedRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            o.CompatibilityRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (Object.ReferenceEquals(this.Reader.LocalName, this.id3_ModifiedRev)) {
                        o.SerializedRevision = this.Read3_Revision(false, true);
                    }
                    else {
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a gallery. A width that is absent stays NaN, as the writer leaves out NaN widths. Only the first of each
        /// attribute counts; a repeated one is reported as unknown.
        /// </summary>
        private RibbonGalleryControl Read_RibbonGalleryControl(bool isNullable, bool checkType, MenuGroup menugroup) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            if (checkType) {
                global::System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
                if (Extensions.IsNotA(this.id_RibbonGalleryControl, xsiType)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            RibbonGalleryControl o = new RibbonGalleryControl();
            // There are ten slots: Revision, then UID, Id, Text, MinWidth, MaxWidth, KeyTip,
            // SmallImage, LargeImage and DisplayMode.
            bool[] paramsRead = new bool[10];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] && Object.ReferenceEquals(this.Reader.LocalName, this.id71_UID)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] && Object.ReferenceEquals(this.Reader.LocalName, this.id_Id)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.Id = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else if (((!paramsRead[3] && Object.ReferenceEquals(this.Reader.LocalName, this.id_Text)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    // An empty Text leaves the default Text in place.
                    if ((string.IsNullOrEmpty(this.Reader.Value) == false))
                    {
                        o.Text = this.Reader.Value;
                    }
                    paramsRead[3] = true;
                }
                else if (((!paramsRead[4] && Object.ReferenceEquals(this.Reader.LocalName, this.id_MinWidth)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.MinWidth = XmlConvert.ToDouble(this.Reader.Value);
                    paramsRead[4] = true;
                }
                else if (((!paramsRead[5] && Object.ReferenceEquals(this.Reader.LocalName, this.id_MaxWidth)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.MaxWidth = XmlConvert.ToDouble(this.Reader.Value);
                    paramsRead[5] = true;
                }
                else if (((!paramsRead[6] && Object.ReferenceEquals(this.Reader.LocalName, this.id_KeyTip)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.KeyTip = this.Reader.Value;
                    paramsRead[6] = true;
                }
                else if (((!paramsRead[7] && Object.ReferenceEquals(this.Reader.LocalName, this.id108_SmallImage)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    // Image attributes are stored as their raw text; no image is loaded or checked
                    // here.
                    o.SmallImage = this.Reader.Value;
                    paramsRead[7] = true;
                }
                else if (((!paramsRead[8] && Object.ReferenceEquals(this.Reader.LocalName, this.id109_LargeImage)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.LargeImage = this.Reader.Value;
                    paramsRead[8] = true;
                }
                else if (((!paramsRead[9] && Object.ReferenceEquals(this.Reader.LocalName, this.id_DisplayMode)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    // The DisplayMode text is turned into a value by
                    // Read_RibbonGalleryDisplayMode.
                    o.DisplayMode = this.Read_RibbonGalleryDisplayMode(this.Reader.Value);
                    paramsRead[9] = true;
                }
                else {
                    if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && Object.ReferenceEquals(this.Reader.LocalName, this.id3_Revision))) {
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            o.SerializedRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            o.CompatibilityRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (Object.ReferenceEquals(this.Reader.LocalName, this.id3_ModifiedRev)) {
                        o.SerializedRevision = this.Read3_Revision(false, true);
                    }
                    else {
                        // A gallery takes no GroupName or TooltipTitle child; either one is
                        // reported through UnknownNode.
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a control. A width that is absent stays NaN, as the writer leaves out NaN widths. Only the first of each
        /// attribute counts; a repeated one is reported as unknown.
        /// </summary>
        private RibbonControl Read_RibbonControl(bool isNullable, bool checkType, MenuGroup menugroup) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            if (checkType) {
                global::System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
                if (Extensions.IsNotA(this.id_RibbonControl, xsiType)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            RibbonControl o = new RibbonControl();
            // There are nine slots, the same layout as a gallery without DisplayMode.
            bool[] paramsRead = new bool[9];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] && Object.ReferenceEquals(this.Reader.LocalName, this.id71_UID)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] && Object.ReferenceEquals(this.Reader.LocalName, this.id_Id)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.Id = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else if (((!paramsRead[3] && Object.ReferenceEquals(this.Reader.LocalName, this.id_Text)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    // An empty Text leaves the default Text in place.
                    if ((string.IsNullOrEmpty(this.Reader.Value) == false))
                    {
                        o.Text = this.Reader.Value;
                    }
                    paramsRead[3] = true;
                }
                else if (((!paramsRead[4] && Object.ReferenceEquals(this.Reader.LocalName, this.id_MinWidth)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    // As with galleries, each width is set only if its attribute is present, so an
                    // absent MinWidth keeps the constructor's value.
                    o.MinWidth = XmlConvert.ToDouble(this.Reader.Value);
                    paramsRead[4] = true;
                }
                else if (((!paramsRead[5] && Object.ReferenceEquals(this.Reader.LocalName, this.id_MaxWidth)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.MaxWidth = XmlConvert.ToDouble(this.Reader.Value);
                    paramsRead[5] = true;
                }
                else if (((!paramsRead[6] && Object.ReferenceEquals(this.Reader.LocalName, this.id_KeyTip)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.KeyTip = this.Reader.Value;
                    paramsRead[6] = true;
                }
                else if (((!paramsRead[7] && Object.ReferenceEquals(this.Reader.LocalName, this.id108_SmallImage)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    // SmallImage and LargeImage are kept as text, exactly as written in the file.
                    o.SmallImage = this.Reader.Value;
                    paramsRead[7] = true;
                }
                else if (((!paramsRead[8] && Object.ReferenceEquals(this.Reader.LocalName, this.id109_LargeImage)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.LargeImage = this.Reader.Value;
                    paramsRead[8] = true;
                }
                else {
                    if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && Object.ReferenceEquals(this.Reader.LocalName, this.id3_Revision))) {
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            o.SerializedRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            o.CompatibilityRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (Object.ReferenceEquals(this.Reader.LocalName, this.id3_ModifiedRev)) {
                        o.SerializedRevision = this.Read3_Revision(false, true);
                    }
                    else {
                        // A control takes no name children, so every child element besides
                        // Revision and ModifiedRev is reported and skipped.
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a panel break, which carries only its ids and revisions. Only the first of each
        /// attribute counts; a repeated one is reported as unknown.
        /// </summary>
        private RibbonPanelBreak Read_RibbonPanelBreak(bool isNullable, bool checkType, MenuGroup menugroup) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            if (checkType) {
                global::System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
                if (Extensions.IsNotA(this.id_RibbonPanelBreak, xsiType)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            RibbonPanelBreak o = new RibbonPanelBreak();
            // There are only three slots: Revision, UID and Id. Every other attribute on a panel
            // break is reported as unknown.
            bool[] paramsRead = new bool[3];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] && Object.ReferenceEquals(this.Reader.LocalName, this.id71_UID)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] && Object.ReferenceEquals(this.Reader.LocalName, this.id_Id)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.Id = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else {
                    if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                // A self-closing panel break is complete after its two ids have been read.
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && Object.ReferenceEquals(this.Reader.LocalName, this.id3_Revision))) {
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            o.SerializedRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            o.CompatibilityRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (Object.ReferenceEquals(this.Reader.LocalName, this.id3_ModifiedRev)) {
                        o.SerializedRevision = this.Read3_Revision(false, true);
                    }
                    else {
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a standard quick access toolbar item, which the host finds by its Id. Only the first of each
        /// attribute counts; a repeated one is reported as unknown.
        /// </summary>
        private QuickAccessToolbarStandardItem Read_QuickAccessToolbarStandardItem(bool isNullable, bool checkType, MenuGroup menugroup) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            if (checkType) {
                global::System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
                if (Extensions.IsNotA(this.id_QuickAccessToolbarStandardItem, xsiType)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            QuickAccessToolbarStandardItem o = new QuickAccessToolbarStandardItem();
            // These are the same three slots as for a panel break, so a standard item carries only
            // UID, Id and revisions.
            bool[] paramsRead = new bool[3];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] && Object.ReferenceEquals(this.Reader.LocalName, this.id71_UID)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] && Object.ReferenceEquals(this.Reader.LocalName, this.id_Id)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.Id = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else {
                    if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // The body accepts only Revision and ModifiedRev; any other child, such as GroupName,
            // is skipped through UnknownNode.
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && Object.ReferenceEquals(this.Reader.LocalName, this.id3_Revision))) {
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            o.SerializedRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            o.CompatibilityRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (Object.ReferenceEquals(this.Reader.LocalName, this.id3_ModifiedRev)) {
                        o.SerializedRevision = this.Read3_Revision(false, true);
                    }
                    else {
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a plain control that the host finds by its Id. Only the first of each
        /// attribute counts; a repeated one is reported as unknown.
        /// </summary>
        private RibbonControlBase Read_RibbonControlBase(bool isNullable, bool checkType, MenuGroup menugroup) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            if (checkType) {
                global::System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
                if (Extensions.IsNotA(this.id_RibbonControlBase, xsiType)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // The base type is constructed directly, so the result is a plain RibbonControlBase
            // and not one of the derived controls read above.
            RibbonControlBase o = new RibbonControlBase();
            bool[] paramsRead = new bool[3];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] && Object.ReferenceEquals(this.Reader.LocalName, this.id71_UID)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] && Object.ReferenceEquals(this.Reader.LocalName, this.id_Id)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.Id = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else {
                    if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // The body loop matches that of the other items, including the version rule for the
            // first Revision child.
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && Object.ReferenceEquals(this.Reader.LocalName, this.id3_Revision))) {
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            o.SerializedRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            o.CompatibilityRevision = this.Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (Object.ReferenceEquals(this.Reader.LocalName, this.id3_ModifiedRev)) {
                        o.SerializedRevision = this.Read3_Revision(false, true);
                    }
                    else {
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        /// <summary>
        /// Exact, case-sensitive match of the names Write_SeparatorStyle writes. Unknown text
        /// throws.
        /// </summary>
        private RibbonSeparatorStyle Read_RibbonSeparatorStyle(string s) {
            // The switch compares ordinally and by case, so "line" or " Line" falls to default.
            switch (s) {
                case "Line":
                    return RibbonSeparatorStyle.Line;
                case "Spacer":
                    return RibbonSeparatorStyle.Spacer;
                default:
                    // CreateUnknownConstantException only builds the exception; the throw here
                    // ends the read of the enclosing document.
                    throw base.CreateUnknownConstantException(s, typeof(RibbonSeparatorStyle));
            }
        }

        /// <summary>
        /// Reads one legacy RibbonTab of a legacy workspace into a workspace tab reference. Its
        /// Id becomes the TabId, which the caller splits into menu group and id. Each RibbonPanel
        /// child becomes a panel reference, in document order; incompatible ones are dropped.
        /// </summary>
        private WSRibbonTabSourceReference Read_RibbonWSRibbonTab(string name, bool isNullable, bool checkType)
        {
            // name is passed to the xsi:type check in place of a fixed id, so the caller chooses
            // the type name to compare against.
            if (isNullable && ReadNull()) return null;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (Extensions.IsNotA(name, xsiType)) throw CreateUnknownTypeException(xsiType);
            }
            WSRibbonTabSourceReference tabRef = new WSRibbonTabSourceReference();
            // There are seven slots: 0 for the Revision child, 1 for Id, 2 for IsActive, 3 for
            // ToolPaletteGroup, and 4 to 6 for MajorVersion, MinorVersion and UserVersion.
            bool[] localReads = {false, false, false, false, false, false, false};
            // The three version attributes are gathered into one Revision, created by whichever of
            // them comes first. A tab with none of them gets no revision from its attributes.
            Revision _revision = null;
            while (Reader.MoveToNextAttribute())
            {
                if (!localReads[1]
                    && ((object) Reader.LocalName == (object) id_Id)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    tabRef.TabId = Reader.Value;
                    localReads[1] = true;
                }
                else if (!localReads[2]
                    && ((object) Reader.LocalName == (object) id_IsActive)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    // Lowered first, as the other legacy flags, so "True" is accepted.
                    tabRef.IsActive = XmlConvert.ToBoolean(Reader.Value.ToLower());
                    localReads[2] = true;
                }
                else if (!localReads[3]
                    && ((object) Reader.LocalName == (object) id_RibbonWorkspace_ToolPaletteGroup)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    // The literal "{x:Null}" marks an absent group, so the name is left unset.
                    if (0 != string.CompareOrdinal("{x:Null}", Reader.Value))
                    {
                        var value = new XlateString();
                        value.Text = Reader.Value;
                        tabRef.SerializedToolPaletteGroupName = value;
                    }
                    localReads[3] = true;
                }
                else if (!localReads[4]
                    && ((object) Reader.LocalName == (object) id56_MajorVersion)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    if (_revision == null) _revision = new Revision();
                    // XmlConvert.ToInt32 reads invariant integers. For example, MajorVersion="3"
                    // sets 3, while "3.0" or an empty value throws.
                    _revision.SerializedMajorVersion = XmlConvert.ToInt32(Reader.Value);
                    localReads[4] = true;
                }
                else if (!localReads[5]
                    && ((object) Reader.LocalName == (object) id57_MinorVersion)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    if (_revision == null) _revision = new Revision();
                    _revision.SerializedMinorVersion = XmlConvert.ToInt32(Reader.Value);
                    localReads[5] = true;
                }
                else if (!localReads[6]
                    && ((object) Reader.LocalName == (object) id58_UserVersion)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    if (_revision == null) _revision = new Revision();
                    _revision.SerializedUserVersion = XmlConvert.ToInt32(Reader.Value);
                    localReads[6] = true;
                }
                else
                {
                    if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(tabRef);
                }
            }
            // The revision is assigned once, after all attributes, so the order of the version
            // attributes does not matter; a Revision child read below can still replace it.
            if (_revision != null) tabRef.SerializedRevision = _revision;
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return tabRef;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!localReads[0]
                        && ((object) Reader.LocalName == (object) id3_Revision))
                    {
                        // In a file older than PostRioFileVer, a Revision child overwrites the
                        // revision built from attributes. In a newer file, the attribute revision
                        // stays and the child goes to CompatibilityRevision.
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            tabRef.SerializedRevision = Read3_Revision(false, true);
                            localReads[0] = true;
                        }
                        else
                        {
                            tabRef.CompatibilityRevision = Read3_Revision(false, true);
                            localReads[0] = true;
                        }
                    }
                    else if ((object) Reader.LocalName == (object) id3_ModifiedRev)
                    {
                        tabRef.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if ((object) Reader.LocalName == (object) id_RibbonPanel)
                    {
                        // Each panel element is read with checkType set and the fixed type name
                        // RibbonPanel.
                        var panelRef = Read_LegacyWSRibbonPanel("RibbonPanel", false, true);
                        if (panelRef != null && panelRef.IsCompatible)
                        {
                            // Panels are appended in document order, and a discarded panel leaves
                            // no gap and raises no UnknownNode report.
                            tabRef.Panels.Add(panelRef);
                        }
                    }
                    else
                    {
                        UnknownNode(tabRef);
                    }
                }
                else
                {
                    UnknownNode(tabRef);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return tabRef;
        }

        /// <summary>
        /// Reads the legacy Ribbon element of a menu group into ribbonRoot: its panels, tab sets,
        /// tabs, workspace tabs and item metadata. The panels come first in such files, so the
        /// tabs that follow find the renamed panel ids. Once the element is read, the legacy
        /// controls get their new ids from the metadata.
        /// </summary>
        private void Read_LegacyRibbon(bool isNullable, bool checkType, RibbonRoot ribbonRoot)
        {
            // On a nil Ribbon element the method returns before PostProcessLegacyRibbonControls
            // runs.
            if (isNullable && ReadNull()) return;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (Extensions.IsNotA(id_Ribbon, xsiType)) throw CreateUnknownTypeException(xsiType);
            }
            while (Reader.MoveToNextAttribute()) if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(ribbonRoot);
            // The Ribbon element has no attributes of its own, so the loop above reports each
            // non-xmlns attribute against ribbonRoot.
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                // An empty Ribbon element adds nothing and also returns before the
                // post-processing.
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if ((object) Reader.LocalName == (object) id_RibbonPanelSourceCollection)
                    {
                        Read_LegacyRibbonPanelSourceCollection("RibbonPanelSourceCollection", false, true, ribbonRoot);
                    }
                    else if (Reader.LocalName == "RibbonTabSetCollection")
                    {
                        Read_LegacyRibbonTabSetCollection("RibbonTabSetCollection", false, true, ribbonRoot);
                    }
                    else if ((object) Reader.LocalName == (object) id_RibbonTabSourceCollection)
                    {
                        Read_LegacyRibbonTabSourceCollection("RibbonTabSourceCollection", false, true, ribbonRoot);
                    }
                    else if ((object) Reader.LocalName == (object) id_RibbonWorkspaceCollection)
                    {
                        // Workspace tabs are added to the section's Workspaces, reached through
                        // ribbonRoot.MenuGroup.CustomizationSection. ribbonRoot must therefore
                        // already belong to a menu group that belongs to a section.
                        Read_LegacyRibbonWorkspaceCollection("RibbonWorkspaceCollection", false, true, ribbonRoot.MenuGroup.CustomizationSection.Workspaces);
                    }
                    else if (Reader.LocalName == "RibbonItemMetaDataCollection")
                    {
                        // The metadata goes into the reader's mLegacyRibbonMetaDataItems field
                        // rather than into ribbonRoot, so it stays on the reader after this call.
                        Read_LegacyRibbonItemMetaDataCollection("RibbonItemMetaDataCollection", false, true, mLegacyRibbonMetaDataItems);
                    }
                    else
                    {
                        // Any other child of the legacy Ribbon element is skipped through
                        // UnknownNode, and reading continues with the next sibling.
                        UnknownNode(ribbonRoot);
                    }
                }
                else
                {
                    UnknownNode(ribbonRoot);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            // This runs only after ReadEndElement, once every collection in the Ribbon element has
            // been read, metadata included, whatever their order in the file.
            PostProcessLegacyRibbonControls();
        }
    }
}

#pragma warning restore 618, 1591
