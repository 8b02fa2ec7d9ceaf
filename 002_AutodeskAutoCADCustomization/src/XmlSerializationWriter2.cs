/*
 * Writes a CustomizationModification as the CustModification XML document that
 * XmlSerializationReader2 reads back. The root carries the two menu group attributes. Every item
 * in the four collections becomes a Modification element, with its action written as the enum
 * member name so the reader can route it back to the same collection. Collections are written in
 * the order adds, removes, modifications, reserves, which keeps each collection's own order on a
 * round trip.
 */
using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    internal class XmlSerializationWriter2 : XmlSerializationWriter
    {
        protected override void InitCallbacks()
        {
        }

        public void Write_CustMod(object o)
        {
            WriteStartDocument();
            // A fixed comment placed at the top of every saved file, before the root element.
            Writer.WriteComment("Cuix_edit_warning");
            if (o == null)
            {
                // A null object still gives a well-formed document with an empty root.
                WriteEmptyTag("CustModification", null);
                return;
            }
            // Marks the next element as the document's top level before writing it.
            TopLevelElement();
            Write1_CustMod("CustModification", null, (CustomizationModification)o, false, false);
        }

        void Write1_CustMod(string n, string ns, CustomizationModification o, bool isNullable, bool needType)
        {
            if (o == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType)
            {
                System.Type t = o.GetType();
                // needType is false here, so only the exact CustomizationModification type is
                // accepted and a subclass throws.
                if (t != typeof(CustomizationModification)) throw CreateUnknownTypeException(o);
            }
            
            WriteStartElement(n, ns, o);
            WriteAttribute("MenuGroupName", "", o.MenuGroupName);
            WriteAttribute("MenuGroupDisplayName", "", o.MenuGroupDisplayName);
            if (o.Adds != null)
            {
                for (int i = 0; i < o.Adds.Count; i++)
                {
                    // Only additions go through Write5_AddItem, the one writer that also stores
                    // Container and InsertAfter.
                    Write5_AddItem("Modification", null, (ModificationItem)o.Adds[i], false, false);
                }
            }
            if (o.Removes != null)
            {
                for (int i = 0; i < o.Removes.Count; i++)
                {
                    Write3_RemoveItem("Modification", null, (ModificationItem)o.Removes[i], false, false);
                }
            }
            if (o.Modifications != null)
            {
                for (int i = 0; i < o.Modifications.Count; i++)
                {
                    Write4_ModificationItem("Modification", null, (ModificationItem)o.Modifications[i], false, false);
                }
            }
            if (o.Reserves != null)
            {
                for (int i = 0; i < o.Reserves.Count; i++)
                {
                    Write6_ReserveItem("Modification", null, (ModificationItem)o.Reserves[i], false, false);
                }
            }
            WriteEndElement(o);
        }

        void Write3_RemoveItem(string n, string ns, ModificationItem o, bool isNullable, bool needType)
        {
            if (o == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType)
            {
                System.Type t = o.GetType();
                if (t != typeof(ModificationItem)) throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o);
            
            // Removals keep only Action and Item. ContainerID and InsertAfter on such items are
            // not written, so they are absent after reloading.
            WriteElementString("Action", o.ModAction.ToString());
            WriteElementString("Item", o.ElementID);
            
            WriteEndElement(o);
        }

        void Write4_ModificationItem(string n, string ns, ModificationItem o, bool isNullable, bool needType)
        {
            if (o == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType)
            {
                System.Type t = o.GetType();
                if (t != typeof(ModificationItem)) throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o);
            
            // Same output as a removal; the Action text is what tells the reader which collection
            // to use.
            WriteElementString("Action", o.ModAction.ToString());
            WriteElementString("Item", o.ElementID);
            
            WriteEndElement(o);
        }

        void Write5_AddItem(string n, string ns, ModificationItem o, bool isNullable, bool needType)
        {
            if (o == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType)
            {
                System.Type t = o.GetType();
                if (t != typeof(ModificationItem)) throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o);
            
            WriteElementString("Action", o.ModAction.ToString());
            WriteElementString("Item", o.ElementID);
            // Container and InsertAfter follow Action and Item, and the reader accepts the four
            // children in any order.
            WriteElementString("Container", o.ContainerID);
            WriteElementString("InsertAfter", o.InsertAfter);
            
            WriteEndElement(o);
        }
        
        void Write6_ReserveItem(string n, string ns, ModificationItem o, bool isNullable, bool needType)
        {
            if (o == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType)
            {
                System.Type t = o.GetType();
                if (t != typeof(ModificationItem)) throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o);
            
            // Reservations, like removals and modifications, save only Action and Item.
            WriteElementString("Action", o.ModAction.ToString());
            WriteElementString("Item", o.ElementID);
            
            WriteEndElement(o);
        }


    }
}
