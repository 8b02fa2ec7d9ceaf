/*
 * Turns the override, button, pop-menu and LSP-file sections of a CUI XML document into
 * customization objects, by hand in the XmlSerializationReader style. Each Read method has the
 * same shape: an optional check of the xsi:type, a pass over the attributes, an early return for
 * an empty element, then a loop over the children that picks a handler by local name until the end
 * element. Root readers fill a collection the caller passes in, and most of them add a child only
 * if its IsCompatible is true. Control descends from root to group to item, and then through
 * ReadMacroID to ReadMacroRef. A Revision child is stored according to
 * CUIParser.currentFileVersion.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// This class parses the deserialized XML into CUI objects.
    /// </summary>
	internal partial class CuiSerializationReader : XmlSerializationReader
	{
        /// <summary>
        /// Maps an accelerator string to its enum value by exact, case-sensitive match, so the
        /// modifier order is fixed: "SHIFT+CTRL" gives SHIFTCTRL, but "CTRL+SHIFT" or "ctrl" throw
        /// the serializer's unknown-constant exception.
        /// </summary>
        private AcceleratorKey Read34_AccelKeys(string s) 
		{
			switch (s) {
				case "NONE":
					return AcceleratorKey.NONE;
				case "SHIFT":
					return AcceleratorKey.SHIFT;
				case "CTRL":
					return AcceleratorKey.CTRL;
				case "ALT":
					return AcceleratorKey.ALT;
				case "SHIFT+CTRL":
					return AcceleratorKey.SHIFTCTRL;
				case "SHIFT+ALT":
					return AcceleratorKey.SHIFTALT;
				case "CTRL+ALT":
					return AcceleratorKey.CTRLALT;
				case "SHIFT+CTRL+ALT":
					return AcceleratorKey.SHIFTCTRLALT;
				default:
					throw CreateUnknownConstantException(s, typeof(AcceleratorKey));
			}
		}

		/// <summary>
		/// Reads a MenuItem element whose macro id sits on a nested MacroRef child. It returns null
		/// when there is no MacroRef child, and also for a nil element when isNullable is true.
		/// </summary>
		private string ReadMacroID(bool isNullable, bool checkType)
		{
			if (((isNullable && (ReadNull()))))
			{
				return null;
			}
			if (checkType) {
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				// The (object) casts compare string references, so a match depends on both sides
				// being the same atomized instance from the reader's name table.
				if (xsiType != null && (object)xsiType.Name != (object)id33_MenuItem) {
					throw CreateUnknownTypeException(xsiType);
				}
			}
			string _MenuMacroID = null;
			// Each flag records that a member has already been read, so a repeated MacroRef falls
			// through to UnknownNode instead of overwriting the first.
			bool[] __fixups = new bool[3];
			while ((Reader.MoveToNextAttribute()))
			{
				// Namespace declarations are expected on any element; every other attribute here
				// is reported through UnknownNode.
				if (!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode((object)_MenuMacroID);
				}
			}
			// Returns the reader from the attribute list to the element itself, so that
			// IsEmptyElement and ReadStartElement act on the element and not on its last
			// attribute.
			Reader.MoveToElement();
			// A self-closing MenuItem has no MacroRef, so Skip consumes it and the method returns
			// null.
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return _MenuMacroID;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					// Only the first MacroRef counts. With two MacroRef children, the first sets
					// the id and the second goes to UnknownNode.
					if (Reader.LocalName == id32_MacroRef && !(__fixups[1]))
					{
						_MenuMacroID = ReadMacroRef(false, true);
						__fixups[1] = true;
					}
					else
					{
						UnknownNode((object)_MenuMacroID);
					}
				}
				else
				{
					UnknownNode((object)_MenuMacroID);
				}
				Reader.MoveToContent();
			}
			// Consumes the MenuItem end tag, so the caller's loop resumes at the next sibling.
			ReadEndElement();
			return _MenuMacroID;
		}
		
		/// <summary>
		/// Reads the MenuMacroID attribute of a MacroRef element and returns it as the macro id, or
		/// null if the attribute is absent. The element has no content of its own, so any child
		/// node goes to UnknownNode.
		/// </summary>
		private string ReadMacroRef(bool isNullable, bool checkType)
		{
			if (((isNullable && (ReadNull()))))
			{
				return null;
			}
			if (checkType) {
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && (object)xsiType.Name != (object)id32_MacroRef) {
					throw CreateUnknownTypeException(xsiType);
				}
			}
			string _MenuMacroID = null;
			bool[] __fixups = new bool[2];
			while ((Reader.MoveToNextAttribute()))
			{
				// The attribute counts only in the namespace held by id54_Item and only the first
				// time it appears; the same local name in another namespace is treated as unknown.
				if (Reader.LocalName == id119_MenuMacroID && (object)(Reader.NamespaceURI) == (object)(id54_Item) && !(__fixups[1]))
				{
					_MenuMacroID = Reader.Value;
					__fixups[1] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode((object)_MenuMacroID);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return _MenuMacroID;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			// Every child is unexpected; the loop relies on UnknownNode moving past each one so
			// that it reaches the end element.
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				UnknownNode((object)_MenuMacroID);
				Reader.MoveToContent();
			}
			ReadEndElement();
			return _MenuMacroID;
		}

		/// <summary>
		/// Fills the caller's TemporaryOverrideCollection from an override root element. The method
		/// returns nothing because results go straight into o.
		/// </summary>
		private void Read37_OverrideRoot(bool isNullable, bool checkType, TemporaryOverrideCollection o) {
			if (((isNullable && (ReadNull()))))
			{
				return ;
			}
			if (checkType) {
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && (object)xsiType.Name != (object)id31_OverrideRoot) {
					throw CreateUnknownTypeException(xsiType);
				}
			}
			bool[] __fixups = new bool[3];
			while ((Reader.MoveToNextAttribute()))
			{
				if (!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode((object)o);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return ;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					// Override children are skipped whole when no collection was supplied.
					// Otherwise they are parsed, but a result whose IsCompatible is false is
					// dropped and not added.
					if ((object)Reader.LocalName == (object)id30_Override)
					{
						if (o == null) { 
							Reader.Skip(); 
						} else {
							TemporaryOverride oTempOverride = Read38_Override(false, true);
							if (oTempOverride.IsCompatible) {
								o.Add(oTempOverride);
							}
						} 
					}
					else {
						UnknownNode((object)o);
					}
				}
				else {
					UnknownNode((object)o);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
		}
		
		/// <summary>
		/// Builds one TemporaryOverride from its UID attribute and its child elements. Revision,
		/// Key, Name and Description are each taken once, while ModifiedRev and OverrideItem may
		/// repeat.
		/// </summary>
		private TemporaryOverride Read38_Override(bool isNullable, bool checkType) {
			if (((isNullable && (ReadNull()))))
			{
				return null;
			}
			if (checkType) {
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && (object)xsiType.Name != (object)id30_Override) {
					throw CreateUnknownTypeException(xsiType);
				}
			}
			TemporaryOverride _Value = new TemporaryOverride();
			bool[] __fixups = new bool[6];
			while ((Reader.MoveToNextAttribute()))
			{
				if ((object)(Reader.LocalName) == (object)(id71_UID) && (object)(Reader.NamespaceURI) == (object)(id54_Item) && !(__fixups[4]))
				{
					_Value.ElementID = Reader.Value;
					__fixups[4] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode((object)_Value);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return _Value;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			// Counts OverrideItem children, so the first can be told apart from the ones after it.
			int _OverrideIdx = 0;
			while ((Reader.NodeType != XmlNodeType.EndElement))
			{
				if ((Reader.NodeType == XmlNodeType.Element))
				{
					// The first Revision goes to SerializedRevision for files older than
					// PostRioFileVer, and to CompatibilityRevision for newer ones.
					if (((object)(Reader.LocalName) == (object)(id3_Revision)) && !__fixups[0])
					{
						if (CUIParser.currentFileVersion < PostRioFileVer) {
							_Value.SerializedRevision = Read3_Revision(false, true);
							__fixups[0] = true;
						} else {
							_Value.CompatibilityRevision = Read3_Revision(false, true);
							__fixups[0] = true;
						}
					}
					else if (((object)(Reader.LocalName) == (object)(id3_ModifiedRev))) {
						_Value.SerializedRevision = Read3_Revision(false, true);
					}
					else if (((object)(Reader.LocalName) == (object)(id120_Key)) && !(__fixups[1]))
                    {
                        _Value.Key = Read39_OverrideKey(false, true);
                        __fixups[1] = true;
                    }
					else if (((object)(Reader.LocalName) == (object)(id75_Name)) && !(__fixups[2])) {
						_Value.SerializedName = Read11_XlateString(false, true);
						__fixups[2] = true;
					}
					else if (((object)(Reader.LocalName) == (object)(id80_Description)) && !(__fixups[3])) {
						_Value.SerializedDescription = Read11_XlateString(false, true);
						__fixups[3] = true;
					}
					else if (Reader.LocalName == id28_OverrideItem) {
						if ((_OverrideIdx == 0)) {
							_Value.DownOverride = Read40_OverrideItem(false, true);
							_OverrideIdx++;
						}
						else {
							_Value.UpOverride = Read40_OverrideItem(false, true);
							_OverrideIdx++;
						}
					}
					else {
						UnknownNode((object)_Value);
					}
				}
				else {
					UnknownNode((object)_Value);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
			return _Value;
		}
		
		/// <summary>
		/// Creates an OverrideKey from the Code attribute. Any element content is reported through
		/// UnknownNode and ignored.
		/// </summary>
		private OverrideKey Read39_OverrideKey(bool isNullable, bool checkType) {
			if (((isNullable && (ReadNull()))))
			{
				return null;
			}
			if (checkType) {
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && (object)xsiType.Name != (object)id29_OverrideKey) {
					throw CreateUnknownTypeException(xsiType);
				}
			}
			// The code has to be collected before the object exists, because OverrideKey takes it
			// in its constructor. When the attribute is missing, null is passed.
			string _Code = null;
			bool[] __fixups = new bool[2];
			while ((Reader.MoveToNextAttribute()))
			{
				if (Reader.LocalName == id121_Code && (object)(Reader.NamespaceURI) == (object)(id54_Item) && !(__fixups[1]))
				{
					_Code = Reader.Value;
					__fixups[1] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
				{
					// No object exists yet while attributes are being read, so unknown attributes
					// are reported against null.
					UnknownNode(null);
				}
			}
			OverrideKey _Value = new OverrideKey(_Code);
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return _Value;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				UnknownNode((object)_Value);
				Reader.MoveToContent();
			}
			ReadEndElement();
			return _Value;
		}
		
		/// <summary>
		/// Reads the KeyState attribute of an OverrideItem, kept as its raw string, and the macro
		/// id from its first MenuItem child.
		/// </summary>
		private OverrideItem Read40_OverrideItem(bool isNullable, bool checkType) {
			if (((isNullable && (ReadNull()))))
			{
				return null;
			}
			if (checkType) {
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && (object)xsiType.Name != (object)id28_OverrideItem) {
					throw CreateUnknownTypeException(xsiType);
				}
			}
			OverrideItem _Value = new OverrideItem();
			bool[] __fixups = new bool[4];
			while ((Reader.MoveToNextAttribute()))
			{
				if ((object)(Reader.LocalName) == (object)(id122_KeyState) && (object)(Reader.NamespaceURI) == (object)(id54_Item) && !(__fixups[2]))
				{
					_Value.SerializedKeyState = Reader.Value;
					__fixups[2] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode((object)_Value);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return _Value;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (Reader.LocalName == id33_MenuItem && !(__fixups[1]))
					{
						_Value.MacroID = ReadMacroID(false, true);
						__fixups[1] = true;
					}
					else
					{
						UnknownNode((object)_Value);
					}
				}
				else
				{
					UnknownNode((object)_Value);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
			return _Value;
		}
		
		/// <summary>
		/// Reads the ButtonGroup elements of a button root. For AUX and DigitizerButton types the
		/// caller's collection receives the groups and has its prefix set, so o must not be null
		/// for those types. Any other type collects into a freshly created collection instead.
		/// </summary>
		private void Read41_ButtonRoot(bool isNullable, bool checkType, ButtonType buttonType, ButtonGroupCollection o) {
			if (((isNullable && (ReadNull()))))
			{
				return ;
			}
			if (checkType) {
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && (object)xsiType.Name != (object)id27_ButtonRoot) {
					throw CreateUnknownTypeException(xsiType);
				}
			}
			// The prefix is set on the collection itself before any group is added. AUX maps to
			// BUTTONPREFIX.AUX and DigitizerButton to BUTTONPREFIX.BUTTONS.
			if ((buttonType != ButtonType.AUX)) {
				if ((buttonType == ButtonType.DigitizerButton)) {
					o._internalPrefix = BUTTONPREFIX.BUTTONS;
				}
				else {
					// Reassigning the parameter leaves the caller's reference untouched, so groups
					// read under this branch are added to the new local collection.
					o = new ButtonGroupCollection();
				}
			}
			else {
				o._internalPrefix = BUTTONPREFIX.AUX;
			}
			bool[] __fixups = new bool[3];
			while ((Reader.MoveToNextAttribute()))
			{
				if (!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode((object)o);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return ;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if ((object)Reader.LocalName == (object)id26_ButtonGroup) {
						if (o == null) { 
							Reader.Skip(); 
						} else {
							// Groups whose IsCompatible is false are parsed, which moves the
							// reader past them, and then discarded.
							ButtonGroup oButtonGroup = Read42_ButtonGroup(false, true);
							if (oButtonGroup.IsCompatible) {
								o.Add(oButtonGroup);
							}
						} 
					}
					else {
						UnknownNode((object)o);
					}
				}
				else {
					UnknownNode((object)o);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
		}

		/// <summary>
		/// Builds a ButtonGroup from its UID attribute, its revision elements, any number of Alias
		/// strings and its ButtonItem children.
		/// </summary>
		private ButtonGroup Read42_ButtonGroup(bool isNullable, bool checkType) {
			if (((isNullable && (ReadNull()))))
			{
				return null;
			}
			if (checkType) {
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && (object)xsiType.Name != (object)id26_ButtonGroup) {
					throw CreateUnknownTypeException(xsiType);
				}
			}
			ButtonGroup _Value = new ButtonGroup();
			bool[] __fixups = new bool[4];
			while ((Reader.MoveToNextAttribute()))
			{
				if ((object)(Reader.LocalName) == (object)(id71_UID) && (object)(Reader.NamespaceURI) == (object)(id54_Item) && !(__fixups[3]))
				{
					_Value.ElementID = Reader.Value;
					__fixups[3] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode((object)_Value);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return _Value;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (((object)(Reader.LocalName) == (object)(id3_Revision)) && !__fixups[0])
					{
						if (CUIParser.currentFileVersion < PostRioFileVer) {
							_Value.SerializedRevision = Read3_Revision(false, true);
							__fixups[0] = true;
						} else {
							_Value.CompatibilityRevision = Read3_Revision(false, true);
							__fixups[0] = true;
						}
					}
					else if (((object)(Reader.LocalName) == (object)(id3_ModifiedRev))) {
						_Value.SerializedRevision = Read3_Revision(false, true);
					}
					else if ((object)(Reader.LocalName) == (object)(id123_Alias)) {
						// ReadElementString returns the text of a simple Alias element and moves
						// past it; each Alias appends one entry, in document order.
						_Value.Aliases.Add(Reader.ReadElementString());
					}
					else if ((object)(Reader.LocalName) == (object)(id25_ButtonItem)) {
						// Without a ButtonItems collection the child is skipped unparsed.
						// Otherwise it is added if compatible.
						if (_Value.ButtonItems == null) { 
							Reader.Skip(); 
						} else {
							ButtonItem oButtonItem = Read43_ButtonItem(false, true);
							if (oButtonItem.IsCompatible) {
								_Value.ButtonItems.Add(oButtonItem);
							}
						} 
					}
					else {
						UnknownNode((object)_Value);
					}
				}
				else {
					UnknownNode((object)_Value);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
			return _Value;
		}
		
		/// <summary>
		/// Builds a ButtonItem from its UID attribute, its revision elements and the macro id of
		/// its first MenuItem child, read through ReadMacroID.
		/// </summary>
		private ButtonItem Read43_ButtonItem(bool isNullable, bool checkType) {
			if (((isNullable && (ReadNull()))))
			{
				return null;
			}
			if (checkType) {
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && (object)xsiType.Name != (object)id25_ButtonItem) {
					throw CreateUnknownTypeException(xsiType);
				}
			}
			ButtonItem _Value = new ButtonItem();
			bool[] __fixups = new bool[4];
			while ((Reader.MoveToNextAttribute()))
			{
				if ((object)(Reader.LocalName) == (object)(id71_UID) && (object)(Reader.NamespaceURI) == (object)(id54_Item) && !(__fixups[3]))
				{
					_Value.ElementID = Reader.Value;
					__fixups[3] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode((object)_Value);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return _Value;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (((object)(Reader.LocalName) == (object)(id3_Revision)) && !__fixups[0])
					{
						if (CUIParser.currentFileVersion < PostRioFileVer) {
							_Value.SerializedRevision = Read3_Revision(false, true);
							__fixups[0] = true;
						} else {
							_Value.CompatibilityRevision = Read3_Revision(false, true);
							__fixups[0] = true;
						}
					}
					else if (((object)(Reader.LocalName) == (object)(id3_ModifiedRev))) {
						_Value.SerializedRevision = Read3_Revision(false, true);
					}
					else if (Reader.LocalName == id33_MenuItem && !(__fixups[1]))
					{
						_Value.MacroID = ReadMacroID(false, true);
						__fixups[1] = true;
					}
					else
					{
						UnknownNode((object)_Value);
					}
				}
				else {
					UnknownNode((object)_Value);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
			return _Value;
		}
		
		/// <summary>
		/// Appends the compatible PopMenu children of a pop-menu root to the caller's collection.
		/// There is no null check on o here, so the caller must supply a collection whenever a
		/// PopMenu child can appear.
		/// </summary>
		private void Read44_PopMenuRoot(bool isNullable, bool checkType, PopMenuCollection o) {
			if (((isNullable && (ReadNull()))))
			{
				return ;
			}
			if (checkType) {
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				// The same reader serves both plain and context pop-menu roots, so either xsi:type
				// name is accepted.
				if (xsiType != null && (object)xsiType.Name != (object)id24_PopMenuRoot && (object)xsiType.Name != (object)id_ContextPopMenuRoot) {
					throw CreateUnknownTypeException(xsiType);
				}
			}
			bool[] __fixups = new bool[3];
			while ((Reader.MoveToNextAttribute()))
			{
				if (!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode((object)o);
				}
			}
			
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return ;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if ((object)Reader.LocalName == (object)id23_PopMenu) {
						PopMenu oPopmenu = Read45_PopMenu(false, true);
						if (oPopmenu.IsCompatible) {
							o.Add(oPopmenu);
						}
					}
					else {
						UnknownNode((object)o);
					}
				}
				else {
					UnknownNode((object)o);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
		}
		
		/// <summary>
		/// Builds a PopMenu. Its legacy mnemonic, mnemonicIndex and diesel attributes are not
		/// stored on the menu; they are used to rewrite the text of the Name child, which works
		/// because every attribute has been read before any child is reached.
		/// </summary>
		private PopMenu Read45_PopMenu(bool isNullable, bool checkType) {
			if (((isNullable && (ReadNull()))))
			{
				return null;
			}
			if (checkType) {
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && (object)xsiType.Name != (object)id23_PopMenu) {
					throw CreateUnknownTypeException(xsiType);
				}
			}
			PopMenu _Value = new PopMenu();
			// The item collection is fetched once and reused for every PopMenuItem and PopMenuRef
			// child; if it is null, those children are skipped.
			PopMenuItemCollection popMenuItems = _Value.PopMenuItems;
			bool[] __fixups = new bool[10];
			// -1 stands for no mnemonicIndex attribute and is passed on as-is to FixupLegacyName.
			int mnemonicIndex = -1;
			string mnemonic = null;
			string dieselString = null;
			while ((Reader.MoveToNextAttribute()))
			{
				if (Reader.LocalName == id126_mnemonic && (object)(Reader.NamespaceURI) == (object)(id54_Item) && !(__fixups[6]))
				{
					mnemonic = Reader.Value;
					__fixups[6] = true;
				}
				else if (Reader.LocalName == id127_mnemonicIndex && (object)(Reader.NamespaceURI) == (object)(id54_Item) && !__fixups[7])
				{
					// XmlConvert.ToInt32 throws on text that is not a valid Int32, such as "2a" or
					// a value above 2147483647, and that aborts the whole read.
					mnemonicIndex = System.Xml.XmlConvert.ToInt32(Reader.Value);
					__fixups[7] = true;
				}
				else if ((object)(Reader.LocalName) == (object)(id71_UID) && (object)(Reader.NamespaceURI) == (object)(id54_Item) && !(__fixups[8]))
				{
					_Value.ElementID = Reader.Value;
					__fixups[8] = true;
				}
				else if (Reader.LocalName == id128_diesel && (object)(Reader.NamespaceURI) == (object)(id54_Item) && !(__fixups[9]))
				{
					dieselString = Reader.Value;
					__fixups[9] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode((object)_Value);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return _Value;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (((object)(Reader.LocalName) == (object)(id3_Revision)) && !__fixups[0]) {
						if (CUIParser.currentFileVersion < PostRioFileVer) {
							_Value.SerializedRevision = Read3_Revision(false, true);
							__fixups[0] = true;
						} else {
							_Value.CompatibilityRevision = Read3_Revision(false, true);
							__fixups[0] = true;
						}
					}
					else if (((object)(Reader.LocalName) == (object)(id3_ModifiedRev))) {
						_Value.SerializedRevision = Read3_Revision(false, true);
					}
					else if (((object)(Reader.LocalName) == (object)(id123_Alias))) {
						_Value.Aliases.Add(Reader.ReadElementString());
					}
					else if (((object)(Reader.LocalName) == (object)(id75_Name)) && !(__fixups[2])) {
						XlateString xlateString = Read11_XlateString(false, true);
                        // The Name text is rewritten from the legacy attribute values collected
                        // earlier, and the menu then keeps the rewritten XlateString.
                        xlateString.Text = XlateStringRef.FixupLegacyName(xlateString.Text, mnemonicIndex, mnemonic, dieselString);
                        _Value.SerializedName = xlateString;
                        __fixups[2] = true;
                    }
					else if (((object)(Reader.LocalName) == (object)(id80_Description)) && !(__fixups[3])) {
						_Value.SerializedDescription = Read11_XlateString(false, true);
						__fixups[3] = true;
					}
					else if (((object)(Reader.LocalName) == (object)(id22_PopMenuItem))) {
						if (popMenuItems == null) { 
							Reader.Skip(); 
						} else {
							PopMenuItemBase oPopMenuItemBase = Read46_PopMenuItem(false, true);
							if (oPopMenuItemBase.IsCompatible) {
								popMenuItems.Add(oPopMenuItemBase);
							}
						} 
					}
					else if (((object)(Reader.LocalName) == (object)(id21_PopMenuRef))) {
						if (popMenuItems == null) { 
							Reader.Skip(); 
						} else {
							PopMenuItemBase oPopMenuItemBase = Read47_PopMenuRef(false, true);
							if (oPopMenuItemBase.IsCompatible) {
								popMenuItems.Add(oPopMenuItemBase);
							}
						} 
					}
					else {
						UnknownNode((object)_Value);
					}
				}
				else {
					UnknownNode((object)_Value);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
			return _Value;
		}

		/// <summary>
		/// Builds a PopMenuItem. The legacy diesel, mnemonic and mnemonicIndex attributes are kept
		/// as Old* properties rather than applied, unlike in Read45_PopMenu, and the Loader
		/// attribute is stored as read.
		/// </summary>
		private PopMenuItem Read46_PopMenuItem(bool isNullable, bool checkType) {
			if (((isNullable && (ReadNull()))))
			{
				return null;
			}
			if (checkType) {
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && (object)xsiType.Name != (object)id22_PopMenuItem) {
					throw CreateUnknownTypeException(xsiType);
				}
			}
			PopMenuItem _Value = new PopMenuItem();
			bool[] __fixups = new bool[10];
			while ((Reader.MoveToNextAttribute()))
			{
				if ((object)(Reader.LocalName) == (object)(id130_strDiesel) && (object)(Reader.NamespaceURI) == (object)(id54_Item) && !(__fixups[4]))
				{
					_Value.OldDieselString = Reader.Value;
					__fixups[4] = true;
				}
				else if ((object)(Reader.LocalName) == (object)(id126_mnemonic) && (object)(Reader.NamespaceURI) == (object)(id54_Item) && !(__fixups[5]))
				{
					_Value.OldMnemonic = Reader.Value;
					__fixups[5] = true;
				}
				else if (Reader.LocalName == id127_mnemonicIndex && (object)(Reader.NamespaceURI) == (object)(id54_Item) && !__fixups[6])
				{
					_Value.OldMnemonicIndex = System.Xml.XmlConvert.ToInt32(Reader.Value);
					__fixups[6] = true;
				}
				else if ((object)(Reader.LocalName) == (object)(id71_UID) && (object)(Reader.NamespaceURI) == (object)(id54_Item) && !(__fixups[7]))
				{
					_Value.ElementID = Reader.Value;
					__fixups[7] = true;
				}
                else if ((object)(Reader.LocalName) == (object)(id_Loader) && (object)(Reader.NamespaceURI) == (object)(id54_Item) && !(__fixups[9])) {
                    _Value.Loader = Reader.Value;
                    __fixups[9] = true;
                }
				else if (!IsXmlnsAttribute(Reader.Name)) {
					UnknownNode((object)_Value);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return _Value;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (((object)(Reader.LocalName) == (object)(id3_Revision)) && !__fixups[0])
					{
						if (CUIParser.currentFileVersion < PostRioFileVer)
						{
							_Value.SerializedRevision = Read3_Revision(false, true);
							__fixups[0] = true;
						}
						else
						{
							_Value.CompatibilityRevision = Read3_Revision(false, true);
							__fixups[0] = true;
						}
					}
					else if (((object)(Reader.LocalName) == (object)(id3_ModifiedRev)))
					{
						_Value.SerializedRevision = Read3_Revision(false, true);
					}
					else if (Reader.LocalName == id132_NameRef && !(__fixups[1]))
					{
						_Value.SerializedNameRef = ReadMM_XlateStringRef(false, true);
						__fixups[1] = true;
					}
					else if (Reader.LocalName == id33_MenuItem && !(__fixups[8]))
					{
						_Value.MacroID = ReadMacroID(false, true);
						__fixups[8] = true;
					}
					else {
						UnknownNode((object)_Value);
					}
				}
				else {
					UnknownNode((object)_Value);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
			return _Value;
		}
		/// <summary>
		/// Reads a translatable string reference: UID and xlate come from attributes and Text from
		/// the element's character content. An empty element leaves Text unset.
		/// </summary>
		private XlateStringRef ReadMM_XlateStringRef(bool isNullable, bool checkType) {
			if (((isNullable && (ReadNull()))))
			{
				return null;
			}
			if (checkType) {
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && (object)xsiType.Name != (object)id22_XlateStringRef) {
					throw CreateUnknownTypeException(xsiType);
				}
			}
			XlateStringRef _Value = new XlateStringRef();
			bool[] __fixups = new bool[4];
			while ((Reader.MoveToNextAttribute()))
			{
				if ((object)(Reader.LocalName) == (object)(id71_UID) && (object)(Reader.NamespaceURI) == (object)(id54_Item) && !(__fixups[1]))
				{
					_Value.UID = Reader.Value;
					__fixups[1] = true;
				}
				else if (Reader.LocalName == id76_xlate && (object)(Reader.NamespaceURI) == (object)(id54_Item) && !(__fixups[2]))
				{
					// XmlConvert.ToBoolean accepts "true", "false", "1" or "0" and throws on
					// anything else, such as "True".
					_Value.xlate = System.Xml.XmlConvert.ToBoolean(Reader.Value);
					__fixups[2] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode((object)_Value);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return _Value;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement))
			{
				// The buffer is reset on every pass, so ReadString starts fresh each time. A text
				// run that follows a comment or a skipped element replaces Text instead of being
				// appended to it.
				string tmp12_JoinedContent = null;
				if ((Reader.NodeType == System.Xml.XmlNodeType.Element))
				{
					UnknownNode((object)_Value);
				}
				else if (((Reader.NodeType == System.Xml.XmlNodeType.Text) || ((Reader.NodeType == System.Xml.XmlNodeType.CDATA) || ((Reader.NodeType == System.Xml.XmlNodeType.Whitespace) || (Reader.NodeType == System.Xml.XmlNodeType.SignificantWhitespace)))))
				{
					tmp12_JoinedContent = ReadString(tmp12_JoinedContent);
					_Value.Text = tmp12_JoinedContent;
				}
				else
				{
					UnknownNode((object)_Value);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
			return _Value;
		}
		
		/// <summary>
		/// Builds a PopMenuRef from its pUID attribute, which names the referenced menu and is
		/// stored as MenuReference, its own UID attribute, and its revision elements.
		/// </summary>
		private PopMenuRef Read47_PopMenuRef(bool isNullable, bool checkType) {
			if (((isNullable && (ReadNull()))))
			{
				return null;
			}
			if (checkType) {
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && (object)xsiType.Name != (object)id21_PopMenuRef) {
					throw CreateUnknownTypeException(xsiType);
				}
			}
			PopMenuRef _Value = new PopMenuRef();
			bool[] __fixups = new bool[3];
			while ((Reader.MoveToNextAttribute()))
			{
				if ((object)(Reader.LocalName) == (object)(id81_pUID) && (object)(Reader.NamespaceURI) == (object)(id54_Item) && !(__fixups[1]))
				{
					_Value.MenuReference = Reader.Value;
					__fixups[1] = true;
				}
				else if ((object)(Reader.LocalName) == (object)(id71_UID) && (object)(Reader.NamespaceURI) == (object)(id54_Item) && !(__fixups[2]))
				{
					_Value.ElementID = Reader.Value;
					__fixups[2] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode((object)_Value);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return _Value;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (((object)(Reader.LocalName) == (object)(id3_Revision)) && !__fixups[0]) {
						if (CUIParser.currentFileVersion < PostRioFileVer) {
							_Value.SerializedRevision = Read3_Revision(false, true);
							__fixups[0] = true;
						} else {
							_Value.CompatibilityRevision = Read3_Revision(false, true);
							__fixups[0] = true;
						}
					}
					else if (((object)(Reader.LocalName) == (object)(id3_ModifiedRev))) {
						_Value.SerializedRevision = Read3_Revision(false, true);
					}
					else {
						UnknownNode((object)_Value);
					}
				}
				else {
					UnknownNode((object)_Value);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
			return _Value;
		}
        #region LSP files
        /// <summary>
        /// Adds the file names from the LSPFile children of an LSP files element to the caller's
        /// collection; o must not be null if any non-nil LSPFile is present. Other children go to
        /// UnknownNode.
        /// </summary>
        private void Read_LSPFiles(bool isNullable, bool checkType, LspFileCollection o) {
            if (isNullable && ReadNull()) {
                return;
            }
            if (checkType) {
                XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object)xsiType.Name != (object)id_LSPFiles) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            bool[] fixups = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != XmlNodeType.EndElement) {
                if (Reader.NodeType == XmlNodeType.Element) {
                    if (Reader.LocalName == id_LSPFile) {
                        string lspFile = Read_LSPFile(false, true);
                        // Read_LSPFile returns null only for a nil element when isNullable is
                        // true, and it is called here with false. An empty first LSPFile therefore
                        // yields an empty string, which is added.
                        if (lspFile != null) {
                            o.Add(lspFile);
                        }
                    } else {
                        UnknownNode(o);
                    }
                } else {
                    UnknownNode(o);
                }

                // After each child, an empty element at the reader's position is skipped before
                // the loop test. That means an empty LSPFile in any later position is consumed
                // here without being added.
                Reader.MoveToContent();
                if (Reader.IsEmptyElement) {
                    Reader.Skip();
                    continue;
                }
            }

            ReadEndElement();
        }

        /// <summary>
        /// Returns the text of one LSPFile element. ReadElementContentAsString moves past the end
        /// tag, and it throws if the element holds child elements.
        /// </summary>
        private string Read_LSPFile(bool isNullable, bool checkType) {
            if (isNullable && ReadNull()) {
                return null;
            }
            if (checkType) {
                XmlQualifiedName xsiType = GetXsiType();
                if (xsiType != null && (object)xsiType.Name != (object)id_LSPFile) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            
            return Reader.ReadElementContentAsString();
        }
        #endregion
    }
}
