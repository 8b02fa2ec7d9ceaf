using System;
using System.Collections.Specialized;
using System.Xml.Serialization;
using System.Text;
using System.ComponentModel;

namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// Abstract base-class for PopMenu-related objects.
	/// </summary>
	/// 
	public abstract class PopMenuItemBase : CustomizationElement
	{
		/// <summary>
		/// Parent may be null for deserialized items; PostProcess later supplies the parent.
		/// </summary>
		internal PopMenuItemBase(PopMenu parent) : base(parent)
		{
		}

		/// <summary>
		/// The parent PopMenu object.
		/// </summary>
		public PopMenu Parent
		{
			get
			{
				return (PopMenu) base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}
	}


	/// <summary>
	/// Used in a PopMenu to reference another PopMenu.
	/// </summary>
	/// 
	[XmlType()]
	[XmlRoot(IsNullable=false)]
	public class PopMenuRef : PopMenuItemBase
	{
		string m_pUID;

		/// <summary>
		/// Parameterless constructor for XML deserialization; the parent is attached in
		/// PostProcess.
		/// </summary>
		internal PopMenuRef() : base(null)
		{
		}
    
		/// <summary>
		/// Creates a PopMenuRef object and adds it to the specified PopMenu.
		/// </summary>
		/// 
		/// <param name="popMenu">
		/// The PopMenu to reference in the newly created PopMenuRef object.
		/// </param>
		/// <param name="parent">The parent PopMenu object.</param>
		/// <param name="index">The index into the parent PopMenuItems collection.</param>
		public PopMenuRef(PopMenu popMenu, PopMenu parent, int index) : base(parent)
		{
			// Stores only the target's ElementID. The submenu is looked up by that ID whenever it
			// is needed, so a missing target just yields null at lookup time.
			MenuReference = popMenu.ElementID;
			if (index > -1 && index < Parent.PopMenuItems.Count)
			{
				Parent.PopMenuItems.Insert(index, this);
			}
			else
			{
				Parent.PopMenuItems.Add(this);
			}
		}
         
		/// <summary>
		/// The ElementID reference to the PopMenu that this PopMenuRef 
		/// object references.
		/// </summary>
		[XmlAttribute]   
		public string MenuReference
		{
			get
			{
				return m_pUID;
			}
			set
			{
				// The revision is bumped only on a real change, so reassigning the same ID does
				// not mark the reference modified.
				if (m_pUID != value)
				{
					m_pUID = value;  
					UpdateRevision();
				}
			}
		}

		/// <summary>
		/// The parent PopMenu object.
		/// </summary>
		[XmlIgnore]
		public new PopMenu Parent
		{
			get
			{
				return (PopMenu) base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}

		/// <summary>
		/// <para>Replaces the element with a new one while preserving the element order.</para>
		/// </summary>
		/// 
		/// <param name="item">The new PopMenuRef object.</param>
		public override void Replace(CustomizationElement item)
		{
			PopMenuRef pmr = item as PopMenuRef;
			if (pmr == null)
			{
				throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type")); 
			}
			MenuReference = pmr.MenuReference;
			if (!Util.IsEqualNoCase(ElementID, pmr.ElementID))
			{
				ElementID = pmr.ElementID;
			}
		}

		/// <summary>
		/// Finalizes construction of the object after deserialization.
		/// </summary>
		/// 
		/// <param name="pm">The parent PopMenu object.</param>
		internal override void PostProcess(ElementBase pm)
		{
			// The cast throws if the owner passed in is not a PopMenu.
			base.PostProcess((PopMenu)pm);
		}

		/// <summary>
		/// Gets the ID Prefix used to build up the ids for the sections found in this element.
		/// </summary>
		internal override string GetUIDPrefix()
		{
			return "PMR"+UserPrefix();
		}

      
		/// <summary>
		/// Shows the properties of the referenced PopMenu, so that the submenu
		/// can be edited through this reference.
		/// </summary>
		public override void FillPropertyBag(IPropertyBag bag) 
		{
			// Shows the referenced submenu's properties instead of the reference's own. If the
			// target cannot be found, the bag stays empty and not even the internal-use properties
			// are added.
			PopMenu pm = GetCUI().getPopMenu(MenuReference);			
			if (pm != null)
			{
			    pm.GetPropertyBagForSubMenu(bag);

				addInternalUseProperties(bag);			
			}
		}

    	/// <summary>
		/// This overriden method behaves like all other CustomizationReferences. It sets the 
		/// vertical support of the reference to the value indicated.
		/// </summary>
		internal override void SetVerticalSupport(string str, bool value)
		{
			// The setting is applied to the reference and passed on to the referenced submenu, so
			// both agree.
			base.SetVerticalSupport(str,value);
			PopMenu pm = GetCUI().getPopMenu(MenuReference);		
			if (pm != null)
			{
				pm.SetVerticalSupport(str,value);
			}
		}
    }

	/// <summary>
	/// Represents an item in a pop-up menu.
	/// </summary>
	/// 
	[XmlType()]
	public class PopMenuItem : PopMenuItemBase, IReference
	{
		private XlateStringRef _nameRef = null;
		private string m_oldDieselString = null;
		private string _loader = null;
		private string m_macroID;
		private string m_oldMnemonic = null;
		private int m_oldMnemonicIndex = -1;
		/// <summary>
		/// Constructs a PopMenuItem object without a parent.
		/// </summary>
		internal PopMenuItem() : base(null)
		{
		}


		/// <summary>
		/// Creates a PopMenuItem object and adds it to the specified PopMenu.
		/// </summary>
		/// 
		/// <param name="parent">The parent PopMenu object.</param>
		public PopMenuItem(PopMenu parent) : base(parent)
		{ 
			// A null macro ID makes the new item a separator.
			m_macroID = null;
			Parent.PopMenuItems.Add(this);
		}
    
		/// <summary>
		/// Creates a PopMenuItem object and adds it to the specified PopMenu.
		/// </summary>
		/// 
		/// <param name="parent">The parent PopMenu object.</param>
		/// <param name="index">The index into the parent PopMenuItems collection.</param>
		public PopMenuItem(PopMenu parent, int index) : base(parent)
		{ 
			m_macroID = null;
			if (index > -1 && index < Parent.PopMenuItems.Count)
			{
				Parent.PopMenuItems.Insert(index, this);
			}
			else
			{
				Parent.PopMenuItems.Add(this);
			}
		}

		/// <summary>
		/// Creates a PopMenuItem object and adds it to the specified PopMenu.
		/// </summary>
		/// 
		/// <param name="menuMacro">The menu macro.</param>
		/// <param name="name">The item name.</param>
		/// <param name="parent">The parent PopMenu object.</param>
		/// <param name="index">The index into the parent PopMenuItems collection.</param>
		public PopMenuItem(MenuMacro menuMacro, string name, PopMenu parent, int index) : this(menuMacro, name, null, parent, index)
		{
		}

		/// <summary>
		/// Creates a PopMenuItem object and adds it to the specified PopMenu.
		/// </summary>
		/// 
		/// <param name="menuMacro">The menu macro.</param>
		/// <param name="name">The item name.</param>
		/// <param name="insertBefore">The base pop menu item the new item will be inserted before.</param>
		/// <param name="parent">The parent PopMenu object.</param>
		/// <param name="index">The index into the parent PopMenuItems collection.</param>
		public PopMenuItem(MenuMacro menuMacro, string name, PopMenuItemBase insertBefore, PopMenu parent, int index) : base(parent)
		{
			// The item stores the macro's ID, not the macro object. menuMacro must be non-null.
			// insertBefore is not consulted; only index decides the position.
			m_macroID = menuMacro.ElementID;
			_nameRef = new XlateStringRef(name, this);
			if (index > -1 && index < Parent.PopMenuItems.Count)
			{
				Parent.PopMenuItems.Insert(index, this);
			}
			else
			{
				Parent.PopMenuItems.Add(this);
			}
		}

		/// <summary>
		/// Copy constructor, copies the orig popmenuitem to the specified popmenu.
		/// </summary>
		/// 
		/// <param name="source">The popmenu item object to copy.</param>
		/// <param name="parent">The parent PopMenu object.</param>
		/// <param name="index">The index into the parent PopMenuItems collection.</param>
		public PopMenuItem(PopMenuItem source, PopMenu parent, int index) : base(parent)
		{
			// A null source leaves an item with no macro that is not yet in the parent's
			// collection. The caller assigns the ID and inserts it later.
			if (source == null) // used by the dropdown, so the id can get updated later
				return;

			if (!source.IsSeparator)
			{
				// Non-separators get their own copy of the macro, so editing the copy never
				// changes the source item's macro. Separators share nothing and stay without a
				// name.
				MenuMacro mm = CustomizationSection.CloneMenuMacro(source.MenuMacroReference, false);
				MacroID = mm.ElementID;
				_nameRef = new XlateStringRef(source.Name, this);
			}
			if (index > -1 && index < Parent.PopMenuItems.Count)
			{
				Parent.PopMenuItems.Insert(index, this);
			}
			else
			{
				Parent.PopMenuItems.Add(this);
			}
		}

		internal XlateStringRef SerializedNameRef
		{
			get { return _nameRef; }
			set { _nameRef = value; }
		}

		/// <summary>
		/// Determines if this item is a separator.
		/// </summary>
		[XmlAttribute]
		public bool IsSeparator 
		{ 
			get 
			{ 
				// A separator is exactly an item with no macro ID; assigning a MacroID turns it
				// into a regular item.
				return MacroID == null; 
			}
		}

		/// <summary>
		/// true if the Name property contains diesel.
		/// </summary>
		[XmlAttribute]
		public bool HasDiesel
		{
			get
			{
				if (_nameRef == null)
					return false;

				return _nameRef.HasDiesel;
			} 
		}

		[XmlAttribute]
		internal string OldDieselString
		{
			// Write-only holder for a legacy value read from XML. PostProcess consumes it and then
			// clears it.
			set
			{
				m_oldDieselString = value;
			}
		}

		/// <summary>
		/// The loader of this pop menu item.
		/// </summary>
		
		[XmlAttribute]
		public string Loader
		{
			get
			{
				return _loader;
			}
			set
			{
				_loader = value;
			}
		}

		/// <summary>
		/// The ID of the macro in this pop menu item.
		/// </summary>
		/// 
		public virtual string MacroID
		{
			get
			{
				return m_macroID;
			}
			set
			{  
				// Fires only when the ID changes. During parsing the macro-reference table is not
				// updated here, because PostProcess registers the reference through AddMacroRef.
				if (m_macroID != value)
				{
					string oldID = m_macroID;
					m_macroID = value;
					if (!CustomizationSection.IsParsing)
					{
						GetCUI().UpdateMacroRef(oldID,m_macroID,this);
					}
					UpdateRevision();
				}
			}
		}

		/// <summary>
		/// Gets the Menu Macro represented by the MacroID.
		/// </summary>
		/// <returns>The MenuMacro associated with this menu item.</returns>
		public MenuMacro MenuMacroReference
		{
			get
			{
				// Both a null and an empty ID yield null instead of a table lookup.
				if (String.IsNullOrEmpty(MacroID))
				{
					return null;
				}
				return (MenuMacro) CustomizationSection.UIDTable[MacroID];
			}
		}

		internal string OldMnemonic
		{
			set { m_oldMnemonic = value; }
		}

		internal int OldMnemonicIndex
		{
			set { m_oldMnemonicIndex = value; }
		}

        /// <summary>
		/// The name of the item.
		/// </summary>
        /// <value>
        /// Returns the name, or null if the item is a separator.
        /// </value>
		public string Name
		{
			get
			{
				if (_nameRef == null)
					return null;
				return _nameRef.Text;
			}
			set
			{
				// Assigning null drops the name without bumping the revision, unlike every other
				// assignment.
				if (value == null)
				{
					_nameRef = null;
					return;
				}
				else if (_nameRef == null)
				{
					_nameRef = new XlateStringRef(value, this);
				}
				else if (_nameRef.Text != value)
				{
					_nameRef.Text =  value;
				}
				UpdateRevision();
			}
		}

		/// <summary>
		/// Gets the name of the item, if the item is a separator, returns "--", 
		/// otherwise if the SerializedNameRef does not have diesel, removes the mnemonic symbol
		/// if it has one.
		/// </summary>
		public string DisplayName
		{
			get
			{
				// Separators display as "--"; other items strip the mnemonic marker unless the
				// text contains diesel.
				if (IsSeparator)
				{
					return "--";
				}
				return XlateStringRef.GetDisplayName(_nameRef.Text);
			}
		}

		/// <summary>
		/// <para>Replaces the element with a new one while preserving the element order.</para>
		/// </summary>
		/// 
		/// <param name="item">The new PopMenuItem object.</param>
		public override void Replace(CustomizationElement item)
		{
			PopMenuItem pmi = item as PopMenuItem;
			if (pmi == null)
			{
				throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type")); 
			}

			// The name is copied before MacroID. Copying a null MacroID turns this item into a
			// separator.
			Name = pmi.Name;
			MacroID = pmi.MacroID;
			if (!Util.IsEqualNoCase(ElementID, pmi.ElementID))
			{
				ElementID = pmi.ElementID;
			}
		}

		/// <summary>
		/// Finalizes construction of the object after deserialization.
		/// </summary>
		/// 
		/// <param name="pm">The parent PopMenu object.</param>
		internal override void PostProcess(ElementBase pm)
		{
			base.PostProcess((PopMenu) pm);
			if (!IsSeparator)
			{
				// Items saved without a name take it from their macro. Legacy mnemonic and diesel
				// data are then folded in once, and the temporary fields are reset so a second
				// PostProcess does not reapply them.
				if (_nameRef == null)
				{
					// no name was saved with the item, so copy the name from the macro.
					MenuMacro mm = GetCUI().getMenuMacro(MacroID);
					_nameRef = new XlateStringRef(mm.macro.SerializedName,this);

					_nameRef.Text = XlateStringRef.FixupLegacyName(_nameRef.Text, m_oldMnemonicIndex, m_oldMnemonic, m_oldDieselString);
					m_oldDieselString = null;
					m_oldMnemonicIndex = -1;
					m_oldMnemonic = null;
				}
				_nameRef.PostProcess(this);
			}

			// Runs for separators too, after the name is settled.
			CustomizationReference.AddMacroRef(this);
		}

		/// <summary>
		/// Gets the ID Prefix used to build up the ids for the sections found in this element.
		/// </summary>
		internal override string GetUIDPrefix()
		{
			return "PMI"+UserPrefix();
		}

		public override void FillPropertyBag(IPropertyBag bag) 
		{
			// A separator lists only its read-only separator flag; it has no name or macro to
			// edit.
			if (IsSeparator)
			{
				bag.AddProperty(this, "IsSeparator", LocalAPIResources.GetString("PROP_Name_Is_separator"), typeof(bool), Util.PROP_CAT_General, 
								LocalAPIResources.GetString("PROP_Description_Is_separator"), IsSeparator, "", PropertyConverters.LocalizedBooleanConverter, true);
			}
			else
			{
				bag.AddProperty(this, "Name", LocalAPIResources.GetString("PROP_Name_Name"), typeof(string), Util.PROP_CAT_Display_Name, 
					LocalAPIResources.GetString("PROP_Description_MenuItem_Name"), Name);
	      
				addProperties(bag, true, true);
			}
		}

		/// <summary>
		/// Macro properties are added only when the item resolves to a macro. The macro ID and
		/// internal-use properties are always added.
		/// </summary>
		protected void addProperties(IPropertyBag bag, bool includeImages, bool includeName)
		{
			MenuMacro macro = MenuMacroReference;
			if (macro != null)
			{ 
				macro.macro.addProperties(bag, includeImages, includeName);
			}

			string str = string.Format(LocalAPIResources.GetString("PROP_Description_UID"), LocalAPIResources.GetString("NAME_MenuItem"));
			bag.AddProperty(this, "MacroID", LocalAPIResources.GetString("PROP_Name_UID"), typeof(string), Util.PROP_CAT_Advanced, str, MacroID, true);
	      
			addInternalUseProperties(bag); 
		}
	}


	/// <summary>
	/// A container for PopMenu objects.
	/// </summary>
	/// 
	[XmlType(TypeName="PopMenu")]
	public class PopMenu : CustomizationElement, ICustomizationContainer
	{
		private AliasCollection _aliases;
		private XlateString m_description;
		private PopMenuItemCollection _popMenuItems;
		private XlateString _name;

		/// <summary>
		/// Constructs an empty PopMenu object.
		/// </summary>
		internal PopMenu() : base(null)
		{
			_popMenuItems = new PopMenuItemCollection(this);

			_aliases = new AliasCollection(this);
		}

		/// <summary>
		/// Creates a PopMenu with specified aliaslist, adding it to the specified parent MenuGroup.
		/// </summary>
		/// <param name="name">Must be specified</param>
		/// <param name="aliasList">May be specified</param>
		/// <param name="tag">May be specified</param>
		/// <param name="menuGroup">Must be specified</param>
		public PopMenu(string name, StringCollection aliasList, string tag, MenuGroup menuGroup) : base(menuGroup)
		{
			AliasCollection alist = new AliasCollection(this, aliasList);
			ConstructorGuts(name, null, alist, tag, menuGroup, -1);
			return;
		}

		/// <summary>
		/// Constructor copies popIn into this pop menu. Used in places where
		/// we need to munge the popmenu with its help strings and aliases, 
		/// but do a posthoc edit on the item list.
		/// </summary>
		/// 
		/// <param name="popIn">The pop menu to duplicate.</param>
		/// <param name="menuGroup">The menu group.</param>
		/// <param name="index">The index.</param>
		public PopMenu(PopMenu popIn, MenuGroup menuGroup, int index) : base(menuGroup)
		{
			// Copies the name, description, aliases and ID, but no items. The caller fills the
			// item list afterwards.
			ConstructorGuts(popIn.Name, popIn.Description, popIn.Aliases, popIn.ElementID, menuGroup, index);
			return;
		}

		/// <summary>
		/// ElementID is replaced only when a tag is given. The alias list is copied into a new
		/// collection owned by this menu. An index outside 0..Count-1 appends the menu to the
		/// group's PopMenus.
		/// </summary>
		private void ConstructorGuts(string name, string description, AliasCollection aliasList, string tag, MenuGroup menuGroup, int index)
		{
			Name = name;
			Description = description;
			if (tag != null)
			{
				ElementID = tag;
			}
         
			_aliases = new AliasCollection(this, aliasList);

			_popMenuItems = new PopMenuItemCollection(this);

			if (index > -1 && index < Parent.PopMenus.Count)
			{
				Parent.PopMenus.Insert(index, this);
			}
			else
			{
				Parent.PopMenus.Add(this);
			}
			return;
		}

		/// <summary>
		/// Collection of strings.
		/// </summary>
		[XmlElement("Alias", typeof(string))]
		public AliasCollection Aliases
		{
			get
			{
				if (_aliases == null)
				{
					_aliases = new AliasCollection(this);
				}
				return _aliases;
			}
		}

        /// <summary>
		/// The name of the popmenu.
		/// </summary>
        [XmlIgnore]
		public string Name
		{
			get
			{
				return XlateString.ToString(_name);
			}
			set
			{
				// A blank name throws, and the value stays unchanged.
				if (Util.IsEmpty(value))
				{
					throw new System.ArgumentOutOfRangeException(string.Format(LocalAPIResources.GetString("ERROR_value_cannot_be_blank"), "Name")); 
				}
				if (Name != value)
				{
					_name = XlateString.Assign(this, _name, value);
					UpdateRevision();
				}
			}
		}

        [XmlElement("Name")]
        internal XlateString SerializedName
        {
            get { return _name; }
            set { _name = value; }
        }

		/// <summary>
		/// The description of the popmenu.
		/// </summary>
		[XmlIgnore]
		public string Description
		{
			get
			{
				return XlateString.ToString(m_description);
			}
			set
			{
				if (Description != value)
				{
					m_description = XlateString.Assign(this, m_description, value);
					UpdateRevision();
				}
			}
		}

        [XmlElement("Description")]
        internal XlateString SerializedDescription
        {
            get { return m_description; }
            set { m_description = value; }
        }

		/// <summary>
		/// The collection of PopMenuItems in this PopMenu object.
		/// </summary>
		[XmlElement("PopMenuItem",typeof(PopMenuItem))]
        [XmlElement("PopMenuRef", typeof(PopMenuRef))]
        public PopMenuItemCollection PopMenuItems
		{
			get
			{
				return _popMenuItems;
			}
		}

		/// <summary>
		/// Gets whether this popmenu contains diesel.
		/// </summary>
		[XmlAttribute]
		public bool HasDiesel
		{
			get
			{
				return XlateStringRef.ContainsDiesel(Name);
			}
		}

		/// <summary>
		/// Gets whether this menu a fly out or an actual menu on the 
		/// menu bar.
		/// </summary>
		[XmlIgnore]
		public bool TopLevelMenu
		{
			get
			{
				// Having any alias is what marks a menu as a top-level menu bar entry rather than
				// a flyout.
				return Aliases != null && Aliases.Count > 0;
			}
		}

		/// <summary>
		/// The parent MenuGroup object.
		/// </summary>
		[XmlIgnore]
		public new MenuGroup Parent
		{
			get
			{
				return (MenuGroup) base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}

		/// <summary>
		/// Recursive function that sets all customization objects within 
		/// this pop menu to be marked modified.
		/// </summary>
		public override void SetIsModified()
		{
			if (Parent != null)
			{
				Parent.SetModifiedItems(MenuGroup.ItemsCollection.PopMenus);
			}
		}

		/// <summary>
		/// The name of the popmenu without diesel characters.
		/// </summary>
		public string DisplayName
		{
			get
			{
				return XlateStringRef.GetDisplayName(Name);
			}
		}

		/// <summary>
		/// <para>Replaces the element with a new one while preserving the element order.</para>
		/// </summary>
		public override void Replace(CustomizationElement element)
		{
			PopMenu pm = element as PopMenu;
			if (pm == null)
			{
				throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type")); 
			}
    
			// The aliases are rebuilt from pm's entries rather than sharing pm's collection.
			Aliases.Clear();
			foreach (string s in pm.Aliases)
			{
				Aliases.Add(s);
			}
			Description = pm.Description;
			if (!Util.IsEqualNoCase(ElementID, pm.ElementID))
			{
				ElementID = pm.ElementID;
			}

			// The name is assigned after the ID, and a blank pm.Name throws at this point. The
			// items are cleared, not copied; the caller refills them.
			Name = pm.Name;
			PopMenuItems.Clear();
		}

	    /// <summary>
        /// Retrieves the first alias in the  list that begins with the word POP.
        /// </summary>
		public string PopAlias
		{
			// Menu-bar aliases are "POP" followed by a number from 1 to 499; the "POP" match
			// ignores case. "POP3" qualifies, while "POP500" and "POPX" do not; a non-numeric
			// suffix is skipped.
			get
			{
				if (Aliases.Count == 0)
				{
					return null;
				}
        
				// go through each and find the first alias that starts with pop and looks like a pop menu alias
				foreach (string alias in Aliases)
				{
					if (alias.ToUpper().StartsWith("POP", StringComparison.Ordinal))
					{
						int i = -1;

						try
						{
							i = int.Parse(alias.Substring(3));
						}
						catch (FormatException)
						{
							continue;
						}
						if (i > 0 && i < 500)
						{
							return alias;
						}
					}
				}

				// only return the aliases[0] if we couldnt find another short cut.
				if (ShortcutAlias == null)
					return Aliases[0];
				return null;
			}
		}

        /// <summary>
        /// Retrieves the first alias that is a shortcut menu.  Returns null if no shortcut alias is found.
        /// </summary>
        public string ShortcutAlias
        {
            get
            {
                // Shortcut aliases are "POP0" or "POP" followed by 500 through 998. "POP999"
                // matches neither range.
                foreach (string alias in Aliases)
                {
                    if (alias.ToUpper().StartsWith("POP", StringComparison.Ordinal))
                    {
                        int i = -1;

                        try
                        {
                            i = int.Parse(alias.Substring(3));
                        }
                        catch (FormatException)
                        {
                            continue;
                        }

                        if ((i > 499 && i < 999) || i == 0)
                        {
                            return alias;
                        }
                    }
                }
                // didn't find anything.
                return null;
            }
        }

    		/// <summary>
		/// Determines if this menu is a shortcut menu.
		/// </summary>
		public bool IsShortcut
		{
			get
			{
				return (ShortcutAlias != null);
			}
		}

		/// <summary>
		/// Finalizes construction of the object after deserialization.
		/// </summary>
		internal override void PostProcess(ElementBase menuGroup)
		{
			base.PostProcess(menuGroup);
			// Rebuilds the item collection if deserialization left it null, so the loop below can
			// run.
			if (PopMenuItems == null)
			{
				_popMenuItems = new PopMenuItemCollection(this);
			}
            
			foreach (CustomizationElement pmi in PopMenuItems)
				pmi.PostProcess(this);

			CustWrap cw = GetCUI();
			// When help strings are being migrated, an empty description is filled from the
			// migrated text stored under this ElementID. An existing description is kept.
			if (cw.IsMigratingHelpStrings() && ElementID != null && (Description == null || Description.Length == 0))
			{
				XlateString xs = cw.LookupMigratedHelpString(ElementID);
				if (xs != null)
				{
					SerializedDescription = xs;
				}
			}

			CustomizationSection.UIDTable.PostProcessXlateString(m_description);
			CustomizationSection.UIDTable.PostProcessXlateString(_name);

			return;
		}

		/// <summary>
		/// Gets the ID Prefix used to build up the ids for the sections found in this element.
		/// </summary>
		internal override string GetUIDPrefix()
		{
			return "PM"+UserPrefix();
		}

		public override void FillPropertyBag(IPropertyBag bag) 
		{
			bag.AddProperty(this, "Name", LocalAPIResources.GetString("PROP_Name_Name"), typeof(string), Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_Description_PopMenu_Name"), Name);
			string strPM = LocalAPIResources.GetString("NAME_PopMenu");
			string str = string.Format(LocalAPIResources.GetString("PROP_DESC_Description"), strPM);
			bag.AddProperty(this, "Description", LocalAPIResources.GetString("PROP_Name_Description"), typeof(string), Util.PROP_CAT_General, str, Description);
      
			str = string.Format(LocalAPIResources.GetString("PROP_Description_Aliases"), strPM);
			bag.AddProperty(this, "Aliases", LocalAPIResources.GetString("PROP_Name_Aliases"), (this.CustomizationSection.ReadOnly ? typeof(String) : typeof(String[])), Util.PROP_CAT_Advanced, str, this.Aliases, "Autodesk.AutoCAD.Customization.AliasEditor", PropertyConverters.StringCollectionConverter);
         
			str = string.Format(LocalAPIResources.GetString("PROP_Description_UID"), strPM);
			bag.AddProperty(this, "ElementID", LocalAPIResources.GetString("PROP_Name_UID"), typeof(string), Util.PROP_CAT_Advanced, str, ElementID, true);

			addInternalUseProperties(bag);
		}
   
		/// <summary>
		/// Same name, description and ID entries as FillPropertyBag, without aliases or
		/// internal-use properties. Used when the menu is edited through a PopMenuRef.
		/// </summary>
		public void GetPropertyBagForSubMenu(IPropertyBag bag) 
		{
			bag.AddProperty(this, "Name", LocalAPIResources.GetString("PROP_Name_Name"), typeof(string), Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_Description_PopMenu_Name"), Name);
			string strPM = LocalAPIResources.GetString("NAME_PopMenu");
			string str = string.Format(LocalAPIResources.GetString("PROP_DESC_Description"), strPM);
			bag.AddProperty(this, "Description", LocalAPIResources.GetString("PROP_Name_Description"), typeof(string), Util.PROP_CAT_General, str, Description);
      
			str = string.Format(LocalAPIResources.GetString("PROP_Description_UID"), strPM);
			bag.AddProperty(this, "ElementID", LocalAPIResources.GetString("PROP_Name_UID"), typeof(string), Util.PROP_CAT_Advanced, str, ElementID, true);

		}
		#region ICustomizationContainer Members
		public CustomizationCollection ContainerCollection
		{
			get
			{
				return PopMenuItems;
			}
		}
		#endregion
	}
}
