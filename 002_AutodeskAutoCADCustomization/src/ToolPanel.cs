using System;
using System.Xml.Serialization;
using System.Text;
using System.ComponentModel;

namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// Provides Tool Palette-specific operations and properties. 
	/// </summary>
	/// 
	[XmlType()]
	public class ToolPanel : Toolbar, ICustomizationContainer
	{

		/// <summary>
		/// Parameterless constructor for XML deserialization; it joins no collection, so
		/// PostProcess must run afterwards to finish the panel.
		/// </summary>
		internal ToolPanel() : base(true)
		{
			return;
		}

		/// <summary>
		/// Creates a ToolPanel with a unique unlocalized name, added to the specified parent MenuGroup.
		/// </summary>
		/// <param name="parent">Must be specified</param>
		public ToolPanel(MenuGroup parent) : this(parent, false)
		{
		}

		public ToolPanel(MenuGroup parent, bool bForFlyout) : base(true, parent)
		{
			// Tries the default name with suffix 1, 2, 3, and so on until a candidate passes both
			// checks. If "<name>1" is taken and "<name>2" is free, the panel gets "<name>2".
			bool free = false;
			string name = null;
			string genericName = bForFlyout? LocalAPIResources.GetString("CSTW_DefaultFlyoutName") : LocalAPIResources.GetString("CSTW_DefaultTPName");
			int suffix = 1;
			while(!free)
			{
				name = genericName + suffix.ToString();
				// Name is only free if there isn't another toolpanel with the same alias. 
				free = Parent.ToolPanels.IsNameFree(name);
				// A name that passes IsNameFree can still collide with another panel's alias, so
				// both lookups must agree before the loop ends.
				if (free && Parent.ToolPanels.FindToolPanelWithAlias(name) != null)
				{
					free = false;
				}
				suffix++;
			}
			Name = name;
			// ConstructorGuts assigns Name again and adds it as the first alias. An index of -1
			// always appends the panel.
			ConstructorGuts(name, null, null, parent, -1);
			return;
		}

		/// <summary>
		/// Creates a ToolPanel with the specified name, adding it to the specified parent MenuGroup.
		/// </summary>
		/// <param name="name">Must be specified</param>
		/// <param name="parent">Must be specified</param>
		public ToolPanel(string name, MenuGroup parent) : base(true, parent)
		{
			ConstructorGuts(name, null, null, parent, -1);
			return;
		}

		/// <summary>
		/// Creates a ToolPanel with a unique alias, added to the specified parent MenuGroup.
		/// </summary>
		/// <param name="name">Must be specified</param>
		/// <param name="description">May be specified</param>
		/// <param name="UID">May be specified</param>
		/// <param name="parent">Must be specified</param>
		public ToolPanel(string name, string description, string UID, MenuGroup parent) : base(true, parent)
		{
			ConstructorGuts(name, description, UID, parent, -1);
			return;
		}

		/// <summary>
		/// Shared tail of the constructors. It sets the name and description, keeps the generated
		/// ElementID unless a UID is given, and records the name as an alias. It then places the
		/// panel in its parent. Parent must already be set by the base constructor, or the
		/// collection lookups fail.
		/// </summary>
		private void ConstructorGuts(string name, string description, string UID, MenuGroup parent, int index)
		{
			Name = name;
			Description = description;
			if (UID != null)
			{
				ElementID = UID;
			}

			Aliases.Add(name);
			// An index outside 0..Count-1, including -1, appends the panel rather than throwing.
			if (index > -1 && index < Parent.ToolPanels.Count)
			{
				Parent.ToolPanels.Insert(index, this);
			}
			else
			{
				Parent.ToolPanels.Add(this);
			}
			return;
		}
      
		/// <summary>
		/// The constructor for making a new ToolPanel out of an existing ToolPanel.  Used by the User Interface.
		/// </summary>
		/// 
		public ToolPanel(ToolPanel toolpanelIn, MenuGroup parent, int index) : this((Toolbar)toolpanelIn, parent, index)
		{
		}

		/// <summary>
		/// The constructor for making a new ToolPanel out of an existing ToolPanel.  Used by the User Interface.
		/// </summary>
		/// 
		internal ToolPanel(Toolbar toolbarIn, MenuGroup parent, int index) : base(true, parent)
		{
			Name          = toolbarIn.Name;
			Description   = toolbarIn.Description;
			foreach (string alias in toolbarIn.Aliases)
			{
				Aliases.Add(alias);
			}

			// Only assigns when the IDs differ ignoring case, so an equal ID does not trigger the
			// setter.
			if (!Util.IsEqualNoCase(ElementID, toolbarIn.ElementID))
			{
				ElementID = toolbarIn.ElementID;
			}

			if (index > -1 && index < this.Parent.ToolPanels.Count)
			{
				this.Parent.ToolPanels.Insert(index, this);
			}
			else
			{
				this.Parent.ToolPanels.Add(this);
			}
			return;
		}

		[XmlIgnore]
		public new MenuGroup Parent
		{
			get
			{
				return (MenuGroup)base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}

		/// <summary>
		/// Recursive function that sets all customization objects within 
		/// this toolpanel to be marked modified.
		/// </summary>
		public override void SetIsModified()
		{
			if (Parent != null)
			{
				Parent.SetModifiedItems(MenuGroup.ItemsCollection.DashboardToolPanels);
			}
		}

		/// <summary>
		/// Replaces the element with a new one while preserving the element order.
		/// </summary>
		public override void Replace(CustomizationElement element)
		{
			ToolPanel toolPanel = element as ToolPanel;
			if (toolPanel == null)
			{
				throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type")); 
			}
    
			Name          = toolPanel.Name;
			Description   = toolPanel.Description;
			// Clears the items without copying them from toolPanel, so the caller must repopulate them
			// after Replace.
			ToolbarItems.Clear();

			if (!Util.IsEqualNoCase(ElementID, toolPanel.ElementID))
			{
				ElementID = toolPanel.ElementID;
			}

			// Cached views of this panel are stale after the name and ID change, so listeners are
			// told to refresh.
			FireModifiedEvent(); // a global refresh of our caches are required.

			return;
		}

		/// <summary>
		/// Finalizes construction of the Toolpanel after deserialization.
		/// </summary>
		internal override void PostProcess(ElementBase tbr)
		{
			// The base runs first so this panel's parent and table entries exist before its items
			// process against it.
			base.PostProcess(tbr);

			foreach (CustomizationElement tbi in ToolbarItems)
				tbi.PostProcess(this);

			// A loaded panel with no aliases gets one. Its Name is kept when still free; otherwise
			// a generated name is used for both the name and the alias.
			if (Aliases.Count <= 0)
			{
				if (Name != null && Parent.ToolPanels.IsNameFree(Name))
				{
					Aliases.Add(Name);
				}
				else
				{
					Name = Parent.ToolPanels.NextName();
					Aliases.Add(Name);
				}
			}

			CustWrap cw = GetCUI();
			// When help strings are being migrated, an empty description is filled from the
			// migrated text stored under this ElementID. An existing description is never
			// overwritten.
			if (cw.IsMigratingHelpStrings() && ElementID != null && (Description == null || Description.Length == 0))
			{
				XlateString xs = cw.LookupMigratedHelpString(ElementID);
				if (xs != null)
				{
					SerializedDescription = xs;
				}
			}

			// Runs after any migrated description is assigned, so the replacement string is the
			// one processed.
			CustomizationSection.UIDTable.PostProcessXlateString(SerializedDescription);
			CustomizationSection.UIDTable.PostProcessXlateString(SerializedName);
			return;
		}

		override internal string GetUIDPrefix()
		{
			return "TPL" + UserPrefix();
		}

		public override void FillPropertyBag(IPropertyBag bag) 
		{
			bag.AddProperty(this, "Name", LocalAPIResources.GetString("PROP_Name_Name"), typeof(string), Util.PROP_CAT_General, 
				LocalAPIResources.GetString("PROP_DESC_Toolbar_Name"), Name, !CustomizationSection.IsBldEnv() && !UserModified());      

			string strTP = LocalAPIResources.GetString("NAME_ToolPanel");
			string str = string.Format(LocalAPIResources.GetString("PROP_DESC_Description"), strTP);
			bag.AddProperty(this, "Description", LocalAPIResources.GetString("PROP_Name_Description"), typeof(string), 
				Util.PROP_CAT_General, str, Description);

            bag.AddProperty(this, "Rows", LocalAPIResources.GetString("PROP_Name_Rows"), typeof(int), Util.PROP_CAT_Appearance, 
                            LocalAPIResources.GetString("PROP_Description_Rows"), Rows, "", PropertyConverters.NumberErrorReflector, true);

			str = string.Format(LocalAPIResources.GetString("PROP_Description_Aliases"), strTP);
			// A read-only section shows the aliases as a single string; otherwise as an array the
			// alias editor can change.
			bag.AddProperty(this, "Aliases", LocalAPIResources.GetString("PROP_Name_Aliases"), (this.CustomizationSection.ReadOnly ? typeof(String) : typeof(String[])), Util.PROP_CAT_Advanced, 
				str, this.Aliases, "Autodesk.AutoCAD.Customization.AliasEditor", PropertyConverters.StringCollectionConverter);
         
			str = string.Format(LocalAPIResources.GetString("PROP_Description_UID"), strTP);
			bag.AddProperty(this, "ElementID", LocalAPIResources.GetString("PROP_Name_UID"), typeof(string), Util.PROP_CAT_Advanced, 
				str, ElementID, true);   
         
			addInternalUseProperties(bag);
		}

		/// <summary>
		/// Returns the index of the row-break button that ends the given row. For rows at or beyond
		/// the last row, it returns Count. With items [A, B(break), C, D(break), E]: row 1 gives 1,
		/// row 2 gives 3, row 3 gives 5.
		/// </summary>
		public int indexOfRowBreak(int row)
		{
			if (row >= Rows)
				return ToolbarItems.Count;
			return indexOfRowStart(row + 1) - 1;
		}

		/// <summary>
		/// Rows are 1-based. Row 1 and any row below it return 0. Each row break passed moves to
		/// the next row. With [A, B(break), C], row 2 starts at index 2. A row past the last one
		/// returns Count.
		/// </summary>
		public int indexOfRowStart(int row)
		{
			int currentRow = 1;
			int index = 0;
			while (currentRow < row && index < ToolbarItems.Count)
			{
				ToolbarButton tbb = ToolbarItems[index] as ToolbarButton;
				// Only ToolbarButton items can break a row; other item types are skipped.
				if (tbb != null && tbb.IsRowBreak)
					currentRow++;
				index++;
			}
			return index;
		}

		/// <summary>
		/// Gets the number of rows in this toolpanel.
		/// </summary>
		public int Rows
		{
			get 
			{
				// Starts at 1, so an empty panel still has one row. Each break button adds one
				// row, so [A, B(break), C] has 2 rows.
				int rows = 1;
				for (int i = 0; i < ToolbarItems.Count; i++)
				{
					ToolbarButton tbb = ToolbarItems[i] as ToolbarButton;
					if (tbb != null && tbb.IsRowBreak)
						rows++;
				}
               return rows;
			}
		}
	}
}
