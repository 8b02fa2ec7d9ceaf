/*
 * Reads the workspace quick access toolbar, workspace ribbon and ribbon root sections of a
 * customization XML stream into customization objects, moving forward through the XmlReader owned
 * by the serialization reader base class. Apart from the dispatcher Read_RibbonItem and the
 * string-to-enum helpers, every reader here follows the same steps: it honours xsi:nil when asked,
 * rejects a mismatched xsi:type, copies known attributes, then walks child elements up to the
 * matching end tag. Nested elements go to other Read_ methods, and anything unexpected goes to
 * UnknownNode. Child objects such as toolbar references, tabs, panels and ribbon items are stored
 * only when their IsCompatible is true. Revision elements are routed by the static
 * CUIParser.currentFileVersion, so that value has to describe the file being read before parsing
 * starts.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.AutoCAD.Customization
{
internal partial class CuiSerializationReader : System.Xml.Serialization.XmlSerializationReader
{
    /// <summary>
    /// Fills the given workspace's quick access toolbar from a root element that takes no
    /// attributes of its own. The reader must sit on that element's start tag, and on return it is
    /// just past the element. Only WSQuickAccessToolbarReference children are read. When several
    /// are present, each compatible one replaces the previous, so the last compatible reference
    /// wins.
    /// </summary>
    internal void Read_WSQuickAccessToolbarRoot(Autodesk.AutoCAD.Customization.Workspace ws, bool isNullable, bool checkType)
    {
        // When nullable and the element carries xsi:nil, ReadNull consumes it and the workspace is
        // left as it was.
        if (isNullable && this.ReadNull()) return;
        if (checkType)
        {
            System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
            // The cast to object makes this a reference comparison, not a content comparison. A
            // match needs the xsi:type name and the id field to be the same string instance, as
            // with names atomized in the reader's name table. A missing xsi:type passes the check.
            if (xsiType != null && (object)xsiType.Name != (object)this.id_WSQuickAccessToolbarRoot)
                throw this.CreateUnknownTypeException(xsiType);
        }

        // Every attribute other than an xmlns declaration is unexpected here and goes to
        // UnknownNode. The loop leaves the reader on the last attribute.
        while (this.Reader.MoveToNextAttribute())
        {
            if (!IsXmlnsAttribute(this.Reader.Name))
            {
                this.UnknownNode((object)ws);
            }
        }
        // Moves the reader back from the last attribute to the element itself, so that
        // IsEmptyElement and ReadStartElement below act on the element and not on an attribute.
        this.Reader.MoveToElement();
        // A self-closing element has no end tag, so the ReadStartElement/ReadEndElement pair would
        // not match. Skip consumes it, and the workspace keeps the toolbar it already had.
        if (this.Reader.IsEmptyElement)
        {
            this.Reader.Skip();
            return;
        }
        this.Reader.ReadStartElement();
        // MoveToContent skips whitespace, comments and processing instructions, so the loop test
        // sees either the next child element or the closing tag.
        this.Reader.MoveToContent();
        while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                if ((object)this.Reader.LocalName == (object)this.id_WSQuickAccessToolbarReference)
                {
                    Autodesk.AutoCAD.Customization.WorkspaceQuickAccessToolbar workspaceQuickAccessToolbar1 = this.Read_WSQuickAccessToolbarReference(false, true);
                    // An incompatible reference has still been read in full, which keeps the
                    // reader in step with the document, but it is not stored.
                    if (workspaceQuickAccessToolbar1.IsCompatible)
                        ws.WorkspaceQuickAccessToolbar = workspaceQuickAccessToolbar1;
                }
                else
                {
                    this.UnknownNode((object)ws);
                }
            }
            else
            {
                this.UnknownNode((object)ws);
            }
            this.Reader.MoveToContent();
        }
        // ReadEndElement consumes the matching end tag and leaves the reader on the next sibling,
        // where the caller's own loop expects it.
        this.ReadEndElement();
    }

    /// <summary>
    /// Case-sensitive mapping of the toolbar Orientation attribute text. Anything other than the
    /// exact text Below yields Above without an error, including below, an empty string or a
    /// misspelling. The panel enum readers further down throw on unknown text instead.
    /// </summary>
    private Autodesk.AutoCAD.Customization.QuickAccessToolbarOrientation Read_QuickAccessToolbarOrientation(string s)
    {
        switch (s)
        {
        case "Above":

            return Autodesk.AutoCAD.Customization.QuickAccessToolbarOrientation.Above;
        case "Below":

            return Autodesk.AutoCAD.Customization.QuickAccessToolbarOrientation.Below;
        default:

            return Autodesk.AutoCAD.Customization.QuickAccessToolbarOrientation.Above;
        }
    }

    /// <summary>
    /// Builds a new toolbar reference from four attributes and an optional ModifiedRev child.
    /// Unlike the ribbon readers below, attributes here are matched on local name only, with no
    /// namespace test. Fields that never appear keep whatever the constructor assigns.
    /// </summary>
    private Autodesk.AutoCAD.Customization.WorkspaceQuickAccessToolbar Read_WSQuickAccessToolbarReference(bool isNullable, bool checkType)
    {
        if (isNullable && this.ReadNull()) return null;
        if (checkType)
        {
            System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
            if (xsiType != null && (object)xsiType.Name != (object)this.id_WSQuickAccessToolbarReference)
                throw this.CreateUnknownTypeException(xsiType);
        }
        Autodesk.AutoCAD.Customization.WorkspaceQuickAccessToolbar qatTbRef;

        qatTbRef = new Autodesk.AutoCAD.Customization.WorkspaceQuickAccessToolbar();

        // One flag per field, so only the first occurrence of each is taken: slots 0 to 3 guard
        // the four attributes and slot 4 guards the ModifiedRev element. A second ModifiedRev
        // element fails its guard and goes to UnknownNode.
        bool[] _fieldFilled = new bool[5];

        while (this.Reader.MoveToNextAttribute())
        {
            if (!_fieldFilled[0] && (object)this.Reader.LocalName == (object)this.id5_MenuGroup)
            {
                qatTbRef.MenuGroup = this.Reader.Value;
                _fieldFilled[0] = true;
            }
            else if (!_fieldFilled[1] && (object)this.Reader.LocalName == (object)this.id_ToolbarId)
            {
                qatTbRef.ToolbarId = this.Reader.Value;
                _fieldFilled[1] = true;
            }
            else if (!_fieldFilled[2] && (object)this.Reader.LocalName == (object)this.id89_Orientation)
            {
                // The text goes through Read_QuickAccessToolbarOrientation, so an unexpected value
                // quietly becomes Above instead of stopping the read.
                qatTbRef.Orientation = this.Read_QuickAccessToolbarOrientation(this.Reader.Value);
                _fieldFilled[2] = true;
            }
            else if (!_fieldFilled[3] && (object)this.Reader.LocalName == (object)this.id71_UID)
            {
                qatTbRef.ElementID = this.Reader.Value;
                _fieldFilled[3] = true;
            }
            else if (!IsXmlnsAttribute(this.Reader.Name))
            {
                this.UnknownNode((object)qatTbRef);
            }
        }
        this.Reader.MoveToElement();
        // An empty element still returns the reference with its attribute values; only
        // SerializedRevision stays unset.
        if (this.Reader.IsEmptyElement)
        {
            this.Reader.Skip();
            return qatTbRef;
        }
        this.Reader.ReadStartElement();
        this.Reader.MoveToContent();
        while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                if (!_fieldFilled[4] && (object)this.Reader.LocalName == (object)this.id3_ModifiedRev)
                {
                    qatTbRef.SerializedRevision = this.Read3_Revision(false, true);
                    _fieldFilled[4] = true;
                }
                else
                {
                    this.UnknownNode((object)qatTbRef);
                }
            }
            else
            {
                this.UnknownNode((object)qatTbRef);
            }
            this.Reader.MoveToContent();
        }
        this.ReadEndElement();
        return qatTbRef;
    }

    /// <summary>
    /// Case-sensitive mapping for the ribbon AutoHideMode attribute. Unrecognised text, such as
    /// hidepanel in lowercase, falls back to None instead of throwing.
    /// </summary>
    private Autodesk.AutoCAD.Customization.RibbonAutoHideMode Read_RibbonAutoHideMode(string s)
    {
        switch (s)
        {
        case "None":

            return Autodesk.AutoCAD.Customization.RibbonAutoHideMode.None;
        case "HidePanelBar":

            return Autodesk.AutoCAD.Customization.RibbonAutoHideMode.HidePanelBar;
        case "HidePanel":

            return Autodesk.AutoCAD.Customization.RibbonAutoHideMode.HidePanel;
        case "TruncatePanelBar":

            return Autodesk.AutoCAD.Customization.RibbonAutoHideMode.TruncatePanelBar;
        default:

            return Autodesk.AutoCAD.Customization.RibbonAutoHideMode.None;

        }
    }

    /// <summary>
    /// Fills an existing workspace ribbon root in place from four namespace-qualified attributes
    /// and a mix of children: a Revision, ModifiedRev elements and any number of tab references.
    /// Tab references are appended to WorkspaceTabs in document order. WorkspaceTabs is never
    /// cleared, so reading into a root that already holds tabs adds to them.
    /// </summary>
    internal void Read_WSRibbonRoot(Autodesk.AutoCAD.Customization.WSRibbonRoot o, bool isNullable, bool checkType)
    {
        if (isNullable && this.ReadNull()) return;
        if (checkType)
        {
            System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
            // Extensions.IsNotA decides whether the xsi:type, if any, rules the element out. In
            // that case the method throws before any attribute is read.
            if (Extensions.IsNotA(this.id_WSRibbonRoot, xsiType))
                throw this.CreateUnknownTypeException(xsiType);
        }

        // Slots 2 to 5 guard the four attributes and slot 0 guards the Revision element, so each
        // of these is taken at most once.
        bool[] _fieldFilled = new bool[8];

        while (this.Reader.MoveToNextAttribute())
        {
            // Each attribute branch needs both the local name and the namespace URI to match their
            // id fields by reference, the namespace being the one held in id54_Item. A known name
            // in any other namespace falls through to UnknownNode.
            if (!_fieldFilled[2] && (object)this.Reader.LocalName == (object)this.id_AutoHideMode && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                o.AutoHideMode = this.Read_RibbonAutoHideMode(this.Reader.Value);
                _fieldFilled[2] = true;
            }
            else if (!_fieldFilled[3] && (object)this.Reader.LocalName == (object)this.id_LockMode && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                // Enum.Parse is case-sensitive here. It accepts a member name, a comma-separated
                // list of names or a numeric string. Any other text throws ArgumentException,
                // which aborts the whole read.
                o.LockMode = (Autodesk.AutoCAD.Customization.RibbonLockModes)System.Enum.Parse(typeof(Autodesk.AutoCAD.Customization.RibbonLockModes), this.Reader.Value);
                _fieldFilled[3] = true;
            }
            else if (!_fieldFilled[4] && (object)this.Reader.LocalName == (object)this.id_ShowPanelTitleInHorizontalOrientation && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                // XmlConvert.ToBoolean accepts only true, false, 1 and 0 in lowercase, so the
                // value is lowered first. For example, True becomes true and parses, where it
                // would otherwise throw FormatException.
                o.ShowPanelTitleInHorizontalOrientation = System.Xml.XmlConvert.ToBoolean(this.Reader.Value.ToLower());
                _fieldFilled[4] = true;
            }
            else if (!_fieldFilled[5] && (object)this.Reader.LocalName == (object)this.id_ShowPanelTitleInVerticalOrientation && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                o.ShowPanelTitleInVerticalOrientation = System.Xml.XmlConvert.ToBoolean(this.Reader.Value.ToLower());
                _fieldFilled[5] = true;
            }
            else if (!IsXmlnsAttribute(this.Reader.Name))
            {
                this.UnknownNode((object)o);
            }
        }
        // On an empty element the root keeps the attribute values just read and whatever
        // WorkspaceTabs already held.
        this.Reader.MoveToElement();
        if (this.Reader.IsEmptyElement)
        {
            this.Reader.Skip();
            return;
        }
        this.Reader.ReadStartElement();
        this.Reader.MoveToContent();
        while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                if (!_fieldFilled[0] && (object)this.Reader.LocalName == (object)this.id3_Revision)
                {
                    // Where a Revision element lands depends on the file version. A file older
                    // than PostRioFileVer stores it as SerializedRevision; any later file stores
                    // it as CompatibilityRevision. Either way slot 0 is set, so a second Revision
                    // element goes to UnknownNode.
                    if (CUIParser.currentFileVersion < Customization.Settings.PostRioFileVer)
                    {
                        o.SerializedRevision = this.Read3_Revision(false, true);
                        _fieldFilled[0] = true;
                    }
                    else
                    {
                        o.CompatibilityRevision = this.Read3_Revision(false, true);
                        _fieldFilled[0] = true;
                    }
                }
                else if ((object)this.Reader.LocalName == (object)this.id_WSRibbonTabSourceReference)
                {
                    Autodesk.AutoCAD.Customization.WSRibbonTabSourceReference wSRibbonTabSourceReference1 = this.Read_WSRibbonTabSourceReference(false, true);
                    // Only tabs whose IsCompatible is true are appended; the others are consumed
                    // from the stream and discarded.
                    if (wSRibbonTabSourceReference1.IsCompatible)
                        o.WorkspaceTabs.Add(wSRibbonTabSourceReference1);
                }
                else if ((object)this.Reader.LocalName == (object)this.id3_ModifiedRev)
                {
                    // ModifiedRev has no flag and always writes SerializedRevision, so the last
                    // one read wins. In an older file with Revision followed by ModifiedRev, the
                    // ModifiedRev value replaces what Revision stored. In the reverse order, the
                    // Revision value is the one kept.
                    Customization.Revision fileRev = this.Read3_Revision(false, true);
                    o.SerializedRevision = fileRev;
                }
                else
                {
                    this.UnknownNode((object)o);
                }
            }
            else
            {
                this.UnknownNode((object)o);
            }
            this.Reader.MoveToContent();
        }
        this.ReadEndElement();
    }

    /// <summary>
    /// Builds one workspace tab reference. Its attributes give the menu group, tab id, visibility,
    /// active state and UID. Its children give revisions, panel references and a tool palette group
    /// name. Panel references are built by Read_WSRibbonPanelSourceReference and appended to Panels
    /// in document order when compatible.
    /// </summary>
    private Autodesk.AutoCAD.Customization.WSRibbonTabSourceReference Read_WSRibbonTabSourceReference(bool isNullable, bool checkType)
    {
        if (isNullable && this.ReadNull()) return null;
        if (checkType)
        {
            System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
            if (Extensions.IsNotA(this.id_WSRibbonTabSourceReference, xsiType))
                throw this.CreateUnknownTypeException(xsiType);
        }

        Autodesk.AutoCAD.Customization.WSRibbonTabSourceReference wSRibbonTabSourceReference;

        wSRibbonTabSourceReference = new Autodesk.AutoCAD.Customization.WSRibbonTabSourceReference();

        // Slot 0 guards Revision and slots 1 to 5 guard the five attributes. Panel references,
        // ModifiedRev and ToolPaletteGroup have no guard and may repeat.
        bool[] _fieldFilled = new bool[7];

        while (this.Reader.MoveToNextAttribute())
        {
            if (!_fieldFilled[1] && (object)this.Reader.LocalName == (object)this.id5_MenuGroup && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                wSRibbonTabSourceReference.MenuGroup = this.Reader.Value;
                _fieldFilled[1] = true;
            }
            else if (!_fieldFilled[2] && (object)this.Reader.LocalName == (object)this.id_TabId && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                wSRibbonTabSourceReference.TabId = this.Reader.Value;
                _fieldFilled[2] = true;
            }
            else if (!_fieldFilled[3] && (object)this.Reader.LocalName == (object)this.id_Show && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                // There is no ToLower here, so Show and IsActive must be written exactly as true,
                // false, 1 or 0. A value such as True throws FormatException and stops the read.
                wSRibbonTabSourceReference.Show = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
                _fieldFilled[3] = true;
            }
            else if (!_fieldFilled[4] && (object)this.Reader.LocalName == (object)this.id_IsActive && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                wSRibbonTabSourceReference.IsActive = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
                _fieldFilled[4] = true;
            }
            else if (!_fieldFilled[5] && (object)this.Reader.LocalName == (object)this.id71_UID && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                wSRibbonTabSourceReference.ElementID = this.Reader.Value;
                _fieldFilled[5] = true;
            }
            else if (!IsXmlnsAttribute(this.Reader.Name))
            {
                this.UnknownNode((object)wSRibbonTabSourceReference);
            }
        }
        this.Reader.MoveToElement();
        if (this.Reader.IsEmptyElement)
        {
            this.Reader.Skip();
            return wSRibbonTabSourceReference;
        }
        this.Reader.ReadStartElement();
        this.Reader.MoveToContent();
        while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                if (!_fieldFilled[0] && (object)this.Reader.LocalName == (object)this.id3_Revision)
                {
                    // Same version test as in Read_WSRibbonRoot: files before PostRioFileVer treat
                    // Revision as the serialized revision, later files as the compatibility
                    // revision.
                    if (CUIParser.currentFileVersion < Customization.Settings.PostRioFileVer)
                    {
                        wSRibbonTabSourceReference.SerializedRevision = this.Read3_Revision(false, true);
                        _fieldFilled[0] = true;
                    }
                    else
                    {
                        wSRibbonTabSourceReference.CompatibilityRevision = this.Read3_Revision(false, true);
                        _fieldFilled[0] = true;
                    }
                }
                else if ((object)this.Reader.LocalName == (object)this.id3_ModifiedRev)
                {
                    // This write is unguarded, so a ModifiedRev placed after a Revision in an
                    // older file overwrites the revision Revision stored.
                    Customization.Revision modRev = this.Read3_Revision(false, true);
                    wSRibbonTabSourceReference.SerializedRevision = modRev;
                }
                else if ((object)this.Reader.LocalName == (object)this.id_WSRibbonPanelSourceReference)
                {
                    Autodesk.AutoCAD.Customization.WSRibbonPanelSourceReference wSRibbonPanelSourceReference1 = this.Read_WSRibbonPanelSourceReference(false, true);
                    if (wSRibbonPanelSourceReference1.IsCompatible)
                        wSRibbonTabSourceReference.Panels.Add(wSRibbonPanelSourceReference1);
                }
                else if ((object)this.Reader.LocalName == (object)this.id_ToolPaletteGroup)
                {
                    // Each ToolPaletteGroup element overwrites SerializedToolPaletteGroupName, so
                    // the last one inside the tab reference is kept.
                    wSRibbonTabSourceReference.SerializedToolPaletteGroupName = this.Read11_XlateString(false, false);
                }
                else
                {
                    this.UnknownNode((object)wSRibbonTabSourceReference);
                }
            }
            else
            {
                this.UnknownNode((object)wSRibbonTabSourceReference);
            }
            this.Reader.MoveToContent();
        }
        this.ReadEndElement();
        return wSRibbonTabSourceReference;
    }

    /// <summary>
    /// Accepts both the capitalised and the all-lowercase spellings of the two panel orientations.
    /// Any other casing, such as DOCKED, and any other text throw through
    /// CreateUnknownConstantException.
    /// </summary>
    private Autodesk.AutoCAD.Customization.RibbonPanelOrient Read_RibbonPanelOrient(string s)
    {
        switch (s)
        {
        case "Docked":

            return Autodesk.AutoCAD.Customization.RibbonPanelOrient.Docked;
        case "Floating":

            return Autodesk.AutoCAD.Customization.RibbonPanelOrient.Floating;
        case "docked":

            return Autodesk.AutoCAD.Customization.RibbonPanelOrient.Docked;
        case "floating":

            return Autodesk.AutoCAD.Customization.RibbonPanelOrient.Floating;
        default:
            throw this.CreateUnknownConstantException(s, typeof(Autodesk.AutoCAD.Customization.RibbonPanelOrient));
        }
    }

    /// <summary>
    /// Maps text to the WPF Orientation enum. The match is case-sensitive, and unknown text throws
    /// instead of defaulting.
    /// </summary>
    private System.Windows.Controls.Orientation Read_RibbonPanelFloatingOrientation(string s)
    {
        switch (s)
        {
        case "Horizontal":

            return System.Windows.Controls.Orientation.Horizontal;
        case "Vertical":

            return System.Windows.Controls.Orientation.Vertical;
        default:
            throw this.CreateUnknownConstantException(s, typeof(System.Windows.Controls.Orientation));
        }
    }

    /// <summary>
    /// Case-sensitive mapping of the three resize style names. Anything else, including an empty
    /// string, throws CreateUnknownConstantException.
    /// </summary>
    private Autodesk.AutoCAD.Customization.RibbonPanelResizeStyle Read_RibbonPanelResizeStyle(string s)
    {
        switch (s)
        {
        case "Default":

            return Autodesk.AutoCAD.Customization.RibbonPanelResizeStyle.Default;
        case "NoCollapse":

            return Autodesk.AutoCAD.Customization.RibbonPanelResizeStyle.NoCollapse;
        case "CollapseLast":

            return Autodesk.AutoCAD.Customization.RibbonPanelResizeStyle.CollapseLast;
        default:
            throw this.CreateUnknownConstantException(s, typeof(Autodesk.AutoCAD.Customization.RibbonPanelResizeStyle));
        }
    }

    /// <summary>
    /// Builds one panel reference inside a workspace tab. Ten attributes cover the panel id, docked
    /// or floating placement, visibility, x and y coordinates, UID, floating group, order and
    /// orientation, and resize order, guarded by slots 1 to 10. Slot 0 guards the Revision child;
    /// the only other recognised child is ModifiedRev.
    /// </summary>
    private Autodesk.AutoCAD.Customization.WSRibbonPanelSourceReference Read_WSRibbonPanelSourceReference(bool isNullable, bool checkType)
    {
        if (isNullable && this.ReadNull()) return null;
        if (checkType)
        {
            System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
            if (Extensions.IsNotA(this.id_WSRibbonPanelSourceReference, xsiType))
                throw this.CreateUnknownTypeException(xsiType);
        }
        Autodesk.AutoCAD.Customization.WSRibbonPanelSourceReference panelSrc;

        panelSrc = new Autodesk.AutoCAD.Customization.WSRibbonPanelSourceReference();

        bool[] _fieldFilled = new bool[11];

        while (this.Reader.MoveToNextAttribute())
        {
            if (!_fieldFilled[1] && (object)this.Reader.LocalName == (object)this.id_PanelId && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                panelSrc.PanelId = this.Reader.Value;
                _fieldFilled[1] = true;
            }
            else if (!_fieldFilled[2] && (object)this.Reader.LocalName == (object)this.id89_Orientation && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                // An unknown orientation value throws here rather than defaulting, which ends the
                // whole read.
                panelSrc.Orientation = this.Read_RibbonPanelOrient(this.Reader.Value);
                _fieldFilled[2] = true;
            }
            else if (!_fieldFilled[3] && (object)this.Reader.LocalName == (object)this.id_Show && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                panelSrc.Show = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
                _fieldFilled[3] = true;
            }
            else if (!_fieldFilled[4] && (object)this.Reader.LocalName == (object)this.id83_xval && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                // XmlConvert.ToInt32 uses invariant integer syntax. For example, -5 and +12 parse,
                // 1.5 and 3,000 throw FormatException, and 3000000000 throws OverflowException.
                // The same rule holds for the other integer attributes below.
                panelSrc.XCoordinate = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                _fieldFilled[4] = true;
            }
            else if (!_fieldFilled[5] && (object)this.Reader.LocalName == (object)this.id84_yval && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                panelSrc.YCoordinate = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                _fieldFilled[5] = true;
            }
            else if (!_fieldFilled[6] && (object)this.Reader.LocalName == (object)this.id71_UID && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                panelSrc.ElementID = this.Reader.Value;
                _fieldFilled[6] = true;
            }
            else if (!_fieldFilled[7] && (object)this.Reader.LocalName == (object)this.id_FloatingGroup && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                panelSrc.FloatingGroup = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                _fieldFilled[7] = true;
            }
            else if (!_fieldFilled[8] && (object)this.Reader.LocalName == (object)this.id_FloatingOrder && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                panelSrc.FloatingOrder = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                _fieldFilled[8] = true;
            }
            else if (!_fieldFilled[9] && (object)this.Reader.LocalName == (object)this.id_FloatingOrientation && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                // The WPF value is cast to the customization Orientation enum. The cast carries
                // the underlying number across, so Horizontal and Vertical land on whichever
                // customization members share those numbers.
                panelSrc.FloatingOrientation = (Autodesk.AutoCAD.Customization.Orientation)this.Read_RibbonPanelFloatingOrientation(this.Reader.Value);
                _fieldFilled[9] = true;
            }
            else if (!_fieldFilled[10] && (object)this.Reader.LocalName == (object)this.id_PanelResizeOrder && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                panelSrc.PanelResizeOrder = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                _fieldFilled[10] = true;
            }
            else if (!IsXmlnsAttribute(this.Reader.Name))
            {
                this.UnknownNode((object)panelSrc);
            }
        }
        this.Reader.MoveToElement();
        if (this.Reader.IsEmptyElement)
        {
            this.Reader.Skip();
            return panelSrc;
        }
        this.Reader.ReadStartElement();
        this.Reader.MoveToContent();
        while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                // Revision routing follows the same file-version rule as the other readers here,
                // and ModifiedRev below can still overwrite SerializedRevision afterwards.
                if (!_fieldFilled[0] && (object)this.Reader.LocalName == (object)this.id3_Revision)
                {
                    if (CUIParser.currentFileVersion < Customization.Settings.PostRioFileVer)
                    {
                        panelSrc.SerializedRevision = this.Read3_Revision(false, true);
                        _fieldFilled[0] = true;
                    }
                    else
                    {
                        panelSrc.CompatibilityRevision = this.Read3_Revision(false, true);
                        _fieldFilled[0] = true;
                    }
                }
                else if ((object)this.Reader.LocalName == (object)this.id3_ModifiedRev)
                {
                    Customization.Revision modRev = this.Read3_Revision(false, true);
                    panelSrc.SerializedRevision = modRev;
                }
                else
                {
                    this.UnknownNode((object)panelSrc);
                }
            }
            else
            {
                this.UnknownNode((object)panelSrc);
            }
            this.Reader.MoveToContent();
        }
        this.ReadEndElement();
        return panelSrc;
    }

    /// <summary>
    /// Sends the three collection children of a ribbon root to their readers, and each reader fills
    /// a collection on this same RibbonRoot. The root element itself takes no attributes. The
    /// collection children may come in any order and may repeat, each occurrence appending more
    /// items.
    /// </summary>
    private void Read_RibbonRoot(bool isNullable, bool checkType, Autodesk.AutoCAD.Customization.RibbonRoot o)
    {
        // With xsi:nil, the root object is left exactly as passed in.
        if (isNullable && this.ReadNull()) return;
        if (checkType)
        {
            System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
            if (Extensions.IsNotA(this.id_RibbonRoot, xsiType))
                throw this.CreateUnknownTypeException(xsiType);
        }
        while (this.Reader.MoveToNextAttribute())
        {
            if (!IsXmlnsAttribute(this.Reader.Name))
            {
                this.UnknownNode((object)o);
            }
        }
        this.Reader.MoveToElement();
        if (this.Reader.IsEmptyElement)
        {
            this.Reader.Skip();
            return;
        }
        this.Reader.ReadStartElement();
        this.Reader.MoveToContent();
        while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                // Each collection reader receives the root itself rather than a new object, so all
                // panel sources, tab sources and tab selectors accumulate on it.
                if ((object)this.Reader.LocalName == (object)this.id_RibbonPanelSourceCollection)
                {
                    this.Read_RibbonPanelSourceCollection(false, true, o);
                }
                else if ((object)this.Reader.LocalName == (object)this.id_RibbonTabSourceCollection)
                {
                    this.Read_RibbonTabSourceCollection(false, true, o);
                }
                else if ((object)this.Reader.LocalName == (object)this.id_RibbonTabSelectors)
                {
                    this.Read_RibbonTabSelectors(false, true, o);
                }
                else
                {
                    this.UnknownNode((object)o);
                }
            }
            else
            {
                this.UnknownNode((object)o);
            }
            this.Reader.MoveToContent();
        }
        this.ReadEndElement();
    }

    /// <summary>
    /// Reads a panel source collection. Each RibbonPanelSource is built with the root's MenuGroup,
    /// and compatible ones are appended to RibbonPanelSources in document order.
    /// </summary>
    private void Read_RibbonPanelSourceCollection(bool isNullable, bool checkType, Autodesk.AutoCAD.Customization.RibbonRoot ribbonRoot)
    {
        if (isNullable && this.ReadNull()) return;

        if (checkType)
        {
            System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
            if (Extensions.IsNotA(this.id_RibbonPanelSourceCollection, xsiType))
                throw this.CreateUnknownTypeException(xsiType);
        }
        while (this.Reader.MoveToNextAttribute())
        {
            if (!IsXmlnsAttribute(this.Reader.Name))
            {
                // Unknown attributes and children are reported against the target collection
                // rather than against the root.
                this.UnknownNode((object)ribbonRoot.RibbonPanelSources);
            }
        }
        this.Reader.MoveToElement();
        if (this.Reader.IsEmptyElement)
        {
            this.Reader.Skip();
            return;
        }
        this.Reader.ReadStartElement();
        this.Reader.MoveToContent();
        while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                if ((object)this.Reader.LocalName == (object)this.id_RibbonPanelSource)
                {
                    Autodesk.AutoCAD.Customization.RibbonPanelSource ribbonPanelSource1 = this.Read_RibbonPanelSource(false, true, ribbonRoot.MenuGroup);
                    if (ribbonPanelSource1.IsCompatible)
                        ribbonRoot.RibbonPanelSources.Add(ribbonPanelSource1);
                }
                else
                {
                    this.UnknownNode((object)ribbonRoot.RibbonPanelSources);
                }
            }
            else
            {
                this.UnknownNode((object)ribbonRoot.RibbonPanelSources);
            }
            this.Reader.MoveToContent();
        }
        this.ReadEndElement();
    }

    /// <summary>
    /// Same shape as the panel collection reader, but for tab sources. Each RibbonTabSource is
    /// built with the root's MenuGroup and appended to RibbonTabSources when compatible.
    /// </summary>
    private void Read_RibbonTabSourceCollection(bool isNullable, bool checkType, Autodesk.AutoCAD.Customization.RibbonRoot ribbonRoot)
    {
        if (isNullable && this.ReadNull()) return;

        if (checkType)
        {
            System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
            if (Extensions.IsNotA(this.id_RibbonPanelSourceCollection, xsiType))
                throw this.CreateUnknownTypeException(xsiType);
        }
        while (this.Reader.MoveToNextAttribute())
        {
            if (!IsXmlnsAttribute(this.Reader.Name))
            {
                this.UnknownNode((object)ribbonRoot.RibbonTabSources);
            }
        }
        this.Reader.MoveToElement();
        if (this.Reader.IsEmptyElement)
        {
            this.Reader.Skip();
            return;
        }
        this.Reader.ReadStartElement();
        this.Reader.MoveToContent();
        while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                if ((object)this.Reader.LocalName == (object)this.id_RibbonTabSource)
                {
                    Autodesk.AutoCAD.Customization.RibbonTabSource ribbonTabSource1 = this.Read_RibbonTabSource(false, true, ribbonRoot.MenuGroup);
                    if (ribbonTabSource1.IsCompatible)
                        ribbonRoot.RibbonTabSources.Add(ribbonTabSource1);
                }
                else
                {
                    this.UnknownNode((object)ribbonRoot.RibbonTabSources);
                }
            }
            else
            {
                this.UnknownNode((object)ribbonRoot.RibbonTabSources);
            }
            this.Reader.MoveToContent();
        }
        this.ReadEndElement();
    }

    /// <summary>
    /// Reads tab selectors the same way. Each RibbonTabSelector is built with the root's MenuGroup
    /// and appended to RibbonTabSelectors when compatible.
    /// </summary>
    private void Read_RibbonTabSelectors(bool isNullable, bool checkType, Autodesk.AutoCAD.Customization.RibbonRoot ribbonRoot)
    {
        if (isNullable && this.ReadNull()) return;

        if (checkType)
        {
            System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
            if (Extensions.IsNotA(this.id_RibbonTabSelectors, xsiType))
                throw this.CreateUnknownTypeException(xsiType);
        }
        while (this.Reader.MoveToNextAttribute())
        {
            if (!IsXmlnsAttribute(this.Reader.Name))
            {
                this.UnknownNode((object)ribbonRoot.RibbonTabSelectors);
            }
        }
        this.Reader.MoveToElement();
        if (this.Reader.IsEmptyElement)
        {
            this.Reader.Skip();
            return;
        }
        this.Reader.ReadStartElement();
        this.Reader.MoveToContent();
        while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                if ((object)this.Reader.LocalName == (object)this.id_RibbonTabSelector)
                {
                    Autodesk.AutoCAD.Customization.RibbonTabSelector ribbonTabSelector1 = this.Read_RibbonTabSelector(false, true, ribbonRoot.MenuGroup);
                    if (ribbonTabSelector1.IsCompatible)
                        ribbonRoot.RibbonTabSelectors.Add(ribbonTabSelector1);
                }
                else
                {
                    this.UnknownNode((object)ribbonRoot.RibbonTabSelectors);
                }
            }
            else
            {
                this.UnknownNode((object)ribbonRoot.RibbonTabSelectors);
            }
            this.Reader.MoveToContent();
        }
        this.ReadEndElement();
    }

    /// <summary>
    /// Chooses the reader for a ribbon item from its element name and returns the built item.
    /// Unlike the other readers, names here are compared by string content with == rather than by
    /// reference. A RibbonPanelSource name is itself an accepted item, so panel sources can nest
    /// through this method.
    /// </summary>
    private Autodesk.AutoCAD.Customization.RibbonItem Read_RibbonItem(string nodename, bool isNullable, bool checkType, Autodesk.AutoCAD.Customization.MenuGroup menugroup)
    {
        Autodesk.AutoCAD.Customization.RibbonItem ribbonItem = null;
        if (nodename == this.id_RibbonPanelSource)
        {
            return this.Read_RibbonPanelSource(isNullable, checkType, menugroup);
        }
        else if (nodename == this.id_RibbonButton)
        {
            return this.Read_RibbonButton(isNullable, checkType, menugroup);
        }
        else if (nodename == this.id_RibbonCommandButton)
        {
            return this.Read_RibbonCommandButton(isNullable, checkType, menugroup);
        }
        else if (nodename == this.id_RibbonToggleButton)
        {
            return this.Read_RibbonToggleButton(isNullable, checkType, menugroup);
        }
        else if (nodename == this.id_RibbonSeparator)
        {
            return this.Read_RibbonSeparator(isNullable, checkType, menugroup);
        }
        else if (nodename == this.id_RibbonGalleryControl)
        {
            return this.Read_RibbonGalleryControl(isNullable, checkType, menugroup);
        }
        else if (nodename == this.id_RibbonControl)
        {
            ribbonItem = this.Read_RibbonControl(isNullable, checkType, menugroup);
        }
        else if (nodename == this.id_RibbonRow)
        {
            ribbonItem = this.Read_RibbonRow(isNullable, checkType, menugroup);
        }
        else if (nodename == this.id_RibbonRowPanel)
        {
            ribbonItem = this.Read_RibbonRowPanel(isNullable, checkType, menugroup);
        }
        else if (nodename == this.id_RibbonFoldPanel)
        {
            ribbonItem = this.Read_RibbonFoldPanel(isNullable, checkType, menugroup);
        }
        else if (nodename == this.id_RibbonSplitButton)
        {
            ribbonItem = this.Read_RibbonSplitButton(isNullable, checkType, menugroup);
        }
        else if (nodename == this.id_RibbonDataBoundDropDown)
        {
            ribbonItem = this.Read_RibbonDataBoundDropDown(isNullable, checkType, menugroup);
        }
        else if (nodename == this.id_RibbonPanelBreak)
        {
            ribbonItem = this.Read_RibbonPanelBreak(isNullable, checkType, menugroup);
        }
        else if (nodename == this.id_QuickAccessToolbarStandardItem)
        {
            ribbonItem = this.Read_QuickAccessToolbarStandardItem(isNullable, checkType, menugroup);
        }
        else if (nodename == this.id_RibbonControlBase)
        {
            ribbonItem = this.Read_RibbonControlBase(isNullable, checkType, menugroup);
        }
        // Null means the name matched none of the fifteen ids. The reader has not moved in that
        // case, so the caller is left to deal with the element.
        return ribbonItem;
    }

    /// <summary>
    /// Builds a ribbon panel source from four attributes: UID, HiddenInEditor, Text and KeyTip.
    /// Named children supply the revisions, aliases, name and dialog box launcher; any other child
    /// is treated as a ribbon item. menugroup is not applied to the panel itself but is passed on
    /// to every item reader.
    /// </summary>
    private Autodesk.AutoCAD.Customization.RibbonPanelSource Read_RibbonPanelSource(bool isNullable, bool checkType, Autodesk.AutoCAD.Customization.MenuGroup menugroup)
    {
        if (isNullable && this.ReadNull()) return null;

        if (checkType)
        {
            System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
            if (Extensions.IsNotA(this.id_RibbonPanelSource, xsiType))
                throw this.CreateUnknownTypeException(xsiType);
        }
        Autodesk.AutoCAD.Customization.RibbonPanelSource ribbonPanelSource;

        ribbonPanelSource = new Autodesk.AutoCAD.Customization.RibbonPanelSource();

        bool[] _fieldFilled = new bool[5];

        while (this.Reader.MoveToNextAttribute())
        {
            if (!_fieldFilled[1] && (object)this.Reader.LocalName == (object)this.id71_UID && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                ribbonPanelSource.ElementID = this.Reader.Value;
                _fieldFilled[1] = true;
            }
            else if (!_fieldFilled[2] && (object)this.Reader.LocalName == (object)this.id_HiddenInEditor && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                ribbonPanelSource.IsHiddenInEditor = System.Xml.XmlConvert.ToBoolean(this.Reader.Value.ToLower());
                _fieldFilled[2] = true;
            }
            else if (!_fieldFilled[3] && (object)this.Reader.LocalName == (object)this.id_Text && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                // An empty Text attribute is ignored, leaving Text as the constructor set it. Slot
                // 3 is still marked as filled.
                if (!string.IsNullOrEmpty(this.Reader.Value))
                {
                    ribbonPanelSource.Text = this.Reader.Value;
                }
                _fieldFilled[3] = true;
            }
            else if (!_fieldFilled[4] && (object)this.Reader.LocalName == (object)this.id_KeyTip && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                ribbonPanelSource.KeyTip = this.Reader.Value;
                _fieldFilled[4] = true;
            }
            else if (!IsXmlnsAttribute(this.Reader.Name))
            {
                this.UnknownNode((object)ribbonPanelSource);
            }
        }
        this.Reader.MoveToElement();
        if (this.Reader.IsEmptyElement)
        {
            this.Reader.Skip();
            return ribbonPanelSource;
        }
        this.Reader.ReadStartElement();
        this.Reader.MoveToContent();
        while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                // A second Revision element fails this guard. Unless Read_RibbonItem recognises
                // its name, it ends up at UnknownNode.
                if (!_fieldFilled[0] && (object)this.Reader.LocalName == (object)this.id3_Revision)
                {
                    if (CUIParser.currentFileVersion < Customization.Settings.PostRioFileVer)
                    {
                        ribbonPanelSource.SerializedRevision = this.Read3_Revision(false, true);
                        _fieldFilled[0] = true;
                    }
                    else
                    {
                        ribbonPanelSource.CompatibilityRevision = this.Read3_Revision(false, true);
                        _fieldFilled[0] = true;
                    }
                }
                else if ((object)this.Reader.LocalName == (object)this.id3_ModifiedRev)
                {
                    Customization.Revision modRev = this.Read3_Revision(false, true);
                    ribbonPanelSource.SerializedRevision = modRev;
                }
                else if ((object)this.Reader.LocalName == (object)this.id123_Alias)
                {
                    // ReadElementString returns the element's text and moves past its end tag, and
                    // it throws if the Alias has child elements. Every Alias is appended in
                    // document order, duplicates included.
                    ribbonPanelSource.Aliases.Add(this.Reader.ReadElementString());
                }
                else if ((object)this.Reader.LocalName == (object)this.id75_Name)
                {
                    // Each Name element replaces SerializedName, so only the last one is kept.
                    ribbonPanelSource.SerializedName = this.Read11_XlateString(false, false);
                }
                else if ((object)this.Reader.LocalName == (object)this.id_DialogBoxLauncher)
                {
                    // The launcher object already on the panel source is filled in place rather
                    // than replaced. Because checkType is false, any xsi:type on it is not
                    // checked.
                    this.Read_RibbonDialogBoxLauncher(ribbonPanelSource.DialogBoxLauncher, false, false);
                }
                else
                {
                    // Every other child is offered to Read_RibbonItem by its local name. A
                    // recognised item is added only if compatible. An unrecognised name comes back
                    // as null with the reader still on the element, and UnknownNode is then what
                    // moves past it.
                    Autodesk.AutoCAD.Customization.RibbonItem ribbonItem1 = this.Read_RibbonItem(this.Reader.LocalName, false, true, menugroup);
                    if (ribbonItem1 != null)
                    {
                        if (ribbonItem1.IsCompatible)
                            ribbonPanelSource.Items.Add(ribbonItem1);
                    }
                    else
                    {
                        this.UnknownNode((object)ribbonPanelSource);

                    }
                }
            }
            else
            {
                this.UnknownNode((object)ribbonPanelSource);
            }
            this.Reader.MoveToContent();
        }
        this.ReadEndElement();
        return ribbonPanelSource;
    }

    /// <summary>
    /// Fills an existing dialog box launcher in place from its UID, CommandId, KeyTip and
    /// CommandType attributes and its revision children. Revision and ModifiedRev follow the same
    /// routing and overwrite rules as in the other readers.
    /// </summary>
    private void Read_RibbonDialogBoxLauncher(Autodesk.AutoCAD.Customization.RibbonDialogBoxLauncher o, bool isNullable, bool checkType)
    {
        if (isNullable && this.ReadNull()) return;
        if (checkType)
        {
            System.Xml.XmlQualifiedName xsiType = this.GetXsiType();
            if (Extensions.IsNotA(this.id_DialogBoxLauncher, xsiType))
                throw this.CreateUnknownTypeException(xsiType);
        }

        bool[] _fieldFilled = new bool[5];

        while (this.Reader.MoveToNextAttribute())
        {
            if (!_fieldFilled[1] && (object)this.Reader.LocalName == (object)this.id71_UID && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                o.ElementID = this.Reader.Value;
                _fieldFilled[1] = true;
            }
            else if (!_fieldFilled[2] && (object)this.Reader.LocalName == (object)this.id_CommandId && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                o.CommandID = this.Reader.Value;
                _fieldFilled[2] = true;
            }
            else if (!_fieldFilled[3] && (object)this.Reader.LocalName == (object)this.id_KeyTip && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                o.KeyTip = this.Reader.Value;
            }
            else if (!_fieldFilled[4] && (object)this.Reader.LocalName == (object)this.id_CommandType && (object)this.Reader.NamespaceURI == (object)this.id54_Item)
            {
                // CommandType text goes through Read_CommandType, which throws on anything but its
                // three exact names.
                o.CommandType = this.Read_CommandType(this.Reader.Value);
                _fieldFilled[4] = true;
            }
            else if (!IsXmlnsAttribute(this.Reader.Name))
            {
                this.UnknownNode((object)o);
            }
        }
        this.Reader.MoveToElement();
        if (this.Reader.IsEmptyElement)
        {
            this.Reader.Skip();
            return;
        }
        this.Reader.ReadStartElement();
        this.Reader.MoveToContent();
        while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                if (!_fieldFilled[0] && (object)this.Reader.LocalName == (object)this.id3_Revision)
                {
                    if (CUIParser.currentFileVersion < Customization.Settings.PostRioFileVer)
                    {
                        o.SerializedRevision = this.Read3_Revision(false, true);
                        _fieldFilled[0] = true;
                    }
                    else
                    {
                        o.CompatibilityRevision = this.Read3_Revision(false, true);
                        _fieldFilled[0] = true;
                    }
                }
                else if ((object)this.Reader.LocalName == (object)this.id3_ModifiedRev)
                {
                    Customization.Revision modRev = this.Read3_Revision(false, true);
                    o.SerializedRevision = modRev;
                }
                else
                {
                    this.UnknownNode((object)o);
                }
            }
            else
            {
                this.UnknownNode((object)o);
            }
            this.Reader.MoveToContent();
        }
        this.ReadEndElement();
    }

    /// <summary>
    /// Exact, case-sensitive mapping of the three command type names. Any other text, including an
    /// empty string or macro in lowercase, throws CreateUnknownConstantException.
    /// </summary>
    private Autodesk.AutoCAD.Customization.RibbonCommandHolder.HolderCommandType Read_CommandType(string s)
    {
        switch (s)
        {
        case "Undetermined":
            return Autodesk.AutoCAD.Customization.RibbonCommandHolder.HolderCommandType.Undetermined;
        case "Macro":

            return Autodesk.AutoCAD.Customization.RibbonCommandHolder.HolderCommandType.Macro;
        case "RibbonCommand":

            return Autodesk.AutoCAD.Customization.RibbonCommandHolder.HolderCommandType.RibbonCommand;
        default:
            throw this.CreateUnknownConstantException(s, typeof(Autodesk.AutoCAD.Customization.RibbonCommandHolder.HolderCommandType));
        }
    }

    /// <summary>
    /// Maps the two default display names exactly; unknown or differently cased text throws
    /// CreateUnknownConstantException.
    /// </summary>
    private Autodesk.AutoCAD.Customization.DefaultDisplay Read_DefaultDisplay(string s)
    {
        switch (s)
        {
        case "DoNotAddToWorkspace":

            return Autodesk.AutoCAD.Customization.DefaultDisplay.DoNotAddToWorkspace;
        case "AddToWorkspace":

            return Autodesk.AutoCAD.Customization.DefaultDisplay.AddToWorkspace;
        default:
            throw this.CreateUnknownConstantException(s, typeof(Autodesk.AutoCAD.Customization.DefaultDisplay));
        }
    }

    /// <summary>
    /// Maps the three tab workspace behaviour names exactly; anything else throws
    /// CreateUnknownConstantException instead of falling back to a default.
    /// </summary>
    private Autodesk.AutoCAD.Customization.TabWorkspaceBehavior Read_WorkspaceBehavior(string s)
    {
        switch (s)
        {
        case "AddTabOnly":

            return Autodesk.AutoCAD.Customization.TabWorkspaceBehavior.AddTabOnly;
        case "MergeOrAddTab":

            return Autodesk.AutoCAD.Customization.TabWorkspaceBehavior.MergeOrAddTab;
        case "MergeTabOnly":

            return Autodesk.AutoCAD.Customization.TabWorkspaceBehavior.MergeTabOnly;
        default:
            throw this.CreateUnknownConstantException(s, typeof(Autodesk.AutoCAD.Customization.TabWorkspaceBehavior));
        }
    }
}
}
