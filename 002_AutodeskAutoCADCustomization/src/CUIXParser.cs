/*
 * Plugs the hand-written reader and writer into XmlSerializer so that a CustomizationModification
 * can be loaded from and saved to its XML form. XmlSerializer calls CreateReader or CreateWriter,
 * initialises that object, and then passes it to the matching Deserialize or Serialize override.
 * Deserialising fills the instance given to the constructor rather than building a new one.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    internal class CUIXParser : XmlSerializer
    {
        CustomizationModification _cm;

        // Defines the data structure/format version.
        public static FileVersion currentFileVersion;

        public CUIXParser(CustomizationModification cm)
        {
            _cm = cm;
        }

        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader)
        {
            try
            {
                // Mark the CM as parsing to suppress the MakeDirty calls
                // caused by deserialization
                _cm.IsParsing = true;

                ((XmlSerializationReader2)reader).Read_CustMod(_cm);
            }
            finally
            {
                // Cleared in finally so that a parse error cannot leave the object ignoring later
                // edits when it should mark itself dirty.
                _cm.IsParsing = false;
            }

            return _cm;
        }

        protected override XmlSerializationReader CreateReader()
        {
            return new XmlSerializationReader2();
        }

        protected override void Serialize(object value, System.Xml.Serialization.XmlSerializationWriter writer)
        {
            ((XmlSerializationWriter2)writer).Write_CustMod(value);
        }

        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter()
        {
            return new XmlSerializationWriter2();
        }
    }
}
