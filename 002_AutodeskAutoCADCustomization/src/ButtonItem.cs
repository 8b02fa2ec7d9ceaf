using System;
using System.Collections.Specialized;
using System.Xml.Serialization;
using System.Text;
using System.ComponentModel;

namespace Autodesk.AutoCAD.Customization
{
	
	/// <summary>
	/// Represents an item in a button menu group.
	/// </summary>
	/// 
	[XmlType()]
	public class ButtonItem : CustomizationReference
	{

		/// <summary>
		/// Creates a ButtonItem
		/// </summary>
		internal ButtonItem() : base(null)
		{
			return;
		}

		/// <summary>
		/// Creates a ButtonItem.  
		/// </summary>
		/// <param name="parent">Must be specified</param>
		public ButtonItem(ButtonGroup parent) : this(parent, null)
		{
			return;
		}

		/// <summary>
		/// Creates a ButtonItem with the MenuMacro specfied, added to the end of the specifed
		/// parent ButtonGroup.
		/// </summary>
		/// <param name="parent">Must be specified</param>
		/// <param name="menuMacro"></param>
		public ButtonItem(ButtonGroup parent, MenuMacro menuMacro) : this(parent, menuMacro, -1)
		{
			return;
		}

		/// <summary>
		/// Creates a ButtonItem with the MenuMacro specfied, added to the specifed
		/// parent ButtonGroup.
		/// </summary>
		/// <param name="parent">Must be specified</param>
		/// <param name="menuMacro">May be specified</param>
		/// <param name="index">May be specified</param>
		public ButtonItem(ButtonGroup parent, MenuMacro menuMacro, int index) : base(parent, menuMacro==null ? null:menuMacro.ElementID)
		{
			// The base constructor stores the macro ID, or null for a blank line. An index outside
			// 0..Count-1 appends the item.
			if (index > -1 && index < Parent.ButtonItems.Count)
			{
				Parent.ButtonItems.Insert(index, this);
			}
			else
			{
				Parent.ButtonItems.Add(this);
			}
			return;
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		public ButtonItem(ButtonGroup parent, ButtonItem buttonItem, int index) : base(parent)
		{
			// A null source leaves an item with no macro that is not yet in the group. The caller
			// finishes it later.
			if (buttonItem == null) // used by the dropdown, so the id can get updated later
				return;

			if (!buttonItem.BlankLine)
			{
				// A non-blank source gets a cloned macro, so the copy's macro edits stay separate
				// from the original's.
				MenuMacro mm = CustomizationSection.CloneMenuMacro(buttonItem.MenuMacroReference, false);
				MacroID = mm.ElementID;
			}
			if (index > -1 && index < this.Parent.ButtonItems.Count)
			{
				this.Parent.ButtonItems.Insert(index, this);
			}
			else
			{
				this.Parent.ButtonItems.Add(this);
			}
		}

		/// <summary>
		/// Determines if this button item is a blank line.
		/// </summary>
		[XmlAttribute]
		public bool BlankLine
		{
			get
			{
				// A blank line is exactly an item with no macro ID.
				return MacroID == null; 
			}
		}

		/// <summary>
		/// The parent ButtonGroup object.
		/// </summary>
		[XmlIgnore]
		public new ButtonGroup Parent
		{
			get
			{
				return (ButtonGroup) base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}

		/// <summary>
		/// Finalizes construction of the ButtonItem after deserialization.
		/// </summary>
		internal override void PostProcess(ElementBase obj)
		{
			base.PostProcess(obj);
		}

		/// <summary>
		/// <para>Replaces the element with a new one while preserving the element order.</para>
		/// </summary>
		/// 
		/// <param name="item">The new ButtonItem object.</param>
		public override void Replace(CustomizationElement item)
		{
			ButtonItem bi = item as ButtonItem;
			if (bi == null)
			{
				throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type")); 
			}
  
			// Copying a null MacroID turns this item into a blank line.
			MacroID = bi.MacroID;
			if (!Util.IsEqualNoCase(ElementID, bi.ElementID))
			{
				ElementID = bi.ElementID;
			}
		}

		/// <summary>
		/// Gets the ID Prefix used to build up the ids for the sections found in this element.
		/// </summary>
		internal override string GetUIDPrefix()
		{
			return "BI"+UserPrefix();
		}

		public override void FillPropertyBag(IPropertyBag bag) 
		{
			if (BlankLine == false)
			{
				addProperties(bag,false, true);
			}
	      
			addInternalUseProperties(bag);
		}
	}

	/// <summary>
	/// Defines a group of buttons whose click behavior is defined by a set of macros
	/// bound to each button.  
	/// </summary>
	/// 
	[XmlType()]
	public class ButtonGroup : CustomizationElement, ICustomizationContainer
	{
		private AliasCollection _aliases;

		[XmlElement("ButtonItem", typeof(ButtonItem))]
		public ButtonItemCollection ButtonItems;

		/// <summary>
		/// Parameterless constructor for XML deserialization; the group is attached in PostProcess.
		/// </summary>
		internal ButtonGroup() : base(null)
		{
			_aliases = new AliasCollection(this);
			ButtonItems = new ButtonItemCollection(this);
		}

		/// <summary>
		/// Constructs a ButtonGroup with the specified aliaslist, adding it to the specified parent MenuGroup.
		/// </summary>
		/// <param name="parent">Must be specified</param>
		/// <param name="aliasList">May be specified</param>
		/// <param name="prefix"></param>
		public ButtonGroup(MenuGroup parent, StringCollection aliasList, BUTTONPREFIX prefix) : base(parent)
		{
			_aliases = new AliasCollection(this, aliasList);

			ButtonItems = new ButtonItemCollection(this);
			// The prefix decides whether the group belongs to the digitizer or the mouse
			// collection. Without any aliases, a group gets the next alias from that same
			// collection, so aliases stay unique within it.
			if (prefix == BUTTONPREFIX.DIGITIZER)
			{
				if (_aliases.Count == 0)
				{
					_aliases.Add(parent.DigitizerButtons.NextAlias());
				}
				parent.DigitizerButtons.Add(this);
			}
			else
			{
				if (_aliases.Count == 0)
				{
					_aliases.Add(parent.MouseButtons.NextAlias());
				}
				parent.MouseButtons.Add(this);
			}
			return;
		}

		/// <summary>
		/// Constructs a ButtonGroup with the specified aliaslist, adding it to the specified parent MenuGroup.
		/// </summary>
		/// <param name="parent">Must be specified</param>
		/// <param name="source"></param>
		/// <param name="index"></param>
		/// <param name="prefix"></param>
		public ButtonGroup(ButtonGroup source, MenuGroup parent, int index, BUTTONPREFIX prefix) : base(parent)
		{
			ButtonItems = new ButtonItemCollection(this);
			// The alias list is copied from the source, but no button items are. The index applies
			// only within the chosen collection, and out-of-range values append.
			_aliases = new AliasCollection(this, source.Aliases);
			if (prefix == BUTTONPREFIX.DIGITIZER)
			{
				if (_aliases.Count == 0)
				{
					_aliases.Add(parent.DigitizerButtons.NextAlias());
				}
				if (index > -1 && index < parent.DigitizerButtons.Count)
				{
					parent.DigitizerButtons.Insert(index, this);
				}
				else
				{
					parent.DigitizerButtons.Add(this);
				}
			}
			else
			{
				if (_aliases.Count == 0)
				{
					_aliases.Add(parent.MouseButtons.NextAlias());
				}
				if (index > -1 && index < parent.MouseButtons.Count)
				{
					parent.MouseButtons.Insert(index, this);
				}
				else
				{
					parent.MouseButtons.Add(this);
				}
			}
			return;
		}

		[XmlElement("Alias", typeof(string))]
		///<summary>
		/// Gets or sets the collection of strings.
		/// An alias may only contain alphanumerics and underscores.
		///</summary>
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

		#region ICustomizationContainer Members
		[XmlIgnore]
		public CustomizationCollection ContainerCollection
		{
			get
			{
				return ButtonItems;
			}
		}
		#endregion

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
		/// this button group to be marked modified.
		/// </summary>
		public override void SetIsModified()
		{
			if (Parent != null)
			{
				// Any group not found among the mouse buttons is treated as a digitizer group.
				if (Parent.MouseButtons.Contains(this))
				{
					Parent.SetModifiedItems(MenuGroup.ItemsCollection.MouseButtons);
				}
				else
				{
					Parent.SetModifiedItems(MenuGroup.ItemsCollection.DigitizerButtons);
				}
			}
		}

		/// <summary>
		/// Finalizes construction of the ButtonGroup after deserialization.
		/// </summary>
		internal override void PostProcess(ElementBase mbr)
		{
			base.PostProcess(mbr);
			// Rebuilds the button collection if deserialization left it null, so the loop below
			// can run.
			if (ButtonItems == null)
			{
				ButtonItems = new ButtonItemCollection(this);
			}
			foreach (ButtonItem bi in ButtonItems)
				bi.PostProcess(this);
	
			return;

		}

		public override void FillPropertyBag(IPropertyBag bag) 
		{
			string strBG = LocalAPIResources.GetString("NAME_ButtonGroup");
			String str = String.Format(LocalAPIResources.GetString("PROP_Description_Aliases"), strBG);
			bag.AddProperty(this, "Aliases", LocalAPIResources.GetString("PROP_Name_Aliases"), (this.CustomizationSection.ReadOnly ? typeof(String) : typeof(String[])), Util.PROP_CAT_Advanced, str,
				this.Aliases, "Autodesk.AutoCAD.Customization.AliasEditor", PropertyConverters.StringCollectionConverter);
			addInternalUseProperties(bag);
		}

		/// <summary>
		/// Gets the ID Prefix used to build up the ids for the sections found in this element.
		/// </summary>
		internal override string GetUIDPrefix()
		{
			return "BG"+UserPrefix();
		}
	}

}
