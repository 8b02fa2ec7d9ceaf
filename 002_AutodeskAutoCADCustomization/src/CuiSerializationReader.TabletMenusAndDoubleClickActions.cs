/*
 * Reads tablet menus, their items and double-click actions from customization XML. Each reader
 * checks any xsi:type, copies known attributes, then walks child elements until the closing tag,
 * passing anything unrecognized to UnknownNode. A paramsRead flag array makes each guarded
 * attribute or child be taken at most once. Read62_TabletMenu calls Read63_TabletMenuItem for
 * every item child, and Read_DoubleClickRoot fills a caller-supplied collection through
 * Read_DoubleClickAction, keeping only children whose IsCompatible is true. Revision handling
 * depends on CUIParser.currentFileVersion, so that value must be set before reading starts.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Windows;


namespace Autodesk.AutoCAD.Customization
{
    internal partial class CuiSerializationReader : System.Xml.Serialization.XmlSerializationReader
    {
        /// <summary>
        /// Builds a TabletMenu from the current element. It returns null only when isNullable is
        /// true and the element is nil, and it leaves the reader just past the element.
        /// </summary>
        private TabletMenu Read62_TabletMenu(bool isNullable, bool checkType)
        {
            // ReadNull is consulted only for nullable reads, so a nil element is otherwise parsed
            // as an ordinary menu.
            if (isNullable && ReadNull()) return null;
            if (checkType)
            {
                System.Xml.XmlQualifiedName t = GetXsiType();
                // A missing xsi:type (t is null) is accepted; only a declared type with a
                // different name is rejected.
                if (t != null && t.Name != id8_TabletMenu)
                    throw CreateUnknownTypeException(t);
            }
            TabletMenu o;
            o = new TabletMenu();
            // Slot 0 guards the Revision child and slots 3 to 6 guard the TabletArea, Rows,
            // Columns and UID attributes.
            bool[] paramsRead = new bool[7];
            while (Reader.MoveToNextAttribute())
            {

                // The casts to object make these reference comparisons, which match only when both
                // strings are the same atomized instance from the reader's name table.
                if (!paramsRead[3] && ((object)(Reader.LocalName) == (object)(id140_TabletArea) && (object)(Reader.NamespaceURI) == (object)(id54_Item)))
                {
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && ((object)(Reader.LocalName) == (object)(id141_Rows) && (object)(Reader.NamespaceURI) == (object)(id54_Item)))
                {
                    // XmlConvert.ToInt32 throws on text that is not a valid Int32, such as "3.5"
                    // or "99999999999", so a bad Rows value aborts the whole read.
                    o.Rows = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && ((object)(Reader.LocalName) == (object)(id142_Columns) && (object)(Reader.NamespaceURI) == (object)(id54_Item)))
                {
                    o.Columns = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[5] = true;
                }
                else if (!paramsRead[6] && ((object)(Reader.LocalName) == (object)(id71_UID) && (object)(Reader.NamespaceURI) == (object)(id54_Item)))
                {
                    o.ElementID = Reader.Value;
                    paramsRead[6] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(o);
                }
            }
            // Returning from the attributes to the element node is needed before IsEmptyElement
            // can be tested.
            Reader.MoveToElement();
            // A self-closing element has no end tag, so ReadStartElement and the child loop would
            // look for an EndElement that never comes; Skip consumes it and the menu keeps only
            // its attributes.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();

            // Every branch below must advance the reader, otherwise this loop would spin on the
            // same node forever.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id3_Revision)))
                    {
                        // Files older than PostRioFileVer store their edit revision here; newer
                        // files use this element only as the compatibility revision. For example,
                        // with currentFileVersion below PostRioFileVer a Revision child becomes
                        // SerializedRevision.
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
                    else if ((object)(Reader.LocalName) == (object)(id3_ModifiedRev))
                    {
                        // ModifiedRev has no paramsRead guard, so the last occurrence wins and it
                        // replaces any SerializedRevision already taken from Revision.
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if ((object)(Reader.LocalName) == (object)(id123_Alias))
                    {
                        // ReadElementString reads the text of the Alias element and moves past it;
                        // each Alias child adds one entry, so duplicates are kept.
                        o.Aliases.Add(Reader.ReadElementString());
                    }
                    else if ((object)(Reader.LocalName) == (object)(id7_TabletMenuItem))
                    {
                        // When the item collection is null the child is skipped whole, which keeps
                        // the reader aligned without parsing it.
                        if (o.TabletMenuItems == null)
                        {
                            Reader.Skip();
                        }
                        else
                        {
                            TabletMenuItem ch = Read63_TabletMenuItem(false, true);
                            // If isCompatible == false, don't add
                            if (ch.IsCompatible == true)
                            {
                                o.TabletMenuItems.Add(ch);
                            }
                        }
                    }
                    else
                    {
                        UnknownNode(o);
                    }
                }
                else
                {
                    UnknownNode(o);
                }
                // MoveToContent steps over whitespace and comments so the loop test sees the next
                // element or the closing tag.
                Reader.MoveToContent();
            }
            // Consumes the menu's closing tag, leaving the reader on the node after it.
            ReadEndElement();
            return o;
        }


        /// <summary>
        /// Builds one TabletMenuItem from the current element with the same attribute,
        /// empty-element and revision rules as Read62_TabletMenu.
        /// </summary>
        private TabletMenuItem Read63_TabletMenuItem(bool isNullable, bool checkType)
        {
            if (isNullable && ReadNull()) return null;
            if (checkType)
            {
                System.Xml.XmlQualifiedName t = GetXsiType();
                if (t != null && t.Name != id7_TabletMenuItem)
                    throw CreateUnknownTypeException(t);
            }
            TabletMenuItem o;
            o = new TabletMenuItem();
            // Slot 0 guards Revision, slot 1 the MenuItem child and slot 3 the UID attribute.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute())
            {

                if (!paramsRead[3] && ((object)(Reader.LocalName) == (object)(id71_UID) && (object)(Reader.NamespaceURI) == (object)(id54_Item)))
                {
                    o.ElementID = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(o);
                }
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id3_Revision)))
                    {
                        // Same version split as for the menu: older files fill SerializedRevision,
                        // newer ones CompatibilityRevision.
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
                    else if ((object)(Reader.LocalName) == (object)(id3_ModifiedRev))
                    {
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id33_MenuItem)))
                    {
                        o.MacroID = ReadMacroID(false, true);
                        paramsRead[1] = true;
                    }
                    else
                    {
                        UnknownNode(o);
                    }
                }
                else
                {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Overrides the abstract base member with no callbacks, so reading goes only through the
        /// explicit Read methods.
        /// </summary>
        protected override void InitCallbacks()
        {
        }


        /// <summary>
        /// Fills the given DoubleClickCollection from a double-click root element and returns
        /// nothing; a nil element under isNullable leaves the collection untouched.
        /// </summary>
        void Read_DoubleClickRoot(bool isNullable, bool checkType, DoubleClickCollection o)
        {
            if (isNullable && ReadNull()) return;
            if (checkType)
            {
                System.Xml.XmlQualifiedName t = GetXsiType();
                if (t != null && t.Name != id_DoubleClickRoot)
                    throw CreateUnknownTypeException(t);
            }

            // This root takes no attributes of its own, so any non-namespace attribute is reported
            // as unknown.
            while (Reader.MoveToNextAttribute())
            {

                if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(o);
                }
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

                    if ((object)(Reader.LocalName) == (object)(id_DoubleClickAction))
                    {
                        // With no collection to fill, each DoubleClickAction child is skipped
                        // rather than parsed.
                        if (o == null)
                        {
                            Reader.Skip();
                        }
                        else
                        {
                            DoubleClickAction a = Read_DoubleClickAction(false, true);
                            // If isCompatible == false, don't add
                            if (a.IsCompatible == true)
                            {
                                o.Add(a);
                            }
                        } 
                    }
                    else
                    {
                        UnknownNode(o);
                    }
                }
                else
                {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
        }

        /// <summary>
        /// Builds one DoubleClickAction from the current element, reading its attributes and its
        /// Revision, ModifiedRev, Name, Description and MenuItem children.
        /// </summary>
        private DoubleClickAction Read_DoubleClickAction(bool isNullable, bool checkType)
        {
            if (isNullable && ReadNull()) return null;
            if (checkType)
            {
                System.Xml.XmlQualifiedName t = GetXsiType();
                if (t != null && t.Name != id_DoubleClickAction)
                    throw CreateUnknownTypeException(t);
            }
            DoubleClickAction o;
            o = new DoubleClickAction();
            // Slots 0 to 3 guard the Revision, Name, Description and MenuItem children; slots 4
            // and 5 guard the DxfName and UID attributes.
            bool[] paramsRead = new bool[6];
            while (Reader.MoveToNextAttribute())
            {

                if (!paramsRead[4] && ((object)(Reader.LocalName) == (object)(id_DxfName) && (object)(Reader.NamespaceURI) == (object)(id54_Item)))
                {
                    o.DxfName = Reader.Value;
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && ((object)(Reader.LocalName) == (object)(id71_UID) && (object)(Reader.NamespaceURI) == (object)(id54_Item)))
                {
                    o.ElementID = Reader.Value;
                    paramsRead[5] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                {

                    UnknownNode(o);
                }
            }

            Reader.MoveToElement();
            // A self-closing action keeps only DxfName and ElementID and has no name, description
            // or command.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }


            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    
                    if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id3_Revision)))
                    {
                        // Same version split: older files fill SerializedRevision, newer ones
                        // CompatibilityRevision.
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
                    else if ((object)(Reader.LocalName) == (object)(id3_ModifiedRev))
                    {
                        o.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id75_Name)))
                    {
                        // Name and Description are read through Read11_XlateString into the
                        // Serialized properties; only their first occurrence is taken.
                        o.SerializedName = Read11_XlateString(false, true);
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)(Reader.LocalName) == (object)(id80_Description)))
                    {
                        o.SerializedDescription = Read11_XlateString(false, true);
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object)(Reader.LocalName) == (object)(id33_MenuItem)))
                    {
                        // The MenuItem child holds a macro reference, which is wrapped in a new
                        // DoubleClickCmd; an action without this child keeps whatever
                        // DoubleClickCmd its constructor sets.
                        DoubleClickCmd doubleClickCmd = new DoubleClickCmd();
                        doubleClickCmd.MacroID = ReadMacroID(false, true);
                        o.DoubleClickCmd = doubleClickCmd;
                        paramsRead[3] = true;
                    }
                    else
                    {
                        UnknownNode(o);
                    }
                }
                else
                {
                    UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            // Consumes the action's closing tag so the caller's loop continues at the next
            // sibling.
            ReadEndElement();
            return o;
        }
    }
}
