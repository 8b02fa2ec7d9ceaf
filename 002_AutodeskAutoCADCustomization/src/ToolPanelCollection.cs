using System;
using System.Collections.Specialized;
using System.Xml.Serialization;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// This class defines a collection of <see cref="ToolPanel"/>.
	/// </summary>
	/// <exclude/> 
	[XmlType]
	public class ToolPanelCollection : MenuGroupItemsCollection
	{
		/// <exclude/> 
		internal ToolPanelCollection() : base()
		{
		}

		/// <exclude/> 
		internal ToolPanelCollection(MenuGroup owner) : base(owner)
		{
		}

		/// <exclude/> 
		public bool AddToolPanel(ToolPanel toolpanel, object obj)
		{
			int index = -1;
			if (obj != null)
			{
				index = List.IndexOf(obj);
			}
			// Check for valid insert position:
			if (obj != null && index != -1)
			{
				List.Insert(index, toolpanel);
			}
			else
			{
				List.Add(toolpanel);
			}
			return true;
		}

		/// <exclude/> 
		public bool IsNameFree(string toolpanelName)
		{
			if (toolpanelName == null)
			{
				return false;
			}

			// check for duplicates...
			foreach (ToolPanel panel in List)
			{
				if( panel.Name != null )
				{
					if( Util.IsEqualNoCase(panel.Name, toolpanelName))
					{
						return false;
					}
				}
			}
			return true;

		}

		/// <exclude/> 
		public String NextName()
		{
			String newName;

			// Tries TOOL_PANEL_1 up to TOOL_PANEL_9999 and returns null if every one is taken.
			for (int counter = 1; counter < 10000; counter++)
			{
				newName = "TOOL_PANEL_" + counter.ToString();
				if (IsNameFree(newName))
				{
					return newName;
				}
			}
			return null;
		}

		/// <exclude/> 
		public ToolPanel FindToolPanelWithName(string toolpanelName)
		{
			if (toolpanelName == null)
			{
				return null;
			}

			foreach (ToolPanel panel in List)
			{
				if( panel.Name != null )
				{
					if( Util.IsEqualNoCase(panel.Name,toolpanelName) )
					{
						return panel;
					}
				}
			}
			return null;
		}

		/// <exclude/> 
		public ToolPanel FindToolPanelWithAlias(string toolpanelAlias)
		{
			if (toolpanelAlias == null)
			{
				return null;
			}

			// Unlike toolbar lookup, panel aliases are matched as given, with no menu group prefix
			// stripped.
			foreach (ToolPanel panel in List)
			{
				foreach (string str in panel.Aliases)
				{
					if( Util.IsEqualNoCase(str, toolpanelAlias ))
					{
						return panel;
					}
				}
			}
			return null;

		}

		/// <exclude/> 
		public StringCollection AllAliases
		{
			get
			{
				StringCollection theSC = new StringCollection();
				foreach (ToolPanel item in List)
				{
					foreach (string alias in item.Aliases)
					{
						if (!theSC.Contains(alias.ToUpper()))
						{
							theSC.Add(alias.ToUpper());
						}
					}
				}

				return theSC;
			}
		}

		/// <exclude/> 
		internal override void PostProcessCollection (MenuGroup owner)
		{
			base.PostProcessCollection(owner);

			foreach (ToolPanel item in List)
			{
				item.PostProcess(owner);
			}
		}

		/// <exclude/> 
		//Redefine strongly typed function
		public void Add(ToolPanel toolpanel)
		{
			if (CustomizationSection.IsParsing || !Contains(toolpanel))
			{
				List.Add(toolpanel);
			}
		}

		/// <exclude/> 
		//Redefine strongly typed function
		public void Remove(int index)
		{
			List.RemoveAt(index);
		}

		/// <exclude/> 
		//Redefine strongly typed function
		public void Remove(ToolPanel toolpanel)
		{
			if (List.Contains(toolpanel))
			{
				List.Remove(toolpanel);
			}
		}

		/// <exclude/> 
		public ToolPanel this[int index]
		{
			get
			{
				return (ToolPanel)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		/// <exclude/> 
		public void Insert(int index, ToolPanel value)
		{
			List.Insert(index, value);
		}

		/// <exclude/> 
		public int IndexOf(ToolPanel value)
		{
			return List.IndexOf(value);
		}

		/// <exclude/> 
		public bool Contains(ToolPanel value)
		{
			return List.Contains(value);
		}

		/// <exclude/> 
		public void CopyTo(ToolPanel[] array, int index)
		{
			List.CopyTo(array, index);
		}

		/// <exclude/> 
		public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
		{
			ToolPanel toolpanel = source as ToolPanel;
			Toolbar toolbar = source as Toolbar;
			ToolPanel insertbefore = insertBefore as ToolPanel;

			if(toolpanel != null)
			{ 
				return Clone(toolpanel, insertbefore, ref action);
			}
			else if(toolbar != null)
			{ 
				// A toolbar can become a tool panel; any other type is rejected.
				return Clone(toolbar, insertbefore, ref action);
			}
			throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
		}

		/// <exclude/> 
		public ToolPanel Clone(ToolPanel sourceToolPanel, ToolPanel insertBefore, ref ContainerCloneAction action)
		{
			// A tool panel is handled through the toolbar path, which relies on ToolPanel casting
			// to Toolbar.
			return Clone((Toolbar)sourceToolPanel, insertBefore, ref action);
		}

		/// <exclude/> 
		internal ToolPanel Clone(Toolbar sourceToolbar, ToolPanel insertBefore, ref ContainerCloneAction action)
		{
			int index = -1;
			if (insertBefore != null)
			{
				index = IndexOf(insertBefore);
			}
			ToolPanel theClone = null;
			string foundAlias = null;

			// A clash is found either by name, or, failing that, by the first source alias already
			// in use here.
			bool nameFound = !IsNameFree(sourceToolbar.Name);

			if (!nameFound && sourceToolbar.Aliases.Count > 0)
			{
				// Check all existing toolbars to see if we can point reference
				foreach (string alias in sourceToolbar.Aliases)
				{
					theClone = FindToolPanelWithAlias(alias);
					if (theClone != null)
					{
						nameFound = true;
						foundAlias = alias;
						break;
					}
				}
			}

			if( nameFound )
			{
				if (action == ContainerCloneAction.Check)
				{
					throw new DuplicateContainerException(foundAlias);
				}
				else if (action == ContainerCloneAction.Rename)
				{
					// generate a unique name & alias
					int counter = 0;
					string newName = LocalAPIResources.GetString("CSTW_CopyOf") + sourceToolbar.Name.ToString();
					//  BUG WORKAROUND: 227118: CNUI allows spaces in toolbar aliases and that results in error information such as "toolbar with the alias BULLET_TARGETING cannot be point-referenced".  Apparently spaces are not allowed anywhere in an alias, so as a temp fix, we'll just remove the spaces from the alias name.
					String pmAlias = newName.Trim();
					pmAlias = pmAlias.Replace(" ", "_");

					// Loops until both the name and its underscore alias are free among the
					// panels.
					while( !IsNameFree(newName) || FindToolPanelWithAlias(pmAlias)!=null )
					{
						counter ++;
						newName = LocalAPIResources.GetString("CSTW_CopyOf") + sourceToolbar.Name.ToString() + counter.ToString(); 
						pmAlias = newName.Trim();
						pmAlias = pmAlias.Replace(" ", "_");
					}

					theClone = new ToolPanel(sourceToolbar, Owner, index);
					theClone.Name = newName;

					stripDuplicateAliases(theClone.Aliases);
					theClone.Aliases.Add(pmAlias);

				}
				else if (action == ContainerCloneAction.Replace)
				{
					// Get reference from CNUI.
					if (theClone == null)
					{
						// A clash found by alias has already set theClone; only a name clash needs
						// this lookup.
						theClone = FindToolPanelWithName(sourceToolbar.Name.ToString());
					}
					// Important: We are copying the source into the ·destination· aliased toolbar.
					//            We may have found the destination toolbar because its named the same as the source toolbar,
					//            but this is not implied. The destination toolbar might otherwise be pointed to by totally different aliases.
					if (theClone != null)
					{
						theClone.Replace(sourceToolbar);
					}
				}
			}
			else
			{
				theClone = new ToolPanel(sourceToolbar, Owner, index);
			}

			// do the item collection, call clone again
			// NOTE: the Clone method of the item collection should check for duplicates
			// so there's no additional code to specify duplicate aliases here...

			foreach (ToolbarItemBase item in sourceToolbar.ToolbarItems)
			{
				if (item is ToolbarButton)
				{
					// Each item constructor attaches to the clone as a Toolbar; the local results
					// are not used.
					ToolbarButton button = new ToolbarButton((ToolbarButton)item, (Toolbar)theClone, -1);
				}

				if (item is ToolbarFlyout)
				{
					ToolbarFlyout flyout = new ToolbarFlyout((ToolbarFlyout)item, (Toolbar)theClone, -1);
				}

				if (item is ToolbarControl)
				{
					ToolbarControl control = new ToolbarControl((ToolbarControl)item, (Toolbar)theClone, -1);
				}
			}

			if (theClone != null)
			{
				theClone.SetIsModified();
			}
			return theClone;
		}

		private void stripDuplicateAliases(AliasCollection aliases)
		{
			if (aliases == null)
				return;

			// sanity check any aliases: they need to not be dupes
			for (int x = aliases.Count - 1; x >= 0; x--)
			{
				if (FindToolPanelWithAlias(aliases[x]) != null)
				{
					// alias already used
					aliases.Remove(x);
				}
			}
		}
	}
}
