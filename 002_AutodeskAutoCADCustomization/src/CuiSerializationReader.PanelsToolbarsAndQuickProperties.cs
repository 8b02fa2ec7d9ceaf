/*
 * Reads the panel-set, tool-panel, toolbar and quick-properties sections of a customization XML
 * document into object-model collections, reading the document as a stream through
 * XmlSerializationReader. Each Read method expects Reader to sit on its element's start tag. It
 * may check xsi:type, consumes the attributes, then loops over child elements until the matching
 * end tag and leaves the reader just past it. Root readers fill a collection the caller passes in,
 * while item readers build and return a new object; children go to nested readers and are kept
 * only when IsCompatible is true. Revision elements are routed by comparing the static
 * CUIParser.currentFileVersion with PostRioFileVer, so that value must be set before reading
 * starts.
 */
namespace Autodesk.AutoCAD.Customization
{
    using System.Xml;

    using System.Xml.Serialization;

    internal partial class CuiSerializationReader : System.Xml.Serialization.XmlSerializationReader {
        /// <summary>
        /// Fills the caller-owned PanelSetCollection from a panel-set root element and returns
        /// nothing, so a nil or empty element simply leaves o as it was. Each PanelSet child is
        /// read in full before its IsCompatible flag is tested, which keeps the reader in step even
        /// for entries that are then dropped.
        /// </summary>
        private void Read_PanelSetRoot(bool isNullable, bool checkType, PanelSetCollection o) {
            if (((bool)(isNullable && ReadNull()))) {
                return ;
            }
            if (((bool)(checkType))) {
                // GetXsiType returns null when the element has no xsi:type attribute, so this
                // check only rejects elements that explicitly declare some other type name.
                System.Xml.XmlQualifiedName t = GetXsiType();
                if (((System.Xml.XmlQualifiedName)(t) != (System.Xml.XmlQualifiedName)null)) {
                    // Names are compared by reference, not by content. This works because
                    // Reader.LocalName and the idNNN strings are atomized through the same name
                    // table; a string that never went into that table would never match.
                    if (((object)(t.Name) != (object)id143_PanelSetRoot)) {
                        throw CreateUnknownTypeException(t);
                    }
                }
            }
            // The root takes no attributes of its own: any attribute other than a namespace
            // declaration is passed to UnknownNode against the collection.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            // MoveToElement returns from the attribute loop to the element node, so IsEmptyElement
            // and ReadStartElement look at the element itself. For a self-closing root, Skip steps
            // past it and no panel sets are added.
            Reader.MoveToElement();
            if (((bool)(Reader.IsEmptyElement))) {
                Reader.Skip();
                return ;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // Each pass must start on an element or on the end tag; the MoveToContent call at the
            // bottom of the loop skips whitespace and comments to get there. ReadEndElement then
            // consumes the closing tag.
            while (((System.Xml.XmlNodeType)(Reader.NodeType)) != System.Xml.XmlNodeType.EndElement) {
                if (((System.Xml.XmlNodeType)(Reader.NodeType)) == System.Xml.XmlNodeType.Element) {
                    if (((object)(Reader.LocalName) == (object)id_PanelSet)) {
                        PanelSet panelSet = Read_PanelSet(false, true);
                        if (((bool)(panelSet.IsCompatible))) {
                            o.Add(panelSet);
                        }
                    }
                    else {
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
        }
        /// <summary>
        /// Builds one PanelSet: its UID attribute becomes ElementID, and then Revision, ModifiedRev
        /// and Panel children are read in any order.
        /// </summary>
        private PanelSet Read_PanelSet(bool isNullable, bool checkType) {
            // Callers in this file always pass isNullable false and checkType true, so a nil check
            // never happens here and an xsi:type, if present, must match.
            if (((bool)(isNullable && ReadNull()))) {
                return null;
            }
            if (((bool)(checkType))) {
                System.Xml.XmlQualifiedName t = GetXsiType();
                if (((System.Xml.XmlQualifiedName)(t) != (System.Xml.XmlQualifiedName)null)) {
                    if (((object)(t.Name) != (object)id_PanelSet)) {
                        throw CreateUnknownTypeException(t);
                    }
                }
            }
            PanelSet o = new PanelSet();
            // paramsRead marks members that are taken only once: slot 1 is the UID attribute and
            // slot 0 the Revision element. A repeated UID or Revision is not read again; it falls
            // through to the later branches or to UnknownNode.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((((bool)(!paramsRead[1])) 
                            && ((object)(Reader.LocalName) == (object)id71_UID))) {
                    // The UID counts only when its namespace is the one held in id54_Item; a UID
                    // in any other namespace is reported as unknown and ElementID stays unset.
                    if (((object)(Reader.NamespaceURI) == (object)id54_Item)) {
                        o.ElementID = Reader.Value;
                        paramsRead[1] = true;
                    }
                    else if (!IsXmlnsAttribute(Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            // An empty element returns a PanelSet that has only its attributes applied and no
            // panels added.
            if (((bool)(Reader.IsEmptyElement))) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (((System.Xml.XmlNodeType)(Reader.NodeType)) != System.Xml.XmlNodeType.EndElement) {
                if (((System.Xml.XmlNodeType)(Reader.NodeType)) == System.Xml.XmlNodeType.Element) {
                    if ((((bool)(!paramsRead[0])) 
                                && ((object)(Reader.LocalName) == (object)id3_Revision))) {
                        // The first Revision goes to SerializedRevision when the file version is
                        // below PostRioFileVer, and to CompatibilityRevision otherwise.
                        // ModifiedRev is not flagged: it always writes SerializedRevision, may
                        // repeat, and the last one wins. So in an older file, a ModifiedRev placed
                        // after the Revision overwrites the value taken from it. In a newer file
                        // the two land in separate properties.
                        if (((bool)(CUIParser.currentFileVersion < PostRioFileVer))) {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)id3_ModifiedRev)) {
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if (((object)(Reader.LocalName) == (object)id_Panel)) {
                        // Any number of Panel children may follow, in document order; each is read
                        // in full and kept only if compatible.
                        Panel panel = Read_Panel(false, true);
                        if (((bool)(panel.IsCompatible))) {
                            o.Panels.Add(panel);
                        }
                    }
                    else {
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        /// <summary>
        /// Reads one Panel: the UID attribute, then revisions, name, aliases, description, two
        /// images and up to two tool-panel references.
        /// </summary>
        private Panel Read_Panel(bool isNullable, bool checkType) {
            if (((bool)(isNullable && ReadNull()))) {
                return null;
            }
            if (((bool)(checkType))) {
                System.Xml.XmlQualifiedName t = GetXsiType();
                if (((System.Xml.XmlQualifiedName)(t) != (System.Xml.XmlQualifiedName)null)) {
                    if (((object)(t.Name) != (object)id_Panel)) {
                        throw CreateUnknownTypeException(t);
                    }
                }
            }
            Panel o = new Panel();
            // paramsRead slots: 0 Revision, 1 Name, 2 SmallImage, 3 LargeImage, 4 first
            // ToolPanelRef, 5 second ToolPanelRef, 6 Description, 7 UID attribute.
            bool[] paramsRead = new bool[8];
            while (Reader.MoveToNextAttribute()) {
                if ((((bool)(!paramsRead[7])) 
                            && ((object)(Reader.LocalName) == (object)id71_UID))) {
                    if (((object)(Reader.NamespaceURI) == (object)id54_Item)) {
                        o.ElementID = Reader.Value;
                        paramsRead[7] = true;
                    }
                    else if (!IsXmlnsAttribute(Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (((bool)(Reader.IsEmptyElement))) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (((System.Xml.XmlNodeType)(Reader.NodeType)) != System.Xml.XmlNodeType.EndElement) {
                if (((System.Xml.XmlNodeType)(Reader.NodeType)) == System.Xml.XmlNodeType.Element) {
                    if ((((bool)(!paramsRead[0])) 
                                && ((object)(Reader.LocalName) == (object)id3_Revision))) {
                        if (((bool)(CUIParser.currentFileVersion < PostRioFileVer))) {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)id3_ModifiedRev)) {
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if ((((bool)(!paramsRead[1])) 
                                && ((object)(Reader.LocalName) == (object)id75_Name))) {
                        // Name and Description are read through Read11_XlateString and kept once
                        // each; a second Name falls through to the later branches and reaches
                        // UnknownNode.
                        o.SerializedName = Read11_XlateString(false, true);
                        paramsRead[1] = true;
                    }
                    else if (((object)(Reader.LocalName) == (object)id123_Alias)) {
                        // Alias elements are not flagged, so every Alias is appended in order.
                        // ReadElementString takes the element's text and moves past its end tag.
                        o.Aliases.Add(Reader.ReadElementString());
                    }
                    else if ((((bool)(!paramsRead[6])) 
                                && ((object)(Reader.LocalName) == (object)id80_Description))) {
                        o.SerializedDescription = Read11_XlateString(false, true);
                        paramsRead[6] = true;
                    }
                    else if ((((bool)(!paramsRead[2])) 
                                && ((object)(Reader.LocalName) == (object)id108_SmallImage))) {
                        o.SmallImage = ReadImage(false, true);
                        paramsRead[2] = true;
                    }
                    else if ((((bool)(!paramsRead[3])) 
                                && ((object)(Reader.LocalName) == (object)id109_LargeImage))) {
                        o.LargeImage = ReadImage(false, true);
                        paramsRead[3] = true;
                    }
                    else if ((((bool)(!paramsRead[4])) 
                                && ((object)(Reader.LocalName) == (object)id_ToolPanelRef))) {
                        // Both panel-reference branches test the same element name, so position
                        // decides. The first ToolPanelRef fills UpperPanel, the second fills
                        // LowerPanel, and a third reaches UnknownNode. A panel with only one
                        // reference gets only UpperPanel.
                        o.UpperPanel = Read_PanelRef(false, true);
                        paramsRead[4] = true;
                    }
                    else if ((((bool)(!paramsRead[5])) 
                                && ((object)(Reader.LocalName) == (object)id_ToolPanelRef))) {
                        o.LowerPanel = Read_PanelRef(false, true);
                        paramsRead[5] = true;
                    }
                    else {
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        /// <summary>
        /// Reads a ToolPanelRef. Unlike the other readers, it stores its UID attribute as
        /// PanelReference rather than ElementID, and its only accepted children are Revision and
        /// ModifiedRev.
        /// </summary>
        private ToolPanelRef Read_PanelRef(bool isNullable, bool checkType) {
            if (((bool)(isNullable && ReadNull()))) {
                return null;
            }
            if (((bool)(checkType))) {
                System.Xml.XmlQualifiedName t = GetXsiType();
                if (((System.Xml.XmlQualifiedName)(t) != (System.Xml.XmlQualifiedName)null)) {
                    if (((object)(t.Name) != (object)id_ToolPanelRef)) {
                        throw CreateUnknownTypeException(t);
                    }
                }
            }
            ToolPanelRef o = new ToolPanelRef();
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((((bool)(!paramsRead[1])) 
                            && ((object)(Reader.LocalName) == (object)id71_UID))) {
                    if (((object)(Reader.NamespaceURI) == (object)id54_Item)) {
                        o.PanelReference = Reader.Value;
                        paramsRead[1] = true;
                    }
                    else if (!IsXmlnsAttribute(Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (((bool)(Reader.IsEmptyElement))) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (((System.Xml.XmlNodeType)(Reader.NodeType)) != System.Xml.XmlNodeType.EndElement) {
                if (((System.Xml.XmlNodeType)(Reader.NodeType)) == System.Xml.XmlNodeType.Element) {
                    if ((((bool)(!paramsRead[0])) 
                                && ((object)(Reader.LocalName) == (object)id3_Revision))) {
                        // Same Revision/ModifiedRev routing as in PanelSet and Panel: the first
                        // Revision goes to SerializedRevision or CompatibilityRevision according
                        // to CUIParser.currentFileVersion, and each ModifiedRev overwrites
                        // SerializedRevision.
                        if (((bool)(CUIParser.currentFileVersion < PostRioFileVer))) {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)id3_ModifiedRev)) {
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else {
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        /// <summary>
        /// Fills a ToolPanelCollection from its root element; it follows the same pattern as the
        /// panel-set root, reading each ToolPanel child and adding only the compatible ones.
        /// </summary>
        private void Read_ToolPanelRoot(bool isNullable, bool checkType, ToolPanelCollection o) {
            if (((bool)(isNullable && ReadNull()))) {
                return ;
            }
            if (((bool)(checkType))) {
                System.Xml.XmlQualifiedName t = GetXsiType();
                if (((System.Xml.XmlQualifiedName)(t) != (System.Xml.XmlQualifiedName)null)) {
                    if (((object)(t.Name) != (object)id_ToolPanelRoot)) {
                        throw CreateUnknownTypeException(t);
                    }
                }
            }
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            // An empty root returns at once and leaves the caller's collection as it was.
            Reader.MoveToElement();
            if (((bool)(Reader.IsEmptyElement))) {
                Reader.Skip();
                return ;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (((System.Xml.XmlNodeType)(Reader.NodeType)) != System.Xml.XmlNodeType.EndElement) {
                if (((System.Xml.XmlNodeType)(Reader.NodeType)) == System.Xml.XmlNodeType.Element) {
                    if (((object)(Reader.LocalName) == (object)id144_ToolPanel)) {
                        ToolPanel toolPanel = Read_ToolPanel(false, true);
                        // An incompatible tool panel has already been consumed from the stream, so
                        // skipping the Add drops it without disturbing the reader.
                        if (((bool)(toolPanel.IsCompatible))) {
                            o.Add(toolPanel);
                        }
                    }
                    else {
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
        }
        /// <summary>
        /// Reads a ToolPanel: the UID attribute, revisions, aliases, description, name, and flyout,
        /// button and control items appended in document order to the panel's ToolbarItems
        /// collection.
        /// </summary>
        private ToolPanel Read_ToolPanel(bool isNullable, bool checkType) {
            if (((bool)(isNullable && ReadNull()))) {
                return null;
            }
            if (((bool)(checkType))) {
                System.Xml.XmlQualifiedName t = GetXsiType();
                if (((System.Xml.XmlQualifiedName)(t) != (System.Xml.XmlQualifiedName)null)) {
                    if (((object)(t.Name) != (object)id144_ToolPanel)) {
                        throw CreateUnknownTypeException(t);
                    }
                }
            }
            ToolPanel o = new ToolPanel();
            // The items collection is taken once from the new panel; if it is null, every item
            // element is skipped whole instead of being read.
            ToolbarItemCollection toolbarItems = o.ToolbarItems;
            // paramsRead slots used here: 0 Revision, 2 Description, 3 Name, 5 UID attribute.
            bool[] paramsRead = new bool[6];
            while (Reader.MoveToNextAttribute()) {
                if ((((bool)(!paramsRead[5])) 
                            && ((object)(Reader.LocalName) == (object)id71_UID))) {
                    if (((object)(Reader.NamespaceURI) == (object)id54_Item)) {
                        o.ElementID = Reader.Value;
                        paramsRead[5] = true;
                    }
                    else if (!IsXmlnsAttribute(Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (((bool)(Reader.IsEmptyElement))) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (((System.Xml.XmlNodeType)(Reader.NodeType)) != System.Xml.XmlNodeType.EndElement) {
                if (((System.Xml.XmlNodeType)(Reader.NodeType)) == System.Xml.XmlNodeType.Element) {
                    if ((((bool)(!paramsRead[0])) 
                                && ((object)(Reader.LocalName) == (object)id3_Revision))) {
                        if (((bool)(CUIParser.currentFileVersion < PostRioFileVer))) {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)id3_ModifiedRev)) {
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if (((object)(Reader.LocalName) == (object)id123_Alias)) {
                        o.Aliases.Add(Reader.ReadElementString());
                    }
                    else if ((((bool)(!paramsRead[2])) 
                                && ((object)(Reader.LocalName) == (object)id80_Description))) {
                        o.SerializedDescription = Read11_XlateString(false, true);
                        paramsRead[2] = true;
                    }
                    else if ((((bool)(!paramsRead[3])) 
                                && ((object)(Reader.LocalName) == (object)id75_Name))) {
                        o.SerializedName = Read11_XlateString(false, true);
                        paramsRead[3] = true;
                    }
                    else if (((object)(Reader.LocalName) == (object)id17_ToolbarFlyout)) {
                        // Flyouts, buttons and controls share one list, so the order of mixed item
                        // elements in the XML is the order they have in ToolbarItems. An
                        // incompatible item is read and then dropped.
                        if (((object)(toolbarItems) == (object)null)) {
                            Reader.Skip();
                        }
                        else {
                            ToolbarItemBase toolbarItemBase = Read52_ToolbarFlyout(false, true);
                            if (((bool)(toolbarItemBase.IsCompatible))) {
                                toolbarItems.Add(toolbarItemBase);
                            }
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)id16_ToolbarButton)) {
                        if (((object)(toolbarItems) == (object)null)) {
                            Reader.Skip();
                        }
                        else {
                            ToolbarItemBase toolbarItemBase = Read53_ToolbarButton(false, true);
                            if (((bool)(toolbarItemBase.IsCompatible))) {
                                toolbarItems.Add(toolbarItemBase);
                            }
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)id18_ToolbarControl)) {
                        if (((object)(toolbarItems) == (object)null)) {
                            Reader.Skip();
                        }
                        else {
                            // Controls in a tool panel are read with the third argument true,
                            // whereas Read49_Toolbar passes false for the same element.
                            ToolbarItemBase toolbarItemBase = Read50_ToolbarControl(false, true, true);
                            if (((bool)(toolbarItemBase.IsCompatible))) {
                                toolbarItems.Add(toolbarItemBase);
                            }
                        }
                    }
                    else {
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        /// <summary>
        /// Fills a ToolbarCollection from its root element: each Toolbar child is read by
        /// Read49_Toolbar and added only when it is compatible; any other child goes to
        /// UnknownNode.
        /// </summary>
        private void Read48_ToolbarRoot(bool isNullable, bool checkType, ToolbarCollection o) {
            if (((bool)(isNullable && ReadNull()))) {
                return ;
            }
            if (((bool)(checkType))) {
                System.Xml.XmlQualifiedName t = GetXsiType();
                if (((System.Xml.XmlQualifiedName)(t) != (System.Xml.XmlQualifiedName)null)) {
                    if (((object)(t.Name) != (object)id20_ToolbarRoot)) {
                        throw CreateUnknownTypeException(t);
                    }
                }
            }
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (((bool)(Reader.IsEmptyElement))) {
                Reader.Skip();
                return ;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // As in the other roots, non-element content such as text is reported through
            // UnknownNode and not silently ignored.
            while (((System.Xml.XmlNodeType)(Reader.NodeType)) != System.Xml.XmlNodeType.EndElement) {
                if (((System.Xml.XmlNodeType)(Reader.NodeType)) == System.Xml.XmlNodeType.Element) {
                    if (((object)(Reader.LocalName) == (object)id19_Toolbar)) {
                        Toolbar toolbar = Read49_Toolbar(false, true);
                        if (((bool)(toolbar.IsCompatible))) {
                            o.Add(toolbar);
                        }
                    }
                    else {
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
        }
        /// <summary>
        /// Fills an ObjectTypeCollection from either a quick-properties root or a rollover-tooltip
        /// root. Both xsi types are accepted, so one reader serves both sections, and the
        /// collection's IsRooloverTooltip decides how the entries are marked.
        /// </summary>
        private void Read_QuickPropertiesRoot(bool isNullable, bool checkType, ObjectTypeCollection o) {
            if (((bool)(isNullable && ReadNull()))) {
                return ;
            }
            if (((bool)(checkType))) {
                System.Xml.XmlQualifiedName t = GetXsiType();
                if (((System.Xml.XmlQualifiedName)(t) != (System.Xml.XmlQualifiedName)null)) {
                    // The nested check rejects an xsi:type only when it matches neither root name;
                    // a missing xsi:type is accepted.
                    if (((object)(t.Name) != (object)id_QuickPropertiesRoot)) {
                        if (((object)(t.Name) != (object)id_RolloverTooltipRoot)) {
                            throw CreateUnknownTypeException(t);
                        }
                    }
                }
            }
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (((bool)(Reader.IsEmptyElement))) {
                Reader.Skip();
                return ;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (((System.Xml.XmlNodeType)(Reader.NodeType)) != System.Xml.XmlNodeType.EndElement) {
                if (((System.Xml.XmlNodeType)(Reader.NodeType)) == System.Xml.XmlNodeType.Element) {
                    if (((object)(Reader.LocalName) == (object)id_QuickObjectType)) {
                        ObjectType objectType = Read_QuickObjectType(false, true);
                        if (((bool)(objectType.IsCompatible))) {
                            // For a tooltip collection, the object type and each entry in its
                            // SubtypeList are flagged IsTooltip here, after reading, and not
                            // inside Read_QuickObjectType.
                            if (((bool)(o.IsRooloverTooltip))) {
                                objectType.IsTooltip = true;
                                    foreach (ObjectSubtype item in objectType.SubtypeList) {
                                        item.IsTooltip = true;
                                    }
                            }
                            // Read_QuickObjectType reads no UID, so this branch depends on the
                            // ElementID the new object itself carries. When it is null, the entry
                            // is first attached to the collection's Owner. Its display name is
                            // then given a string ID from the UID table, reached through
                            // objectType.CustomizationSection.
                            if (((string)(objectType.ElementID) == (string)null)) {
                                objectType.Parent = o.Owner;
                                objectType.SerializedDisplayName.UID = objectType.CustomizationSection.UIDTable.IssueStringID(objectType.SerializedDisplayName);
                            }
                            // Add comes after the tooltip marking and the ID assignment, so the
                            // collection only ever receives entries that are already prepared.
                            o.Add(objectType);
                        }
                    }
                    else {
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
        }
        /// <summary>
        /// Reads one object type for quick properties or tooltips. A SubtypeGUID attribute turns it
        /// into an ObjectSubtype. A Subtypes child, read when HasSubtypes is "Yes", holds nested
        /// object types that are read by recursion and collected in SubtypeList.
        /// </summary>
        private ObjectType Read_QuickObjectType(bool isNullable, bool checkType) {
            if (((bool)(isNullable && ReadNull()))) {
                return null;
            }
            if (((bool)(checkType))) {
                System.Xml.XmlQualifiedName t = GetXsiType();
                if (((System.Xml.XmlQualifiedName)(t) != (System.Xml.XmlQualifiedName)null)) {
                    if (((object)(t.Name) != (object)id_QuickObjectType)) {
                        throw CreateUnknownTypeException(t);
                    }
                }
            }
            ObjectType o = new ObjectType();
            // propCollection has to track o: it is rebound whenever o is replaced, so that
            // properties land in the object that is finally returned.
            PropertyCollection propCollection = o._propCollection;
            bool[] paramsRead = new bool[8];
            // hasSubtypes comes from an attribute and is used later by the Subtypes element. This
            // relies on all attributes being read before any child element.
            bool hasSubtypes = false;
            // Unlike the other attribute loops, these checks are separate ifs rather than an
            // else-if chain, so each attribute is tested against all three names in turn.
            while (Reader.MoveToNextAttribute()) {
                if ((((bool)(!paramsRead[0])) 
                            && ((object)(Reader.LocalName) == (object)id_SubtypeGUID))) {
                    if (((object)(Reader.NamespaceURI) == (object)id54_Item)) {
                        // A SubtypeGUID replaces the object with a fresh ObjectSubtype. Anything
                        // an earlier attribute set on the previous object, such as IsEntityType
                        // from CustomType, does not carry over, so the order of attributes in the
                        // XML affects the result.
                        o = new ObjectSubtype();
                        propCollection = o._propCollection;
                        ObjectSubtype os = o as ObjectSubtype;
                        if (os != null)
                            os.GUID = Reader.Value;
                        
                        paramsRead[0] = true;
                    }
                }
                if ((((bool)(!paramsRead[1])) 
                            && ((object)(Reader.LocalName) == (object)id_HasSubtypes))) {
                    if (((object)(Reader.NamespaceURI) == (object)id54_Item)) {
                        // The match is ordinal and case-sensitive: only "Yes" sets the flag, while
                        // "yes", "true" or any other value leave hasSubtypes false.
                        if (((string.Compare(Reader.Value, "Yes", System.StringComparison.Ordinal) == 0))) {
                            hasSubtypes = true;
                        }
                        paramsRead[1] = true;
                    }
                }
                if ((((bool)(!paramsRead[6])) 
                            && ((object)(Reader.LocalName) == (object)id_CustomType))) {
                    if (((object)(Reader.NamespaceURI) == (object)id54_Item)) {
                        // A CustomType of "Yes" clears IsEntityType; any other value leaves it as
                        // the object was created.
                        if (((string.Compare(Reader.Value, "Yes", System.StringComparison.Ordinal) == 0))) {
                            o.IsEntityType = false;
                        }
                        paramsRead[6] = true;
                    }
                }
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (((bool)(Reader.IsEmptyElement))) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (((System.Xml.XmlNodeType)(Reader.NodeType)) != System.Xml.XmlNodeType.EndElement) {
                if (((System.Xml.XmlNodeType)(Reader.NodeType)) == System.Xml.XmlNodeType.Element) {
                    // paramsRead slots: 0 SubtypeGUID, 1 HasSubtypes and 6 CustomType for
                    // attributes; 2 ModifiedRev, 3 ClassName, 4 properties, 5 Subtypes and 7 Name
                    // for elements. Unlike the panel readers, ModifiedRev is taken only once and
                    // there is no Revision branch.
                    if ((((bool)(!paramsRead[2])) 
                                && ((object)(Reader.LocalName) == (object)id3_ModifiedRev))) {
                        o.SerializedRevision = Read3_Revision(false, true);
                        paramsRead[2] = true;
                    }
                    else if ((((bool)(!paramsRead[3])) 
                                && ((object)(Reader.LocalName) == (object)id_QuickClassName))) {
                        // ClassName is read as plain element text, while the display name under
                        // Name goes through Read11_XlateString.
                        o.ClassName = Reader.ReadElementString();
                        paramsRead[3] = true;
                    }
                    else if ((((bool)(!paramsRead[7])) 
                                && ((object)(Reader.LocalName) == (object)id75_Name))) {
                        o.SerializedDisplayName = Read11_XlateString(false, true);
                        paramsRead[7] = true;
                    }
                    else if ((((bool)(!paramsRead[4])) 
                                && ((object)(Reader.LocalName) == (object)id_QuickProperties))) {
                        // Properties are read into the collection of the current o by
                        // Read_QuickProperties, which itself consumes the container's start and
                        // end tags.
                        if (((object)(propCollection) == (object)null)) {
                            Reader.Skip();
                        }
                        else {
                            Read_QuickProperties(propCollection);
                        }
                        paramsRead[4] = true;
                    }
                    else if ((((bool)(!paramsRead[5])) 
                                && ((object)(Reader.LocalName) == (object)id_Subtypes))) {
                        // The Subtypes contents are parsed inline here rather than by a separate
                        // method, and each QuickObjectType child is read by calling this same
                        // method recursively.
                        if (((bool)(hasSubtypes))) {
                            Reader.MoveToElement();
                            if (((bool)(Reader.IsEmptyElement))) {
                                Reader.Skip();

                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                while (((System.Xml.XmlNodeType)(Reader.NodeType)) != System.Xml.XmlNodeType.EndElement) {
                                    if (((System.Xml.XmlNodeType)(Reader.NodeType)) == System.Xml.XmlNodeType.Element) {
                                        if (((object)(Reader.LocalName) == (object)id_QuickObjectType)) {
                                            ObjectType objectType = Read_QuickObjectType(false, true);

                                            // Only a child that carries a SubtypeGUID comes back
                                            // as an ObjectSubtype. Other children, and
                                            // incompatible ones, are read and dropped. For
                                            // example, a child with HasSubtypes but no SubtypeGUID
                                            // yields a plain ObjectType and is not added.
                                            ObjectSubtype objectSubtype = objectType as ObjectSubtype;
                                            if ((objectSubtype != null) 
                                                        && ((bool)(objectType.IsCompatible)))
                                                o.SubtypeList.Add(objectSubtype);
                                        }
                                        else {
                                            UnknownNode(((object)(o)));
                                        }
                                    }
                                    else {
                                        UnknownNode(((object)(o)));
                                    }
                                    Reader.MoveToContent();
                                }
                                // This ReadEndElement closes the Subtypes container; the one after
                                // the outer loop closes the object type itself.
                                ReadEndElement();
                            }
                        }
                        paramsRead[5] = true;
                    }
                    else {
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        /// <summary>
        /// Reads a property category: an integer categoryId attribute, then a revision, a name and
        /// a nested property list read into the category's own PropertyList, so categories and
        /// their properties form a tree.
        /// </summary>
        private ObjectPropertyBase Read_QuickObjectPropertyCategory(bool isNullable, bool checkType) {
            if (((bool)(isNullable && ReadNull()))) {
                return null;
            }
            if (((bool)(checkType))) {
                System.Xml.XmlQualifiedName t = GetXsiType();
                if (((System.Xml.XmlQualifiedName)(t) != (System.Xml.XmlQualifiedName)null)) {
                    if (((object)(t.Name) != (object)id_QuickObjectPropertyCategory)) {
                        throw CreateUnknownTypeException(t);
                    }
                }
            }
            ObjectPropertyCategory o = new ObjectPropertyCategory();
            PropertyCollection propertyList = o.PropertyList;
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if ((((bool)(!paramsRead[3])) 
                            && ((object)(Reader.LocalName) == (object)id_CategoryId))) {
                    if (((object)(Reader.NamespaceURI) == (object)id54_Item)) {
                        // XmlConvert.ToInt32 throws on text that is not an integer or is out of
                        // range, such as "12a" or "3000000000", and that ends the whole read.
                        o.categoryId = System.Xml.XmlConvert.ToInt32(Reader.Value);
                        paramsRead[3] = true;
                    }
                    else if (!IsXmlnsAttribute(Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (((bool)(Reader.IsEmptyElement))) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (((System.Xml.XmlNodeType)(Reader.NodeType)) != System.Xml.XmlNodeType.EndElement) {
                if (((System.Xml.XmlNodeType)(Reader.NodeType)) == System.Xml.XmlNodeType.Element) {
                    if ((((bool)(!paramsRead[0])) 
                                && ((object)(Reader.LocalName) == (object)id3_ModifiedRev))) {
                        o.SerializedRevision = Read3_Revision(false, true);
                        paramsRead[0] = true;
                    }
                    else if ((((bool)(!paramsRead[1])) 
                                && ((object)(Reader.LocalName) == (object)id75_Name))) {
                        o.SerializedName = Read11_XlateString(false, true);
                        paramsRead[1] = true;
                    }
                    else if ((((bool)(!paramsRead[2])) 
                                && ((object)(Reader.LocalName) == (object)id_QuickProperties))) {
                        // The nested list goes through Read_QuickProperties, which can in turn
                        // meet further categories; nesting depth is limited only by the document.
                        if (((object)(propertyList) == (object)null)) {
                            Reader.Skip();
                        }
                        else {
                            Read_QuickProperties(propertyList);
                        }
                        paramsRead[2] = true;
                    }
                    else {
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        /// <summary>
        /// Reads a single property: dispid (an integer), guid (kept as text) and compareByGuid
        /// attributes, then optional ModifiedRev and Name children, each taken once.
        /// </summary>
        private ObjectPropertyBase Read_QuickObjectProperty(bool isNullable, bool checkType) {
            if (((bool)(isNullable && ReadNull()))) {
                return null;
            }
            if (((bool)(checkType))) {
                System.Xml.XmlQualifiedName t = GetXsiType();
                if (((System.Xml.XmlQualifiedName)(t) != (System.Xml.XmlQualifiedName)null)) {
                    if (((object)(t.Name) != (object)id_QuickObjectProperty)) {
                        throw CreateUnknownTypeException(t);
                    }
                }
            }
            ObjectProperty o = new ObjectProperty();
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if ((((bool)(!paramsRead[2])) 
                            && ((object)(Reader.LocalName) == (object)id_Dispid))) {
                    if (((object)(Reader.NamespaceURI) == (object)id54_Item)) {
                        // The dispid must be integer text within Int32 range, or XmlConvert throws
                        // and the read stops.
                        o.dispid = System.Xml.XmlConvert.ToInt32(Reader.Value);
                        paramsRead[2] = true;
                    }
                    else if (!IsXmlnsAttribute(Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
                else if ((((bool)(!paramsRead[3])) 
                            && ((object)(Reader.LocalName) == (object)id_Guid))) {
                    if (((object)(Reader.NamespaceURI) == (object)id54_Item)) {
                        o.guid = Reader.Value;
                        paramsRead[3] = true;
                    }
                    else if (!IsXmlnsAttribute(Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
                else if ((((bool)(!paramsRead[4])) 
                            && ((object)(Reader.LocalName) == (object)id_CompareByGuid))) {
                    if (((object)(Reader.NamespaceURI) == (object)id54_Item)) {
                        // XmlConvert.ToBoolean accepts "true", "false", "1" and "0" after trimming
                        // whitespace; text such as "True" or "yes" throws FormatException.
                        o.compareByGuid = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                        paramsRead[4] = true;
                    }
                    else if (!IsXmlnsAttribute(Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (((bool)(Reader.IsEmptyElement))) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (((System.Xml.XmlNodeType)(Reader.NodeType)) != System.Xml.XmlNodeType.EndElement) {
                if (((System.Xml.XmlNodeType)(Reader.NodeType)) == System.Xml.XmlNodeType.Element) {
                    if ((((bool)(!paramsRead[0])) 
                                && ((object)(Reader.LocalName) == (object)id3_ModifiedRev))) {
                        o.SerializedRevision = Read3_Revision(false, true);
                        paramsRead[0] = true;
                    }
                    else if ((((bool)(!paramsRead[1])) 
                                && ((object)(Reader.LocalName) == (object)id75_Name))) {
                        o.SerializedName = Read11_XlateString(false, true);
                        paramsRead[1] = true;
                    }
                    else {
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        /// <summary>
        /// Reads a properties container whose start tag the reader sits on. There is no xsi:type
        /// check, and attributes on the container are neither read nor reported. Object types and
        /// categories both call it, so a category element inside it recurses back here through
        /// Read_QuickObjectPropertyCategory.
        /// </summary>
        private void Read_QuickProperties(PropertyCollection propCollection) {
            Reader.MoveToElement();
            if (((bool)(Reader.IsEmptyElement))) {
                Reader.Skip();
                return ;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (((System.Xml.XmlNodeType)(Reader.NodeType)) != System.Xml.XmlNodeType.EndElement) {
                if (((System.Xml.XmlNodeType)(Reader.NodeType)) == System.Xml.XmlNodeType.Element) {
                    if (((object)(Reader.LocalName) == (object)id_QuickObjectProperty)) {
                        // With a null collection each property or category element is skipped
                        // whole. Otherwise the entry is read and added only when compatible, so
                        // properties and categories stay interleaved in document order.
                        if (((object)(propCollection) == (object)null)) {
                            Reader.Skip();
                        }
                        else {
                            ObjectPropertyBase objectPropertyBase = Read_QuickObjectProperty(false, true);
                            if (((bool)(objectPropertyBase.IsCompatible))) {
                                propCollection.Add(objectPropertyBase);
                            }
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)id_QuickObjectPropertyCategory)) {
                        if (((object)(propCollection) == (object)null)) {
                            Reader.Skip();
                        }
                        else {
                            ObjectPropertyBase objectPropertyBase = Read_QuickObjectPropertyCategory(false, true);
                            if (((bool)(objectPropertyBase.IsCompatible))) {
                                propCollection.Add(objectPropertyBase);
                            }
                        }
                    }
                    else {
                        // Unknown content is reported against the collection, since no owning
                        // object is passed in.
                        UnknownNode(((object)(propCollection)));
                    }
                }
                else {
                    UnknownNode(((object)(propCollection)));
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
        }
        /// <summary>
        /// Reads one Toolbar: placement attributes (orientation, visibility, x and y position, row
        /// count, UID), then revisions, aliases, description, name and toolbar items.
        /// </summary>
        private Toolbar Read49_Toolbar(bool isNullable, bool checkType) {
            if (((bool)(isNullable && ReadNull()))) {
                return null;
            }
            if (((bool)(checkType))) {
                System.Xml.XmlQualifiedName t = GetXsiType();
                if (((System.Xml.XmlQualifiedName)(t) != (System.Xml.XmlQualifiedName)null)) {
                    if (((object)(t.Name) != (object)id19_Toolbar)) {
                        throw CreateUnknownTypeException(t);
                    }
                }
            }
            Toolbar o = new Toolbar();
            ToolbarItemCollection toolbarItems = o.ToolbarItems;
            // paramsRead slots: 0 Revision, 2 Description, 3 Name, 5 orientation, 6 visibility, 7
            // xval, 8 yval, 9 rows, 10 UID.
            bool[] paramsRead = new bool[11];
            while (Reader.MoveToNextAttribute()) {
                if ((((bool)(!paramsRead[5])) 
                            && ((object)(Reader.LocalName) == (object)id63_ToolbarOrient))) {
                    if (((object)(Reader.NamespaceURI) == (object)id54_Item)) {
                        // Orientation and visibility text are converted by Read17_ToolbarOrient
                        // and Read54_ToolbarVisible. Coordinates and the row count use
                        // XmlConvert.ToInt32, which throws on text that is not an integer.
                        o.ToolbarOrient = Read17_ToolbarOrient(Reader.Value);
                        paramsRead[5] = true;
                    }
                    else if (!IsXmlnsAttribute(Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
                else if ((((bool)(!paramsRead[6])) 
                            && ((object)(Reader.LocalName) == (object)id70_ToolbarVisible))) {
                    if (((object)(Reader.NamespaceURI) == (object)id54_Item)) {
                        o.ToolbarVisible = Read54_ToolbarVisible(Reader.Value);
                        paramsRead[6] = true;
                    }
                    else if (!IsXmlnsAttribute(Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
                else if ((((bool)(!paramsRead[7])) 
                            && ((object)(Reader.LocalName) == (object)id83_xval))) {
                    if (((object)(Reader.NamespaceURI) == (object)id54_Item)) {
                        o.XCoordinate = System.Xml.XmlConvert.ToInt32(Reader.Value);
                        paramsRead[7] = true;
                    }
                    else if (!IsXmlnsAttribute(Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
                else if ((((bool)(!paramsRead[8])) 
                            && ((object)(Reader.LocalName) == (object)id84_yval))) {
                    if (((object)(Reader.NamespaceURI) == (object)id54_Item)) {
                        o.YCoordinate = System.Xml.XmlConvert.ToInt32(Reader.Value);
                        paramsRead[8] = true;
                    }
                    else if (!IsXmlnsAttribute(Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
                else if ((((bool)(!paramsRead[9])) 
                            && ((object)(Reader.LocalName) == (object)id85_rows))) {
                    if (((object)(Reader.NamespaceURI) == (object)id54_Item)) {
                        o.Rows = System.Xml.XmlConvert.ToInt32(Reader.Value);
                        paramsRead[9] = true;
                    }
                    else if (!IsXmlnsAttribute(Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
                else if ((((bool)(!paramsRead[10])) 
                            && ((object)(Reader.LocalName) == (object)id71_UID))) {
                    if (((object)(Reader.NamespaceURI) == (object)id54_Item)) {
                        o.ElementID = Reader.Value;
                        paramsRead[10] = true;
                    }
                    else if (!IsXmlnsAttribute(Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            // A self-closing toolbar keeps the attribute values that were read and has no
            // revisions, names or items.
            if (((bool)(Reader.IsEmptyElement))) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (((System.Xml.XmlNodeType)(Reader.NodeType)) != System.Xml.XmlNodeType.EndElement) {
                if (((System.Xml.XmlNodeType)(Reader.NodeType)) == System.Xml.XmlNodeType.Element) {
                    if ((((bool)(!paramsRead[0])) 
                                && ((object)(Reader.LocalName) == (object)id3_Revision))) {
                        // Revision routing matches the panel readers: the first Revision is placed
                        // according to CUIParser.currentFileVersion, and each ModifiedRev
                        // overwrites SerializedRevision.
                        if (((bool)(CUIParser.currentFileVersion < PostRioFileVer))) {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)id3_ModifiedRev)) {
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if (((object)(Reader.LocalName) == (object)id123_Alias)) {
                        // Aliases are appended without a flag, so all of them are kept in order.
                        o.Aliases.Add(Reader.ReadElementString());
                    }
                    else if ((((bool)(!paramsRead[2])) 
                                && ((object)(Reader.LocalName) == (object)id80_Description))) {
                        o.SerializedDescription = Read11_XlateString(false, true);
                        paramsRead[2] = true;
                    }
                    else if ((((bool)(!paramsRead[3])) 
                                && ((object)(Reader.LocalName) == (object)id75_Name))) {
                        o.SerializedName = Read11_XlateString(false, true);
                        paramsRead[3] = true;
                    }
                    else if (((object)(Reader.LocalName) == (object)id17_ToolbarFlyout)) {
                        if (((object)(toolbarItems) == (object)null)) {
                            Reader.Skip();
                        }
                        else {
                            ToolbarItemBase toolbarItemBase = Read52_ToolbarFlyout(false, true);
                            if (((bool)(toolbarItemBase.IsCompatible))) {
                                toolbarItems.Add(toolbarItemBase);
                            }
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)id16_ToolbarButton)) {
                        if (((object)(toolbarItems) == (object)null)) {
                            Reader.Skip();
                        }
                        else {
                            ToolbarItemBase toolbarItemBase = Read53_ToolbarButton(false, true);
                            if (((bool)(toolbarItemBase.IsCompatible))) {
                                toolbarItems.Add(toolbarItemBase);
                            }
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)id18_ToolbarControl)) {
                        if (((object)(toolbarItems) == (object)null)) {
                            Reader.Skip();
                        }
                        else {
                            // Controls on a toolbar get false as the third argument, where
                            // Read_ToolPanel passes true. Apart from that, item handling is the
                            // same as in Read_ToolPanel, including the null-collection skip and
                            // the compatibility filter.
                            ToolbarItemBase toolbarItemBase = Read50_ToolbarControl(false, true, false);
                            if (((bool)(toolbarItemBase.IsCompatible))) {
                                toolbarItems.Add(toolbarItemBase);
                            }
                        }
                    }
                    else {
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
    }
}
