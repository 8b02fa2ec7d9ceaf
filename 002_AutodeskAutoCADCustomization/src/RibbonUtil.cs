using System;

using System.Xml.Serialization;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// WS, ribbon related utility functions.
    /// </summary>
    public static class RibbonUtil
    {
        /// <summary>
        /// Deserialize Ribbon workspace definition from a 
        /// string containing Xml representation to a WSRibbonRoot.
        /// </summary>
        /// <param name="sXml">String with Xml representation of WSRibbonRoot.</param>
        /// <returns></returns>
        public static WSRibbonRoot ReadRibbonWorkspaceData(String sXml)
        {
            RibbonInternalCuiParser parser = new RibbonInternalCuiParser();
            return parser.Read_RibbonWorkspaceData(sXml);
        }

        /// <summary>
        /// Serialize WSRibbonRoot to a string with its Xml representation.
        /// </summary>
        /// <param name="wsRibbonRoot">Root node for Ribbon workspace data.</param>
        /// <returns>String with Xml representation of a WSRibbonRoot.</returns>
        public static String WriteRibbonWorkspaceData(WSRibbonRoot wsRibbonRoot)
        {
            RibbonInternalCuiParser parser = new RibbonInternalCuiParser();
            return parser.Write_RibbonWorkspaceData(wsRibbonRoot);
        }


        /// <summary>
        /// Formats a fully qualified ribbon item or menu group id.
        /// Fully qualified Ids are formatted as section.id.
        /// </summary>
        /// <param name="sMenuGroupName">Menu group name, it could be 
        /// a custom section or enterprise section.
        /// </param>
        /// <param name="sId">current id.</param> 
        /// <returns></returns>
        public static string FormatId(string sMenuGroupName, string sId)
        {
            // Example: ("ACAD", "Home") gives "ACAD.Home". A null or empty group gives the bare
            // ID, and the result is null if sId is also null.
            String sValue = sMenuGroupName;
            if (!String.IsNullOrEmpty(sValue))
            {
                sValue += ".";
                sValue += sId;
            }
            else
            {
                sValue = sId;
            }
            return sValue;
        }

        /// <summary>
        /// Extracts a fully qualified ribbon item or menu group id.
        /// Fully qualified Ids are formatted as section.id.
        /// </summary>
        /// <param name="sQualifiedId">full id.</param>
        /// <param name="sMenuGroupName">custom or enterprise section name.</param>
        /// <param name="sIdPart">empty on return if sQualifiedId isn't well formatted, a valid ID otherwise.</param>
        public static void SplitId(string sQualifiedId, out string sMenuGroupName, out string sIdPart)
        {
            sMenuGroupName = null;
            sIdPart = null;
            if (String.IsNullOrEmpty(sQualifiedId))
            {
                return;
            }
            // The split happens at the first dot only. "A.B.C" gives group "A" and ID "B.C". A
            // leading dot (index 0) is not a group separator, so ".X" stays whole as the ID.
            int nIndex = sQualifiedId.IndexOf('.');
            if (nIndex > 0)
            {
                sMenuGroupName = sQualifiedId.Substring(0, nIndex);
                sIdPart = sQualifiedId.Substring(nIndex + 1);
            }
            else
            {
                sIdPart = sQualifiedId;
            }
        }

        /// <summary>
        /// Gets the Ribbon item or menu group id part from a fully qualified id.
        /// Fully qualified Ids are formatted as section.id.
        /// </summary>
        /// <param name="sQualifiedId">full id.</param>
        /// <returns></returns>
        public static string ExtractId(string sQualifiedId)
        {
            String sSection = null;
            String sId = null;

            SplitId(sQualifiedId, out sSection, out sId);
            return sId;
        }

        /// <summary>
        /// Gets the section name id in a fully qualified ribbon item id.
        /// Fully qualified Ids are formatted as section.id.
        /// </summary>
        /// <param name="sQualifiedId">full id.</param>
        /// <returns></returns>
        public static string ExtractMenuGroupName(string sQualifiedId)
        {
            String sSection = null;
            String sId = null;

            SplitId(sQualifiedId, out sSection, out sId);
            return sSection;
        }

        /// <summary>
        /// Checks if a fully qualified ribbon item id contains a 
        /// valid section name.
        /// </summary>
        /// <param name="sQualifiedId">full ribbon item Id.</param>
        /// <returns></returns>
        public static bool HasMenuGroup(string sQualifiedId)
        {
            String sSection = null;
            String sId = null;

            SplitId(sQualifiedId, out sSection, out sId);
            return !String.IsNullOrEmpty(sSection);
        }

        /// <summary>
        /// Compares 2 AliasCollection, region values are ignored in the evaluation.
        /// </summary>
        /// <param name="aliases">The expected alias collection.</param>
        /// <param name="aliases2">Alias collection to evaluate.</param>
        /// <returns>true if it has valid values for both objects and they are equal.
        /// false, otherwise.</returns>
        public static bool IsEqual(AliasCollection aliases, AliasCollection aliases2)
        {
            // An empty first collection always compares unequal, even to another empty one.
            if (aliases == null || aliases2 == null || aliases.Count <= 0)
            {
                return false;
            }

            if (aliases.Count != aliases2.Count)
            {
                return false;
            }

            for (int iIndex = 0; iIndex < aliases.Count; iIndex++)
            {
                // Any null or empty alias in the expected collection makes the collections
                // unequal.
                if (String.IsNullOrEmpty(aliases[iIndex]))
                {
                    return false;
                }

                if (String.Compare(aliases[iIndex], aliases2[iIndex], StringComparison.OrdinalIgnoreCase) != 0)
                {
                    // This customization is different
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Get combined value for Ribbon Button behavior.
        /// </summary>
        /// <param name="isSplit">is item part of a split button.</param>
        /// <param name="isSynchronizedWithCurrentItem">synchronize button with last command executed.</param>
        /// <returns></returns>
        internal static RibbonSplitButtonBehavior GetSplitButtonBehavior(Boolean isSplit, Boolean isSynchronizedWithCurrentItem)
        {
            // The four branches cover every combination of the two flags, so this initial value is
            // only a placeholder.
            RibbonSplitButtonBehavior behavior = RibbonSplitButtonBehavior.DropDownFollow;
            if (isSplit == false && isSynchronizedWithCurrentItem == true)
            {
                behavior = RibbonSplitButtonBehavior.DropDownFollow;
            }
            else if (isSplit == false && isSynchronizedWithCurrentItem == false)
            {
                behavior = RibbonSplitButtonBehavior.DropDownNoFollow;
            }
            else if (isSplit == true && isSynchronizedWithCurrentItem == true)
            {
                behavior = RibbonSplitButtonBehavior.SplitFollow;
            }
            else if (isSplit == true && isSynchronizedWithCurrentItem == false)
            {
                behavior = RibbonSplitButtonBehavior.SplitNoFollow;
            }
            return behavior;
        }

        /// <summary>
        /// Get Ribbon button style from show text flag, image size and label orientation.
        /// </summary>
        /// <param name="bShowText">show or hide ribbon button text.</param>
        /// <param name="size">ribbon image size.</param>
        /// <param name="orientation">ribbon button label orientation.</param>
        /// <returns></returns>
        internal static RibbonButtonStyle GetButtonStyle(Boolean bShowText, RibbonImageSize size, System.Windows.Controls.Orientation orientation)
        {
            RibbonButtonStyle buttonstyle = RibbonButtonStyle.SmallWithoutText;
            // Standard images always give a large style. Otherwise the orientation alone decides,
            // and bShowText is ignored: horizontal gives small with text, vertical gives small
            // without text.
            if (size == RibbonImageSize.Standard)
            {
                buttonstyle = bShowText ? RibbonButtonStyle.LargeWithText : RibbonButtonStyle.LargeWithoutText;
            }
            else
            {
                buttonstyle = orientation == System.Windows.Controls.Orientation.Horizontal ? RibbonButtonStyle.SmallWithText : RibbonButtonStyle.SmallWithoutText;
            }
            return buttonstyle;
        }

        internal static RibbonButtonStyle GetButtonStyle(Boolean bShowText, RibbonItemSize size, System.Windows.Controls.Orientation orientation)
        {
            RibbonButtonStyle buttonstyle = RibbonButtonStyle.SmallWithoutText;
            if (size == RibbonItemSize.Standard)
            {
                buttonstyle = bShowText ? RibbonButtonStyle.LargeWithText : RibbonButtonStyle.LargeWithoutText;
            }
            else
            {
                buttonstyle = orientation == System.Windows.Controls.Orientation.Horizontal ? RibbonButtonStyle.SmallWithText : RibbonButtonStyle.SmallWithoutText;
            }
            return buttonstyle;
        }

        /// <summary>
        /// Add Uid's to Ribbon tree (sub items) using the same prefix.
        /// </summary>
        /// <param name="cs">CustomizationSection the owns all customization data for ribbon tree.</param>
        /// <param name="parent">Parent node in the tree.</param>
        /// <param name="child">Current node in the tree.</param>
        /// <param name="sID">String to be used as Uid for the current node, if it already has one.</param>
        public static void IssueElementID(CustomizationSection cs, CustomizationElement parent, CustomizationElement child, string sID)
        {
            IssueUIDFromCustomizationSection(cs, child, sID);
            ICustomizationContainer container = child as ICustomizationContainer;
            if (container != null)
            {
                foreach (RibbonItem item in container.ContainerCollection)
                {
                    // Recursion covers nested containers. Every descendant is processed with the
                    // same prefix, and the parent argument is passed along but never used.
                    IssueElementID(cs, child, item, sID);
                }
            }
        }

        /// <summary>
        /// Reserve, Find or Add a Uid to the CustomizationSection.
        /// If Uid is valid, but it's not part of the UIDTable, it will be added.
        /// If all the ID's are used, the function will set ID as empty.
        /// </summary>
        /// <param name="custSection">The CustomizationSection that will handle the object uid.</param>
        /// <param name="item">Node with or with no ID.</param>
        /// <param name="sPrefix">String to be used to compose the Uid, only used if there's
        /// no valid uid in item.</param>
        public static void IssueUIDFromCustomizationSection(CustomizationSection custSection, CustomizationElement item, string sPrefix)
        {
            // The existing ElementID is never passed in, because the first argument is always "".
            // The result is always assigned, even when it is empty.
            item.ElementID = custSection.UIDTable.IssueUID("", sPrefix, item);
        }
    }


	/// <exclude/>
	/// <summary>
	/// Ribbon workspace node Xml parser.
	/// </summary>
    internal class RibbonInternalCuiParser : XmlSerializer
    {
        private int mnSerialize;

        /// <summary>
        /// Constructor, do not create public c'tor.
        /// </summary>
        internal RibbonInternalCuiParser()
        {
        }

        /// <summary>
        /// Deserialize Ribbon workspace definition from a 
        /// string containing Xml representation to a WSRibbonRoot
        /// </summary>
        /// <param name="sXml">String with Xml representation of WSRibbonRoot.</param>
        /// <returns></returns>
        internal WSRibbonRoot Read_RibbonWorkspaceData(String sXml)
        {
            try
            {
                // The XmlSerializer overrides below act only when this field is 0, and both entry
                // points set it to 0.
                mnSerialize = 0; // Deserialize only
                StringReader reader = new StringReader(sXml);
                System.Xml.XmlReaderSettings setting = new System.Xml.XmlReaderSettings();
                setting.IgnoreWhitespace = true;
                System.Xml.XmlReader xmlreader = System.Xml.XmlReader.Create(reader, setting);
                // The reader moves to the root element before deserializing, so leading whitespace
                // and comments do not matter.
                xmlreader.MoveToContent();
                object raw = Deserialize(xmlreader);
                xmlreader.Close();
                if (raw == null)
                {
                    return null;
                }
                // Any failure, including malformed XML or an unexpected root, ends up returning
                // null and no exception reaches the caller.
                return (WSRibbonRoot)raw;
            }
            catch (System.Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Serialize WSRibbonRoot to a string with its Xml representation.
        /// </summary>
        /// <param name="wsRibbonRoot">Root node for Ribbon workspace data.</param>
        /// <returns>String with Xml representation of a WSRibbonRoot.</returns>
        internal String Write_RibbonWorkspaceData(WSRibbonRoot wsRibbonRoot)
        {
            try
            {
                mnSerialize = 0; // Serialize only
                StringWriter writer = new StringWriter();
                System.Xml.XmlWriterSettings setting = new System.Xml.XmlWriterSettings();
                setting.Indent = true;
                setting.IndentChars = ("    ");
                setting.OmitXmlDeclaration = true;
                System.Xml.XmlWriter xmlwriter = System.Xml.XmlWriter.Create(writer, setting);
                System.Xml.Serialization.XmlSerializerNamespaces ns = new System.Xml.Serialization.XmlSerializerNamespaces();
                // The empty prefix-to-namespace pair stops the default xsi and xsd declarations
                // being written on the root.
                ns.Add("", "");
                Serialize(xmlwriter, wsRibbonRoot, ns);
                xmlwriter.Close();
                // Null is returned on any failure. Output has no XML declaration and is indented
                // with four spaces.
                return writer.ToString();
            }
            catch (System.Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Deserialization entry point.
        /// </summary>
        /// <param name="reader">XmlSerializationReader instance that contains information
        /// about the current position of the deserializer and a lot of internal properties.</param>
        /// <returns>null, if reader isn't current position, an error occur during
        /// unserialization or the source XML file is invalid.
        /// Otherwise a valid WSRibbonRoot object.</returns>
        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader)
        {
            try
            {
                if (mnSerialize == 0) // Deserialize only
                {
                    WSRibbonRoot ribbon = new WSRibbonRoot();
                    (reader as CuiSerializationReader).Read_WSRibbonRoot(ribbon, false, true);
                    return ribbon;
                }
            }
            catch (System.Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Create XmlSerializationReader from XmlSerializationWriter.
        /// </summary>
        /// <returns>XmlSerializationReader object.</returns>
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader()
        {
            return new CuiSerializationReader();
        }

        /// <summary>
        /// Serialization entry point.
        /// </summary>
        /// <param name="value">WSRibbonRoot to serialize.</param>
        /// <param name="writer">XmlSerializationWriter instance that contains information
        /// about the current position of the serializer and a lot of internal properties.</param>
        protected override void Serialize(System.Object value, System.Xml.Serialization.XmlSerializationWriter writer)
        {
            try
            {
                if (mnSerialize == 0) // Serialize only
                {
                    WSRibbonRoot ribbon = value as WSRibbonRoot;
                    if (ribbon == null)
                    {
                        return;
                    }
                    (writer as CuiSerializationWriter).Write_WSRibbonRoot("WSRibbonRoot", null, ribbon, false, false);
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Create XmlSerializationWriter from XmlSerializationReader.
        /// </summary>
        /// <returns>XmlSerializationWriter object.</returns>
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter()
        {
            return new CuiSerializationWriter();
        }
    }
}
