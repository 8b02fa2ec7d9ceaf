#pragma warning disable 1591

namespace Autodesk.AutoCAD.Customization {
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    
    
    internal partial class CuiSerializationReader : System.Xml.Serialization.XmlSerializationReader {

        /// <summary>
        /// Builds a WorkspaceConfig from the element under Reader: the Display, myWorkspace and UID
        /// attributes, then Revision, ModifiedRev and Name child elements. It returns null only
        /// when isNullable is true and ReadNull finds an xsi:nil element. Every element reader
        /// below has the same shape: a type check, an attribute loop, an early return for a
        /// self-closing tag, then a child loop that ends at the closing tag.
        /// </summary>
        private WorkspaceConfig Read10_WorkspaceConfig(bool isNullable, bool checkType) {
            if ((isNullable && ReadNull())) {
                return null;
            }
            if (checkType) {
                // GetXsiType returns null when the element has no xsi:type attribute, and then no
                // check is made, so an untyped element is read as a WorkspaceConfig whatever it is
                // called.
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                // The casts to object make this a reference comparison. It matches only when the
                // id field holds the same atomized string that the reader's name table hands back,
                // not merely a string with equal text. The same holds for every LocalName and
                // NamespaceURI test in this file.
                if (((xsiType != null) 
                            && ((object)xsiType.Name != (object)id48_WorkspaceConfig))) {
                    // A present xsi:type naming any other type stops the whole read with an
                    // exception instead of reading a mismatched element.
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            var o = new global::Autodesk.AutoCAD.Customization.WorkspaceConfig();
            // paramsRead has one slot per member. Slots 2 to 4 track the three attributes and
            // slots 0 and 1 track the Revision and Name children. Once a slot is set, a repeat of
            // that attribute or element no longer matches its branch and falls through to
            // UnknownNode, so the first occurrence wins.
            bool[] paramsRead = new bool[5];
            // MoveToNextAttribute visits each attribute on the start tag in turn. An attribute is
            // matched on both its local name and the namespace id54_Item, so an attribute with a
            // known name in another namespace is treated as unknown.
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[2] 
                            && (((object)Reader.LocalName == (object)id73_Display) 
                            && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                    // XmlConvert.ToBoolean accepts only true, false, 1 and 0, in lower case and
                    // with surrounding whitespace trimmed. Any other text, such as True or yes,
                    // throws FormatException and aborts the read of the whole document.
                    o.Display = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[2] = true;
                }
                else {
                    if ((!paramsRead[3] 
                                && (((object)Reader.LocalName == (object)id74_myWorkspace) 
                                && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                        // myWorkspace goes through the same boolean conversion as Display, so it
                        // follows the same accepted values and the same failure on other text.
                        o.myWorkspace = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                        paramsRead[3] = true;
                    }
                    else {
                        if ((!paramsRead[4] 
                                    && (((object)Reader.LocalName == (object)id71_UID) 
                                    && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                            // The UID attribute is stored in ElementID here, while in
                            // Read11_XlateString the same attribute is stored in a member named
                            // UID.
                            o.ElementID = Reader.Value;
                            paramsRead[4] = true;
                        }
                        else {
                            // Namespace declarations such as xmlns or xmlns:prefix are passed over
                            // without a report. Any other attribute that matched no branch,
                            // including a repeated one, is handed to UnknownNode along with the
                            // object being built.
                            if ((!IsXmlnsAttribute(Reader.Name))) {
                                UnknownNode(((object)(o)));
                            }
                        }
                    }
                }
            }
            // After the attribute loop the cursor sits on the last attribute. MoveToElement
            // returns it to the element node, where IsEmptyElement has a meaning and where
            // ReadStartElement must start.
            Reader.MoveToElement();
            // A self-closing tag has no children, so Skip steps over it and the object is returned
            // with only its attribute values set. The child loop below relies on a separate end
            // tag, which this case does not have.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // MoveToContent passes over comments, processing instructions and whitespace, so the
            // loop below sees elements, text and the closing tag.
            Reader.MoveToContent();
            // The loop runs until this element's closing tag. Every branch must move the reader
            // forward, either through a nested Read call that consumes a whole child or through
            // UnknownNode, since the loop has no other way to progress.
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Child elements are matched by local name alone, without the namespace test
                    // applied to attributes. Only the first Revision element is taken: when
                    // CUIParser.currentFileVersion is below PostRioFileVer it fills
                    // SerializedRevision, and otherwise it fills CompatibilityRevision.
                    if ((!paramsRead[0] 
                                && ((object)Reader.LocalName == (object)id3_Revision))) {
                        if (CUIParser.currentFileVersion <  PostRioFileVer)
                        {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        // ModifiedRev has no paramsRead slot, so each occurrence is read and
                        // overwrites SerializedRevision. Traced for a file at or above
                        // PostRioFileVer holding Revision then ModifiedRev: Revision fills
                        // CompatibilityRevision and ModifiedRev fills SerializedRevision. In an
                        // older file holding both, whichever element comes later decides
                        // SerializedRevision.
                        if (((object)Reader.LocalName == (object)id3_ModifiedRev)) {
                                 o.SerializedRevision = Read3_Revision(false, true);
                            }
                        else {
                            if ((!paramsRead[1] 
                                        && ((object)Reader.LocalName == (object)id75_Name))) {
                                // Name is a nested element read by Read11_XlateString with the
                                // xsi:type check on, so it keeps both its text and its xlate and
                                // UID attributes.
                                o.SerializedName = Read11_XlateString(false, true);
                                paramsRead[1] = true;
                            }
                            else {
                                // Any other child element, including a second Revision or Name,
                                // goes to UnknownNode, which is also what moves the reader past
                                // it.
                                UnknownNode(((object)(o)));
                            }
                        }
                    }
                }
                else {
                    // Text or other non-element content directly inside WorkspaceConfig is not
                    // part of its model and is handed to UnknownNode as well.
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
            }
            // ReadEndElement consumes this element's closing tag, leaving the reader on whatever
            // follows, which the caller's own loop then examines.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads an XlateString element, the type used for every Name and Description child in this
        /// file: the xlate and UID attributes, then the element's text. A self-closing element
        /// yields an object whose Text was never assigned here.
        /// </summary>
        private global::Autodesk.AutoCAD.Customization.XlateString Read11_XlateString(bool isNullable, bool checkType) {
            if ((isNullable && ReadNull())) {
                return null;
            }
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (((xsiType != null) 
                            && ((object)xsiType.Name != (object)id62_XlateString))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            var o = new global::Autodesk.AutoCAD.Customization.XlateString();
            // Only slots 0 and 2 are set, for xlate and UID. Text has no slot because its content
            // may arrive across several nodes.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0] 
                            && (((object)Reader.LocalName == (object)id76_xlate) 
                            && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                    // xlate goes through XmlConvert.ToBoolean, so text other than true, false, 1
                    // or 0 throws and ends the read.
                    o.xlate = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    if ((!paramsRead[2] 
                                && (((object)Reader.LocalName == (object)id71_UID) 
                                && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                        // UID is copied as raw text with no conversion or format check.
                        o.UID = Reader.Value;
                        paramsRead[2] = true;
                    }
                    else {
                        if ((!IsXmlnsAttribute(Reader.Name))) {
                            UnknownNode(((object)(o)));
                        }
                    }
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                // tmp1 is reset to null on each pass, so ReadString starts fresh every time and
                // Text is set from the text read in that pass. When text is broken by markup such
                // as a comment, the later run replaces the earlier one in Text.
                string tmp1 = null;
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // An element nested inside an XlateString is not part of its value and is
                    // handed to UnknownNode, which moves past it.
                    UnknownNode(((object)(o)));
                }
                else {
                    // Plain text, CDATA sections and both kinds of whitespace are all treated as
                    // content and read as one string.
                    if (((Reader.NodeType == System.Xml.XmlNodeType.Text) 
                                || ((Reader.NodeType == System.Xml.XmlNodeType.CDATA) 
                                || ((Reader.NodeType == System.Xml.XmlNodeType.Whitespace) 
                                || (Reader.NodeType == System.Xml.XmlNodeType.SignificantWhitespace))))) {
                        tmp1 = ReadString(tmp1);
                        o.Text = tmp1;
                    }
                    else {
                        // Any other node type found here, apart from those MoveToContent already
                        // passes over, is handed to UnknownNode.
                        UnknownNode(((object)(o)));
                    }
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds a Workspace from its element: up to ten known attributes, then Revision,
        /// ModifiedRev, Name and Description, and five child roots. The child roots produce no
        /// return value; their readers fill the Workspace in place, through its WorkspacePopMenus,
        /// WorkspaceToolbars, DockableWindows and WorkspaceRibbonRoot members or, for the
        /// quick-access toolbar root, the Workspace object itself.
        /// </summary>
        private global::Autodesk.AutoCAD.Customization.Workspace Read12_Workspace(bool isNullable, bool checkType) {
            if ((isNullable && ReadNull())) {
                return null;
            }
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (((xsiType != null) 
                            && ((object)xsiType.Name != (object)id47_Workspace))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            var o = new global::Autodesk.AutoCAD.Customization.Workspace();
            // Slots 0 to 5, 16 and 17 track child elements; slots 6 to 10, 12 to 15 and 18 track
            // attributes. As in the other readers, a set slot makes a repeated attribute or
            // element fall through to UnknownNode.
            bool[] paramsRead = new bool[19];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[6] 
                            && (((object)Reader.LocalName == (object)id77_ScrollBars) 
                            && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                    // ScrollBars, ScreenMenus, LayoutModelTabs and NavigationBar each pass the raw
                    // attribute text to Read22_OnOffIgnoreToggle, which decides how that text is
                    // mapped or rejected.
                    o.ScrollBars = Read22_OnOffIgnoreToggle(Reader.Value);
                    paramsRead[6] = true;
                }
                else {
                    if ((!paramsRead[7] 
                                && (((object)Reader.LocalName == (object)id78_ScreenMenus) 
                                && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                        o.ScreenMenus = Read22_OnOffIgnoreToggle(Reader.Value);
                        paramsRead[7] = true;
                    }
                    else {
                        if ((!paramsRead[8] 
                                    && (((object)Reader.LocalName == (object)id79_LayoutModelTabs) 
                                    && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                            o.LayoutModelTabs = Read22_OnOffIgnoreToggle(Reader.Value);
                            paramsRead[8] = true;
                        }
                        else {
                            if ((!paramsRead[9] 
                                        && (((object)Reader.LocalName == (object)id71_UID) 
                                        && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                // As in WorkspaceConfig, the UID attribute lands in ElementID.
                                o.ElementID = Reader.Value;
                                paramsRead[9] = true;
                            }
                            else {
                                if ((!paramsRead[10] 
                                            && (((object)Reader.LocalName == (object)id177_ModelLayoutIgnoreToggle) 
                                            && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                    // The attribute matched by id177_ModelLayoutIgnoreToggle is
                                    // stored in StartOn, converted by
                                    // Read64_ModelLayoutIgnoreToggle.
                                    o.StartOn = Read64_ModelLayoutIgnoreToggle(Reader.Value);
                                    paramsRead[10] = true;
                                }
                                else {
                                    if ((!paramsRead[12] 
                                                && (((object)Reader.LocalName == (object)id_WSDefaultWorkspace) 
                                                && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                        // SerializedDefaultWorkspace is only ever set to true
                                        // here. A false value leaves it as the new Workspace had
                                        // it, yet the slot is still marked, so a second such
                                        // attribute goes to UnknownNode. Text that ToBoolean
                                        // rejects throws.
                                        if(System.Xml.XmlConvert.ToBoolean(Reader.Value))
                                            o.SerializedDefaultWorkspace = true;
                                        paramsRead[12] = true;
                                    }
                                    else {
                                        if ((!paramsRead[13] 
                                                    && (((object)Reader.LocalName == (object)id_Script) 
                                                    && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                            // Script is stored as the raw attribute text, without
                                            // any conversion.
                                            o.Script = Reader.Value;
                                            paramsRead[13] = true;
                                        }
                                        else {
                                            if ((!paramsRead[14] 
                                                        && (((object)Reader.LocalName == (object)id_StatusBar) 
                                                        && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                                // StatusBar and MenuBar each have their own
                                                // converter,
                                                // Read_ApplicationAndDrawingStatusBarsToggle and
                                                // Read_MenuBarToggle, which receive the raw text.
                                                o.StatusBar = Read_ApplicationAndDrawingStatusBarsToggle(Reader.Value);
                                                paramsRead[14] = true;
                                            }
                                            else {
                                                // The NavigationBar test sits before the MenuBar
                                                // test even though its slot number is higher. Each
                                                // branch matches a distinct name, so the order of
                                                // these tests does not change the outcome.
                                                if ((!paramsRead[18] 
                                                            && (((object)Reader.LocalName == (object)id_NavigationBar) 
                                                            && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                                    o.NavigationBar = Read22_OnOffIgnoreToggle(Reader.Value);
                                                    paramsRead[18] = true;
                                                }
                                                else {
                                                    if ((!paramsRead[15] 
                                                                && (((object)Reader.LocalName == (object)id_MenuBar) 
                                                                && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                                        o.MenuBar = Read_MenuBarToggle(Reader.Value);
                                                        paramsRead[15] = true;
                                                    }
                                                    else {
                                                        if ((!IsXmlnsAttribute(Reader.Name))) {
                                                            UnknownNode(((object)(o)));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Revision and ModifiedRev follow the same rules as in Read10_WorkspaceConfig:
                    // the first Revision goes to SerializedRevision or CompatibilityRevision
                    // depending on CUIParser.currentFileVersion, and each ModifiedRev overwrites
                    // SerializedRevision.
                    if ((!paramsRead[0] 
                                && ((object)Reader.LocalName == (object)id3_Revision))) {
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        if (((object)Reader.LocalName == (object)id3_ModifiedRev)) {
                            o.SerializedRevision = Read3_Revision(false, true);
                            }
                        else {
                            if ((!paramsRead[1] 
                                        && ((object)Reader.LocalName == (object)id75_Name))) {
                                // Name and Description are both XlateString elements. Each is read
                                // once, and a repeat goes to UnknownNode.
                                o.SerializedName = Read11_XlateString(false, true);
                                paramsRead[1] = true;
                            }
                            else {
                                if ((!paramsRead[2] 
                                            && ((object)Reader.LocalName == (object)id80_Description))) {
                                    o.SerializedDescription = Read11_XlateString(false, true);
                                    paramsRead[2] = true;
                                }
                                else {
                                    // The five child roots share one pattern. If
                                    // CUIParser.itemsToSkip holds the root's id, the whole subtree
                                    // is stepped over and the Workspace member is left as it was;
                                    // otherwise the nested reader fills it. The slot is marked in
                                    // both cases, so a repeated root goes to UnknownNode.
                                    if ((!paramsRead[3] 
                                                && ((object)Reader.LocalName == (object)id46_WSPopRoot))) {
                                        if (CUIParser.itemsToSkip.Contains(id46_WSPopRoot))
                                        {
                                            // Skip, started from the root's element node, consumes
                                            // its start tag, all its descendants and its end tag,
                                            // so no item under the root reaches the Workspace.
                                            Reader.MoveToElement();
                                            Reader.Skip();
                                        }
                                        else
                                        {
                                            // Read13_WSPopRoot adds compatible pop menus straight
                                            // into o.WorkspacePopMenus; nothing is returned or
                                            // assigned here.
                                            Read13_WSPopRoot(o.WorkspacePopMenus, false, true);
                                        }
                                        paramsRead[3] = true;
                                    }
                                    else {
                                        if ((!paramsRead[4] 
                                                    && ((object)Reader.LocalName == (object)id44_WSToolbarRoot))) {
                                            if (CUIParser.itemsToSkip.Contains(id44_WSToolbarRoot))
                                            {
                                                Reader.MoveToElement();
                                                Reader.Skip();
                                            }
                                            else
                                            {
                                                // Toolbars are added to o.WorkspaceToolbars the same
                                                // way, with incompatible ones discarded inside
                                                // Read15_WSToolbarRoot.
                                                Read15_WSToolbarRoot(o.WorkspaceToolbars, false, true);
                                            }
                                            paramsRead[4] = true;
                                        }
                                        else {
                                            if ((!paramsRead[5] 
                                                        && ((object)Reader.LocalName == (object)id42_WSESWRoot))) {
                                                if (CUIParser.itemsToSkip.Contains(id42_WSESWRoot))
                                                {
                                                    Reader.MoveToElement();
                                                    Reader.Skip();
                                                }
                                                else
                                                { 
                                                    // Read18_WSESWRoot fills o.DockableWindows and also
                                                    // sets the collection's Name from the root's
                                                    // attribute. Windows that Read19_WSESW turns into
                                                    // null are left out.
                                                    Read18_WSESWRoot(o.DockableWindows, false, true);
                                                }
                                                paramsRead[5] = true;
                                            }
                                            else {
                                                // POST RIO IMPLEMENTATION
                                                if ((!paramsRead[16]
                                                            && ((object)Reader.LocalName == (object)id_WSRibbonRoot)))
                                                {
                                                    if (CUIParser.itemsToSkip.Contains(id_WSRibbonRoot))
                                                    {
                                                        Reader.MoveToElement();
                                                        Reader.Skip();
                                                    }
                                                    else
                                                    {
                                                        // The ribbon root's reader gets
                                                        // o.WorkspaceRibbonRoot and fills it in place, the
                                                        // same way as the collection roots above.
                                                        Read_WSRibbonRoot(o.WorkspaceRibbonRoot, false, true);
                                                    }
                                                    paramsRead[16] = true;
                                                }
                                                else
                                                {
                                                    if ((!paramsRead[17] &&
                                                         ((object)Reader.LocalName ==
                                                          (object)id_WSQuickAccessToolbarRoot)))
                                                    {
                                                        if (CUIParser.itemsToSkip.Contains(
                                                                id_WSQuickAccessToolbarRoot))
                                                        {
                                                            Reader.MoveToElement();
                                                            Reader.Skip();
                                                        }
                                                        else
                                                        {
                                                            // Unlike the other roots, the quick-access toolbar
                                                            // reader is given the Workspace o itself rather than
                                                            // one of its members.
                                                            Read_WSQuickAccessToolbarRoot(o, false, true);
                                                        }

                                                        paramsRead[17] = true;
                                                    }
                                                    else
                                                    {
                                                        // A child element matching none of the names above,
                                                        // or a repeat of one already read, is passed to
                                                        // UnknownNode.
                                                        UnknownNode(((object)(o)));
                                                    }
                                                }
                                                // POST RIO IMPLEMENTATION END
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
            }
            // Consuming the Workspace's closing tag returns the reader to the caller positioned on
            // the next node after this element.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads the root that holds WSPop elements and adds each compatible pop menu to wpmc, the
        /// collection owned by the calling Workspace. The root has no recognised attributes, so
        /// every attribute apart from namespace declarations goes to UnknownNode with wpmc as its
        /// target. A self-closing root adds nothing.
        /// </summary>
        private void Read13_WSPopRoot(global::Autodesk.AutoCAD.Customization.WorkspacePopMenuCollection wpmc, bool isNullable, bool checkType) {
            if ((isNullable && ReadNull())) {
                return;
            }
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (((xsiType != null) 
                            && ((object)xsiType.Name != (object)id46_WSPopRoot))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((!IsXmlnsAttribute(Reader.Name))) {
                    UnknownNode(((object)(wpmc)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Any number of WSPop children is accepted, and each is read in full by
                    // Read14_WSPop. No check for duplicates is made here.
                    if (((object)Reader.LocalName == (object)id45_WSPop)) {
                        global::Autodesk.AutoCAD.Customization.WorkspacePopMenu newMenu = Read14_WSPop(false, true);
                        // A pop menu whose IsCompatible is false is still read completely, so the
                        // reader moves past it, but it is dropped rather than added to wpmc.
                        if (newMenu.IsCompatible) wpmc.Add(newMenu);
                        }
                    else {
                        // Children with any other name, and non-element content such as stray
                        // text, are handed to UnknownNode against the collection.
                        UnknownNode(((object)(wpmc)));
                    }
                }
                else {
                    UnknownNode(((object)(wpmc)));
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
        }
        
        /// <summary>
        /// Builds a WorkspacePopMenu from five attributes and its Revision and ModifiedRev
        /// children. It has no Name child; a Name element here is treated as unknown.
        /// </summary>
        private global::Autodesk.AutoCAD.Customization.WorkspacePopMenu Read14_WSPop(bool isNullable, bool checkType) {
            if ((isNullable && ReadNull())) {
                return null;
            }
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (((xsiType != null) 
                            && ((object)xsiType.Name != (object)id45_WSPop))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            var o = new global::Autodesk.AutoCAD.Customization.WorkspacePopMenu();
            bool[] paramsRead = new bool[6];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[1] 
                            && (((object)Reader.LocalName == (object)id5_MenuGroup) 
                            && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                    // MenuGroup is copied as raw text. The pUID attribute below fills PopMenuID,
                    // not ElementID, which comes from UID.
                    o.MenuGroup = Reader.Value;
                    paramsRead[1] = true;
                }
                else {
                    if ((!paramsRead[2] 
                                && (((object)Reader.LocalName == (object)id81_pUID) 
                                && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                        o.PopMenuID = Reader.Value;
                        paramsRead[2] = true;
                    }
                    else {
                        if ((!paramsRead[3] 
                                    && (((object)Reader.LocalName == (object)id82_RevisionLabel) 
                                    && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                            // RevisionLabel is kept as raw text and never compared or parsed in
                            // this method.
                            o.RevisionLabel = Reader.Value;
                            paramsRead[3] = true;
                        }
                        else {
                            if ((!paramsRead[4] 
                                        && (((object)Reader.LocalName == (object)id73_Display) 
                                        && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                // Display is an integer here, unlike the boolean Display of
                                // WorkspaceConfig. XmlConvert.ToInt32 throws FormatException on
                                // text such as yes and OverflowException outside the Int32 range,
                                // for example on 2147483648.
                                o.Display = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                paramsRead[4] = true;
                            }
                            else {
                                if ((!paramsRead[5] 
                                            && (((object)Reader.LocalName == (object)id71_UID) 
                                            && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                    o.ElementID = Reader.Value;
                                    paramsRead[5] = true;
                                }
                                else {
                                    if ((!IsXmlnsAttribute(Reader.Name))) {
                                        UnknownNode(((object)(o)));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Revision handling matches Read10_WorkspaceConfig: the first Revision goes to
                    // SerializedRevision below PostRioFileVer and to CompatibilityRevision
                    // otherwise, while each ModifiedRev overwrites SerializedRevision.
                    if ((!paramsRead[0] 
                                && ((object)Reader.LocalName == (object)id3_Revision))) {
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        if (((object)Reader.LocalName == (object)id3_ModifiedRev))
                            {
                                o.SerializedRevision = Read3_Revision(false, true);
                            }
                        else {
                            UnknownNode(((object)(o)));
                        }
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
        /// Reads the root holding WSToolbar elements and adds each compatible toolbar to wtc, the
        /// Workspace's toolbar collection. It follows Read13_WSPopRoot step for step, including
        /// sending every non-namespace attribute on the root to UnknownNode.
        /// </summary>
        private void Read15_WSToolbarRoot(global::Autodesk.AutoCAD.Customization.WorkspaceToolbarCollection wtc, bool isNullable, bool checkType) {
            if ((isNullable && ReadNull())) {
                return;
            }
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (((xsiType != null) 
                            && ((object)xsiType.Name != (object)id44_WSToolbarRoot))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((!IsXmlnsAttribute(Reader.Name))) {
                    UnknownNode(((object)(wtc)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((object)Reader.LocalName == (object)id43_WSToolbar)) {
                        global::Autodesk.AutoCAD.Customization.WorkspaceToolbar newToolbar = Read16_WSToolbar(false, true);
                        // Incompatible toolbars are read through, so the cursor still advances,
                        // and then discarded instead of added.
                        if (newToolbar.IsCompatible) wtc.Add(newToolbar);
                        }
                    else {
                        UnknownNode(((object)(wtc)));
                    }
                }
                else {
                    UnknownNode(((object)(wtc)));
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
        }
        
        /// <summary>
        /// Builds a WorkspaceToolbar from eleven attributes giving its menu group, id, display
        /// value, orientation, position, row count and dock placement, plus Revision and
        /// ModifiedRev children.
        /// </summary>
        private global::Autodesk.AutoCAD.Customization.WorkspaceToolbar Read16_WSToolbar(bool isNullable, bool checkType) {
            if ((isNullable && ReadNull())) {
                return null;
            }
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (((xsiType != null) 
                            && ((object)xsiType.Name != (object)id43_WSToolbar))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            var o = new global::Autodesk.AutoCAD.Customization.WorkspaceToolbar();
            bool[] paramsRead = new bool[12];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[1] 
                            && (((object)Reader.LocalName == (object)id5_MenuGroup) 
                            && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                    o.MenuGroup = Reader.Value;
                    paramsRead[1] = true;
                }
                else {
                    if ((!paramsRead[2] 
                                && (((object)Reader.LocalName == (object)id81_pUID) 
                                && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                        // pUID fills ToolbarId here, the toolbar counterpart of PopMenuID on pop
                        // menus.
                        o.ToolbarId = Reader.Value;
                        paramsRead[2] = true;
                    }
                    else {
                        if ((!paramsRead[3] 
                                    && (((object)Reader.LocalName == (object)id82_RevisionLabel) 
                                    && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                            o.RevisionLabel = Reader.Value;
                            paramsRead[3] = true;
                        }
                        else {
                            if ((!paramsRead[4] 
                                        && (((object)Reader.LocalName == (object)id73_Display) 
                                        && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                // Display, xval, yval, rows, dockrow and dockcolumn all use
                                // XmlConvert.ToInt32, so any of them holding non-integer text or a
                                // value beyond the Int32 range throws and ends the read. No range
                                // check is made, so negative values are stored as given.
                                o.Display = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                paramsRead[4] = true;
                            }
                            else {
                                if ((!paramsRead[5] 
                                            && (((object)Reader.LocalName == (object)id63_ToolbarOrient) 
                                            && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                    // Orientation text goes through Read17_ToolbarOrient, which
                                    // throws on anything other than its five exact names.
                                    o.ToolbarOrient = Read17_ToolbarOrient(Reader.Value);
                                    paramsRead[5] = true;
                                }
                                else {
                                    if ((!paramsRead[6] 
                                                && (((object)Reader.LocalName == (object)id83_xval) 
                                                && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                        // xval fills XCoordinate and yval fills YCoordinate.
                                        // Unlike dockable windows, toolbars store dockrow and
                                        // dockcolumn under attributes with those exact names.
                                        o.XCoordinate = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                        paramsRead[6] = true;
                                    }
                                    else {
                                        if ((!paramsRead[7] 
                                                    && (((object)Reader.LocalName == (object)id84_yval) 
                                                    && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                            o.YCoordinate = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                            paramsRead[7] = true;
                                        }
                                        else {
                                            if ((!paramsRead[8] 
                                                        && (((object)Reader.LocalName == (object)id85_rows) 
                                                        && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                                o.Rows = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                                paramsRead[8] = true;
                                            }
                                            else {
                                                if ((!paramsRead[9] 
                                                            && (((object)Reader.LocalName == (object)id86_dockrow) 
                                                            && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                                    o.DockRow = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                                    paramsRead[9] = true;
                                                }
                                                else {
                                                    if ((!paramsRead[10] 
                                                                && (((object)Reader.LocalName == (object)id87_dockcolumn) 
                                                                && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                                        o.DockColumn = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                                        paramsRead[10] = true;
                                                    }
                                                    else {
                                                        if ((!paramsRead[11] 
                                                                    && (((object)Reader.LocalName == (object)id71_UID) 
                                                                    && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                                            o.ElementID = Reader.Value;
                                                            paramsRead[11] = true;
                                                        }
                                                        else {
                                                            if ((!IsXmlnsAttribute(Reader.Name))) {
                                                                UnknownNode(((object)(o)));
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // A toolbar accepts only Revision and ModifiedRev as children, with the same
                    // version-dependent placement as the other readers; anything else, a Name
                    // included, goes to UnknownNode.
                    if ((!paramsRead[0] 
                                && ((object)Reader.LocalName == (object)id3_Revision))) {
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        if (((object)Reader.LocalName == (object)id3_ModifiedRev))
                            {
                                o.SerializedRevision = Read3_Revision(false, true);
                            }
                        else {
                            UnknownNode(((object)(o)));
                        }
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
        /// Maps orientation text to ToolbarOrient by exact, case-sensitive match: left gives
        /// ToolbarOrient.left, but Left or an empty string reaches the default branch and throws
        /// the exception from CreateUnknownConstantException. Toolbars have no ignore value.
        /// </summary>
        private global::Autodesk.AutoCAD.Customization.ToolbarOrient Read17_ToolbarOrient(string s) {
            switch (s) {
                case "floating":
                    return ToolbarOrient.floating;
                case "top":
                    return ToolbarOrient.top;
                case "bottom":
                    return ToolbarOrient.bottom;
                case "left":
                    return ToolbarOrient.left;
                case "right":
                    return ToolbarOrient.right;
                default:
                    throw CreateUnknownConstantException(s, typeof(global::Autodesk.AutoCAD.Customization.ToolbarOrient));
            }
        }

        /// <summary>
        /// Maps dockable-window orientation text the same way as Read17_ToolbarOrient, with one
        /// more accepted value, ignore. Any other text, including different capitalisation, throws
        /// rather than falling back.
        /// </summary>
        private global::Autodesk.AutoCAD.Customization.DockableWindowOrient Read17_ESWOrient(string s)
        {
            switch (s)
            {
                case "floating":
                    return DockableWindowOrient.floating;
                case "top":
                    return DockableWindowOrient.top;
                case "bottom":
                    return DockableWindowOrient.bottom;
                case "left":
                    return DockableWindowOrient.left;
                case "right":
                    return DockableWindowOrient.right;
                case "ignore":
                    return DockableWindowOrient.ignore;
                default:
                    throw CreateUnknownConstantException(s, typeof(global::Autodesk.AutoCAD.Customization.DockableWindowOrient));
            }
        }


        /// <summary>
        /// Fills wdwc with dockable windows read from WSESW children, keeping those that are
        /// non-null and compatible. Unlike the pop-menu and toolbar roots, it accepts one
        /// attribute, Name, which is copied onto the collection itself; a repeated Name or any
        /// other attribute goes to UnknownNode.
        /// </summary>
        private void Read18_WSESWRoot(global::Autodesk.AutoCAD.Customization.WorkspaceDockableWindowCollection wdwc, bool isNullable, bool checkType) {
            if ((isNullable && ReadNull())) {
                return;
            }
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (((xsiType != null) 
                            && ((object)xsiType.Name != (object)id42_WSESWRoot))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[2] 
                            && (((object)Reader.LocalName == (object)id75_Name) 
                            && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                    // The Name attribute is stored on the collection object, not on any window.
                    wdwc.Name = Reader.Value;
                    paramsRead[2] = true;
                }
                else {
                    if ((!IsXmlnsAttribute(Reader.Name))) {
                        UnknownNode(((object)(wdwc)));
                    }
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((object)Reader.LocalName == (object)id41_WSESW)) {
                        global::Autodesk.AutoCAD.Customization.WorkspaceDockableWindow newESW = Read19_WSESW(false, true);
                        // Read19_WSESW returns null for a window whose ClassName equals
                        // ClassNames.kDashboard, after it has consumed that window's element, so
                        // such windows never reach wdwc.
                        if (newESW == null) continue;
                        // Windows that are non-null but whose IsCompatible is false are dropped
                        // after being read, as in the other root readers.
                        if (newESW.IsCompatible) wdwc.Add(newESW);
                        }
                    else {
                        UnknownNode(((object)(wdwc)));
                    }
                }
                else {
                    UnknownNode(((object)(wdwc)));
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
        }
        
        /// <summary>
        /// Builds a WorkspaceDockableWindow from up to twenty-one attributes and its Revision,
        /// ModifiedRev and Name children, then returns null instead when ClassName is
        /// ClassNames.kDashboard. The caller in this file passes isNullable as false, so for that
        /// call null comes only from the class-name test.
        /// </summary>
        private global::Autodesk.AutoCAD.Customization.WorkspaceDockableWindow Read19_WSESW(bool isNullable, bool checkType) {
            if ((isNullable && ReadNull())) {
                return null;
            }
            if (checkType) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (((xsiType != null) 
                            && ((object)xsiType.Name != (object)id41_WSESW))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            var o = new global::Autodesk.AutoCAD.Customization.WorkspaceDockableWindow();
            // Twenty-three slots: 0 and 1 for the Revision and Name children, 2 to 22 for the
            // attributes, one per attribute name.
            bool[] paramsRead = new bool[23];
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[2] 
                            && (((object)Reader.LocalName == (object)id73_Display) 
                            && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                    // Display, AllowDock and UseTransparency go through Read21_YesNoIgnoreToggle,
                    // which turns any unrecognised text into ignore instead of throwing.
                    o.Display = Read21_YesNoIgnoreToggle(Reader.Value);
                    paramsRead[2] = true;
                }
                else {
                    if ((!paramsRead[3] 
                                && (((object)Reader.LocalName == (object)id88_DockFloat) 
                                && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                        // DockFloat uses Read20_DockedFloatingIgnoreToggle, which likewise turns
                        // unrecognised text into ignore.
                        o.DockFloat = Read20_DockedFloatingIgnoreToggle(Reader.Value);
                        paramsRead[3] = true;
                    }
                    else {
                        if ((!paramsRead[4] 
                                    && (((object)Reader.LocalName == (object)id89_Orientation) 
                                    && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                            // Orientation, by contrast, uses Read17_ESWOrient, which throws on
                            // unknown text, so a bad Orientation aborts the read while a bad
                            // DockFloat does not.
                            o.Orientation = Read17_ESWOrient(Reader.Value);
                            paramsRead[4] = true;
                        }
                        else {
                            if ((!paramsRead[5] 
                                        && (((object)Reader.LocalName == (object)id90_AllowDock) 
                                        && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                o.AllowDock = Read21_YesNoIgnoreToggle(Reader.Value);
                                paramsRead[5] = true;
                            }
                            else {
                                if ((!paramsRead[6] 
                                            && (((object)Reader.LocalName == (object)id91_AutoHide) 
                                            && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                    // AutoHide uses the same on/off/ignore converter as the
                                    // Workspace's ScrollBars and similar attributes.
                                    o.AutoHide = Read22_OnOffIgnoreToggle(Reader.Value);
                                    paramsRead[6] = true;
                                }
                                else {
                                    if ((!paramsRead[7] 
                                                && (((object)Reader.LocalName == (object)id92_UseTransparency) 
                                                && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                        o.UseTransparency = Read21_YesNoIgnoreToggle(Reader.Value);
                                        paramsRead[7] = true;
                                    }
                                    else {
                                        if ((!paramsRead[8] 
                                                    && (((object)Reader.LocalName == (object)id93_TransparencyAmount) 
                                                    && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                            // TransparencyAmount is parsed with ToInt32 and stored
                                            // without a range check, so values such as 500 or -1
                                            // are kept as given; only non-integer or out-of-range
                                            // text throws.
                                            o.TransparencyAmount = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                            paramsRead[8] = true;
                                        }
                                        else {
                                            if ((!paramsRead[9] 
                                                        && (((object)Reader.LocalName == (object)id83_xval) 
                                                        && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                                o.XCoordinate = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                                paramsRead[9] = true;
                                            }
                                            else {
                                                if ((!paramsRead[10] 
                                                            && (((object)Reader.LocalName == (object)id84_yval) 
                                                            && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                                    o.YCoordinate = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                                    paramsRead[10] = true;
                                                }
                                                else {
                                                    if ((!paramsRead[11] 
                                                                && (((object)Reader.LocalName == (object)id94_Height) 
                                                                && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                                        // Height and Width are separate from the DockHeight
                                                        // and DockWidth attributes further down and fill
                                                        // their own members.
                                                        o.Height = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                                        paramsRead[11] = true;
                                                    }
                                                    else {
                                                        if ((!paramsRead[12] 
                                                                    && (((object)Reader.LocalName == (object)id95_Width) 
                                                                    && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                                            o.Width = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                                            paramsRead[12] = true;
                                                        }
                                                        else {
                                                            if ((!paramsRead[13] 
                                                                        && (((object)Reader.LocalName == (object)id96_dockxval) 
                                                                        && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                                                // dockxval fills DockColumn and dockyval fills
                                                                // DockRow, so the horizontal value chooses the
                                                                // column and the vertical one the row.
                                                                o.DockColumn = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                                                paramsRead[13] = true;
                                                            }
                                                            else {
                                                                if ((!paramsRead[14] 
                                                                            && (((object)Reader.LocalName == (object)id97_dockyval) 
                                                                            && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                                                    o.DockRow = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                                                    paramsRead[14] = true;
                                                                }
                                                                else {
                                                                    if ((!paramsRead[15] 
                                                                                && (((object)Reader.LocalName == (object)id98_dockwidth) 
                                                                                && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                                                        o.DockWidth = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                                                        paramsRead[15] = true;
                                                                    }
                                                                    else {
                                                                        if ((!paramsRead[16] 
                                                                                    && (((object)Reader.LocalName == (object)id99_dockheight) 
                                                                                    && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                                                            o.DockHeight = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                                                            paramsRead[16] = true;
                                                                        }
                                                                        else {
                                                                            if ((!paramsRead[17] 
                                                                                        && (((object)Reader.LocalName == (object)id100_DefaultGroup) 
                                                                                        && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                                                                // DefaultGroup, ClassName and CommandName are kept
                                                                                // as raw text. ClassName is the one tested after the
                                                                                // element ends to decide whether the window is
                                                                                // returned at all.
                                                                                o.DefaultGroup = Reader.Value;
                                                                                paramsRead[17] = true;
                                                                            }
                                                                            else {
                                                                                if ((!paramsRead[18] 
                                                                                            && (((object)Reader.LocalName == (object)id101_ClassName) 
                                                                                            && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                                                                    o.ClassName = Reader.Value;
                                                                                    paramsRead[18] = true;
                                                                                }
                                                                                else {
                                                                                    if ((!paramsRead[19] 
                                                                                                && (((object)Reader.LocalName == (object)id102_CommandName) 
                                                                                                && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                                                                        o.CommandName = Reader.Value;
                                                                                        paramsRead[19] = true;
                                                                                    }
                                                                                    else {
                                                                                        if ((!paramsRead[20] 
                                                                                                    && (((object)Reader.LocalName == (object)id103_CommandPosition) 
                                                                                                    && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                                                                            o.CommandPosition = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                                                                            paramsRead[20] = true;
                                                                                        }
                                                                                        else {
                                                                                            if ((!paramsRead[21] 
                                                                                                        && (((object)Reader.LocalName == (object)id71_UID) 
                                                                                                        && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                                                                                o.ElementID = Reader.Value;
                                                                                                paramsRead[21] = true;
                                                                                            }
                                                                                            else {
                                                                                                if ((!paramsRead[22] 
                                                                                                            && (((object)Reader.LocalName == (object)id_AnchorPosition) 
                                                                                                            && ((object)Reader.NamespaceURI == (object)id54_Item)))) {
                                                                                                    // AnchorPosition is an integer parsed like the other
                                                                                                    // numeric attributes, failing the same way on bad
                                                                                                    // text.
                                                                                                    o.AnchorPosition = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                                                                                    paramsRead[22] = true;
                                                                                                }
                                                                                                else {
                                                                                                    if ((!IsXmlnsAttribute(Reader.Name))) {
                                                                                                        UnknownNode(((object)(o)));
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Children follow the same rules as in Read10_WorkspaceConfig: one Revision
                    // placed by file version, each ModifiedRev overwriting SerializedRevision, and
                    // one Name read as an XlateString.
                    if ((!paramsRead[0] 
                                && ((object)Reader.LocalName == (object)id3_Revision))) {
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            o.SerializedRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            o.CompatibilityRevision = Read3_Revision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        if (((object)Reader.LocalName == (object)id3_ModifiedRev))
                            {
                                o.SerializedRevision = Read3_Revision(false, true);
                            }
                        else {
                            if ((!paramsRead[1] 
                                        && ((object)Reader.LocalName == (object)id75_Name))) {
                                o.SerializedName = Read11_XlateString(false, true);
                                paramsRead[1] = true;
                            }
                            else {
                                UnknownNode(((object)(o)));
                            }
                        }
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            // The comparison is ordinal, so it is exact and case-sensitive. A window with no
            // ClassName attribute keeps a null ClassName, and String.Compare ranks null below any
            // non-null string, so such a window is kept.
            if (String.Compare(o.ClassName, ClassNames.kDashboard, StringComparison.Ordinal) == 0)
            {
                // POST RIO IMPLEMENTATION
                o = null;
            }
            return o;
        }
        
        /// <summary>
        /// Maps DockFloat text to docked, floating or ignore. Unlike the orientation readers it
        /// never throws: misspelt, differently capitalised or empty text such as Docked becomes
        /// ignore.
        /// </summary>
        private global::Autodesk.AutoCAD.Customization.DockedFloatingIgnoreToggle Read20_DockedFloatingIgnoreToggle(string s) {
            switch (s) {
                case "docked":
                    return DockedFloatingIgnoreToggle.docked;
                case "floating":
                    return DockedFloatingIgnoreToggle.floating;
                case "ignore":
                    return DockedFloatingIgnoreToggle.ignore;
                default:
                    return DockedFloatingIgnoreToggle.ignore;
            }
        }
        
        /// <summary>
        /// Maps yes, no and ignore to YesNoIgnoreToggle. Any other text, for example Yes or true,
        /// falls to the default branch and becomes ignore, so a bad value is stored as ignore
        /// instead of failing the read.
        /// </summary>
        private global::Autodesk.AutoCAD.Customization.YesNoIgnoreToggle Read21_YesNoIgnoreToggle(string s) {
            switch (s) {
                case "yes":
                    return YesNoIgnoreToggle.yes;
                case "no":
                    return YesNoIgnoreToggle.no;
                case "ignore":
                    return YesNoIgnoreToggle.ignore;
                default:
                    return YesNoIgnoreToggle.ignore;
            }
        }
    }
}
