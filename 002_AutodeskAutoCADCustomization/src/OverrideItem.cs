using System;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;


namespace Autodesk.AutoCAD.Customization
{
/// <summary>Describes an option that is attach with a key code.</summary>
[XmlType]
public class OverrideItem :
			ElementBase,
			IReference
	{
		private OverrideKeyState m_keyState;
		private string m_macroID;

		internal OverrideItem () : base (null ) {}
		public OverrideItem (string macroID, OverrideKeyState keyState, TemporaryOverride parent ) : base ( parent )
		{
			m_macroID = macroID;
			m_keyState = keyState;
			// Reads the macro through the UID table as soon as the ID is set, so macroID must
			// already be registered and non-empty or this line throws.
			MenuMacroReference.macro.type = MacroType.Overrides;
		}
		
		/// <summary>Gets the key status.</summary>
		[XmlAttribute(Form = XmlSchemaForm.Unqualified)]
		public OverrideKeyState KeyState { get { return m_keyState; } }

		/// <summary>
		/// Any text other than "up" reads as Down, so a missing or unknown attribute becomes a
		/// key-down item.
		/// </summary>
		internal string SerializedKeyState { get { return (m_keyState==OverrideKeyState.Down ? "down" : (m_keyState==OverrideKeyState.Up ? "up" : "down")) ; } set { m_keyState = (value=="down" ? OverrideKeyState.Down : (value=="up" ? OverrideKeyState.Up : OverrideKeyState.Down)) ; } }
		
		/// <summary>Gets or sets a reference to the temporary override keys that contains current object.</summary>
		[XmlIgnore]
		public TemporaryOverride Parent { get { return (TemporaryOverride) base.Parent ; } set { base.Parent = value ; } }
		
		/// <summary>Gets or sets a macro ID that refers to a macro in macro collection.</summary>
		public string MacroID { get { return m_macroID; } set { if (m_macroID != value) { m_macroID = value; UpdateRevision () ; } } }
		
		/// <summary>
		/// The cast makes post-processing fail when the item's owner is not a TemporaryOverride.
		/// </summary>
		internal override void PostProcess (ElementBase par) { base.PostProcess ((TemporaryOverride) par) ; }
		
		private void UpdateRevision () { if (Parent != null) Parent.UpdateRevision() ; }

		/// <summary>Gets a reference to the macro in macro collection.</summary>
		public MenuMacro MenuMacroReference
		{ get { return (MenuMacro) ((string.IsNullOrEmpty (MacroID)) ? null : CustomizationSection.UIDTable [MacroID]); }  }
		
	}




	/// <summary>
	/// Describes an accelerator key that is used in conjunction with any transparent command, including
	/// those from third parties, to access common AutoCAD features. 
	/// <p>
	/// The <see cref="Autodesk.AutoCAD.Customization.OverrideKey" /> class defines a 
	/// single key used in accessing a transparent command.
	/// </p>
	/// </summary>
	/// <important>Overrides with single character values are not allowed (such as [A], [B], [C], and so on).</important>
	[XmlType]
	internal class OverrideKey
	{
		// Get the name string for a key.
		[DllImport("user32.dll")]
		private static extern int
		GetKeyNameText(IntPtr lParam, [Out] StringBuilder lpString, int nSize);
		       
		// Get the name string for the current keyboard layout.
		[DllImport("user32.dll")]
		private static extern int
		GetKeyboardLayoutName(StringBuilder pwszKLID);
		
		private string m_code;
		
		/// <summary>Gets a key code.</summary>
		[XmlAttribute(Form = XmlSchemaForm.Unqualified)]
		public string Code { get { return m_code; } }
		
		/// <summary>Class constructor.</summary>
		public OverrideKey(string code) { m_code = code ; }
		/// <summary>
		/// Stores the scan code in upper-case hex with a "0x" prefix, which is the form the
		/// shift-key tests compare against. Example: 42 becomes "0x2A".
		/// </summary>
		public OverrideKey ( uint scancode ) { m_code = "0x" + scancode.ToString("X") ; }
		
		// Check whether the key is one of F1...F12
		internal static bool isFunctionKey(uint scanCode)
		{
			// 0x3B to 0x44 are F1 to F10 and 0x57, 0x58 are F11 and F12; 0x45 and 0x46 also fall
			// inside the range.
			return (scanCode >= 0x3B && scanCode <= 0x46) || scanCode == 0x57 || scanCode == 0x58 ;
		}
		
		// Check whether the key is a shift key
		private static bool isShiftKey(uint scanCode) { return (scanCode == 0x2A || scanCode == 0x36) ; }

		/// <summary>Verifies if the left shift key was used.</summary>
		public bool isLeftShiftKey () { return (string.Compare ("0x2A", Code, StringComparison.OrdinalIgnoreCase) == 0) ; }

		/// <summary>Verifies if the right shift key was used.</summary>
		public bool isRightShiftKey() { return (string.Compare("0x36", Code, StringComparison.OrdinalIgnoreCase) == 0) ; }

		/// <summary>Verifies if either the left shift or the right shift key was used.</summary>
		public bool isShiftKey() { return (isLeftShiftKey() || isRightShiftKey()) ; }
		
		// Return the scan code of the key
		public uint Scancode {
			get {
				// Only "0x" is removed, so a code of "0x" or "" gives 0, and a code that is not
				// hex makes uint.Parse throw.
				string lsval = Code.Replace("0x", "");
				if (lsval.Length <= 0)
					return 0;
				return uint.Parse(lsval, System.Globalization.NumberStyles.AllowHexSpecifier);
			}
		}


		// Check whether the key is one of numpad.
		public static bool IsNumPadKey (uint scancode) {
			return ((scancode == 0x47) || // 7 Home
					(scancode == 0x48) || // 8 Up arrow
					(scancode == 0x49) || // 9 Page Up
					(scancode == 0x4B) || // 4 Left arrow
					(scancode == 0x4C) || // 5
					(scancode == 0x4D) || // 6 Right arrow
					(scancode == 0x4F) || // 1 End
					(scancode == 0x50) || // 2 Down arrow
					(scancode == 0x51) || // 3 Page Down
					(scancode == 0x52) || // 0 Insert
					(scancode == 0x53)) ; // . Del
		}

		// Transform ' ' to 'PAD' for numpad key
		internal static string GetNumPadKeyName(string name) { return (name.Replace(" ", "PAD").ToUpper()) ; }


		// Check whether the scan code is for numpad key
		//	code == 0xe035 for 'numpad /'
		//	first two bytes are ' 0xe0' indicating the extended
		//	keyboard, and last byte is '0x35' representing 'KP_Divide'
		//	which is numpad '/'
		public static bool IsKeyPad(uint scancode) {
			// Clears bit 0x100 so the numpad test sees the base code; the full value must still
			// carry that bit to count as a keypad key. Example: 0x147 becomes 0x47.
			uint baseScanCode = scancode & ~0x100u; 
			// 0x4C is left out even with bit 0x100 set, so such a key falls through to the later
			// branches and never returns here as a keypad key.
			return ((scancode & 0x100) == 0x100 && baseScanCode != 0x4c && IsNumPadKey (baseScanCode)) ;
		}


		// Produce the key name string for the given scan code
		public static string GetKeyNameString(uint scancode)
		{
			StringBuilder name = new StringBuilder (50);
			int value;

			// LParam == scancode<<16, the bit range is 16 ~ 24
			// that is the same as the keypress notification's lParam
			value = GetKeyNameText(new IntPtr(scancode << 16), name, name.Capacity);
			string text = name.ToString().ToUpper();
			
			// Single-character names, F-keys and keypad keys are returned as the system names
			// them; every other key must match one of the branches below or the result is empty.
			if (text.Length == 1 ||
				isFunctionKey(scancode) == true ||
				IsKeyPad (scancode) == true)
			{
				return (text);
			}
			
			// It is a 'one key name' thing that names the output of the ESC key
			// as just 'ESCAPE'. Get the ESC keypress's sequence of names:
			// one turns out to be 'Esc', the other is 'ESCAPE'. The latter is
			// clearer and more meaningful.
			else if (scancode == 0x01)
			{
				return "ESCAPE";
			}
			else if ( IsNumPadKey (scancode) )
			{
				// Numpad keys without bit 0x100 get their spaces replaced by "PAD" and are
				// upper-cased.
				return GetNumPadKeyName (text) ;
			}
			else if (String.Compare(text, "ZIRKUMFLEX", StringComparison.Ordinal) == 0)
			{
				// The caret is only returned when the current layout name equals "00000407"; with
				// any other layout this name gives an empty string.
				int ret = GetKeyboardLayoutName(name);
				if (ret != 0 &&
				    (String.Compare("00000407", name.ToString(), StringComparison.Ordinal) == 0)) {
					return ("^") ;
				}
			}
			// An empty result tells ToString that the key has no usable name, but ToString still
			// puts the shift prefix before it.
			return string.Empty;
		}


		/// <summary>Converts the instance value to its string representation.</summary>
		/// <returns>Strings that contains converted translatable string.</returns>
		public override string ToString()
		{
			string keystr="" ;
			if (Code != null && Code.Length > 0)
			{
				uint scancode = Scancode ;
				// Invalid scan code, do nothing .... assume that it is none
				if ( scancode == 0 )
				{
					keystr="" ;
				}
				else if (isShiftKey(scancode) == true)
				{
					keystr = EnumDescConverter.GetEnumDescription(typeof(AcceleratorKey), AcceleratorKey.SHIFT);
				}
				else
				{
					string rawkeystr = GetKeyNameString ( scancode ) ;

					// Every key but a function key is shown as Shift plus the key name; temporary
					// overrides are shown as shift combinations.
					keystr = isFunctionKey(scancode) ?  rawkeystr :
							 EnumDescConverter.GetEnumDescription(typeof(AcceleratorKey), AcceleratorKey.SHIFT) + "+" +
							 rawkeystr ;
				}
			}
			return keystr;
		}

		/// <summary>Determines whether two objects are the same.</summary>
		public override bool Equals(object obj)
		{
			OverrideKey key = obj as OverrideKey ;
			// Codes are compared ordinally and case-sensitively here, while the shift tests ignore
			// case, so "0x2a" and "0x2A" are not equal.
			return (key == null)? false : Code == key.Code ;
		}

		/// <summary>Returns the hash code for the current instance of the object. </summary>
		public override int GetHashCode()
		{
			// Throws when Code is null; the constructors can store a null string.
			return Code.GetHashCode() ;
		}
	}



	/// <summary>Defines a temporary override entity, represents a key - keys combination defined in the temporary override keys collection.</summary>
	[XmlType]
	public class TemporaryOverride :
			CustomizationElement , IShortcutKeyCombo
	{
		private OverrideKey m_key;
		private XlateString _name;
		private XlateString m_description;
		private bool m_wasShiftKeyBefore;
		
		// A shift key command entry can have two override items, one for keydown, one for keyup.
		[XmlElement("OverrideItem", typeof(OverrideItem))]
		private OverrideItem [] _overrideItems = new OverrideItem [2] ;
		internal TemporaryOverride () : base ( null ) {}
		
		internal TemporaryOverride ( MenuGroup parent /* can't be null */ , OverrideKey key ) : base ( parent )
		{
			m_key = key ;
			// This constructor adds itself to the collection and creates no override items, so the
			// caller must fill DownOverride and UpOverride.
			Parent.TemporaryOverrides.Add ( this ) ;
		}

		
		/// <summary>
		/// Initializes a new instance of the TemporaryOverride with an empty key combination. ....
		/// </summary>
		/// <param name="parent">MenuGroup that contains this TemporaryOverride object.</param>
		public TemporaryOverride ( MenuGroup parent /* can't be null */ ) : base ( parent )
		{
			m_key = new OverrideKey (string.Empty);
			Parent.TemporaryOverrides.Add ( this ) ;
		}
		/// <summary>
		/// Initializes a new instance of the TemporaryOverride from a MenuMacro ...
		/// </summary>
		/// <param name="parent">MenuGroup that contains this TemporaryOverride object.</param>
		/// <param name="menuMacro">New created MenuMacro object.</param>		
		public TemporaryOverride ( MenuGroup parent /* can't be null */ ,
								   MenuMacro menuMacro /* can't be null */ )
								    : this ( parent, null, menuMacro, null, -1 )
		{}
		
		
		/// <summary>
		/// initializes a new instance of the TemporaryOverride from a MenuMacro ...
		/// </summary>
		/// <param name="parent">MenuGroup that contains this TemporaryOverride object.</param>
		/// <param name="menuMacroKeyDown">New created MenuMacro object</param>
		/// <param name="menuMacroKeyUp">New created MenuMacro object</param>
		public TemporaryOverride ( MenuGroup parent /* can't be null */ , MenuMacro menuMacroKeyDown, MenuMacro menuMacroKeyUp)
			: this ( parent, null, menuMacroKeyDown, menuMacroKeyUp, -1 ) {}
		
		/// <summary>
		/// Initializes a new instance of the TemporaryOverride from another TemporaryOverride.
		/// </summary>
		/// <param name="parent">MenuGroup that contains this TemporaryOverride object.</param>
		/// <param name="source">source temporaryoverride to copy from.</param>
		/// <param name="index">Index of the temporaryoverride collection in the parent MenuGroup.</param>
		public TemporaryOverride ( MenuGroup parent, TemporaryOverride source, int index)
								: this ( parent, source, null, null, index ) {}
		
		internal TemporaryOverride ( MenuGroup parent, TemporaryOverride source,
									 MenuMacro menuMacroKeyDown, MenuMacro menuMacroKeyUp, int index )
									: base ( parent )
		{
			if ( source != null )
			{
				m_key = source.Key ;
				Name = source.Name;
				Description = source.Description;
			}
			else
			{
				m_key = new OverrideKey ( string.Empty );
				Description = string.Empty;
				string defaultName = LocalAPIResources.GetString("CSTW_DefaultTOName");
				string strName = string.Empty;
				int i = 0;
				// Tries the default name followed by 1, 2, 3 and so on until the collection
				// reports the name free, so the first new override gets suffix 1.
				do
				{
					++i;
					strName = defaultName + i.ToString();
				}while( !Parent.TemporaryOverrides.IsNameFree( strName ) );
				Name = strName;
			}
			// Both items are always created, so an override built here never has a null Down or Up
			// item.
			if ( menuMacroKeyDown == null )
				menuMacroKeyDown = Parent.GetCUI().CreateNewMenuMacro();
			DownOverride = new OverrideItem ( menuMacroKeyDown.ElementID, OverrideKeyState.Down, this ) ;
			
			if ( menuMacroKeyUp == null )
			{
				menuMacroKeyUp = Parent.GetCUI().CreateNewMenuMacro();
				// A new key-up macro starts with an empty command, so releasing the key runs
				// nothing until a command is set.
				menuMacroKeyUp.macro.Command = string.Empty;
			}
			UpOverride = new OverrideItem ( menuMacroKeyUp.ElementID, OverrideKeyState.Up , this) ;


			// index = -1 create a new key at the end of the collection
			if (index > -1 && index < Parent.TemporaryOverrides.Count)
				Parent.TemporaryOverrides.Insert ( index, this ) ;
			else
				Parent.TemporaryOverrides.Add(this);
		}



		[XmlElement("Key")]
		internal OverrideKey Key {
			get { return m_key; }
			set {
				if (m_key != null) {
					// Records whether the old key was a shift key before it is replaced, so the
					// shift partner can be removed below.
					m_wasShiftKeyBefore = m_key.isShiftKey();
				} else {
					m_wasShiftKeyBefore = false;
				}
				// Checks reference identity only; assigning a new OverrideKey with the same code
				// still counts as a change.
				if ((object)m_key != (object)value) {
					m_key = value;
					if (Parent != null)
						Parent.FireShortcutKeyChanged(this, ShortcutKeyChangeAction.KeyChanged);
					// Must run after m_key is set, because it reads the new key to pick the
					// partner shift key.
					maintainDuplicateShiftOverride();
					UpdateRevision();
				}
			} }
		
		/// <summary>Gets or sets name of the TemporaryOverride object .</summary>
		[XmlIgnore]
		public string Name { get { return XlateString.ToString (_name) ; } 
			// Raises the change event through Parent without a null check, so renaming an override
			// that has no parent throws.
			set { if (Name != value) {
					_name = XlateString.Assign (this, _name, value) ;
					Parent.FireShortcutKeyChanged(this, ShortcutKeyChangeAction.NameChanged);
					UpdateRevision () ;
			} }
		}
		
		[XmlElement("Name")]
		internal XlateString SerializedName { get { return _name ; } set { _name = value ; } }
		
		/// <summary>Gets or sets description of the TemporaryOverride object.</summary>
		[XmlIgnore]
		public string Description { get { return XlateString.ToString (m_description) ; } 
			set { if (Description != value ) {
					m_description = XlateString.Assign (this, m_description, value) ;
					UpdateRevision () ;
			} }
		}
		
		[XmlElement("Description")]
		internal XlateString SerializedDescription { get { return m_description ; } set { m_description = value ; } }
		

		internal void ResetKeys (uint scancode) 
		{
			// The check runs before conversion, so an invalid scan code changes nothing. An empty
			// shortcut string passes 0 here.
			if (KeyClassifier.isValidOverrideKey (scancode)==false)
				throw new ArgumentOutOfRangeException ("Input invalid scan code!") ;
			uint convertedScanCode = 0 ;
			// The raw value is treated as a Keys value and converted into the scan code that is
			// then stored.
			KeyClassifier.convertKey ((Keys)scancode, false, ref convertedScanCode) ;
			Key = new OverrideKey (convertedScanCode) ;
		}

		/// <summary>Verifies if the shift key was used.</summary>
		/// <returns>true if shift key was used.</returns>
		public bool IsShiftKey () {return Key.isShiftKey () ;}

		/// <summary>Verifies if the left shift key was used.</summary>
		/// <returns>true if left shift key was used.</returns>
		public bool IsLeftShiftKey () { return (Key.isLeftShiftKey ()) ; }

        /// <summary>Verifies if the right shift key was used.</summary>
		/// <returns>true if right shift key was used .</returns>
		public bool IsRightShiftKey () {  return (Key.isRightShiftKey ()) ; }

		/// <summary>Gets or sets the current shortcut key</summary>
		public string OverrideShortcutKey
		{ 
			get { return Key.ToString() ; }
			set {
					uint scancode = 0 ;
					// An empty string resets the key with scan code 0; whether that is accepted or
					// throws is decided by isValidOverrideKey.
					if (value == "")
					{
						ResetKeys (scancode) ; return ;
					}
					scancode = KeyClassifier.ParseOverrideKeyString (value) ;
					// A string that parses to 0 is ignored and leaves the current key in place.
					if (scancode != 0)  ResetKeys (scancode) ;
				}
		}

		/// <summary>Gets or sets a reference to the temporary override collection that contains current object.</summary>
		[XmlIgnore]
		public MenuGroup Parent { get { return (MenuGroup) base.Parent ; } set { base.Parent = value ; } }

		/// <summary>Indicates that the temporary override has been modified.</summary>
		public override void SetIsModified()
		{ if (Parent!=null) Parent.SetModifiedItems(MenuGroup.ItemsCollection.TemporaryOverrides); }

		/// <summary>Gets or sets a override item that contains a key down macro.</summary>
		public OverrideItem DownOverride { get { return _overrideItems[0]; } set { _overrideItems [0] = value; } }
		
		/// <summary>Gets or sets a override item that contains a key up macro.</summary>
		public OverrideItem UpOverride { get { return _overrideItems[1] ; } set { _overrideItems[1] = value ; } }


		#region IShortcutKeyCombo
		/// <summary>Gets a temporary override shortcut key.</summary>
		/// <returns>Readable shortcut key code.</returns>
		public string ShortcutKey () { return Key.ToString() ; }

		/// <summary>Gets a shortcut name.</summary>
		public string ShortcutName () { return Name ; }

		#endregion
		
		
		//IReference
		internal override void PostProcess (ElementBase par)
		{
			base.PostProcess ((MenuGroup ) par) ;
		   
			// Overrides loaded without items get a new empty macro, so DownOverride and UpOverride
			// are never null afterwards.
			if (DownOverride == null)
			{
				MenuMacro item = par.CustomizationSection.CreateNewMenuMacro () ;
				DownOverride = new OverrideItem (item.ElementID, OverrideKeyState.Down, this) ;
			}
			else DownOverride.PostProcess ( this ) ;

			if (UpOverride == null)
			{
				MenuMacro item = par.CustomizationSection.CreateNewMenuMacro () ;
				UpOverride = new OverrideItem (item.ElementID, OverrideKeyState.Up, this) ;
			}
			else UpOverride.PostProcess ( this ) ;
			CustomizationSection.UIDTable.PostProcessXlateString (m_description) ;
		}
		internal override string GetUIDPrefix() { return "OVR" + UserPrefix() ; }
		
		/// <summary>
		/// Left and right shift are kept as a pair of overrides with the same name and macros:
		/// leaving shift deletes the partner, and moving to shift adds one.
		/// </summary>
		private void maintainDuplicateShiftOverride()
		{
			if (Parent == null)
				return;
			bool isShiftKey = Key.isShiftKey();
			// Non-short-circuit OR; both operands are plain bools, so the result is the same as
			// with ||.
			if (m_wasShiftKeyBefore | isShiftKey) {
				TemporaryOverrideCollection overrides = Parent.TemporaryOverrides ;
				if (m_wasShiftKeyBefore) {
					foreach (TemporaryOverride to in overrides) {
						// The partner is found by shift key and identical name, ordinal and
						// case-sensitive; only the first match is removed.
						if ((object)to != (object)this &&
							to.Key.isShiftKey() &&
							String.Compare(to.Name, Name, StringComparison.Ordinal) == 0) {
							((IList)overrides).Remove(to);
							// The loop stops right after Remove, so the collection is not
							// enumerated again after it changes.
							break;
						}
					}
				}
				if (isShiftKey) {
					// add a new TemporaryOverride for the complementary shift key
					OverrideKey newKey = new OverrideKey(String.Compare
						("0x2A", Key.Code, StringComparison.OrdinalIgnoreCase) == 0 ? "0x36" : "0x2A");
					// This constructor adds the partner to the parent collection at once.
					TemporaryOverride newItem = new TemporaryOverride(Parent, newKey);
					newItem.Name = Name;
					newItem.Description = Description;
					// The partner shares this override's macro IDs, so both shift keys run the
					// same macros.
					newItem.DownOverride = new OverrideItem(DownOverride.MacroID, DownOverride.KeyState, newItem);
					newItem.UpOverride = new OverrideItem(UpOverride.MacroID, UpOverride.KeyState, newItem);
				}
			}
		}

		//IPropertyOwner
		/// <summary>Fills the PropertyBag with a custimizable property of the current object.</summary>
		public override void FillPropertyBag (IPropertyBag bag)
		{
			bag.AddProperty (this, "Name", LocalAPIResources.GetString("PROP_Name_Name"), typeof (string), Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_Description_Shortcut_Name"), Name) ;
			bag.AddProperty (this, "Description", LocalAPIResources.GetString("PROP_Name_Description"), typeof (string), Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_Description_Shortcut_Description"), Description) ;
			bag.AddProperty (this, "OverrideShortcutKey", LocalAPIResources.GetString("PROP_Name_Shortcut_keys"), typeof (OverrideKey), Util.PROP_CAT_Shortcut, LocalAPIResources.GetString("PROP_Description_Shortcut_keys"), OverrideShortcutKey ,"Autodesk.AutoCAD.Customization.OverrideKeysEditor", PropertyConverters.NOCONVERTER) ;

			// Only DownOverride's macro is checked for null; UpOverride's macro must then also
			// resolve or the next call throws.
			if (DownOverride.MenuMacroReference != null)
			{
				DownOverride.MenuMacroReference.macro.addCommandProperty (bag, true, (DownOverride.KeyState==OverrideKeyState.Down)) ;
				UpOverride.MenuMacroReference.macro.addCommandProperty (bag, true, (UpOverride.KeyState==OverrideKeyState.Down)) ;
			}
			addInternalUseProperties (bag) ;
		}

		//ICustomizable
		/// <summary>Replaces an element by another.</summary>
		public override void Replace(CustomizationElement element)
		{
			TemporaryOverride typedElement = element as TemporaryOverride;

			if (typedElement == null)
			{	// Only the same type allowed
				throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
			}

			Description = typedElement.Description;
			// Setting Key can add or remove a shift partner, which is created with the name and
			// description this override has at that moment.
			if (m_key != null && m_key.isShiftKey())
				Key = new OverrideKey(string.Empty);
			Name = typedElement.Name;
			MenuMacro upMacro = null;
			MenuMacro downMacro = null;

			if (typedElement.UpOverride != null) {
				upMacro = typedElement.UpOverride.MenuMacroReference;
			}
			if (typedElement.DownOverride != null) {
				downMacro = typedElement.DownOverride.MenuMacroReference;
			}

			if (downMacro == null)
			{
				downMacro = Parent.GetCUI().CreateNewMenuMacro();
			}
			// New items are always created with fixed Down and Up states rather than copying the
			// source item's state.
			DownOverride = new OverrideItem(downMacro.ElementID, OverrideKeyState.Down, this);

			if (upMacro == null)
			{
				upMacro = Parent.GetCUI().CreateNewMenuMacro();
				upMacro.macro.Command = string.Empty;
			}
			UpOverride = new OverrideItem(upMacro.ElementID, OverrideKeyState.Up, this);
			Key = typedElement.Key;

			// The ElementID comparison ignores case.
			if (!Util.IsEqualNoCase(ElementID, typedElement.ElementID))
			{
				// DO the replacemenet
				ElementID = typedElement.ElementID;
			}
		}
	}

	[XmlType]
	class AcceleratorKeyCombo
	{
		private AcceleratorKey m_accKey;
		private string m_accelChar;
		private string m_virtualChar;

		[XmlAttribute]
		public AcceleratorKey ModifierKey
		{
			get { return m_accKey; }
			set	
			{
				if ( m_accKey != value )
					m_accKey = value;
			}
		}

		[XmlAttribute]
		public string AcceleratorCharacter { get { return m_accelChar; } }

		[XmlAttribute]
		public string VirtualCharacter { get { return m_virtualChar; } }

		[XmlAttribute]
		public bool bUseVirtual { get { return m_virtualChar != null; } }

		public override bool Equals(object obj)
		{
			AcceleratorKeyCombo rhs = obj as AcceleratorKeyCombo;
			if (rhs == null)
				return false;

			// Equality compares all three fields, but GetHashCode is per instance, so equal combos
			// can hash differently in hashed collections.
			return ((m_accelChar == rhs.m_accelChar)
				&& (m_accKey == rhs.m_accKey)
				&& (m_virtualChar == rhs.m_virtualChar));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}



		public AcceleratorKeyCombo(AcceleratorKey modifierKey, string acceleratorCharacter, string virtualCharacter)
		{
			this.m_accKey = modifierKey;
			this.m_accelChar = acceleratorCharacter;
			this.m_virtualChar = virtualCharacter;
		}

		public AcceleratorKeyCombo(string keyString)
		{
			// Only the text after the last '+' is the key; modifiers are read from the whole
			// string. Example: "CTRL+SHIFT+A" gives key "A".
			string[] keys = keyString.Split('+');
			int idx = keys.Length-1;

			m_accKey = FindModifierKey(keyString);

			string keyPart = keys[idx].Trim();
			// A key longer than one character is taken as a virtual key name and sets bUseVirtual.
			// Example: "F1" is virtual, "A" is not.
			if (1 < keyPart.Length)
				m_virtualChar = keyPart;
			else
				m_accelChar = keyPart;
		}

		public AcceleratorKeyCombo(string modifierKey, string key, bool useVirtual)
		{
			if (modifierKey == null || modifierKey.Length == 0)
				m_accKey = AcceleratorKey.NONE;
			else
				m_accKey = FindModifierKey(modifierKey);

			if (useVirtual)
				m_virtualChar = key;
			else
				m_accelChar = key;
		}

		public AcceleratorKeyCombo(AcceleratorKeyCombo keyCombo)
		{
			if (keyCombo == null) {
				// A null source gives an empty character key and no modifier; bUseVirtual is then
				// false.
				m_accelChar = "";
				m_virtualChar = null;
				m_accKey = AcceleratorKey.NONE;
			} else {
				m_accelChar = keyCombo.AcceleratorCharacter;
				m_virtualChar = keyCombo.VirtualCharacter;
				m_accKey = keyCombo.ModifierKey;
			}
		}

		public override string ToString()
		{
			string modifierText = ModifierKey == AcceleratorKey.NONE ? "" : EnumDescConverter.GetEnumDescription(typeof(AcceleratorKey), ModifierKey);
			string keyText = bUseVirtual ? VirtualCharacter : AcceleratorCharacter;
			// The '+' is only added when both parts are non-empty, so "CTRL" alone or "A" alone
			// has no separator.
			string separator = (((modifierText!=null && 0<modifierText.Length) && (keyText!=null && 0<keyText.Length)) ? "+" : "");
			return (modifierText + separator + keyText);
		}

		internal static AcceleratorKey FindModifierKey(string keyIn)
		{
			if (Util.IsEmpty(keyIn))
				return AcceleratorKey.NONE;

			string tempMod = "";
			string strModifier_Complete = "";
			keyIn = keyIn.ToUpper();

			string[] tokens = keyIn.Split('+');
			// Each modifier is matched either by its enum name or by its localized name, ignoring
			// case.
			if (StringArrayUtilities.Contains(tokens, AcceleratorKey.SHIFT.ToString(), true) ||
				StringArrayUtilities.Contains(tokens, LocalAPIResources.GetString("JT_Key_Shift"), true))
				tempMod += AcceleratorKey.SHIFT.ToString();
			if (StringArrayUtilities.Contains(tokens, AcceleratorKey.CTRL.ToString(), true) ||
				StringArrayUtilities.Contains(tokens, LocalAPIResources.GetString("JT_Key_Ctrl"), true))
				tempMod += AcceleratorKey.CTRL.ToString();
			if (StringArrayUtilities.Contains(tokens, AcceleratorKey.ALT.ToString(), true) ||
				StringArrayUtilities.Contains(tokens, LocalAPIResources.GetString("JT_Key_Alt"), true))
				tempMod += AcceleratorKey.ALT.ToString();

			// If the joined name is not an enum member, the result is NONE.
			if (0 < tempMod.Length)
			{
				foreach (Enum val in Enum.GetValues(typeof(AcceleratorKey)))
				{
					if (val.ToString() == tempMod)
					{
						strModifier_Complete = val.ToString();
						break;
					}
				}
			}
			return ((strModifier_Complete.Length == 0) ? AcceleratorKey.NONE : (AcceleratorKey) Enum.Parse(typeof(AcceleratorKey), strModifier_Complete));
		}

		/// <summary>
		/// Returns true if the string of keys represents a valid combination.
		/// </summary>
		/// <param name="keys">The combination of keys, e.g. "CTRL+SHIFT+A" or "F1" or "SHIFT+-"</param>
		/// <param name="modifierCode">The Windows modifier code, e.g. shift key or control key</param>
		/// <param name="keyCode">The Windows key code, e.g. 'Q' or 'W'</param>
		/// <returns></returns>
		internal static bool ParseKeyCode(string keys, ref uint modifierCode, ref uint keyCode)
		{
			bool control = false;
			bool shift = false;
			bool alt = false;

			AcceleratorKey modKey = AcceleratorKey.NONE;

			string[] keyComponents = keys.Split('+');
			int idx = keyComponents.Length - 1;

			modKey = FindModifierKey(keys);

			// The key part is trimmed and used after the last '+'. Because "SHIFT+-" has no
			// trailing '+', its key is "-".
			string keyPart2 = keyComponents[idx].Trim();

			control = (modKey == AcceleratorKey.CTRL ||
					   modKey == AcceleratorKey.CTRLALT ||
					   modKey == AcceleratorKey.SHIFTCTRL ||
					   modKey == AcceleratorKey.SHIFTCTRLALT);

			shift = (modKey == AcceleratorKey.SHIFT ||
					 modKey == AcceleratorKey.SHIFTALT ||
					 modKey == AcceleratorKey.SHIFTCTRL ||
					 modKey == AcceleratorKey.SHIFTCTRLALT);

			alt = (modKey == AcceleratorKey.ALT ||
				   modKey == AcceleratorKey.CTRLALT ||
				   modKey == AcceleratorKey.SHIFTALT ||
				   modKey == AcceleratorKey.SHIFTCTRLALT);

			modifierCode = 0;
			// The bits are combined. Example: CTRL plus SHIFT gives 0x30000.
			if (control)
			    modifierCode |= 0x20000; // Accelerator.KeyCode.Modifier.Control;
			if (alt)
			    modifierCode |= 0x40000; // Accelerator.KeyCode.Modifier.Alt;
			if (shift)
			    modifierCode |= 0x10000; // Accelerator.KeyCode.Modifier.Shift;

			keyCode = KeyClassifier.ConvertOneKeyCode(keyPart2);
			
			// Only the key code is checked here; a key with no modifier passes if it converts.
			return ( keyCode != 0 ) ;
		}
				
		/// <summary>
		/// Check whether the key string is valid to set accelerator key
		/// </summary>
		/// <param name="keys">accelerator key string</param>
		/// <returns></returns>
		internal static bool IsValidKey(string keys)
		{
			uint modifierCode = 0, keyCode = 0;
			if (ParseKeyCode(keys, ref modifierCode, ref keyCode) == false)
				return false;
			// check whether the input combination is among the
			// uncapturable key
			return KeyClassifier.isValidAcceleratorKey (keyCode | modifierCode) ;
		}
	}

	
	/// <summary>A macro accelerator key that binds a menu macro.</summary>
	[XmlType]
	public class MenuAccelerator : CustomizationReference , IShortcutKeyCombo
	{
		AcceleratorKeyCombo m_keyCombo;

		internal MenuAccelerator () : base (null) {}
		
        /// <summary>Creates a menu accelerator with no key association.</summary>
		/// <param name="menuMacro">The menu macro.</param>
		/// <param name="parent">The parent Menu Group.</param>
		/// <returns>Returns the MenuAccelerator object.</returns>
		public MenuAccelerator ( MenuMacro menuMacro, MenuGroup parent /* can't be null */ ) : this (menuMacro, null, null, false, parent, -1) { }
		

        /// <summary>Creates a menu accelerator with no key association.</summary>
		/// <param name="menuMacro">The menu macro.</param>
		/// <param name="parent">The parent Menu Group.</param>
		/// <param name="index">The index where to insert the new accelerator.</param>
		/// <returns>Returns the MenuAccelerator object.</returns>
		public MenuAccelerator ( MenuMacro menuMacro, MenuGroup parent /* can't be null */ , int index ) : this (menuMacro, null, null, false, parent, index) { }
		
		internal MenuAccelerator ( MenuMacro menuMacro, string acceleratorKeys, string key, bool useVirtual, MenuGroup parent ) : this (menuMacro, acceleratorKeys, key, useVirtual, parent, -1) {}
		internal MenuAccelerator ( MenuMacro menuMacro, string acceleratorKeys, string key, bool useVirtual, MenuGroup parent /* can't be null */ , int index ) : base (parent, ((menuMacro==null) ? null : menuMacro.ElementID)) 
		{
			// Null strings become empty. With no modifier and no key, useVirtual is turned off, so
			// the combo stays a character key.
			if (acceleratorKeys == null) acceleratorKeys = "" ;
			if (key == null) key = "" ;
			if ( acceleratorKeys.Length == 0 && key.Length == 0 ) useVirtual = false;

			m_keyCombo = new AcceleratorKeyCombo ( acceleratorKeys, key, useVirtual) ;

			// index = -1 create a new key at the end of the collection
			if (index > -1 && index < Parent.Accelerators.Count)
				Parent.Accelerators.Insert ( index, this ) ;
			else
			Parent.Accelerators.Add ( this ) ;
		}

        /// <summary>Creates a menu accelerator from an AcceleratorKeyCombo object.</summary>
		/// <param name="menuMacro">The menu macro.</param>
		/// <param name="acceleratorKeyCombination">The AcceleratorKeyCombo object</param>
		/// <param name="parent">The parent Menu Group.</param>
		/// <returns>Returns the MenuAccelerator object.</returns>
		public MenuAccelerator ( MenuMacro menuMacro, string acceleratorKeyCombination, MenuGroup parent /* can't be null */ ) : this ( menuMacro, acceleratorKeyCombination, parent, -1) {}
		

        /// <summary>Creates a menu accelerator from an AcceleratorKeyCombo object.</summary>
		/// <param name="menuMacro">The menu macro.</param>
		/// <param name="acceleratorKeyCombination">The AcceleratorKeyCombo object</param>
		/// <param name="parent">The parent Menu Group.</param>
		/// <param name="index">The index where to insert the new accelerator.</param>
		/// <returns>Returns the MenuAccelerator object.</returns>
		public MenuAccelerator ( MenuMacro menuMacro, string acceleratorKeyCombination, MenuGroup parent /* can't be null */ , int index) : base ( parent, ((menuMacro==null) ? null : menuMacro.ElementID ) )
		{
			if ( acceleratorKeyCombination == null ) acceleratorKeyCombination = "" ;

			// The string is parsed as one combination such as "CTRL+A"; it is not checked for
			// validity here.
			m_keyCombo = new AcceleratorKeyCombo ( acceleratorKeyCombination) ;
			
			// index = -1 create a new key at the end of the collection
			if (index > -1 && index < Parent.Accelerators.Count)
				Parent.Accelerators.Insert ( index, this ) ;
			else
				Parent.Accelerators.Add ( this ) ;
		}



        /// <summary>Creates a new Menu accelerator from another accelerator.</summary>
		/// <param name="sourceAccelerator">The source menu accelerator.</param>
		/// <param name="parent">The parent Menu Group.</param>
		/// <returns>Returns the new MenuAccelerator object.</returns>
		public MenuAccelerator ( MenuAccelerator sourceAccelerator, MenuGroup parent ) : this ( sourceAccelerator, parent, -1 ) { }

		
        /// <summary>Creates a new Menu accelerator from another accelerator.</summary>
		/// <param name="sourceAccelerator">The source menu accelerator.</param>
		/// <param name="parent">The parent Menu Group.</param>
		/// <param name="index">The index where to insert the new accelerator.</param>
		/// <returns>Returns the new MenuAccelerator object.</returns>
		public MenuAccelerator ( MenuAccelerator sourceAccelerator, MenuGroup parent /* can't be null */, int index ) : base (parent)
		{
			if (sourceAccelerator.MenuMacroReference != null)
			{
				// The source macro is cloned, so the copy has its own macro. With no source macro,
				// MacroID stays unset.
				MenuMacro mm = parent.CustomizationSection.CloneMenuMacro (sourceAccelerator.MenuMacroReference, false ) ;
				MacroID = mm.ElementID ;
			}
			m_keyCombo = new AcceleratorKeyCombo ( sourceAccelerator.KeyCombo ) ;

			// index = -1 create a new key at the end of the collection
			if (index > -1 && index < Parent.Accelerators.Count)
				Parent.Accelerators.Insert ( index, this ) ;
			else
				Parent.Accelerators.Add ( this ) ;
		}

		internal AcceleratorKeyCombo KeyCombo
		{ 
			get { return m_keyCombo; }
			set {
				// Checks reference identity only, so every new combo object raises the change
				// event even when it is equal to the old one.
				if ( (object) m_keyCombo != (object) value )
				{
					m_keyCombo = value ;
					if (Parent != null)
						Parent.FireShortcutKeyChanged(this, ShortcutKeyChangeAction.KeyChanged);
					UpdateRevision();
				}
			} }
		
		/// <summary>Gets or sets a reference to the accelerators collection that contains current instance.</summary>
		[XmlIgnore]
		public MenuGroup Parent { get { return (MenuGroup) base.Parent ; } set { base.Parent = value ; } }

		/// <summary>Indicates that the object has been modified.</summary>
		public override void SetIsModified() { if (Parent!=null) Parent.SetModifiedItems (MenuGroup.ItemsCollection.Accelerators); }
				
		/// <summary>Gets or sets the name.</summary>
		[XmlIgnore]
		public string Name { get { return MenuMacroReference.macro.Name; } 
								// Reads and writes the name stored on the referenced macro, so a
								// null macro reference throws, and other holders of that macro see
								// the change.
								set { MenuMacroReference.macro.Name = value; Parent.FireShortcutKeyChanged(this, ShortcutKeyChangeAction.NameChanged); } }

		/// <summary>Gets or sets the current shortcut key.</summary>
		public string AcceleratorShortcutKey
		{ 
			get { return KeyCombo.ToString(); }
			// Changes are detected by the displayed string, so "ctrl+a" and "CTRL+A" are both
			// parsed and replace the combo.
			set { if (value != KeyCombo.ToString()) ResetKeys (value); }
		}
		
		internal void ResetKeys (string keys) 
		{
			if (keys == null) keys = "" ;
			// An empty string is allowed and clears the combo; any other string must parse and
			// pass the accelerator check or this throws.
			if (keys.Length != 0 && AcceleratorKeyCombo.IsValidKey ( keys )==false)
				throw new ArgumentOutOfRangeException ("Invalid keys combination!") ;
			KeyCombo = new AcceleratorKeyCombo (keys) ;
		}

		#region IShortcutKeyCombo

		/// <summary>Gets the current shortcut key.</summary>
		/// <returns>Readable shortcut key code.</returns>
		public string ShortcutKey () {return AcceleratorShortcutKey;}

		/// <summary>Descibes the shortcut name.</summary>
		/// <returns>name for the accelerator.</returns>
		public string ShortcutName() { return MenuMacroReference.macro.Name; }
		#endregion


		//ICustomizable
		/// <summary>Replaces an element by another.</summary>
		public override void Replace(CustomizationElement element)
		{
			MenuAccelerator typedElement = element as MenuAccelerator;

			if (typedElement == null)
			{	// Only the same type allowed
				throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
			}

			// The combo object is shared with the source instead of being copied.
			KeyCombo = typedElement.KeyCombo;
			MacroID = typedElement.MacroID;
			// Runs after MacroID is set, so the name is written onto the newly referenced macro.
			Name = typedElement.Name;

			if (!Util.IsEqualNoCase(ElementID, typedElement.ElementID))
			{
				// DO the replacemenet
				ElementID = typedElement.ElementID;
			}
		}

		//IReference
		internal override string GetUIDPrefix() { return "MA" + UserPrefix() ; }
		internal override void PostProcess (ElementBase mr) { base.PostProcess ((MenuGroup) mr) ; }

		//ICustomizable

		/// <summary>Fills the PropertyBag with a custimizable property of the current object.</summary>
		public override void FillPropertyBag (IPropertyBag bag)
		{
			bag.AddProperty (this, "Name", LocalAPIResources.GetString("PROP_Name_Name"), typeof (string), Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_Description_MenuItem_Name"), Name) ;
			if (MacroID != null)
				addProperties (bag, false, false) ;
			bag.AddProperty (this, "AcceleratorShortcutKey", LocalAPIResources.GetString("PROP_Name_Shortcut_keys"), typeof (string), Util.PROP_CAT_Access, LocalAPIResources.GetString("PROP_Description_Shortcut_keys"), AcceleratorShortcutKey ,"Autodesk.AutoCAD.Customization.AcceleratorKeysEditor", PropertyConverters.NOCONVERTER) ;
            addInternalUseProperties (bag) ;
		}
	}
}
