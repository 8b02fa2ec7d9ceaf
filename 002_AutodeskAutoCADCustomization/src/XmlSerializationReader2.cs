/*
 * Reads a CustModification XML document into an existing CustomizationModification by walking the
 * XmlReader by hand. The root's MenuGroupName and MenuGroupDisplayName attributes go onto the
 * object. Each Modification child becomes a ModificationItem, which is filed into the collection
 * named by its Action. Element names are matched by reference against strings atomised into the
 * reader's name table in InitIDs, which XmlSerializationReader runs before Read_CustMod is
 * reached. Unexpected nodes go to UnknownNode, while a wrong root element or xsi:type throws.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    internal class XmlSerializationReader2 : XmlSerializationReader
    {
        string id1_CustMod;
        string id2_Modification;
        string id3_Item;
        string id4_Action;
        string id5_InsertAfter;
        string id6_Container;



        protected override void InitCallbacks() { }

        public void Read_CustMod(CustomizationModification o)
        {
            // Skips the declaration, comments and whitespace to reach the root element.
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                // Comparing by reference works because InitIDs stored the same atomised string
                // that the reader returns for that name.
                if ((object)Reader.LocalName == (object)id1_CustMod)
                    Read1_CustMod(o, false, true);
                else
                    throw CreateUnknownNodeException();
            }
            else
                UnknownNode(null);
        }

        void Read1_CustMod(CustomizationModification o, bool isNullable, bool checkType)
        {
            if (isNullable && ReadNull())
                return;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                // An xsi:type attribute is optional, but if present it must name CustModification.
                if (xsiType == null || ((object)xsiType.Name == (object)id1_CustMod))
                { }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            // Each flag lets an attribute be taken once, and a repeat falls through to
            // UnknownNode.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute())
            {
                // Attribute names are compared by value, not by reference.
                if (!paramsRead[0] && Reader.LocalName == "MenuGroupName")
                {
                    o.MenuGroupName = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && Reader.LocalName == "MenuGroupDisplayName")
                {
                    o.MenuGroupDisplayName = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode(o);
            }
            Reader.MoveToElement();
            // An empty root has no modifications and is consumed whole.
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
                    if ((object)Reader.LocalName == (object)id2_Modification)
                    {
                        // The parent object is passed in so that the new item can be filed
                        // directly into one of its collections.
                        Read2_Item(o, false, true);
                    }
                    else
                        UnknownNode(o);
                }
                else if (Reader.NodeType == System.Xml.XmlNodeType.EntityReference)
                {
                    // Entity references are expanded in place, and their content is read on the
                    // following passes.
                    Reader.ResolveEntity();
                    Reader.Read();
                }
                else if (Reader.NodeType == System.Xml.XmlNodeType.EndEntity)
                {
                    Reader.Read();
                }
                else
                    UnknownNode(o);
                Reader.MoveToContent();
            }

            ReadEndElement();
        }

        void Read2_Item(CustomizationModification o, bool isNullable, bool checkType)
        {
            if (isNullable && ReadNull())
                return;
            ModificationItem item;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType == null || ((object)xsiType.Name == (object)id2_Modification))
                { }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            // Attributes on Modification are not read; the item's fields come only from child
            // elements.
            item = new ModificationItem();
            bool[] paramsRead = new bool[4];
            Reader.MoveToElement();
            // An empty Modification element produces no item.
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
                    // Each of the four children is accepted once. A second Action, Item, Container
                    // or InsertAfter goes to UnknownNode.
                    if (!paramsRead[0] && (object)Reader.LocalName == (object)id4_Action)
                    {
                        item.ModAction = Read_Action(false, true);
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && (object)Reader.LocalName == (object)id3_Item)
                    {
                        // ReadString leaves the reader on the end tag, so ReadEndElement is needed
                        // to move past it. An empty element stays put and is skipped instead.
                        bool emptyItem = Reader.IsEmptyElement;
                        item.ElementID = Reader.ReadString();
                        paramsRead[1] = true;
                        if (emptyItem)
                            Reader.Skip();
                        else
                            Reader.ReadEndElement();
                    }
                    else if (!paramsRead[2] && (object)Reader.LocalName == (object)id6_Container)
                    {
                        bool emptyContainer = Reader.IsEmptyElement;
                        item.ContainerID = Reader.ReadString();
                        paramsRead[2] = true;
                        if (emptyContainer)
                            Reader.Skip();
                        else
                            Reader.ReadEndElement();
                    }
                    else if (!paramsRead[3] && (object)Reader.LocalName == (object)id5_InsertAfter)
                    {
                        bool emptyInsertAfter = Reader.IsEmptyElement;
                        item.InsertAfter = Reader.ReadString();
                        paramsRead[3] = true;
                        if (emptyInsertAfter)
                            Reader.Skip();
                        else
                            Reader.ReadEndElement();
                    }
                    else
                        UnknownNode(item);
                }
                else
                    UnknownNode(item);
                Reader.MoveToContent();
            }
            ReadEndElement();

            // Items whose Action is missing or Unknown match no case and are dropped. Add also
            // ignores an ElementID that is already present, and IsParsing keeps these inserts from
            // marking the object dirty.
            switch (item.ModAction)
            {
                case MODIFICATIONACTION.Remove:
                    o.Removes.Add(item);
                    break;
                case MODIFICATIONACTION.Add:
                    o.Adds.Add(item);
                    break;
                case MODIFICATIONACTION.Modify:
                    o.Modifications.Add(item);
                    break;
                case MODIFICATIONACTION.Reserve:
                    o.Reserves.Add(item);
                    break;
            }
        }

        MODIFICATIONACTION Read_Action(bool isNullable, bool checkType)
        {
            // Starts as Unknown, which is what an empty or nil Action element yields.
            MODIFICATIONACTION item = MODIFICATIONACTION.Unknown;
            if (isNullable && ReadNull())
                return item;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (xsiType == null || ((object)xsiType.Name == (object)id4_Action))
                { }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            bool[] paramsRead = new bool[2];
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return item;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Text)
                {
                    if (!paramsRead[1])
                    {
                        // Enum.Parse is case-sensitive and also accepts a numeric string. Text
                        // that is neither a member name nor a number throws.
                        item = (MODIFICATIONACTION)System.Enum.Parse(typeof(MODIFICATIONACTION), Reader.Value);
                        paramsRead[1] = true;
                    }
                    else
                        UnknownNode(item);
                }
                else
                    UnknownNode(item);
                Reader.MoveToContent();
            }
            ReadEndElement();
            return item;
        }

        protected override void InitIDs()
        {
            // Adds each name to the reader's name table and keeps the returned instance, so the
            // reads above can compare names by reference.
            id1_CustMod = Reader.NameTable.Add("CustModification");
            id2_Modification = Reader.NameTable.Add("Modification");
            id3_Item = Reader.NameTable.Add("Item");
            id4_Action = Reader.NameTable.Add("Action");
            id5_InsertAfter = Reader.NameTable.Add("InsertAfter");
            id6_Container = Reader.NameTable.Add("Container");
        }
    }
}
