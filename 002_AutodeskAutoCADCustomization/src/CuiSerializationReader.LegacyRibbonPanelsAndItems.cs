/*
 * Builds the in-memory ribbon model from the older ribbon XML layout by walking the XmlReader
 * element by element. Read_LegacyRibbonPanelSourceCollection reads each RibbonPanelSource. Each
 * panel source reads its RibbonRow children, and each row passes every child element to
 * Read_LegacyRibbonItem, which picks a type-specific reader by element name; rows and panel
 * sources can nest through that dispatcher. Every reader follows one shape: an optional xsi:nil
 * and xsi:type check, an attribute loop that keeps only the first occurrence of each attribute,
 * object construction, then a loop over Revision and ModifiedRev children until the end tag. The
 * readers share the mRenamedPanelIds and mRibbonControlItems collections, and they compare
 * CUIParser.currentFileVersion with PostRioFileVer to decide which revision property a Revision
 * child fills.
 */
namespace Autodesk.AutoCAD.Customization {
    using System;
    using System.Xml;
    using System.Xml.Serialization;

	/// <remarks/>
	internal partial class CuiSerializationReader : System.Xml.Serialization.XmlSerializationReader {
		
		/// <remarks/>
		private void Read_LegacyRibbonPanelSourceCollection(string name, bool isNullable, bool checkType, RibbonRoot ribbonRoot) {
			// When the element may be nil and carries xsi:nil, ReadNull consumes it and ribbonRoot
			// is left untouched.
			if ((isNullable && ReadNull())) return;
			if (checkType) {
				// With checkType set, an xsi:type that Extensions.IsNotA rejects for this name
				// throws before any attribute or child is read.
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if (Extensions.IsNotA(name,xsiType)) throw CreateUnknownTypeException(xsiType);
			}
			
			// Attributes of the collection element carry no data, so every attribute that is not a
			// namespace declaration goes to UnknownNode with the panel collection as context.
			while (Reader.MoveToNextAttribute()) {
				if (!IsXmlnsAttribute(Reader.Name)) {
					UnknownNode(ribbonRoot.RibbonPanelSources);
				}
			}
			// Returns the reader from the last attribute to the element, so that IsEmptyElement
			// and ReadStartElement act on the element itself.
			Reader.MoveToElement();
			// A self-closing collection has no panels; Skip moves past it and the collection keeps
			// whatever it already held.
			if (Reader.IsEmptyElement) {
				Reader.Skip();
				return;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			
			// Each branch of this loop has to move the reader past the current node, or the loop
			// would see the same node again and never reach the end tag.
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
				if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
					if (Reader.LocalName == "RibbonPanelSource") {
					    // The source is read against the root's menu group, so its renamed id
					    // comes from that group's UID table and its Parent is that group.
					    RibbonPanelSource panelsrc = Read_LegacyRibbonPanelSource("RibbonPanelSource", false, true, ribbonRoot.MenuGroup);
                        if (panelsrc != null) {
                            ribbonRoot.RibbonPanelSources.Add(panelsrc);
                        }
					}
					else {
						UnknownNode(ribbonRoot.RibbonPanelSources);;
					}
				}
				else {
					UnknownNode(ribbonRoot.RibbonPanelSources);
				}
				// Skips whitespace, comments and processing instructions, so the loop test only
				// ever sees an element or the closing tag.
				Reader.MoveToContent();
			}
			// Consumes the collection's closing tag, leaving the reader on the next sibling for
			// the caller.
			ReadEndElement();
		}
		
		/// <remarks/>
		private RibbonItem Read_LegacyRibbonItemMetaData(string name, bool isNullable, bool checkType) {
			// Returns null instead of an item when a nullable element is marked nil.
			if ((isNullable && ReadNull())) return null;
			if (checkType) {
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if (Extensions.IsNotA(name,xsiType)) throw CreateUnknownTypeException(xsiType);
			}
			// The defaults are empty strings, so a missing name attribute leaves id empty and
			// selects RibbonControlBase further down.
			String id = "";
            String text = "";
            String textoverride = "";
			// Slot 0 guards the Revision child; slots 1 to 3 guard the name, display name and text
			// attributes, so a repeated one is taken only the first time.
			bool[] paramsRead = new bool[5];
			while (Reader.MoveToNextAttribute()) {
				// Names are compared by reference, which matches only when the field holds the
				// same atomized string instance that the reader returns from its name table.
				if (!paramsRead[1] && ((object) Reader.LocalName == (object)id75_Name)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					id = Reader.Value;
					paramsRead[1] = true;
				}
                // The display name fills text; the Text attribute fills textoverride, which takes
                // precedence once the item is built.
                if (!paramsRead[2] && ((object)Reader.LocalName == (object)id_DisplayName) && ((object)Reader.NamespaceURI == (object)id54_Item))
                {
                    text = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)Reader.LocalName == (object)id_Text) && ((object)Reader.NamespaceURI == (object)id54_Item))
                {
                    textoverride = Reader.Value;
                    paramsRead[3] = true;
                }
				else if (!IsXmlnsAttribute(Reader.Name)) {
					UnknownNode(null);
				}
			}
            RibbonItem ribbonItemMetaData = null;
            // The item type is chosen only after all attributes are read, because it depends on
            // the id.
            if (String.IsNullOrEmpty(id)) {
                ribbonItemMetaData = new RibbonControlBase();
            }
            else if (id.Contains("RibbonCommandToggleButton"))
            {
                RibbonToggleButton toggleButton = new RibbonToggleButton();
                toggleButton.Id = id;

                char[] delimiter = new char[] {
                    '!'
                };

                // The id is split on '!'. Exactly two tokens keep the second one, so "A!B" becomes
                // "B". "A!B!C" gives three tokens and no '!' gives one, and both keep the full id.
                string[] idToken = id.Split(delimiter);
                if ((!(idToken == null)) && (idToken.Length == 2))
                {
                    toggleButton.Id = idToken[1];
                }
                toggleButton.Text = text;
                // A non-empty Text attribute replaces the display name: display "Zoom Tools" with
                // Text "Zoom" ends as "Zoom". An empty override keeps the display name.
                if (!String.IsNullOrEmpty(textoverride))
                {
                    toggleButton.Text = textoverride;
                }
                ribbonItemMetaData = toggleButton;
            }
            else
            {
                // Other ids keep the raw id; text is not applied to this branch or to
                // RibbonControlBase.
                ribbonItemMetaData = new RibbonControl() { Id = id };
            }
            // The item is already built, so a self-closing element returns it with no revision
            // data from children.
            Reader.MoveToElement();
			if (Reader.IsEmptyElement) {
				Reader.Skip();
				return ribbonItemMetaData;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
				if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
					// Only the first Revision child is used. Files older than PostRioFileVer store
					// it as SerializedRevision and newer files as CompatibilityRevision; any later
					// Revision child falls to UnknownNode.
					if (!paramsRead[0] && ((object) Reader.LocalName == (object)id3_Revision)) {
						if (CUIParser.currentFileVersion < PostRioFileVer) {
							ribbonItemMetaData.SerializedRevision = Read3_Revision(false, true);
							paramsRead[0] = true;
						}
						else {
							ribbonItemMetaData.CompatibilityRevision = Read3_Revision(false, true);
							paramsRead[0] = true;
						}
					}
					else if (((object) Reader.LocalName == (object)id3_ModifiedRev)) {
						ribbonItemMetaData.SerializedRevision = Read3_Revision(false, true);
					}
					else {
						UnknownNode(ribbonItemMetaData);
					}
				}
				else {
					UnknownNode(ribbonItemMetaData);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
			return ribbonItemMetaData;
		}

        /// <summary>
        /// Reads an old format ribbon panel source
        /// Supported: &lt;RibbonPanelSource>
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="isNullable">Whether the element
        /// is of a nullable type.</param>
        /// <param name="checkType">Whether to check the type.</param>
        /// <param name="menugroup">The menu group which contains this source</param>
        /// <returns><c>null</c> on failure.
        /// <c>RibbonPanelSource</c> on success.</returns>
        private RibbonPanelSource Read_LegacyRibbonPanelSource(string name, bool isNullable, bool checkType, MenuGroup menugroup) {
			// Unlike the summary's null-on-failure wording, a type mismatch throws; null comes
			// only from a nil element when nullable.
			if ((isNullable && ReadNull())) return null;
			if (checkType) {
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if (Extensions.IsNotA(name,xsiType)) throw CreateUnknownTypeException(xsiType);
			}
			RibbonPanelSource ribbonPanelSource = new RibbonPanelSource();
			// Slot 0 guards the Revision child and slots 1 to 8 guard the attributes in the order
			// tested below.
			bool[] paramsRead = new bool[10];
            // Stays null unless a version attribute appears, so a source without MajorVersion,
            // MinorVersion or UserVersion keeps its default revision.
            Revision ribbonPanelSourceSerializedRevision = null;
			// Read all attributes.
			while (Reader.MoveToNextAttribute()) {
				if (!paramsRead[1] && ((object) Reader.LocalName == (object)id123_Alias)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
                    // Only the first Alias attribute is added to Aliases; a repeated one goes to
                    // UnknownNode.
                    ribbonPanelSource.Aliases.Add(Reader.Value);
					paramsRead[1] = true;
				}
				else if (!paramsRead[2] && ((object) Reader.LocalName == (object)id_Title)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					ribbonPanelSource.Text = Reader.Value;
					paramsRead[2] = true;
				}
				else if (!paramsRead[3] && ((object) Reader.LocalName == (object)id_Id)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
                    string oldId = Reader.Value;
                    // Every "ID_" is removed and "ID_Panel" is put in front, so "ID_Home" becomes
                    // "ID_PanelHome" and "ID_A_ID_B" becomes "ID_PanelA_B".
                    string newId = "ID_Panel" + oldId.Replace("ID_", "");
                    // The candidate goes through the section's UID table together with the
                    // "ID_Panel" prefix and the source, and whatever id the table returns is the
                    // one stored.
                    newId = menugroup.CustomizationSection.UIDTable.IssueUID(newId, "ID_Panel", ribbonPanelSource);
                    // Reader.Value is still the original id because the reader has not moved, so
                    // mRenamedPanelIds maps the old id to the issued one.
                    this.mRenamedPanelIds.Add(Reader.Value, newId);
                    ribbonPanelSource.ElementID = newId;
					paramsRead[3] = true;
				}
				else if (!paramsRead[4] && ((object) Reader.LocalName == (object)id75_Name)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					// The literal "{x:Null}", compared ordinally and case-sensitively, means no
					// name, and SerializedName is left unset.
					if (string.CompareOrdinal("{x:Null}", Reader.Value) != 0) {
                        XlateString xlateString = new XlateString();
						xlateString.Text = Reader.Value;
                        ribbonPanelSource.SerializedName = xlateString;
					}
					paramsRead[4] = true;
				}
				else if (!paramsRead[5] && ((object) Reader.LocalName == (object)id_RibbonProperty_HiddenInEditor)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					// Lowercasing lets "True" or "FALSE" parse, since XmlConvert.ToBoolean accepts
					// only "true", "false", "1" and "0"; any other value throws FormatException.
					ribbonPanelSource.IsHiddenInEditor = XmlConvert.ToBoolean(Reader.Value.ToLower());
					paramsRead[5] = true;
				}
				else if (!paramsRead[6] && ((object) Reader.LocalName == (object)id56_MajorVersion)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					// The revision object is created by whichever version attribute comes first,
					// so the three attributes may appear in any order.
					if (ribbonPanelSourceSerializedRevision == null) {
						ribbonPanelSourceSerializedRevision = new Revision();
					}
					// XmlConvert.ToInt32 parses with invariant rules and throws on non-integer or
					// out-of-range text.
					ribbonPanelSourceSerializedRevision.SerializedMajorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
					paramsRead[6] = true;
				}
				else if (!paramsRead[7] && ((object) Reader.LocalName == (object)id57_MinorVersion)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					if (ribbonPanelSourceSerializedRevision == null) {
						ribbonPanelSourceSerializedRevision = new Revision();
					}
					ribbonPanelSourceSerializedRevision.SerializedMinorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
					paramsRead[7] = true;
				}
				else if (!paramsRead[8] && ((object) Reader.LocalName == (object)id58_UserVersion)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					if (ribbonPanelSourceSerializedRevision == null) {
						ribbonPanelSourceSerializedRevision = new Revision();
					}
					ribbonPanelSourceSerializedRevision.SerializedUserVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
					paramsRead[8] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name)) {
					UnknownNode(ribbonPanelSource);
				}
			}
            if (ribbonPanelSourceSerializedRevision != null)
            {
                ribbonPanelSource.SerializedRevision = ribbonPanelSourceSerializedRevision;
            }
			// Parent is set before the children are read, so rows and items read below already
			// belong to a source with its menu group.
			ribbonPanelSource.Parent = menugroup;
			
			Reader.MoveToElement();
			// A self-closing panel source returns here, before the closing step that appends a
			// RibbonPanelBreak, so it ends with no break in Items.
			if (Reader.IsEmptyElement) {
				Reader.Skip();
				return ribbonPanelSource;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
            // Makes sure at most one RibbonPanelBreak is inserted while the rows are read.
            bool bAddedPanelBreak = false;
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
				if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
					if (!paramsRead[0] && ((object) Reader.LocalName == (object)id3_Revision)) {
						if (CUIParser.currentFileVersion < PostRioFileVer) {
							ribbonPanelSource.SerializedRevision = Read3_Revision(false, true);
							paramsRead[0] = true;
						}
						else {
							ribbonPanelSource.CompatibilityRevision = Read3_Revision(false, true);
							paramsRead[0] = true;
						}
					}
					else if (((object) Reader.LocalName == (object)"RibbonRow")) {
						// Rows are read with the same menu group; isNullable is false, so no nil
						// check takes place and a row object comes back.
						RibbonRow ribbonRow = Read_LegacyRibbonRow("RibbonRow", false, true, menugroup);
						// Only compatible rows are kept. The first kept row flagged as slideout
						// gets a break inserted before it. Rows A (not slideout), B (slideout) and
						// C (slideout) give A, break, B, C.
						if (ribbonRow.IsCompatible)
						{
                            if (!bAddedPanelBreak && ribbonRow.IsInSlideoutPanel)
                            {
                                ribbonPanelSource.Items.Add(new RibbonPanelBreak());
                                bAddedPanelBreak = true;
                            }
                            ribbonPanelSource.Items.Add(ribbonRow);
						}
                        // The flag is cleared on every row, added or not, because its position
                        // relative to the break now carries the slideout information.
                        ribbonRow.IsInSlideoutPanel = false;
					}
					else if (((object) Reader.LocalName == (object)id3_ModifiedRev)) {
						// Every ModifiedRev child overwrites SerializedRevision, including one set
						// from a Revision child.
						ribbonPanelSource.SerializedRevision = Read3_Revision(false,true);
					}
					else {
						UnknownNode(ribbonPanelSource);
					}
				}
				else {
					UnknownNode(ribbonPanelSource);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
            // With no slideout row the break goes at the end, so rows A and B give A, B, break;
            // every source read through its children therefore ends up with one break.
            if (!bAddedPanelBreak)
            {
                ribbonPanelSource.Items.Add(new RibbonPanelBreak());
            }
			return ribbonPanelSource;
		}
		
		/// <remarks/>
		private RibbonRow Read_LegacyRibbonRow(string name, bool isNullable, bool checkType, MenuGroup menugroup) {
			// Returns null only for a nil element when nullable; otherwise a type mismatch throws.
			if ((isNullable && ReadNull())) return null;
			if (checkType) {
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if (Extensions.IsNotA(name,xsiType)) throw CreateUnknownTypeException(xsiType);
			}
			RibbonRow ribbonRow = new RibbonRow();
			bool[] paramsRead = new bool[5];
            // Built lazily by the first version attribute and assigned after the loop only if one
            // was present.
            Revision ribbonRowSerializedRevision = null;
			while (Reader.MoveToNextAttribute()) {
				if (!paramsRead[1] && ((object) Reader.LocalName == (object)id_IsInSlideoutPanel)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					// Lowercased for XmlConvert.ToBoolean; the owning panel source reads this flag
					// to place its break, then clears it.
					ribbonRow.IsInSlideoutPanel = XmlConvert.ToBoolean(Reader.Value.ToLower());
					paramsRead[1] = true;
				}
				else if (!paramsRead[2] && ((object) Reader.LocalName == (object)id56_MajorVersion)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					if (ribbonRowSerializedRevision == null) {
						ribbonRowSerializedRevision = new Revision();
					}
					ribbonRowSerializedRevision.SerializedMajorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
					paramsRead[2] = true;
				}
				else if (!paramsRead[3] && ((object) Reader.LocalName == (object)id57_MinorVersion)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					if (ribbonRowSerializedRevision == null) {
						ribbonRowSerializedRevision = new Revision();
					}
					ribbonRowSerializedRevision.SerializedMinorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
					paramsRead[3] = true;
				}
				else if (!paramsRead[4] && ((object) Reader.LocalName == (object)id58_UserVersion)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					if (ribbonRowSerializedRevision == null) {
						ribbonRowSerializedRevision = new Revision();
					}
					ribbonRowSerializedRevision.SerializedUserVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
					paramsRead[4] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name)) {
					UnknownNode(ribbonRow);
				}
			}
            // Without version attributes the row keeps whatever default revision RibbonRow gives
            // it.
            if (ribbonRowSerializedRevision != null)
            {
                ribbonRow.SerializedRevision = ribbonRowSerializedRevision;
            }

			Reader.MoveToElement();
			// An empty row returns with no items, and the panel source still applies its
			// compatibility and slideout handling to it.
			if (Reader.IsEmptyElement) {
				Reader.Skip();
				return ribbonRow;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
				if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // The child's element name picks the reader, so a row can hold buttons,
                    // separators, controls or even nested rows and panel sources.
                    RibbonItem ribbonItem = Read_LegacyRibbonItem(Reader.LocalName, false, true, menugroup);
					// A null result means the element name is not one the dispatcher knows, and
					// UnknownNode then deals with the element.
					if (ribbonItem != null)
					{
						// Incompatible items are read in full so that the reader advances, then
						// dropped.
						if (ribbonItem.IsCompatible)
						{
							ribbonRow.Items.Add(ribbonItem);
						}
					}
					else {
						UnknownNode(ribbonRow);;
					}
				}
				else {
					UnknownNode(ribbonRow);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
			return ribbonRow;
		}
		
		/// <remarks/>
		private RibbonItem Read_LegacyRibbonItem(string nodename, bool isNullable, bool checkType, MenuGroup menugroup) {
			// Stays null when no case matches; names are compared exactly and case-sensitively.
			RibbonItem ribbonItem = null;
			if ((nodename == "RibbonPanelSource")) {
				ribbonItem = Read_LegacyRibbonPanelSource("RibbonPanelSource", isNullable, checkType, menugroup);
			}
			else if ((nodename == "RibbonCommandButton")) {
				ribbonItem = Read_LegacyRibbonCommandButton("RibbonCommandButton", isNullable, checkType, menugroup);
			}
			else if ((nodename == "RibbonSeparator")) {
				ribbonItem = Read_LegacyRibbonSeparator("RibbonSeparator", isNullable, checkType, menugroup);
			}
			else if ((nodename == "RibbonRow")) {
				ribbonItem = Read_LegacyRibbonRow("RibbonRow", isNullable, checkType, menugroup);
			}
			else if ((nodename == "RibbonRowPanel")) {
				ribbonItem = Read_LegacyRibbonRowPanel("RibbonRowPanel", isNullable, checkType, menugroup);
			}
			else if ((nodename == "RibbonDropDownButton")) {
				ribbonItem = Read_LegacyRibbonDropDownButton("RibbonDropDownButton", isNullable, checkType, menugroup);
			}
			else if ((nodename ==  "SystemVariableDropDownButton")) {
				ribbonItem = Read_LegacySystemVariableDropDownButton("SystemVariableDropDownButton", isNullable, checkType, menugroup);
			}
			else if ((nodename == "RibbonHwndControl")) {
				ribbonItem = Read_LegacyRibbonHwndControl("RibbonHwndControl", isNullable, checkType, menugroup);
			}
			else if ((nodename == "RibbonItem")) {
				// The three generic names share Read_LegacyRibbonControl, and the name passed in
				// is used for the xsi:type check and, for IPEToggleButton, to pick the id source.
				ribbonItem = Read_LegacyRibbonControl("RibbonItem", isNullable, checkType, menugroup);
			}
			else if ((nodename == "RibbonLabel")) {
				ribbonItem = Read_LegacyRibbonControl("RibbonLabel", isNullable, checkType, menugroup);
                if (ribbonItem != null)
                {
                    // Labels always get the fixed id "AcRibbonLabel", whatever id was read.
                    ribbonItem.Id = "AcRibbonLabel";
                }
			}
			else if ((nodename == "IPEToggleButton" )) {
				ribbonItem = Read_LegacyRibbonControl("IPEToggleButton", isNullable, checkType, menugroup);
                if (ribbonItem != null)
                {
                    // The id read from the Id attribute has each "ID_" replaced by "Ac" and the
                    // suffix appended, so "ID_Foo" becomes "AcFooIPEToggleButton".
                    ribbonItem.Id = ribbonItem.Id.Replace("ID_", "Ac") + "IPEToggleButton";
                }
			}
			return ribbonItem;
		}
		
		/// <remarks/>
		private RibbonItem Read_LegacyRibbonHwndControl(string name, bool isNullable, bool checkType, MenuGroup menugroup) {
			// The nil check comes before the type check here, and a nil element returns null
			// before anything is built.
			if ((isNullable && ReadNull())) return null;
			RibbonControl ribbonControl = new RibbonControl();
			bool[] paramsRead = new bool[10];
            bool isIPEToggleButton = false;
            Revision ribbonHwndControlSerializedRevision = null;
			if (checkType) {
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if (Extensions.IsNotA(name,xsiType)) throw CreateUnknownTypeException(xsiType);
			}
			while (Reader.MoveToNextAttribute()) {
				// ControlName supplies the control id; ElementID comes separately from the UID
				// attribute.
				if (!paramsRead[1] && ((object) Reader.LocalName == (object)id_ControlName)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					ribbonControl.Id = Reader.Value;
					paramsRead[1] = true;
				}
				else if (!paramsRead[2] && ((object) Reader.LocalName == (object)id_MinWidth)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					ribbonControl.MinWidth = System.Xml.XmlConvert.ToDouble(Reader.Value);
					paramsRead[2] = true;
				}
				else if (!paramsRead[3] && ((object) Reader.LocalName == (object)id_MaxWidth)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					ribbonControl.MaxWidth = System.Xml.XmlConvert.ToDouble(Reader.Value);
					paramsRead[3] = true;
				}
				else if (!paramsRead[4] && ((object) Reader.LocalName == (object)id_Module)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					// The module name is compared without regard to case; a match only sets a
					// flag, because ControlName may come before or after it.
					if (String.Compare(Reader.Value,"AcDashboard.arx",StringComparison.OrdinalIgnoreCase) == 0) {
						isIPEToggleButton = true;
					}
					paramsRead[4] = true;
				}
				else if (!paramsRead[5] && ((object) Reader.LocalName == (object)id56_MajorVersion)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					if (ribbonHwndControlSerializedRevision == null) {
						ribbonHwndControlSerializedRevision = new Revision();
					}
					ribbonHwndControlSerializedRevision.SerializedMajorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
					paramsRead[5] = true;
				}
				else if (!paramsRead[6] && ((object) Reader.LocalName == (object)id57_MinorVersion)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					if (ribbonHwndControlSerializedRevision == null) {
						ribbonHwndControlSerializedRevision = new Revision();
					}
					ribbonHwndControlSerializedRevision.SerializedMinorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
					paramsRead[6] = true;
				}
				else if (!paramsRead[7] && ((object) Reader.LocalName == (object)id58_UserVersion)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					if (ribbonHwndControlSerializedRevision == null) {
						ribbonHwndControlSerializedRevision = new Revision();
					}
					ribbonHwndControlSerializedRevision.SerializedUserVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
					paramsRead[7] = true;
				}
				else if (!paramsRead[8] && ((object) Reader.LocalName == (object)id71_UID)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
                    // The UID value is stored as given, without going through a UID table.
                    ribbonControl.ElementID = Reader.Value;
					paramsRead[8] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name)) {
					UnknownNode((object)0);
				}
			}
            if (ribbonHwndControlSerializedRevision != null)
            {
                ribbonControl.SerializedRevision = ribbonHwndControlSerializedRevision;
            }
            // Applied after the loop so that attribute order does not matter: ControlName "Foo"
            // with module "AcDashboard.arx" gives "AcFoo".
            if (isIPEToggleButton)
            {
                ribbonControl.Id = "Ac" + ribbonControl.Id;
            }
			Reader.MoveToElement();
			if (Reader.IsEmptyElement) {
				Reader.Skip();
				return ribbonControl;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
				if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
					// As in the other readers, the first Revision child goes to SerializedRevision
					// for older files and CompatibilityRevision for newer ones.
					if (!paramsRead[0] && ((object) Reader.LocalName == (object)id3_Revision)) {
						if (CUIParser.currentFileVersion < PostRioFileVer) {
							ribbonControl.SerializedRevision = Read3_Revision(false, true);
							paramsRead[0] = true;
						}
						else {
							ribbonControl.CompatibilityRevision = Read3_Revision(false, true);
							paramsRead[0] = true;
						}
	                }
					else if (((object) Reader.LocalName == (object)id3_ModifiedRev)) {
						ribbonControl.SerializedRevision = Read3_Revision(false,true);
					}
					else {
						UnknownNode(ribbonControl);
					}
				}
				else {
					UnknownNode(ribbonControl);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
			return ribbonControl;
		}

		/// <remarks/>
		private RibbonItem Read_LegacyRibbonControl(string name, bool isNullable, bool checkType, MenuGroup menugroup) {
			if ((isNullable && ReadNull())) return null;
			if (checkType) {
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if (Extensions.IsNotA(name,xsiType)) throw CreateUnknownTypeException(xsiType);
			}
			// Values are gathered into locals because the item type, and therefore where they are
			// stored, is only known after all attributes are read.
			String text = "";
			bool showtext = false;
			RibbonItemSize size = RibbonItemSize.Standard;
			String id = "";
			System.Windows.Controls.Orientation orientation = System.Windows.Controls.Orientation.Horizontal;
			// NaN means "not given", so MinWidth and MaxWidth are assigned later only when the
			// attribute was present.
			double minWidth = Double.NaN;
			double maxWidth = Double.NaN;
			String idRibbonControl = "";
            String elementID = "";
			// Slot 0 guards the Revision child and slots 1 to 18 guard one attribute each.
			bool[] paramsRead = new bool[19];
            Revision ribbonControlSerializedRevision = null;
			while (Reader.MoveToNextAttribute()) {
				if (!paramsRead[1] && ((object) Reader.LocalName == (object)id123_Alias)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					// The alias value is not stored on the item.
					paramsRead[1] = true;
				}
				else if (!paramsRead[2] && ((object) Reader.LocalName == (object)id_ShowText)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					showtext = XmlConvert.ToBoolean(Reader.Value.ToLower());
					paramsRead[2] = true;
				}
				else if (!paramsRead[3] && ((object) Reader.LocalName == (object)id_Size)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					size = Read_RibbonItemSize(Reader.Value);
					paramsRead[3] = true;
				}
				else if (!paramsRead[4] && ((object) Reader.LocalName == (object)id_SourceItemName)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					id = Reader.Value;
					paramsRead[4] = true;
				}
				else if (!paramsRead[5] && ((object) Reader.LocalName == (object)id89_Orientation)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					orientation = Read_ControlOrientation(Reader.Value);
					paramsRead[5] = true;
				}
				else if (!paramsRead[6] && ((object) Reader.LocalName == (object)id_Text)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					text = Reader.Value;
					paramsRead[6] = true;
				}
				else if (!paramsRead[7] && ((object) Reader.LocalName == (object)id_MinWidth)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					minWidth = XmlConvert.ToDouble(Reader.Value);
					paramsRead[7] = true;
				}
				else if (!paramsRead[8] && ((object) Reader.LocalName == (object)id_MaxWidth)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					maxWidth = XmlConvert.ToDouble(Reader.Value);
					paramsRead[8] = true;
				}
				else if (!paramsRead[9] && ((object) Reader.LocalName == (object)id95_Width)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					XmlConvert.ToDouble(Reader.Value);
					paramsRead[9] = true;
				}
				else if (!paramsRead[10] && ((object) Reader.LocalName == (object)id_MinHeight)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					XmlConvert.ToDouble(Reader.Value);
					paramsRead[10] = true;
				}
				else if (!paramsRead[11] && ((object) Reader.LocalName == (object)id_MaxHeight)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					XmlConvert.ToDouble(Reader.Value);
					paramsRead[11] = true;
				}
				else if (!paramsRead[12] && ((object) Reader.LocalName == (object)id94_Height)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					XmlConvert.ToDouble(Reader.Value);
					paramsRead[12] = true;
				}
				else if (!paramsRead[13] && ((object) Reader.LocalName == (object)id_ExtendedMinWidth)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					XmlConvert.ToDouble(Reader.Value);
					paramsRead[13] = true;
				}
				else if (!paramsRead[14] && ((object) Reader.LocalName == (object)id_Id)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					// The Id attribute is kept separately and used only when the element is
					// IPEToggleButton.
					idRibbonControl = Reader.Value;
					paramsRead[14] = true;
				}
				else if (!paramsRead[15] && ((object) Reader.LocalName == (object)id56_MajorVersion)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					if (ribbonControlSerializedRevision == null) {
						ribbonControlSerializedRevision = new Revision();
					}
					ribbonControlSerializedRevision.SerializedMajorVersion = XmlConvert.ToInt32(Reader.Value);
					paramsRead[15] = true;
				}
				else if (!paramsRead[16] && ((object) Reader.LocalName == (object)id57_MinorVersion)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					if (ribbonControlSerializedRevision == null) {
						ribbonControlSerializedRevision = new Revision();
					}
					ribbonControlSerializedRevision.SerializedMinorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
					paramsRead[16] = true;
				}
				else if (!paramsRead[17] && ((object) Reader.LocalName == (object)id58_UserVersion)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					if (ribbonControlSerializedRevision == null) {
						ribbonControlSerializedRevision = new Revision();
					}
					ribbonControlSerializedRevision.SerializedUserVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
					paramsRead[17] = true;
				}
                else if (!paramsRead[18] && ((object)Reader.LocalName == (object)id71_UID) && ((object)Reader.NamespaceURI == (object)id54_Item))
                {
                    elementID = Reader.Value;
                    paramsRead[18] = true;
                }
				else if (!IsXmlnsAttribute(Reader.Name)) {
					UnknownNode(null);
				}
			}
            RibbonItem ribbonItemControl = null;

            // A source name containing "RibbonCommandToggleButton" gives a toggle whose style is
            // derived from showtext, size and orientation; widths are not applied to it.
            if (id.Contains("RibbonCommandToggleButton"))
            {
                ribbonItemControl = new RibbonToggleButton()
                {
                    Id = id,
                    ButtonStyle = RibbonUtil.GetButtonStyle(showtext, size, orientation)
                };
            }
            else
            {
                var control = new RibbonControl();
                // The element name is checked before the source name, so an IPEToggleButton takes
                // its id from the Id attribute even if its source name is one of those below.
                if (name == "IPEToggleButton")
                {
                    control.Id = idRibbonControl;
                }
                else if (id == "StrokeButtonRibbonItem")
                {
                    control.Id = "Ac" + id;
                }
                else if (id == "WhatToOpenComboRibbonItem")
                {
                    control.Id = "Ac" + id;
                }
                else if (id == "WindowButtonRibbonItem")
                {
                    control.Id = "Ac" + id;
                }
                else if (id == "PlotStyleTableComboRibbonItem")
                {
                    control.Id = "Ac" + id;
                }
                else
                {
                    control.Id = id;
                }
                // Widths are copied only when parsed, so an absent attribute leaves the control's
                // own default in place.
                if (!double.IsNaN(minWidth))
                {
                    control.MinWidth = minWidth;
                }
                if (!double.IsNaN(maxWidth))
                {
                    control.MaxWidth = maxWidth;
                }
                ribbonItemControl = control;
            }

            if (ribbonControlSerializedRevision != null)
            {
                ribbonItemControl.SerializedRevision = ribbonControlSerializedRevision;
            }

            // A missing or empty Text attribute leaves the item's existing text in place.
            if (ribbonItemControl != null && !String.IsNullOrEmpty(text))
            {
                ribbonItemControl.Text = text;
            }
            // Without a UID attribute, ElementID is set to the empty string.
            ribbonItemControl.ElementID = elementID;
            // Every control built here is recorded before its children are read, including one
            // that a row later drops as incompatible.
            mRibbonControlItems.Add(ribbonItemControl);

			Reader.MoveToElement();
			if (Reader.IsEmptyElement) {
				Reader.Skip();
				return ribbonItemControl;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
				if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
					// The first Revision child is assigned by file version; ModifiedRev children
					// overwrite SerializedRevision each time.
					if (!paramsRead[0] && ((object) Reader.LocalName == (object)id3_Revision)) {
						if (CUIParser.currentFileVersion < PostRioFileVer) {
							ribbonItemControl.SerializedRevision = Read3_Revision(false, true);
							paramsRead[0] = true;
						}
						else {
							ribbonItemControl.CompatibilityRevision = Read3_Revision(false, true);
							paramsRead[0] = true;
						}
					}
					else 
						if (((object) Reader.LocalName == (object)id3_ModifiedRev)) {
							ribbonItemControl.SerializedRevision = Read3_Revision(false,true);
						}
						else {
							UnknownNode(ribbonItemControl);
						}
				}
				else {
					UnknownNode(ribbonItemControl);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
			return ribbonItemControl;
		}
		
		/// <remarks/>
		private RibbonCommandButton Read_LegacyRibbonCommandButton(string name, bool isNullable, bool checkType, MenuGroup menugroup) {
			if ((isNullable && ReadNull())) return null;
			if (checkType) {
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if (Extensions.IsNotA(name,xsiType)) throw CreateUnknownTypeException(xsiType);
			}
			// The button is created up front, because its attributes map straight onto properties;
			// only the style waits until all attributes are read.
			RibbonCommandButton ribbonCommandButton = new RibbonCommandButton();
			bool[] paramsRead = new bool[10];
            Revision ribbonCommandButtonSerializedRevision = null;
            // Defaults used when ShowText, Size or Orientation is absent: no text, standard size,
            // horizontal.
            bool showText = false;
            RibbonItemSize size = RibbonItemSize.Standard;
            System.Windows.Controls.Orientation orientation = System.Windows.Controls.Orientation.Horizontal;
			while (Reader.MoveToNextAttribute()) {
				// The UID value becomes ElementID directly.
				if (!paramsRead[1] && ((object) Reader.LocalName == (object)id71_UID)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
                    ribbonCommandButton.ElementID = Reader.Value;
                    paramsRead[1] = true;
				}
				else if (!paramsRead[2] && ((object) Reader.LocalName == (object)id_Text)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					ribbonCommandButton.Text = Reader.Value;
					paramsRead[2] = true;
				}
				else if (!paramsRead[3] && ((object) Reader.LocalName == (object)id_Size)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					size = Read_RibbonItemSize(Reader.Value);
					paramsRead[3] = true;
                }
                else if (!paramsRead[4] && ((object)Reader.LocalName == (object)id_ShowText) && ((object)Reader.NamespaceURI == (object)id54_Item))
                {
                    // Lowercased so that mixed-case booleans parse with XmlConvert.ToBoolean.
                    showText = XmlConvert.ToBoolean(Reader.Value.ToLower());
                    paramsRead[4] = true;
				}
				else if (!paramsRead[5] && ((object) Reader.LocalName == (object)id_RibbonContent_MenuMacroId)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					ribbonCommandButton.MacroID = Reader.Value;
					paramsRead[5] = true;
				}
				else if (!paramsRead[6] && ((object) Reader.LocalName == (object)id56_MajorVersion)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					if (ribbonCommandButtonSerializedRevision == null) {
						ribbonCommandButtonSerializedRevision = new Revision();
					}
					ribbonCommandButtonSerializedRevision.SerializedMajorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
					paramsRead[6] = true;
				}
				else if (!paramsRead[7] && ((object) Reader.LocalName == (object)id57_MinorVersion)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					if (ribbonCommandButtonSerializedRevision == null) {
						ribbonCommandButtonSerializedRevision = new Revision();
					}
					ribbonCommandButtonSerializedRevision.SerializedMinorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
					paramsRead[7] = true;
				}
				else if (!paramsRead[8] && ((object) Reader.LocalName == (object)id58_UserVersion)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					if (ribbonCommandButtonSerializedRevision == null) {
						ribbonCommandButtonSerializedRevision = new Revision();
					}
					ribbonCommandButtonSerializedRevision.SerializedUserVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
					paramsRead[8] = true;
				}
				else if (!paramsRead[9] && ((object) Reader.LocalName == (object)id89_Orientation)&& ((object) Reader.NamespaceURI == (object)id54_Item)) {
					orientation = Read_ControlOrientation(Reader.Value);
					paramsRead[9] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name)) {
					UnknownNode(ribbonCommandButton);
				}
            }
            // Computed after the loop because ShowText, Size and Orientation can appear in any
            // order and all three feed the style.
            ribbonCommandButton.ButtonStyle = RibbonUtil.GetButtonStyle(showText, size, orientation);
            if (ribbonCommandButtonSerializedRevision != null)
            {
                ribbonCommandButton.SerializedRevision = ribbonCommandButtonSerializedRevision;
            }
            Reader.MoveToElement();
			if (Reader.IsEmptyElement) {
				Reader.Skip();
				return ribbonCommandButton;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement) {
				if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
					// The first Revision child is assigned by file version; ModifiedRev children
					// overwrite SerializedRevision every time they appear.
					if (!paramsRead[0] && ((object) Reader.LocalName == (object)id3_Revision)) {
						if (CUIParser.currentFileVersion < PostRioFileVer) {
							ribbonCommandButton.SerializedRevision = Read3_Revision(false, true);
							paramsRead[0] = true;
						}
						else {
							ribbonCommandButton.CompatibilityRevision = Read3_Revision(false, true);
							paramsRead[0] = true;
						}
					}
					else if (((object) Reader.LocalName == (object)id3_ModifiedRev)) {
						ribbonCommandButton.SerializedRevision = Read3_Revision(false,true);
					}
					else {
						UnknownNode(ribbonCommandButton);
					}
				}
				else {
					UnknownNode(ribbonCommandButton);
				}
				Reader.MoveToContent();
			}
			// Consumes the button's closing tag so the row loop resumes on the next sibling.
			ReadEndElement();
			return ribbonCommandButton;
		}
	}
}
