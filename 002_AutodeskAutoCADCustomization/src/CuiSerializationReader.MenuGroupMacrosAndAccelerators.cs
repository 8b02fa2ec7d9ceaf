/*
 * Reads the menu-group part of a CUI XML document with the forward-only reader of
 * XmlSerializationReader, filling a MenuGroup object. Read23_MenuGroup takes the group's
 * attributes, collects MacroGroup children, and hands its single MenuRoot to Read29_MenuRoot.
 * Read29_MenuRoot passes each child to Read_MenuRoot_RootElements, which sends it to a
 * root-specific reader that writes into one of the group's collections. Macros are read through
 * MacroGroup, MenuMacro and Macro, and accelerators through MenuAccelerator and its key combo.
 * Revision children are read according to CUIParser.currentFileVersion, so that value must be set
 * before reading starts. Entries reporting IsCompatible false are dropped instead of added.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization;

internal partial class CuiSerializationReader : XmlSerializationReader
{
    /// <summary>
    /// Matches exact, case-sensitive text, so "ON", an empty string or null take the default branch
    /// and give ignore, the same result as "ignore".
    /// </summary>
    private OnOffIgnoreToggle Read22_OnOffIgnoreToggle(string s)
    {
        switch (s)
        {
            case "on":
                return OnOffIgnoreToggle.on;
            case "off":
                return OnOffIgnoreToggle.off;
            case "ignore":
                return OnOffIgnoreToggle.ignore;
            default:
                return OnOffIgnoreToggle.ignore;
        }
    }

    /// <summary>
    /// Unrecognized text falls back to ApplicationOnly rather than throwing. For example, "allon"
    /// is not "AllOn" and yields ApplicationOnly.
    /// </summary>
    private ApplicationAndDrawingStatusBarsToggle Read_ApplicationAndDrawingStatusBarsToggle(string s)
    {
        switch (s)
        {
            case "AllOff":
                return ApplicationAndDrawingStatusBarsToggle.AllOff;
            case "ApplicationOnly":
                return ApplicationAndDrawingStatusBarsToggle.ApplicationOnly;
            case "AllOn":
                return ApplicationAndDrawingStatusBarsToggle.AllOn;
            case "DrawingStatusBarOnly":
                return ApplicationAndDrawingStatusBarsToggle.DrawingStatusBarOnly;
            default:
                return ApplicationAndDrawingStatusBarsToggle.ApplicationOnly;
        }
    }

    /// <summary>
    /// Anything other than exactly "off" yields on, including unknown or misspelled values.
    /// </summary>
    private MenuBarToggle Read_MenuBarToggle(string s)
    {
        switch (s)
        {
            case "on":
                return MenuBarToggle.on;
            case "off":
                return MenuBarToggle.off;
            default:
                return MenuBarToggle.on;
        }
    }

    /// <summary>
    /// Unknown text yields Model. Because matching is case-sensitive, "Ignore" also gives Model,
    /// and only the lowercase "ignore" gives ModelLayoutIgnoreToggle.ignore.
    /// </summary>
    private ModelLayoutIgnoreToggle Read64_ModelLayoutIgnoreToggle(string s)
    {
        switch (s)
        {
            case "Model":
                return ModelLayoutIgnoreToggle.Model;
            case "Layout":
                return ModelLayoutIgnoreToggle.Layout;
            case "ignore":
                return ModelLayoutIgnoreToggle.ignore;
            default:
                return ModelLayoutIgnoreToggle.Model;
        }
    }

    /// <summary>
    /// Fills the caller's MenuGroup in place and returns nothing. On an xsi:nil element when
    /// isNullable is set, o is left unchanged and the nil element is consumed by ReadNull.
    /// </summary>
    private void Read23_MenuGroup(MenuGroup o, bool isNullable, bool checkType)
    {
        if (isNullable && ReadNull())
            return;

        if (checkType)
        {
            var xsiType = GetXsiType();
            // An element with no xsi:type passes this check. Only an explicit, different type name
            // throws. Names are compared by reference, so they match only when the id fields hold
            // the same string instances that the reader returns.
            if (xsiType is not null && (object)xsiType.Name != (object)id5_MenuGroup)
                throw CreateUnknownTypeException(xsiType);
        }

        // The collection is captured once before the child loop. If it is null, every MacroGroup
        // element is skipped instead of read.
        var macroGroups = o.MacroGroups;
        // Each flag marks a member as already read, so a repeated attribute or element fails its
        // test and goes to UnknownNode. Only indices 2 to 4 are used here.
        var paramsRead = new bool[5];
        while (Reader.MoveToNextAttribute())
        {
            // The Name attribute must be in the id54_Item namespace. It also seeds DisplayName, so
            // attribute order matters: with DisplayName="A" before Name="B", DisplayName ends as
            // "B", while the reverse order leaves "A".
            if (!paramsRead[3] && (object)Reader.LocalName == (object)id75_Name && (object)Reader.NamespaceURI == (object)id54_Item)
            {
                o.Name = Reader.Value;
                o.DisplayName = Reader.Value;
                paramsRead[3] = true;
            }
            else if (!paramsRead[4] && (object)Reader.LocalName == (object)id_DisplayName)
            {
                // DisplayName is matched on local name alone, with no namespace test, unlike Name.
                o.DisplayName = Reader.Value;
                paramsRead[4] = true;
            }
            else if (!IsXmlnsAttribute(Reader.Name))
                UnknownNode(o);
        }

        // Returns the reader from the attributes to the element node, so that IsEmptyElement
        // describes the element itself.
        Reader.MoveToElement();
        // A self-closing element has no end tag. Skip consumes it, and the method returns before
        // ReadStartElement or ReadEndElement could fail on it.
        if (Reader.IsEmptyElement)
        {
            Reader.Skip();
            return;
        }

        Reader.ReadStartElement();
        // Skips whitespace, comments and processing instructions so that the loop sees the first
        // real child or the end tag.
        Reader.MoveToContent();

        // Each pass must consume the current node or the loop would never reach EndElement. Every
        // branch either calls a reader or calls UnknownNode, which consumes the unexpected node.
        while (Reader.NodeType != XmlNodeType.EndElement)
        {
            if (Reader.NodeType == XmlNodeType.Element)
            {
                // MacroGroup has no flag, so any number of them are appended in document order.
                if ((object)Reader.LocalName == (object)id40_MacroGroup)
                {
                    if (macroGroups is null)
                        Reader.Skip();
                    else
                        macroGroups.Add(Read24_MacroGroup(isNullable: false, checkType: true));
                }
                else if (!paramsRead[2] && (object)Reader.LocalName == (object)id37_MenuRoot)
                {
                    // MenuRoot writes straight into o and is accepted once. A second MenuRoot is
                    // passed to UnknownNode.
                    Read29_MenuRoot(o, isNullable: false, checkType: true);
                    paramsRead[2] = true;
                }
                else
                    UnknownNode(o);
            }
            else
                UnknownNode(o);
            Reader.MoveToContent();
        }
        // Consumes the closing tag, leaving the reader on whatever follows the MenuGroup element.
        ReadEndElement();
    }

    /// <summary>
    /// Builds a new MacroGroup. It returns null only for an xsi:nil element when isNullable is
    /// true. An empty element gives a group holding only its attributes.
    /// </summary>
    private MacroGroup Read24_MacroGroup(bool isNullable, bool checkType)
    {
        if (isNullable && ReadNull())
            return null;

        if (checkType)
        {
            System.Xml.XmlQualifiedName xsiType = GetXsiType();
            if (xsiType is not null && (object)xsiType.Name != (object)id40_MacroGroup)
                throw CreateUnknownTypeException(xsiType);
        }

        var @object = new MacroGroup();
        var menuMacros = @object.MenuMacros;
        var paramsRead = new bool[5];
        while (Reader.MoveToNextAttribute())
        {
            // Name and Citizen must both be in the id54_Item namespace. Each is taken once, and a
            // duplicate goes to UnknownNode.
            if (!paramsRead[2] && (object)Reader.LocalName == (object)id75_Name && (object)Reader.NamespaceURI == (object)id54_Item)
            {
                @object.Name = Reader.Value;
                paramsRead[2] = true;
            }
            else if (!paramsRead[3] && (object)Reader.LocalName == (object)id104_Citizen && (object)Reader.NamespaceURI == (object)id54_Item)
            {
                @object.Citizen = Reader.Value;
                paramsRead[3] = true;
            }
            else if (!IsXmlnsAttribute(Reader.Name))
                UnknownNode((object)@object);
        }

        Reader.MoveToElement();
        if (Reader.IsEmptyElement)
        {
            Reader.Skip();
            return @object;
        }

        Reader.ReadStartElement();
        Reader.MoveToContent();

        while (Reader.NodeType != XmlNodeType.EndElement)
        {
            if (Reader.NodeType == XmlNodeType.Element)
            {
                if ((object)Reader.LocalName == (object)id39_MenuMacro)
                {
                    if (menuMacros is null)
                        Reader.Skip();
                    else
                    {
                        // A MenuMacro is kept only if it is compatible and still holds at least
                        // one Macro. Because Read25_MenuMacro already drops incompatible Macro
                        // children, a MenuMacro whose single Macro was incompatible ends with a
                        // count of 0 and is discarded here as well.
                        MenuMacro item = Read25_MenuMacro(isNullable: false, checkType: true);
                        if (item.IsCompatible && item.Macros.Count > 0)
                            menuMacros.Add(item);
                    }
                }
                else
                    UnknownNode((object)@object);
            }
            else
                UnknownNode((object)@object);
            Reader.MoveToContent();
        }
        ReadEndElement();

        return @object;
    }

    /// <summary>
    /// Reads one MenuMacro. The UID attribute becomes ElementID, Revision children set its
    /// revisions, and compatible Macro children fill Macros.
    /// </summary>
    private MenuMacro Read25_MenuMacro(bool isNullable, bool checkType)
    {
        if (isNullable && ReadNull())
            return null;

        if (checkType)
        {
            System.Xml.XmlQualifiedName xsiType = GetXsiType();
            if (xsiType is not null && (object)xsiType.Name != (object)id39_MenuMacro)
                throw CreateUnknownTypeException(xsiType);
        }

        var @object = new MenuMacro();
        var macros = @object.Macros;
        var paramsRead = new bool[4];
        while (Reader.MoveToNextAttribute())
        {
            if (!paramsRead[2] && (object)Reader.LocalName == (object)id71_UID && (object)Reader.NamespaceURI == (object)id54_Item)
            {
                @object.ElementID = Reader.Value;
                paramsRead[2] = true;
            }
            else if (!paramsRead[3] && (object)Reader.LocalName == (object)id_UserData && (object)Reader.NamespaceURI == (object)id54_Item)
            {
                @object.UserData = Reader.Value;
                paramsRead[3] = true;
            }
            else if (!IsXmlnsAttribute(Reader.Name))
                UnknownNode((object)@object);
        }

        Reader.MoveToElement();
        if (Reader.IsEmptyElement)
        {
            Reader.Skip();
            return @object;
        }

        Reader.ReadStartElement();
        Reader.MoveToContent();

        while (Reader.NodeType != XmlNodeType.EndElement)
        {
            if (Reader.NodeType == XmlNodeType.Element)
            {
                // Only the first Revision element is taken. In files older than PostRioFileVer it
                // is the serialized revision, and in newer files it is the compatibility revision.
                // ModifiedRev has no flag, so each occurrence overwrites SerializedRevision and
                // the last one wins. In an older file, a ModifiedRev placed before Revision is
                // overwritten by Revision.
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Revision)
                {
                    if (CUIParser.currentFileVersion < PostRioFileVer)
                    {
                        @object.SerializedRevision = Read3_Revision(isNullable: false, checkType: true);
                        paramsRead[0] = true;
                    }
                    else
                    {
                        @object.CompatibilityRevision = Read3_Revision(isNullable: false, checkType: true);
                        paramsRead[0] = true;
                    }
                }
                else if ((object)Reader.LocalName == (object)id3_ModifiedRev)
                    @object.SerializedRevision = Read3_Revision(isNullable: false, checkType: true);
                else if ((object)Reader.LocalName == (object)id38_Macro)
                {
                    if (macros is null)
                        Reader.Skip();
                    else
                    {
                        // Each Macro is read fully, so its whole element is consumed, even when
                        // IsCompatible then keeps it out of the list.
                        Macro item = Read26_Macro(isNullable: false, checkType: true);
                        if (item.IsCompatible)
                            macros.Add(item);
                    }
                }
                else
                    UnknownNode((object)@object);
            }
            else
                UnknownNode((object)@object);
            Reader.MoveToContent();
        }
        ReadEndElement();

        return @object;
    }

    /// <summary>
    /// Reads one Macro element. Flags 0 to 7 guard child elements, and flag 8 guards the type
    /// attribute.
    /// </summary>
    private Macro Read26_Macro(bool isNullable, bool checkType)
    {
        if (isNullable && ReadNull())
            return null;

        if (checkType)
        {
            System.Xml.XmlQualifiedName xsiType = GetXsiType();
            if (xsiType is not null && (object)xsiType.Name != (object)id38_Macro)
                throw CreateUnknownTypeException(xsiType);
        }

        var @object = new Macro();
        var paramsRead = new bool[9];
        while (Reader.MoveToNextAttribute())
        {
            if (!paramsRead[8] && (object)Reader.LocalName == (object)id105_type && (object)Reader.NamespaceURI == (object)id54_Item)
            {
                // Read28_MacroType throws on unknown text, so a bad type attribute aborts the
                // whole read instead of taking a default.
                @object.type = Read28_MacroType(Reader.Value);
                paramsRead[8] = true;
            }
            else if (!IsXmlnsAttribute(Reader.Name))
                UnknownNode((object)@object);
        }

        Reader.MoveToElement();
        if (Reader.IsEmptyElement)
        {
            Reader.Skip();
            return @object;
        }

        Reader.ReadStartElement();
        Reader.MoveToContent();

        // Tags and ModifiedRev have no flag: every Tags element is appended and the last
        // ModifiedRev wins. Every other child is accepted once, and repeats go to UnknownNode.
        while (Reader.NodeType != XmlNodeType.EndElement)
        {
            if (Reader.NodeType == XmlNodeType.Element)
            {
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Revision)
                {
                    if (CUIParser.currentFileVersion < PostRioFileVer)
                    {
                        @object.SerializedRevision = Read3_Revision(isNullable: false, checkType: true);
                        // Older files carry no compatibility revision, so one is built from the
                        // fixed arguments 16 and 2 plus the UserVersion taken from the macro's
                        // Revision, read right after the assignment above.
                        @object.CompatibilityRevision = new Revision(16, 2, @object.Revision.UserVersion);
                        paramsRead[0] = true;
                    }
                    else
                    {
                        @object.CompatibilityRevision = Read3_Revision(isNullable: false, checkType: true);
                        paramsRead[0] = true;
                    }
                }
                else if ((object)Reader.LocalName == (object)id3_ModifiedRev)
                    @object.SerializedRevision = Read3_Revision(isNullable: false, checkType: true);
                else if ((object)Reader.LocalName == (object)id_Tags)
                    @object.Tags.Add(Reader.ReadElementString());
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id75_Name)
                {
                    // Name, HelpString and TTCLICommand are read as XlateString elements and
                    // stored through their Serialized properties, not set as plain text.
                    @object.SerializedName = Read11_XlateString(isNullable: false, checkType: true);
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && (object)Reader.LocalName == (object)id106_Command)
                {
                    // ReadElementString returns only the element's text and moves past the
                    // element. For example, <Command>LINE</Command> stores "LINE".
                    @object.Command = Reader.ReadElementString();
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && (object)Reader.LocalName == (object)id107_HelpString)
                {
                    @object.SerializedHelpString = Read11_XlateString(isNullable: false, checkType: true);
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && (object)Reader.LocalName == (object)id108_SmallImage)
                {
                    // ReadImage yields only the element's Name attribute, so SmallImage and
                    // LargeImage hold names, or null when the attribute is absent.
                    @object.SmallImage = ReadImage(isNullable: false, checkType: true);
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && (object)Reader.LocalName == (object)id109_LargeImage)
                {
                    @object.LargeImage = ReadImage(isNullable: false, checkType: true);
                    paramsRead[5] = true;
                }
                else if (!paramsRead[6] && (object)Reader.LocalName == (object)id_ToolTip)
                {
                    // The ToolTip is created with its owning macro before reading, and
                    // Read_ToolTip fills that instance in place. Its return value is not needed
                    // here.
                    @object.ToolTip = new ToolTip(@object);
                    Read_ToolTip(@object.ToolTip, isNullable: false, checkType: true);
                    paramsRead[6] = true;
                }
                else if (!paramsRead[7] && (object)Reader.LocalName == (object)id_TTCLICommand)
                {
                    @object.SerializedCLICommand = Read11_XlateString(isNullable: false, checkType: true);
                    paramsRead[7] = true;
                }
                else
                    UnknownNode((object)@object);
            }
            else
                UnknownNode((object)@object);
            Reader.MoveToContent();
        }
        ReadEndElement();

        return @object;
    }

    /// <summary>
    /// Returns the Name attribute of an image element, or null if there is none. Any child content
    /// is passed to UnknownNode and contributes nothing to the result.
    /// </summary>
    private string ReadImage(bool isNullable, bool checkType)
    {
        if (isNullable && ReadNull())
            return null;

        if (checkType)
        {
            System.Xml.XmlQualifiedName xsiType = GetXsiType();
            if (xsiType is not null && (object)xsiType.Name != (object)id61_Image)
                throw CreateUnknownTypeException(xsiType);
        }

        string value = null;
        var paramsRead = new bool[4];
        while (Reader.MoveToNextAttribute())
        {
            if (!paramsRead[3] && (object)Reader.LocalName == (object)id75_Name && (object)Reader.NamespaceURI == (object)id54_Item)
            {
                value = Reader.Value;
                paramsRead[3] = true;
            }
            else if (!IsXmlnsAttribute(Reader.Name))
                UnknownNode(value);
        }

        Reader.MoveToElement();
        if (Reader.IsEmptyElement)
        {
            Reader.Skip();
            return value;
        }

        Reader.ReadStartElement();
        Reader.MoveToContent();

        while (Reader.NodeType != XmlNodeType.EndElement)
        {
            if (Reader.NodeType == XmlNodeType.Element)
            {
                UnknownNode(value);
            }
            else
                UnknownNode(value);
            Reader.MoveToContent();
        }
        ReadEndElement();

        return value;
    }

    /// <summary>
    /// Fills the passed ToolTip and returns it, or returns null for an xsi:nil element when
    /// isNullable is true. Attributes are read first, then the BasicContent and ExtendedContent
    /// children.
    /// </summary>
    private ToolTip Read_ToolTip(ToolTip o, bool isNullable, bool checkType)
    {
        if (isNullable && ReadNull())
            return null;

        if (checkType)
        {
            System.Xml.XmlQualifiedName xsiType = GetXsiType();
            if (xsiType is not null && (object)xsiType.Name != (object)id_ToolTip)
                throw CreateUnknownTypeException(xsiType);
        }

        var paramsRead = new bool[6];
        while (Reader.MoveToNextAttribute())
        {
            if (!paramsRead[2] && (object)Reader.LocalName == (object)id_TTCommandName && (object)Reader.NamespaceURI == (object)id54_Item)
            {
                o.CommandName = Reader.Value;
                paramsRead[2] = true;
            }
            else if (!paramsRead[3] && (object)Reader.LocalName == (object)id_TTEnableHelp && (object)Reader.NamespaceURI == (object)id54_Item)
            {
                // XmlConvert.ToBoolean accepts "true", "false", "1" and "0". Other text throws a
                // FormatException that ends the read.
                o.EnableHelp = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                paramsRead[3] = true;
            }
            else if (!paramsRead[4] && (object)Reader.LocalName == (object)id_TTHelpSource && (object)Reader.NamespaceURI == (object)id54_Item)
            {
                o.HelpSource = Reader.Value;
                paramsRead[4] = true;
            }
            else if (!paramsRead[5] && (object)Reader.LocalName == (object)id_TTHelpTopic && (object)Reader.NamespaceURI == (object)id54_Item)
            {
                o.HelpTopic = Reader.Value;
                paramsRead[5] = true;
            }
            else if (!IsXmlnsAttribute(Reader.Name))
                UnknownNode(o);
        }

        Reader.MoveToElement();
        if (Reader.IsEmptyElement)
        {
            Reader.Skip();
            return o;
        }

        Reader.ReadStartElement();
        Reader.MoveToContent();

        while (Reader.NodeType != XmlNodeType.EndElement)
        {
            if (Reader.NodeType == XmlNodeType.Element)
            {
                // No flag is set for BasicContent, so each repeated BasicContent element is read
                // and overwrites the previous one, and the last wins.
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id_TTBasicContent)
                    o.SerializedBasicContent = Read11_XlateString(isNullable: false, checkType: true);
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id_TTExtendedContent)
                {
                    // ExtendedContent becomes a new ToolTipContent object and is taken once. A
                    // second one goes to UnknownNode.
                    o.ExtendedContent = Read_TTExtendedContent(isNullable: false, checkType: true);
                    paramsRead[1] = true;
                }
                else
                    UnknownNode(o);
            }
            else
                UnknownNode(o);
            Reader.MoveToContent();
        }
        ReadEndElement();

        return o;
    }

    /// <summary>
    /// Only the UriSource and SourceKey attributes are kept. The element is expected to be empty,
    /// and any child nodes are handed to UnknownNode.
    /// </summary>
    private ToolTipContent Read_TTExtendedContent(bool isNullable, bool checkType)
    {
        if (isNullable && ReadNull())
            return null;

        if (checkType)
        {
            System.Xml.XmlQualifiedName xsiType = GetXsiType();
            if (xsiType is not null && (object)xsiType.Name != (object)id_TTExtendedContent)
                throw CreateUnknownTypeException(xsiType);
        }

        var @object = new ToolTipContent();
        var paramsRead = new bool[6];
        while (Reader.MoveToNextAttribute())
        {
            if (!paramsRead[2] && (object)Reader.LocalName == (object)id_TTUriSource && (object)Reader.NamespaceURI == (object)id54_Item)
            {
                @object.UriSource = Reader.Value;
                paramsRead[2] = true;
            }
            else if (!paramsRead[3] && (object)Reader.LocalName == (object)id_TTSourceKey && (object)Reader.NamespaceURI == (object)id54_Item)
            {
                @object.SourceKey = Reader.Value;
                paramsRead[3] = true;
            }
            else if (!IsXmlnsAttribute(Reader.Name))
                UnknownNode((object)@object);
        }

        Reader.MoveToElement();
        if (Reader.IsEmptyElement)
        {
            Reader.Skip();
            return @object;
        }

        Reader.ReadStartElement();
        Reader.MoveToContent();

        while (Reader.NodeType != XmlNodeType.EndElement)
        {
            if (Reader.NodeType == XmlNodeType.Element)
            {
                UnknownNode((object)@object);
            }
            else
                UnknownNode((object)@object);
            Reader.MoveToContent();
        }
        ReadEndElement();

        return @object;
    }

    /// <summary>
    /// Unlike the toggle mappers, this one has no fallback. Text outside the 14 listed names, in
    /// any letter case other than shown, throws through CreateUnknownConstantException.
    /// </summary>
    private MacroType Read28_MacroType(string s)
    {
        switch (s)
        {
            case "Any":
                return MacroType.Any;
            case "File":
                return MacroType.File;
            case "Edit":
                return MacroType.Edit;
            case "View":
                return MacroType.View;
            case "Insert":
                return MacroType.Insert;
            case "Format":
                return MacroType.Format;
            case "Tools":
                return MacroType.Tools;
            case "Draw":
                return MacroType.Draw;
            case "Dimension":
                return MacroType.Dimension;
            case "Modify":
                return MacroType.Modify;
            case "Window":
                return MacroType.Window;
            case "Help":
                return MacroType.Help;
            case "Overrides":
                return MacroType.Overrides;
            case "Legacy":
                return MacroType.Legacy;
            default:
                throw CreateUnknownConstantException(s, typeof(MacroType));
        }
    }

    /// <summary>
    /// Reads MenuRoot into the given group. A Name attribute in the expected namespace is accepted
    /// without being stored, so that it is not reported as unknown.
    /// </summary>
    private void Read29_MenuRoot(MenuGroup menuGroup, bool isNullable, bool checkType)
    {
        if (isNullable && ReadNull())
            return;

        if (checkType)
        {
            var xsiType = GetXsiType();
            if (xsiType is not null && (object)xsiType.Name != (object)id37_MenuRoot)
                throw CreateUnknownTypeException(xsiType);
        }
        // One flag array serves the whole MenuRoot and is passed to each dispatch call, so a root
        // element kind read once stays marked for the rest of the element.
        var paramsRead = new bool[20];
        while (Reader.MoveToNextAttribute())
        {
            if (!paramsRead[17] && (object)Reader.LocalName == (object)id75_Name && (object)Reader.NamespaceURI == (object)id54_Item)
                paramsRead[17] = true;
            else if (!IsXmlnsAttribute(Reader.Name))
                UnknownNode(menuGroup);
        }

        Reader.MoveToElement();
        if (Reader.IsEmptyElement)
        {
            Reader.Skip();
            return;
        }

        Reader.ReadStartElement();
        Reader.MoveToContent();

        while (Reader.NodeType != XmlNodeType.EndElement)
        {
            // Each call handles exactly one node, either by reading a recognized root or by
            // passing the node to UnknownNode, so the loop always advances.
            Read_MenuRoot_RootElements(menuGroup, isNullable, checkType, ref paramsRead);
            Reader.MoveToContent();
        }
        ReadEndElement();
    }

    /// <summary>
    /// Dispatches the current MenuRoot child by local name to its reader, passing the matching
    /// MenuGroup collection. Most root kinds are accepted once, guarded by the shared flags.
    /// Repeats, unknown names and non-element nodes go to UnknownNode.
    /// </summary>
    private void Read_MenuRoot_RootElements(MenuGroup menuGroup, bool isNullable, bool checkType, ref bool[] paramsRead)
    {
        if (Reader.NodeType != XmlNodeType.Element)
            UnknownNode(menuGroup);
        else if (!paramsRead[1] && (object)Reader.LocalName == (object)id36_AcceleratorRoot)
        {
            // Accelerators are added straight into the group's existing collection, not into a new
            // one.
            Read30_AcceleratorRoot(false, true, menuGroup.Accelerators);
            paramsRead[1] = true;
        }
        else if (!paramsRead[2] && (object)Reader.LocalName == (object)id31_OverrideRoot)
        {
            Read37_OverrideRoot(false, true, menuGroup.TemporaryOverrides);
            paramsRead[2] = true;
        }
        else if (!paramsRead[3] && (object)Reader.LocalName == (object)id111_MouseButtonRoot)
        {
            Read41_ButtonRoot(false, true, ButtonType.MouseButton, menuGroup.MouseButtons);
            paramsRead[3] = true;
        }
        else if (!paramsRead[4] && (object)Reader.LocalName == (object)id112_DigitizerButtonRoot)
        {
            Read41_ButtonRoot(false, true, ButtonType.DigitizerButton, menuGroup.DigitizerButtons);
            paramsRead[4] = true;
        }
        else if (!paramsRead[5] && (object)Reader.LocalName == (object)id24_PopMenuRoot)
        {
            Read44_PopMenuRoot(false, true, menuGroup.PopMenus);
            paramsRead[5] = true;
        }
        else if ((object)Reader.LocalName == (object)id_ContextPopMenuRoot)
        {
            // ContextPopMenuRoot has no flag. Any number of them are read into the same PopMenus
            // collection that PopMenuRoot uses.
            Read44_PopMenuRoot(false, true, menuGroup.PopMenus);
        }
        else if (!paramsRead[6] && (object)Reader.LocalName == (object)id20_ToolbarRoot)
        {
            Read48_ToolbarRoot(false, true, menuGroup.Toolbars);
            paramsRead[6] = true;
        }
        else if (!paramsRead[7] && (object)Reader.LocalName == (object)id15_ScreenMenuRoot)
        {
            Read55_ScreenMenuRoot(false, true, menuGroup.ScreenMenus);
            paramsRead[7] = true;
        }
        else if (!paramsRead[8] && (object)Reader.LocalName == (object)id12_ImageMenuRoot)
        {
            Read58_ImageMenuRoot(false, true, menuGroup.ImageMenus);
            paramsRead[8] = true;
        }
        else if (!paramsRead[9] && (object)Reader.LocalName == (object)id9_TabletMenuRoot)
        {
            Read61_TabletMenuRoot(false, true, menuGroup.TabletMenus);
            paramsRead[9] = true;
        }
        else if ((object)Reader.LocalName == (object)id113_LSPFile)
            menuGroup.LspFiles.Add(Reader.ReadElementString());
        else if (!paramsRead[10] && (object)Reader.LocalName == (object)id_DoubleClickRoot)
        {
            // LSPFile elements just above have no flag, so each one appends its text to LspFiles.
            Read_DoubleClickRoot(false, true, menuGroup.DoubleClickActions);
            paramsRead[10] = true;
        }
        else if (!paramsRead[11] && (object)Reader.LocalName == (object)id_ToolPanelRoot)
        {
            Read_ToolPanelRoot(false, true, menuGroup.ToolPanels);
            paramsRead[11] = true;
        }
        else if (!paramsRead[12] && (object)Reader.LocalName == (object)id143_PanelSetRoot)
        {
            Read_PanelSetRoot(false, true, menuGroup.PanelSets);
            paramsRead[12] = true;
        }
        else if (!paramsRead[13] && (object)Reader.LocalName == (object)id_QuickPropertiesRoot)
        {
            Read_QuickPropertiesRoot(false, true, menuGroup.QuickPropertiesObjectTypes);
            paramsRead[13] = true;
        }
        else if (!paramsRead[14] && (object)Reader.LocalName == (object)id_RolloverTooltipRoot)
        {
            // Rollover tooltips use the same reader as quick properties, but their entries go into
            // RolloverTooltipObjectTypes.
            Read_QuickPropertiesRoot(isNullable: false, checkType: true, menuGroup.RolloverTooltipObjectTypes);
            paramsRead[14] = true;
        }
        else if (!paramsRead[16] && (object)Reader.LocalName == (object)id_RibbonRoot)
        {
            // RibbonRoot and the legacy Ribbon element have separate flags, 16 and 15. Both can
            // appear, and both write into the same menuGroup.RibbonRoot object.
            Read_RibbonRoot(false, true, menuGroup.RibbonRoot);
            paramsRead[16] = true;
        }
        else if (!paramsRead[15] && (object)Reader.LocalName == (object)id_Ribbon)
        {
            Read_LegacyRibbon(false, true, menuGroup.RibbonRoot);
            paramsRead[15] = true;
        }
        else if (!paramsRead[18] && (object)Reader.LocalName == (object)id_QuickAccessToolbarRoot)
        {
            // The quick access toolbar reader receives the whole group rather than a single
            // collection.
            Read_QuickAccessToolbarRoot(false, true, menuGroup);
            paramsRead[18] = true;
        }
        else if (!paramsRead[19] && (object)Reader.LocalName == (object)id_LSPFiles)
        {
            // An LSPFiles container adds to the same LspFiles list as single LSPFile elements, so
            // both forms can contribute entries.
            Read_LSPFiles(false, true, menuGroup.LspFiles);
            paramsRead[19] = true;
        }
        else
            UnknownNode(menuGroup);
    }

    /// <summary>
    /// Fills the caller's accelerator collection. It accepts no attributes of its own: every
    /// non-xmlns attribute is reported to UnknownNode. A null collection makes each MenuAccelerator
    /// be skipped.
    /// </summary>
    private void Read30_AcceleratorRoot(bool isNullable, bool checkType, AcceleratorCollection accelerators)
    {
        if (isNullable && ReadNull())
            return;

        if (checkType)
        {
            System.Xml.XmlQualifiedName xsiType = GetXsiType();
            if (xsiType is not null && (object)xsiType.Name != (object)id36_AcceleratorRoot)
                throw CreateUnknownTypeException(xsiType);
        }

        var @object = accelerators;
        while (Reader.MoveToNextAttribute())
        {
            if (!IsXmlnsAttribute(Reader.Name))
                UnknownNode((object)@object);
        }

        Reader.MoveToElement();
        if (Reader.IsEmptyElement)
        {
            Reader.Skip();
            return;
        }

        Reader.ReadStartElement();
        Reader.MoveToContent();

        while (Reader.NodeType != XmlNodeType.EndElement)
        {
            if (Reader.NodeType == XmlNodeType.Element)
            {
                if ((object)Reader.LocalName == (object)id35_MenuAccelerator)
                {
                    if (@object is null)
                        Reader.Skip();
                    else
                    {
                        // Each MenuAccelerator is read in full before IsCompatible decides whether
                        // it is added, so dropped entries still consume their XML.
                        var item = Read31_MenuAccelerator(isNullable: false, checkType: true);
                        if (item.IsCompatible)
                            @object.Add(item);
                    }
                }
                else
                    UnknownNode((object)@object);
            }
            else
                UnknownNode((object)@object);
            Reader.MoveToContent();
        }
        ReadEndElement();
    }

    /// <summary>
    /// Builds one MenuAccelerator from its UID attribute, its Revision and ModifiedRev children,
    /// and a single Accelerator child that fills the same object.
    /// </summary>
    private MenuAccelerator Read31_MenuAccelerator(bool isNullable, bool checkType)
    {
        if (isNullable && ReadNull())
            return null;

        if (checkType)
        {
            System.Xml.XmlQualifiedName xsiType = GetXsiType();
            if (xsiType is not null && (object)xsiType.Name != (object)id35_MenuAccelerator)
                throw CreateUnknownTypeException(xsiType);
        }

        var @object = new MenuAccelerator();
        var paramsRead = new bool[3];
        while (Reader.MoveToNextAttribute())
        {
            if (!paramsRead[2] && (object)Reader.LocalName == (object)id71_UID && (object)Reader.NamespaceURI == (object)id54_Item)
            {
                @object.ElementID = Reader.Value;
                paramsRead[2] = true;
            }
            else if (!IsXmlnsAttribute(Reader.Name))
                UnknownNode((object)@object);
        }

        Reader.MoveToElement();
        if (Reader.IsEmptyElement)
        {
            Reader.Skip();
            return @object;
        }

        Reader.ReadStartElement();
        Reader.MoveToContent();

        while (Reader.NodeType != XmlNodeType.EndElement)
        {
            if (Reader.NodeType == XmlNodeType.Element)
            {
                // The Revision rule matches the macro readers: files older than PostRioFileVer set
                // SerializedRevision, and newer ones set CompatibilityRevision.
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Revision)
                {
                    if (CUIParser.currentFileVersion < PostRioFileVer)
                    {
                        @object.SerializedRevision = Read3_Revision(isNullable: false, checkType: true);
                        paramsRead[0] = true;
                    }
                    else
                    {
                        @object.CompatibilityRevision = Read3_Revision(isNullable: false, checkType: true);
                        paramsRead[0] = true;
                    }
                }
                else if ((object)Reader.LocalName == (object)id3_ModifiedRev)
                    @object.SerializedRevision = Read3_Revision(isNullable: false, checkType: true);
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id34_Accelerator)
                {
                    // Read32_Accelerator writes into this same object, including its revision
                    // properties. If the outer element and the nested Accelerator both carry a
                    // Revision, whichever is read later overwrites the other.
                    Read32_Accelerator(@object, isNullable: false, checkType: true);
                    paramsRead[1] = true;
                }
                else
                    UnknownNode((object)@object);
            }
            else
                UnknownNode((object)@object);
            Reader.MoveToContent();
        }
        ReadEndElement();

        return @object;
    }

    /// <summary>
    /// Fills an existing MenuAccelerator from an Accelerator element. Any attribute other than
    /// xmlns is reported to UnknownNode. Children give the revisions, the KeyCombo, and the macro
    /// link taken from MenuItem.
    /// </summary>
    private void Read32_Accelerator(MenuAccelerator o, bool isNullable, bool checkType)
    {
        if (isNullable && ReadNull())
            return;

        if (checkType)
        {
            System.Xml.XmlQualifiedName xsiType = GetXsiType();
            if (xsiType is not null && (object)xsiType.Name != (object)id34_Accelerator)
                throw CreateUnknownTypeException(xsiType);
        }

        var paramsRead = new bool[4];
        while (Reader.MoveToNextAttribute())
        {
            if (!IsXmlnsAttribute(Reader.Name))
                UnknownNode((object)o);
        }

        Reader.MoveToElement();
        if (Reader.IsEmptyElement)
        {
            Reader.Skip();
            return;
        }

        Reader.ReadStartElement();
        Reader.MoveToContent();

        while (Reader.NodeType != XmlNodeType.EndElement)
        {
            if (Reader.NodeType == XmlNodeType.Element)
            {
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Revision)
                {
                    if (CUIParser.currentFileVersion < PostRioFileVer)
                    {
                        o.SerializedRevision = Read3_Revision(isNullable: false, checkType: true);
                        paramsRead[0] = true;
                    }
                    else
                    {
                        o.CompatibilityRevision = Read3_Revision(isNullable: false, checkType: true);
                        paramsRead[0] = true;
                    }
                }
                else if ((object)Reader.LocalName == (object)id3_ModifiedRev)
                    o.SerializedRevision = Read3_Revision(isNullable: false, checkType: true);
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id114_KeyCombo)
                {
                    // KeyCombo is read once into a new AcceleratorKeyCombo. A second KeyCombo goes
                    // to UnknownNode.
                    o.KeyCombo = Read33_AccelKeyCombo(isNullable: false, checkType: true);
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && (object)Reader.LocalName == (object)id33_MenuItem)
                {
                    // The MenuItem child supplies the MacroID that ties this accelerator to a
                    // macro.
                    o.MacroID = ReadMacroID(isNullable: false, checkType: true);
                    paramsRead[2] = true;
                }
                else
                    UnknownNode((object)o);
            }
            else
                UnknownNode((object)o);
            Reader.MoveToContent();
        }
        ReadEndElement();
    }

    /// <summary>
    /// Collects every attribute first, because AcceleratorKeyCombo is built through its
    /// constructor. Defaults are NONE and null strings when attributes are absent.
    /// </summary>
    private AcceleratorKeyCombo Read33_AccelKeyCombo(bool isNullable, bool checkType)
    {
        if (isNullable && ReadNull())
            return null;

        if (checkType)
        {
            System.Xml.XmlQualifiedName xsiType = GetXsiType();
            if (xsiType is not null && (object)xsiType.Name != (object)id60_AccelKeyCombo)
                throw CreateUnknownTypeException(xsiType);
        }

        var paramsRead = new bool[4];
        var accKeys = AcceleratorKey.NONE;
        string accelChar = null, virtualChar = null;
        while (Reader.MoveToNextAttribute())
        {
            if (!paramsRead[0] && (object)Reader.LocalName == (object)id115_accKeys && (object)Reader.NamespaceURI == (object)id54_Item)
            {
                accKeys = Read34_AccelKeys(Reader.Value);
                paramsRead[0] = true;
            }
            else if (!paramsRead[1] && (object)Reader.LocalName == (object)id116_AccelChar && (object)Reader.NamespaceURI == (object)id54_Item)
            {
                accelChar = Reader.Value;
                paramsRead[1] = true;
            }
            else if (!paramsRead[2] && (object)Reader.LocalName == (object)id117_VirtualChar && (object)Reader.NamespaceURI == (object)id54_Item)
            {
                virtualChar = Reader.Value;
                paramsRead[2] = true;
            }
            else if (!paramsRead[3] && (object)Reader.LocalName == (object)id118_bUseVirtual && (object)Reader.NamespaceURI == (object)id54_Item)
            {
                // The parsed bUseVirtual value is not passed to the combo. Parsing still throws
                // for text other than true, false, 1 or 0.
                System.Xml.XmlConvert.ToBoolean(Reader.Value);
                paramsRead[3] = true;
            }
            else if (!IsXmlnsAttribute(Reader.Name))
                UnknownNode(null);
        }
        // The combo is built only after all attributes are read. Because of that, unknown
        // attributes above are reported with no object, and any element content below is ignored
        // through UnknownNode.
        var @object = new AcceleratorKeyCombo(accKeys, accelChar, virtualChar);
        Reader.MoveToElement();
        if (Reader.IsEmptyElement)
        {
            Reader.Skip();
            return @object;
        }

        Reader.ReadStartElement();
        Reader.MoveToContent();

        while (Reader.NodeType != XmlNodeType.EndElement)
        {
            if (Reader.NodeType == XmlNodeType.Element)
            {
                UnknownNode(@object);
            }
            else
                UnknownNode(@object);
            Reader.MoveToContent();
        }
        ReadEndElement();

        return @object;
    }
}
