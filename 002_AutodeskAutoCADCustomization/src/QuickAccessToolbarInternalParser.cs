/*
 * Turns QuickAccessToolbarData into XML strings and back by subclassing XmlSerializer. The reader
 * and writer factories return CuiSerializationReader and CuiSerializationWriter, and the serialize
 * and deserialize hooks call their quick access toolbar methods. Both public entry points swallow
 * every exception and return null on failure.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
   class QuickAccessToolbarInternalParser : XmlSerializer
   {
      /// <summary>
      /// Both entry points reset this to 0, and the hooks act only when it is 0; nothing here ever
      /// sets another value.
      /// </summary>
      int mnSerialize;

      internal QuickAccessToolbarInternalParser()
      {

      }

      /// <summary>
      /// This method takes the Xml passed in converts it to a QuickAccessToolbarData type.
      /// This is later used in the duplication process
      /// </summary>
      internal QuickAccessToolbarData Read_QuickAccessToolbarData(string sXml)
      {
         try
         {
            mnSerialize = 0;
            StringReader sr = new StringReader(sXml);
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.IgnoreWhitespace = true;
            XmlReader xmlReader = XmlReader.Create(sr, readerSettings);
            // This moves the reader past the declaration and any leading nodes, so deserialization
            // starts on the root element.
            xmlReader.MoveToContent();
            QuickAccessToolbarData res = (QuickAccessToolbarData)Deserialize(xmlReader);
            xmlReader.Close();
            if (res == null)
               return null;

            return res;
         }
         catch (Exception)
         {
         }
         return null;
      }



      internal string Write_QuickAccessToolbarItems(QuickAccessToolbarData data)
      {
         try
         {
            mnSerialize = 0;
            StringWriter sw = new StringWriter();
            XmlWriterSettings writerSettings = new XmlWriterSettings();
            writerSettings.Indent = true;
            writerSettings.IndentChars = "    ";
            writerSettings.OmitXmlDeclaration = true;
            XmlWriter xmlWriter = XmlWriter.Create(sw, writerSettings);
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace keeps xmlns attributes out of the
            // output.
            ns.Add("", "");
            Serialize(xmlWriter, data, ns);

            xmlWriter.Close();
            return sw.ToString();
         }
         catch (Exception)
         {
            return null;
         }
      }

      /// <summary>
      /// The base Deserialize(XmlReader) calls this with the reader from CreateReader, which is why
      /// the cast holds. Any exception gives null.
      /// </summary>
      protected override object Deserialize(XmlSerializationReader reader)
      {
         try
         {
            if (mnSerialize == 0)
            {
               QuickAccessToolbarData tbs = new QuickAccessToolbarData();
               ((CuiSerializationReader)reader).Read_QuickAccessToolbarData(tbs, false, true);
               return tbs;
            }
         }

         catch (Exception)
         {
            return null;
         }
         return null;
      }

      protected override XmlSerializationReader CreateReader()
      {
         return new CuiSerializationReader();
      }

      /// <summary>
      /// The data is written under the element name QuickAccessToolbarItems. A value that is not
      /// QuickAccessToolbarData writes nothing.
      /// </summary>
      protected override void Serialize(object value, XmlSerializationWriter writer)
      {
         try
         {
            if (mnSerialize == 0)
            {
               QuickAccessToolbarData tbs = value as QuickAccessToolbarData;
               if (tbs == null)
               {
                  return;
               }
               ((CuiSerializationWriter)writer).Write_QuickAccessToolbarItems("QuickAccessToolbarItems", null, tbs, false, false);
            }
         }
         catch (Exception)
         {
         }
      }


      protected override XmlSerializationWriter CreateWriter()
      {
         return new CuiSerializationWriter();
      }


   }
}
