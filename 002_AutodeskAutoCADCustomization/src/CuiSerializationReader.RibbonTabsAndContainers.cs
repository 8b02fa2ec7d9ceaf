/*
 * Reads the ribbon part of a customization XML document, namely tab sources, tab selectors, panel
 * references, rows, row panels, fold panels, split buttons and data-bound drop-downs, into
 * customization objects, along with string-to-enum converters for their attributes. Every element
 * reader follows the same sequence: an optional nil and xsi:type check, an attribute loop with
 * per-field seen flags, an early return for self-closing elements, then a child loop that runs
 * until the end tag and finishes with ReadEndElement. Each reader must be entered on the element's
 * start tag and leaves the reader past its end tag. Container readers recurse into child readers
 * and keep only children whose IsCompatible is true. The first Revision child is routed by the
 * shared CUIParser.currentFileVersion compared against PostRioFileVer.
 */
namespace Autodesk.AutoCAD.Customization {
    using System.Xml.Serialization;
    using System.Xml;
    using System;
    
    
    internal partial class CuiSerializationReader : System.Xml.Serialization.XmlSerializationReader {

        #region Read functions

        /// <summary>
        /// Builds a RibbonTabSource from the current element. Attributes fill the ID, key tip,
        /// display settings and text. Child elements then supply revision data, aliases, a
        /// translatable name and the ordered panel references. It returns null only when isNullable
        /// is true and ReadNull finds a nil element; with isNullable false it always returns an
        /// object or throws.
        /// </summary>
        private RibbonTabSource Read_RibbonTabSource(bool isNullable, bool checkType, MenuGroup menugroup) {
            // ReadNull consumes a nil element, so returning here leaves the reader already past
            // it.
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            // With checkType set, an xsi:type that Extensions.IsNotA rejects for the tab source
            // type aborts the read with an unknown-type exception before any object is built.
            if (checkType) {
                global::System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
                if (Extensions.IsNotA(this.id_RibbonTabSource, xsiType)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            #region New for CUIx
#pragma warning disable CS8625
            // The object is created before any attribute is read, so each matched attribute is
            // assigned directly and UnknownNode can be given the object being filled.
            Autodesk.AutoCAD.Customization.RibbonTabSource o = new Autodesk.AutoCAD.Customization.RibbonTabSource();
#pragma warning restore CS8625
            #endregion
            // One flag per single-valued field: slot 0 guards the first Revision child and slots 1
            // to 6 guard the six attributes. A repeated attribute fails its flag test, falls
            // through to the last branch and is reported through UnknownNode instead of
            // overwriting the first value.
            bool[] paramsRead = new bool[10];
            // Names are compared with Object.ReferenceEquals, which matches only when the id
            // fields hold the same atomized string instances that the reader's name table returns.
            // A matching attribute must also be in the id54_Item namespace.
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] && Object.ReferenceEquals(this.Reader.LocalName, this.id71_UID)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] && Object.ReferenceEquals(this.Reader.LocalName, this.id_KeyTip)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.KeyTip = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else if (((!paramsRead[3] && Object.ReferenceEquals(this.Reader.LocalName, this.id_DefaultDisplay)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.DefaultDisplay = this.Read_DefaultDisplay(this.Reader.Value);
                    paramsRead[3] = true;
                }
                else if (((!paramsRead[4] && Object.ReferenceEquals(this.Reader.LocalName, this.id_Text)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.Text = this.Reader.Value;
                    paramsRead[4] = true;
                }
                else if (((!paramsRead[5] && Object.ReferenceEquals(this.Reader.LocalName, this.id_DisplayType)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    // DisplayType goes through Read_RibbonContextualTabDisplayType, which throws
                    // on any spelling it does not list, so a bad value aborts the whole tab read.
                    o.DisplayType = this.Read_RibbonContextualTabDisplayType(this.Reader.Value);
                    paramsRead[5] = true;
                }
                else if (((!paramsRead[6] && Object.ReferenceEquals(this.Reader.LocalName, this.id_WorkspaceBehavior)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.WorkspaceBehavior = this.Read_WorkspaceBehavior(this.Reader.Value);
                    paramsRead[6] = true;
                }
                else {
                    // Namespace declarations are skipped silently; every other unmatched
                    // attribute, including a repeat, is reported.
                    if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
            }
            // Returns to the element node before testing IsEmptyElement, because the attribute
            // loop leaves the reader on the last attribute.
            this.Reader.MoveToElement();
            // A self-closing element has no children, so Skip moves past it and the tab comes back
            // with only its attribute values: no revision, aliases or panels.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // Child loop: MoveToContent skips whitespace and comments, so each pass lands on an
            // element, on text, or on the closing tag that ends the loop.
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Only the first Revision child is honoured here. A second one fails the flag
                    // test, matches none of the later names and is reported through UnknownNode.
                    if ((!paramsRead[0] && Object.ReferenceEquals(this.Reader.LocalName, this.id3_Revision))) {
                        // The target field depends on the shared CUIParser.currentFileVersion,
                        // which must be set before this reader runs. Below PostRioFileVer,
                        // Revision fills SerializedRevision; otherwise it fills
                        // CompatibilityRevision. ModifiedRev always writes SerializedRevision, so
                        // in an older file with Revision followed by ModifiedRev, the second read
                        // wins.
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
                    else if (Object.ReferenceEquals(this.Reader.LocalName, this.id123_Alias)) {
                        // Aliases accumulate in document order, one entry per Alias element.
                        // ReadElementString consumes the whole element, including its end tag.
                        o.Aliases.Add(this.Reader.ReadElementString());
                    }
                    else if (Object.ReferenceEquals(this.Reader.LocalName, this.id75_Name)) {
                        // Name is unflagged as well; each occurrence replaces SerializedName.
                        o.SerializedName = this.Read11_XlateString(false, false);
                    }
                    else if (Object.ReferenceEquals(this.Reader.LocalName, this.id_RibbonPanelSourceReference)) {
                        #region New for CUIx
#pragma warning disable CS8603
                        // Because isNullable is false, the reference reader never returns null
                        // here, so IsCompatible can be read directly. An incompatible reference
                        // has still been fully read, which keeps the reader positioned, but it is
                        // left out of Items.
                        RibbonPanelSourceReference item = this.Read_RibbonPanelSourceReference(false, true, menugroup);
                        if (item.IsCompatible)
                            o.Items.Add(item);
                    #endregion
                    }
                    else {
                        // Unrecognised child elements are handed to UnknownNode, and the loop
                        // relies on it to move the reader past the node.
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    // Text or other non-element content between children is reported the same way.
                    UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
            }
            // Consumes the closing tag so the caller resumes at the next sibling.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Maps DisplayType text to ContextualTabDisplayType. Matching is exact and case-sensitive:
        /// "FullWithFocus" yields Full, the same value as "Full", while "full" or an empty string
        /// reaches the default branch and throws an unknown-constant exception.
        /// </summary>
        private ContextualTabDisplayType Read_RibbonContextualTabDisplayType(string s) {
            switch (s) {
                case "Full":
                    return ContextualTabDisplayType.Full;
                case "FullWithFocus":
                    return ContextualTabDisplayType.Full;
                case "FullWithoutFocus":
                    return ContextualTabDisplayType.FullWithoutFocus;
                case "Merged":
                    return ContextualTabDisplayType.Merged;
                default:
                    throw base.CreateUnknownConstantException(s, typeof(ContextualTabDisplayType));
            }
        }
        /// <summary>
        /// Builds a RibbonTabSelector from its Rule, UID and Tabs attributes. Tabs is stored as one
        /// raw string in RibbonSelectorTabs without being split or checked. Its children carry only
        /// revision data.
        /// </summary>
        private RibbonTabSelector Read_RibbonTabSelector(bool isNullable, bool checkType, MenuGroup menugroup) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            if (checkType) {
                global::System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
                if (Extensions.IsNotA(this.id_RibbonTabSelector, xsiType)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
#pragma warning disable CS8625
            Autodesk.AutoCAD.Customization.RibbonTabSelector o = new Autodesk.AutoCAD.Customization.RibbonTabSelector();
            // Slot 0 guards the first Revision child and slots 1 to 3 guard the three attributes.
            bool[] paramsRead = new bool[5];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] && Object.ReferenceEquals(this.Reader.LocalName, this.id_Rule)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.Rule = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] && Object.ReferenceEquals(this.Reader.LocalName, this.id71_UID)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.ElementID = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else if (((!paramsRead[3] && Object.ReferenceEquals(this.Reader.LocalName, this.id_Tabs)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.RibbonSelectorTabs = this.Reader.Value;
                    paramsRead[3] = true;
                }
                else {
                    if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
            }
            this.Reader.MoveToElement();
            // A self-closing selector returns with only its attributes set.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Same Revision routing as the tab source: the version test picks
                    // SerializedRevision or CompatibilityRevision, and any later Revision child is
                    // reported as unknown.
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
                        paramsRead[0] = true;
                    }
                    else if (Object.ReferenceEquals(this.Reader.LocalName, this.id3_ModifiedRev)) {
                        o.SerializedRevision = this.Read3_Revision(false, true);
                    }
                    else {
                        // A selector has no item children, so any other element is reported rather
                        // than parsed.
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
        /// Reads one panel reference inside a tab from its PanelId, UID and ResizeStyle attributes.
        /// PanelId is kept as the raw attribute string; no panel lookup happens in this reader.
        /// ResizeStyle is converted by Read_RibbonPanelResizeStyle.
        /// </summary>
        private RibbonPanelSourceReference Read_RibbonPanelSourceReference(bool isNullable, bool checkType, MenuGroup menugroup) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            if (checkType) {
                global::System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
                if (Extensions.IsNotA(this.id_RibbonPanelSourceReference, xsiType)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
#pragma warning disable CS8625
            Autodesk.AutoCAD.Customization.RibbonPanelSourceReference o = new Autodesk.AutoCAD.Customization.RibbonPanelSourceReference();
            // Slot 0 guards the first Revision child; slots 1 to 3 guard PanelId, UID and
            // ResizeStyle.
            bool[] paramsRead = new bool[4];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] && Object.ReferenceEquals(this.Reader.LocalName, this.id_PanelId)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.PanelId = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] && Object.ReferenceEquals(this.Reader.LocalName, this.id71_UID)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.ElementID = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else if (((!paramsRead[3] && Object.ReferenceEquals(this.Reader.LocalName, this.id_ResizeStyle)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.ResizeStyle = this.Read_RibbonPanelResizeStyle(this.Reader.Value);
                    paramsRead[3] = true;
                }
                else {
                    if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                        UnknownNode(((object)(o)));
                    }
                }
            }
            this.Reader.MoveToElement();
            // A self-closing reference returns at once, carrying no revision data.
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
                        // References hold no child items, so anything besides Revision and
                        // ModifiedRev is reported.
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
        /// Converts orientation text to the WPF Orientation enum. Only the exact strings
        /// "Horizontal" and "Vertical" are accepted; anything else throws an unknown-constant
        /// exception.
        /// </summary>
        private System.Windows.Controls.Orientation Read_ControlOrientation(string s) {
            switch (s) {
                case "Horizontal":
                    return System.Windows.Controls.Orientation.Horizontal;
                case "Vertical":
                    return System.Windows.Controls.Orientation.Vertical;
                default:
                    throw base.CreateUnknownConstantException(s, typeof(RibbonPanelOrient));
            }
        }

        /// <summary>
        /// Strict item-size mapping: only "Standard", "Medium" and "Large" pass, and any other
        /// text, including a lowercase spelling, throws.
        /// </summary>
        private Autodesk.AutoCAD.Customization.RibbonItemSize Read_RibbonItemSize(string s) {
            switch (s) {
                case "Standard":
                    return Autodesk.AutoCAD.Customization.RibbonItemSize.Standard;
                case "Medium":
                    return Autodesk.AutoCAD.Customization.RibbonItemSize.Medium;
                case "Large":
                    return Autodesk.AutoCAD.Customization.RibbonItemSize.Large;
                default:
                    throw base.CreateUnknownConstantException(s, typeof(Autodesk.AutoCAD.Customization.RibbonItemSize));
            }
        }
        /// <summary>
        /// Reads a row of ribbon items with IsInSlideoutPanel and UID attributes. Its children are
        /// ModifiedRev or ribbon items whose concrete type Read_RibbonItem chooses from the element
        /// name. There is no Revision branch, so a Revision child is offered to Read_RibbonItem
        /// like any other element.
        /// </summary>
        private RibbonRow Read_RibbonRow(bool isNullable, bool checkType, MenuGroup menugroup) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            if (checkType) {
                global::System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
                if (Extensions.IsNotA(this.id_RibbonRow, xsiType)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            #region New for CUIx
            RibbonRow o = new RibbonRow();
            #endregion
            // Slots 1 and 2 guard the two attributes.
            bool[] paramsRead = new bool[3];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] && Object.ReferenceEquals(this.Reader.LocalName, this.id_IsInSlideoutPanel)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    // The value is lowercased first so that "True" or "FALSE" parse.
                    // XmlConvert.ToBoolean accepts true, false, 1 and 0; any other text throws a
                    // FormatException that ends the read.
                    o.IsInSlideoutPanel = XmlConvert.ToBoolean(this.Reader.Value.ToLower());
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] && Object.ReferenceEquals(this.Reader.LocalName, this.id71_UID)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.ElementID = this.Reader.Value;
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
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // ModifiedRev is tested before the item dispatch, so it is never passed to
                    // Read_RibbonItem.
                    if (Object.ReferenceEquals(this.Reader.LocalName, this.id3_ModifiedRev)) {
                        o.SerializedRevision = this.Read3_Revision(false, true);
                    }
                    else {
                        #region New for CUIx
#pragma warning restore CS8625
                        // The element's local name selects the item type, and menugroup is passed
                        // through for nested content.
                        RibbonItem item = this.Read_RibbonItem(this.Reader.LocalName, false, true, menugroup);
                        // A null result sends the element to UnknownNode. A produced item is added
                        // only when IsCompatible is true, so incompatible items are consumed but
                        // dropped, and kept items stay in document order.
                        if (item != null)
                        {
                            if (item.IsCompatible)
                                o.Items.Add(item);
                            #endregion
                        }
                        else {
                            UnknownNode(((object)(o)));
                        }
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
        /// Strict list-style mapping. "List" is accepted and read as IconText, so a file using it
        /// loads with the IconText style. Any unlisted text throws.
        /// </summary>
        private RibbonSplitButtonListStyle Read_RibbonSplitButtonListStyle(string s) {
            switch (s) {
                case "Icon":
                    return RibbonSplitButtonListStyle.Icon;
                case "IconText":
                    return RibbonSplitButtonListStyle.IconText;
                case "Descriptive":
                    return RibbonSplitButtonListStyle.Descriptive;
                case "List":
                    return RibbonSplitButtonListStyle.IconText;
                default:
                    throw base.CreateUnknownConstantException(s, typeof(RibbonSplitButtonListStyle));
            }
        }

        /// <summary>
        /// Strict behaviour mapping over five exact names; unknown text throws and aborts the
        /// enclosing split button read.
        /// </summary>
        private RibbonSplitButtonBehavior Read_RibbonSplitButtonBehavior(string s) {
            switch (s) {
                case "DropDownFollow":
                    return RibbonSplitButtonBehavior.DropDownFollow;
                case "DropDownNoFollow":
                    return RibbonSplitButtonBehavior.DropDownNoFollow;
                case "SplitFollow":
                    return RibbonSplitButtonBehavior.SplitFollow;
                case "SplitNoFollow":
                    return RibbonSplitButtonBehavior.SplitNoFollow;
                case "SplitFollowStaticText":
                    return RibbonSplitButtonBehavior.SplitFollowStaticText;
                default:
                    throw base.CreateUnknownConstantException(s, typeof(RibbonSplitButtonBehavior));
            }
        }

        /// <summary>
        /// Lenient mapping: unknown text, empty text or a different letter case falls back to
        /// LargeWithText instead of throwing. Example: "smallwithtext" yields LargeWithText, not
        /// SmallWithText.
        /// </summary>
        private RibbonButtonStyle Read_RibbonButtonStyle(string s) {
            switch (s) {
                case "LargeWithText":
                    return RibbonButtonStyle.LargeWithText;
                case "LargeWithHorizontalText":
                    return RibbonButtonStyle.LargeWithHorizontalText;
                case "SmallWithText":
                    return RibbonButtonStyle.SmallWithText;
                case "SmallWithoutText":
                    return RibbonButtonStyle.SmallWithoutText;
                case "LargeWithoutText":
                    return RibbonButtonStyle.LargeWithoutText;
                default:
                    return RibbonButtonStyle.LargeWithText;
            }
        }

        /// <summary>
        /// Lenient row-panel resize mapping: anything unlisted becomes None, the same result as an
        /// explicit "None".
        /// </summary>
        private RibbonRowPanelResizeStyle Read_RibbonRowPanelResizeStyle(string s) {
            switch (s) {
                case "DoNotResize":
                    return RibbonRowPanelResizeStyle.DoNotResize;
                case "NeverHideText":
                    return RibbonRowPanelResizeStyle.NeverHideText;
                case "NeverShrink":
                    return RibbonRowPanelResizeStyle.NeverShrink;
                case "NeverWrap":
                    return RibbonRowPanelResizeStyle.NeverWrap;
                case "None":
                    return RibbonRowPanelResizeStyle.None;
                default:
                    return RibbonRowPanelResizeStyle.None;
            }
        }

        /// <summary>
        /// Only "DoNotResize" gives a non-default value; every other string, including "None",
        /// yields None.
        /// </summary>
        private RibbonFoldPanelResizeStyle Read_RibbonFoldPanelResizeStyle(string s) {
            switch (s) {
                case "DoNotResize":
                    return RibbonFoldPanelResizeStyle.DoNotResize;
                case "None":
                    return RibbonFoldPanelResizeStyle.None;
                default:
                    return RibbonFoldPanelResizeStyle.None;
            }
        }

        /// <summary>
        /// Lenient size mapping that defaults to Large. Example: "Tiny" and "small" both come back
        /// as Large; only the exact "Small" gives Small.
        /// </summary>
        private Autodesk.AutoCAD.Customization.RibbonFoldPanelItemSize Read_RibbonFoldPanelItemSize(string s) {
            switch (s) {
                case "Small":
                    return Autodesk.AutoCAD.Customization.RibbonFoldPanelItemSize.Small;
                case "Medium":
                    return Autodesk.AutoCAD.Customization.RibbonFoldPanelItemSize.Medium;
                case "Large":
                    return Autodesk.AutoCAD.Customization.RibbonFoldPanelItemSize.Large;
                default:
                    return Autodesk.AutoCAD.Customization.RibbonFoldPanelItemSize.Large;
            }
        }
        /// <summary>
        /// Reads a split button. Attributes set its identity, text, images, list style, behaviour,
        /// button style, key tip and grouping, plus the ID and type of its nested Command. Children
        /// carry revisions, the translatable description and tooltip title, and nested ribbon items
        /// that are added to Items.
        /// </summary>
        private RibbonSplitButton Read_RibbonSplitButton(bool isNullable, bool checkType, MenuGroup menugroup) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            if (checkType) {
                global::System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
                if (Extensions.IsNotA(this.id_RibbonSplitButton, xsiType)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            #region New for CUIx
#pragma warning disable CS8625
            Autodesk.AutoCAD.Customization.RibbonSplitButton o = new Autodesk.AutoCAD.Customization.RibbonSplitButton();
            #endregion
            // Slot 0 guards the first Revision child; slots 1 to 12 guard the twelve attributes.
            bool[] paramsRead = new bool[13];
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
                    // An empty Text attribute is ignored, so Text keeps whatever value it already
                    // had. The flag is set either way, so a second Text attribute on the same
                    // element is reported rather than used.
                    if ((string.IsNullOrEmpty(this.Reader.Value) == false))
                    {
                        o.Text = this.Reader.Value;
                    }
                    paramsRead[3] = true;
                }
                else if (((!paramsRead[4] && Object.ReferenceEquals(this.Reader.LocalName, this.id108_SmallImage)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.SmallImage = this.Reader.Value;
                    paramsRead[4] = true;
                }
                else if (((!paramsRead[5] && Object.ReferenceEquals(this.Reader.LocalName, this.id109_LargeImage)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.LargeImage = this.Reader.Value;
                    paramsRead[5] = true;
                }
                else if (((!paramsRead[6] && Object.ReferenceEquals(this.Reader.LocalName, this.id_ListStyle)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    // A "List" value arrives as IconText. An unknown list style or behaviour
                    // throws, while an unknown button style silently becomes LargeWithText.
                    o.ListStyle = this.Read_RibbonSplitButtonListStyle(this.Reader.Value);
                    paramsRead[6] = true;
                }
                else if (((!paramsRead[7] && Object.ReferenceEquals(this.Reader.LocalName, this.id_Behavior)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.Behavior = this.Read_RibbonSplitButtonBehavior(this.Reader.Value);
                    paramsRead[7] = true;
                }
                else if (((!paramsRead[8] && Object.ReferenceEquals(this.Reader.LocalName, this.id_ButtonStyle)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.ButtonStyle = this.Read_RibbonButtonStyle(this.Reader.Value);
                    paramsRead[8] = true;
                }
                else if (((!paramsRead[9] && Object.ReferenceEquals(this.Reader.LocalName, this.id_KeyTip)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.KeyTip = this.Reader.Value;
                    paramsRead[9] = true;
                }
                else if (((!paramsRead[10] && Object.ReferenceEquals(this.Reader.LocalName, this.id_CommandId)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    // CommandId and CommandType write into the nested Command object rather than
                    // the button itself, so o.Command must be non-null right after construction or
                    // these lines throw.
                    o.Command.CommandID = this.Reader.Value;
                    paramsRead[10] = true;
                }
                else if (((!paramsRead[11] && Object.ReferenceEquals(this.Reader.LocalName, this.id_Grouping)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    // Same lowercase-then-XmlConvert.ToBoolean parsing as the row's slide-out
                    // flag; text other than true, false, 1 or 0 throws.
                    o.Grouping = XmlConvert.ToBoolean(this.Reader.Value.ToLower());
                    paramsRead[11] = true;
                }
                else if (((!paramsRead[12] && Object.ReferenceEquals(this.Reader.LocalName, this.id_CommandType)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.Command.CommandType = this.Read_CommandType(this.Reader.Value);
                    paramsRead[12] = true;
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
                    else if (Object.ReferenceEquals(this.Reader.LocalName, this.id80_Description)) {
                        o.SerializedDescription = this.Read11_XlateString(false, false);
                    }
                    else if (Object.ReferenceEquals(this.Reader.LocalName, this.id_TooltipTitle)) {
                        #region New for CUIx
#pragma warning restore CS8625
                        // TooltipTitle is read the same way as Description, and a later occurrence
                        // replaces an earlier one.
                        o.SerializedTooltipTitle = this.Read11_XlateString(false, false);
                    }
                    else {
                        // Any name not caught above, including a second Revision after the flag is
                        // set, is offered to Read_RibbonItem. A null result sends the element to
                        // UnknownNode; a non-null one is kept only if compatible.
                        RibbonItem item = this.Read_RibbonItem(this.Reader.LocalName, false, true, menugroup);
                        if (item != null)
                        {
                            if (item.IsCompatible)
                                o.Items.Add(item);
                        }
                        #endregion
                        else {
                            UnknownNode(((object)(o)));
                        }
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
        /// Reads a data-bound drop-down. Its attributes are those of the split button minus
        /// Behavior, CommandId, CommandType and Grouping. Its children are revision data only, so
        /// unlike the split button it gains no nested items here.
        /// </summary>
        private RibbonDataBoundDropDown Read_RibbonDataBoundDropDown(bool isNullable, bool checkType, MenuGroup menugroup) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            if (checkType) {
                global::System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
                if (Extensions.IsNotA(this.id_RibbonDataBoundDropDown, xsiType)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
#pragma warning disable CS8625
            Autodesk.AutoCAD.Customization.RibbonDataBoundDropDown o = new Autodesk.AutoCAD.Customization.RibbonDataBoundDropDown();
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
                    // Text follows the split button rule: an empty value keeps the current text,
                    // and the flag is set either way.
                    if ((string.IsNullOrEmpty(this.Reader.Value) == false))
                    {
                        o.Text = this.Reader.Value;
                    }
                    paramsRead[3] = true;
                }
                else if (((!paramsRead[4] && Object.ReferenceEquals(this.Reader.LocalName, this.id108_SmallImage)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.SmallImage = this.Reader.Value;
                    paramsRead[4] = true;
                }
                else if (((!paramsRead[5] && Object.ReferenceEquals(this.Reader.LocalName, this.id109_LargeImage)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.LargeImage = this.Reader.Value;
                    paramsRead[5] = true;
                }
                else if (((!paramsRead[6] && Object.ReferenceEquals(this.Reader.LocalName, this.id_ListStyle)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    // List style reuses the split button converter, so the same strict names apply
                    // and "List" becomes IconText.
                    o.ListStyle = this.Read_RibbonSplitButtonListStyle(this.Reader.Value);
                    paramsRead[6] = true;
                }
                else if (((!paramsRead[7] && Object.ReferenceEquals(this.Reader.LocalName, this.id_ButtonStyle)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.ButtonStyle = this.Read_RibbonButtonStyle(this.Reader.Value);
                    paramsRead[7] = true;
                }
                else if (((!paramsRead[8] && Object.ReferenceEquals(this.Reader.LocalName, this.id_KeyTip)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.KeyTip = this.Reader.Value;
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
                        // Any child other than the first Revision or a ModifiedRev is reported,
                        // not parsed.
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
        /// Reads a row panel. The optional ResizeStyle, ResizePriority and TopJustify attributes
        /// are parsed only when non-empty, and RibbonRow children become its Items.
        /// </summary>
        private RibbonRowPanel Read_RibbonRowPanel(bool isNullable, bool checkType, MenuGroup menugroup) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            if (checkType) {
                global::System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
                if (Extensions.IsNotA(this.id_RibbonRowPanel, xsiType)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
#pragma warning disable CS8625
            Autodesk.AutoCAD.Customization.RibbonRowPanel o = new Autodesk.AutoCAD.Customization.RibbonRowPanel();
            bool[] paramsRead = new bool[5];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] && Object.ReferenceEquals(this.Reader.LocalName, this.id71_UID)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] && Object.ReferenceEquals(this.Reader.LocalName, this.id_ResizeStyle)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    // An empty value skips the converter entirely, so the property keeps its prior
                    // value instead of being defaulted or causing a throw.
                    if ((string.IsNullOrEmpty(this.Reader.Value) == false))
                    {
                        o.ResizeStyle = this.Read_RibbonRowPanelResizeStyle(this.Reader.Value);
                    }
                    paramsRead[2] = true;
                }
                else if (((!paramsRead[3] && Object.ReferenceEquals(this.Reader.LocalName, this.id_ResizePriority)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    if ((string.IsNullOrEmpty(this.Reader.Value) == false))
                    {
                        // XmlConvert.ToInt32 takes invariant integer text: "3" gives 3, while
                        // "3.5", "high" or a value beyond the Int32 range throws and stops the
                        // read.
                        o.ResizePriority = XmlConvert.ToInt32(this.Reader.Value);
                    }
                    paramsRead[3] = true;
                }
                else if (((!paramsRead[4] && Object.ReferenceEquals(this.Reader.LocalName, this.id_TopJustify)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    if ((string.IsNullOrEmpty(this.Reader.Value) == false))
                    {
                        o.TopJustify = XmlConvert.ToBoolean(this.Reader.Value.ToLower());
                    }
                    paramsRead[4] = true;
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
                    else if (Object.ReferenceEquals(this.Reader.LocalName, this.id_RibbonRow)) {
                        #region New for CUIx
#pragma warning restore CS8625
                        // Rows use their own reader rather than Read_RibbonItem. The result is
                        // non-null because isNullable is false, and it is added only when
                        // compatible.
                        RibbonRow item = this.Read_RibbonRow(false, true, menugroup);
                        if (item.IsCompatible)
                            o.Items.Add(item);
                    }
                    else if (Object.ReferenceEquals(this.Reader.LocalName, this.id3_ModifiedRev)) {
                        o.SerializedRevision = this.Read3_Revision(false, true);
                        #endregion
                    }
                    else {
                        // Any other element, including a second Revision, is reported.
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
        /// Reads a fold panel from its resize style, priority, top justification and three size
        /// attributes. Its children are ModifiedRev or ribbon items dispatched by element name.
        /// </summary>
        private RibbonFoldPanel Read_RibbonFoldPanel(bool isNullable, bool checkType, MenuGroup menugroup) {
            if ((isNullable && this.ReadNull())) {
                return null;
            }
            if (checkType) {
                global::System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
                if (Extensions.IsNotA(this.id_RibbonFoldPanel, xsiType)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
#pragma warning disable CS8625
            Autodesk.AutoCAD.Customization.RibbonFoldPanel o = new Autodesk.AutoCAD.Customization.RibbonFoldPanel();
            // Slots 1 to 7 guard the seven attributes.
            bool[] paramsRead = new bool[8];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] && Object.ReferenceEquals(this.Reader.LocalName, this.id71_UID)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    o.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] && Object.ReferenceEquals(this.Reader.LocalName, this.id_ResizeStyle)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    if ((string.IsNullOrEmpty(this.Reader.Value) == false))
                    {
                        // The fold resize converter only distinguishes DoNotResize, so any other
                        // non-empty text lands on None.
                        o.ResizeStyle = this.Read_RibbonFoldPanelResizeStyle(this.Reader.Value);
                    }
                    paramsRead[2] = true;
                }
                else if (((!paramsRead[3] && Object.ReferenceEquals(this.Reader.LocalName, this.id_ResizePriority)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    if ((string.IsNullOrEmpty(this.Reader.Value) == false))
                    {
                        o.ResizePriority = XmlConvert.ToInt32(this.Reader.Value);
                    }
                    paramsRead[3] = true;
                }
                else if (((!paramsRead[4] && Object.ReferenceEquals(this.Reader.LocalName, this.id_TopJustify)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    if ((string.IsNullOrEmpty(this.Reader.Value) == false))
                    {
                        o.TopJustify = XmlConvert.ToBoolean(this.Reader.Value.ToLower());
                    }
                    paramsRead[4] = true;
                }
                else if (((!paramsRead[5] && Object.ReferenceEquals(this.Reader.LocalName, this.id_DefaultSize)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    if ((string.IsNullOrEmpty(this.Reader.Value) == false))
                    {
                        // DefaultSize, MaximumSize and MinimumSize share the lenient size
                        // converter, so a misspelt non-empty value becomes Large while an empty
                        // one is left alone.
                        o.DefaultSize = this.Read_RibbonFoldPanelItemSize(this.Reader.Value);
                    }
                    paramsRead[5] = true;
                }
                else if (((!paramsRead[6] && Object.ReferenceEquals(this.Reader.LocalName, this.id_MaximumSize)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    if ((string.IsNullOrEmpty(this.Reader.Value) == false))
                    {
                        o.MaximumSize = this.Read_RibbonFoldPanelItemSize(this.Reader.Value);
                    }
                    paramsRead[6] = true;
                }
                else if (((!paramsRead[7] && Object.ReferenceEquals(this.Reader.LocalName, this.id_MinimumSize)) 
                            && Object.ReferenceEquals(this.Reader.NamespaceURI, this.id54_Item))) {
                    if ((string.IsNullOrEmpty(this.Reader.Value) == false))
                    {
                        o.MinimumSize = this.Read_RibbonFoldPanelItemSize(this.Reader.Value);
                    }
                    paramsRead[7] = true;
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
                    // As in a row, there is no Revision branch: ModifiedRev is handled first and
                    // every other element goes to Read_RibbonItem.
                    if (Object.ReferenceEquals(this.Reader.LocalName, this.id3_ModifiedRev)) {
                        o.SerializedRevision = this.Read3_Revision(false, true);
                    }
                    else {
                        RibbonItem item = this.Read_RibbonItem(this.Reader.LocalName, false, true, menugroup);
                        if (item != null)
                        {
                            #region New for CUIx
                            // Incompatible items are read, which advances the reader, but are not
                            // added; compatible ones keep their document order.
                            if (item.IsCompatible)
                                o.Items.Add(item);
                            #endregion
                        }
                        else {
                            UnknownNode(((object)(o)));
                        }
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
        /// Lenient gallery display-mode mapping that defaults to Window, so an exact "Window" and
        /// any unrecognised or differently cased string give the same result.
        /// </summary>
        private GalleryDisplayMode Read_RibbonGalleryDisplayMode(string s) {
            switch (s) {
                case "Window":
                    return GalleryDisplayMode.Window;
                case "ComboBox":
                    return GalleryDisplayMode.ComboBox;
                case "LargeButton":
                    return GalleryDisplayMode.LargeButton;
                case "StandardButton":
                    return GalleryDisplayMode.StandardButton;
                default:
                    return GalleryDisplayMode.Window;
            }
        }

        #endregion
    }
}
