using System;
using System.Collections.Specialized;
using System.Xml.Serialization;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// This class defines a collection of <see cref="Toolbar"/>.
	/// </summary>
	/// <exclude/> 
	[XmlType]
	public class ToolbarCollection : MenuGroupItemsCollection
	{
		/// <exclude/> 
		internal ToolbarCollection() : base()
		{
		}

		/// <exclude/> 
		internal ToolbarCollection(MenuGroup owner) : base(owner)
		{
		}

		/// <exclude/> 
		public bool AddToolbar(Toolbar toolbar, object obj)
		{
			int index = -1;
			if (obj != null)
			{
				index = List.IndexOf(obj);
			}
			// Check for valid insert position:
			if (obj != null && index != -1)
			{
				List.Insert(index, toolbar);
			}
			else
			{
				List.Add(toolbar);
			}
			return true;
		}

		/// <exclude/> 
		public bool IsNameFree(string toolbarName)
		{
			if (toolbarName == null)
			{
				return false;
			}

			// check for duplicates...
			foreach (Toolbar toolbar in this.List)
			{
				if( toolbar.Name != null )
				{
					if( Util.IsEqualNoCase(toolbar.Name, toolbarName) )
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <exclude/> 
		public Toolbar FindToolbarWithName(string toolbarName)
		{
			if (toolbarName == null)
			{
				return null;
			}

			foreach (Toolbar toolbar in this.List )
			{
				if( toolbar.Name != null )
				{
					if (Util.IsEqualNoCase(toolbar.Name, toolbarName))
					{
						return toolbar;
					}
				}
			}
			return null;
		}

		/// <exclude/> 
		public Toolbar FindToolbarWithAlias(string toolbarAlias)
		{
			if (toolbarAlias == null)
			{
				return null;
			}

			// An alias with a period is only matched after the menu group prefix and one separator
			// character are stripped. Example: group "ACAD", alias "ACAD.TB1" is looked up as
			// "TB1"; with another prefix it returns null.
			if (toolbarAlias.Contains("."))
			{
				// A Toolbar alias can technically contain a period,
				// so we only need to unprefix our toolbar if the
				// unprefixed menugroup name matches.
				if (!toolbarAlias.StartsWith(Owner.CustomizationSection.MenuGroupName, StringComparison.InvariantCultureIgnoreCase))
				{
					return null;
				}
				toolbarAlias = toolbarAlias.Substring(Owner.CustomizationSection.MenuGroupName.Length + 1);
			}

			foreach (Toolbar toolbar in this.List)
			{
				foreach (string str in toolbar.Aliases)
				{
					if (Util.IsEqualNoCase(str, toolbarAlias))
					{
						return toolbar;
					}
				}
			}
			return null;
		}

		/// <exclude/> 
		internal override void PostProcessCollection (MenuGroup owner)
		{
			base.PostProcessCollection(owner);

			foreach (Toolbar item in List)
			{
				item.PostProcess(owner);
			}
		}

		/// <exclude/> 
		//Redefine strongly typed function
		public void Add(Toolbar toolbar)
		{
			if (CustomizationSection.IsParsing || !Contains(toolbar))
			{
				List.Add(toolbar);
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
		public void Remove(Toolbar toolbar)
		{
			if (List.Contains(toolbar))
			{
				List.Remove(toolbar);
			}
		}

		/// <exclude/> 
		public Toolbar this[int index]
		{
			get
			{
				return (Toolbar)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		/// <exclude/> 
		public void Insert(int index, Toolbar value)
		{
			List.Insert(index, value);
		}

		/// <exclude/> 
		public int IndexOf(Toolbar value)
		{
			return List.IndexOf(value);
		}

		/// <exclude/> 
		public bool Contains(Toolbar value)
		{
			return List.Contains(value);
		}

		/// <exclude/> 
		public void CopyTo(Toolbar[] array, int index)
		{
			List.CopyTo(array, index);
		}

		/// <exclude/> 
		public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
		{
			Toolbar toolbar = source as Toolbar;
			PopMenu popmenu = source as PopMenu;
			Toolbar insertbefore = insertBefore as Toolbar;

			if (toolbar != null)
			{
				return Clone(toolbar, insertbefore, ref action);
			}

			if (popmenu != null)
			{
				// A menu can be turned into a toolbar; any other type is rejected.
				return CloneFromPopmenu(popmenu, insertbefore, ref action);
			}

			throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
		}

		/// <exclude/> 
		//Create new toolbar from exist popmenu
		private Toolbar CloneFromPopmenu(PopMenu sourceMenu, Toolbar insertBefore,ref ContainerCloneAction action)
		{
			int index = -1;
			if (insertBefore != null)
			{
				index = IndexOf(insertBefore);
			}

			Toolbar theClone = null;
			string newName, pmAlias;
			int counter;

			if (IsNameFree(sourceMenu.DisplayName))
			{
				// fall through to create a new one below
			}
			else
			{
				// Check reports the clash with a null alias.
				if (action == ContainerCloneAction.Check)
				{
					throw new DuplicateContainerException((string)null);
				}

				if (action == ContainerCloneAction.Replace)
				{
					// Replace clears the existing toolbar and builds buttons from the menu items,
					// copying their macros into the destination file.
					Toolbar targetToolbar = FindToolbarWithName(sourceMenu.DisplayName);
					targetToolbar.ToolbarItems.Clear();
					foreach (PopMenuItemBase item in sourceMenu.PopMenuItems)
					{
						PopMenuItem sourceItem = item as PopMenuItem;
						if (sourceItem != null)
						{
							ToolbarButton newButton = new ToolbarButton(targetToolbar);
							if (newButton != null)
							{
								if (!sourceItem.IsSeparator)
								{
									MenuMacro copiedMacro = newButton.CustomizationSection.CloneMenuMacro(sourceItem.MenuMacroReference, false);	// false = don't default Icon
									newButton.MacroID = copiedMacro.ElementID;
									newButton.Name = sourceItem.DisplayName;
								}
							}
						}
					}

					return targetToolbar;
				}
			}
			// find a unique menu name
			newName = sourceMenu.DisplayName;
			// BUG WORKAROUND: 227118: CNUI allows spaces in toolbar aliases and that results in error information such as "toolbar with the alias BULLET_TARGETING cannot be point-referenced".  Apparently spaces are not allowed anywhere in an alias, so as a temp fix, we'll just remove the spaces from the alias name.
			pmAlias = newName.Trim();
			// Aliases can't hold spaces, so they are replaced with underscores.
			pmAlias = pmAlias.Replace(" ", "_");
			counter = 0;

			// The loop runs until both the name and the derived alias are free. Example: "Copy of
			// Draw1" gives alias "Copy_of_Draw1".
			while( !IsNameFree(newName) || FindToolbarWithAlias(pmAlias) != null )
			{
				counter ++;
				newName = LocalAPIResources.GetString("CSTW_CopyOf") + sourceMenu.DisplayName.ToString() + counter.ToString(); 
				pmAlias = newName.Trim();
				pmAlias = pmAlias.Replace(" ", "_");
			}

			theClone = new Toolbar(newName, Owner, index);
			theClone.Aliases.Add(pmAlias);

			foreach (PopMenuItemBase item in sourceMenu.PopMenuItems)
			{
				PopMenuItem sourceItem = item as PopMenuItem;
				if (sourceItem != null)
				{
					ToolbarButton newButton = new ToolbarButton(theClone);
					if (newButton != null)
					{
						if (!sourceItem.IsSeparator)
						{
							// Make a copy of our macro.
							// 'theClone' may or may not get setup pointing to this new macro copy later but
							// either way, the copied macro will be placed into the destination file.	CSDN: 1576980
							MenuMacro copiedMacro = newButton.CustomizationSection.CloneMenuMacro(sourceItem.MenuMacroReference, false);	// false = don't default Icon
							newButton.MacroID = copiedMacro.ElementID;
							newButton.Name = sourceItem.DisplayName;
						}
					}
				}
			}

			theClone.SetIsModified();
			return theClone;
		}

		/// <exclude/>
		public Toolbar Clone(Toolbar sourceToolbar, Toolbar insertBefore, ref ContainerCloneAction action)
		{
			int index = -1;
			if (insertBefore != null)
			{
				index = IndexOf(insertBefore);
			}
			Toolbar theClone = null;
			string foundAlias = null;

			// A clash is found either by name, or, failing that, by the first source alias already
			// in use here.
			bool nameFound = !IsNameFree(sourceToolbar.Name);

			if (!nameFound && sourceToolbar.Aliases.Count > 0)
			{
				// Check all existing toolbars to see if we can point reference
				foreach (string alias in sourceToolbar.Aliases)
				{
					theClone = FindToolbarWithAlias(alias);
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

					while( !IsNameFree(newName) || FindToolbarWithAlias(pmAlias)!=null )
					{
						counter ++;
						newName = LocalAPIResources.GetString("CSTW_CopyOf") + sourceToolbar.Name.ToString() + counter.ToString(); 
						pmAlias = newName.Trim();
						pmAlias = pmAlias.Replace(" ", "_");
					}

					theClone = new Toolbar(sourceToolbar, Owner, index);
					theClone.Name = newName;

					// Aliases already in use are dropped before the generated alias is added, so
					// the copy doesn't collide.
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
						theClone = FindToolbarWithName(sourceToolbar.Name.ToString());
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
				theClone = new Toolbar(sourceToolbar, Owner, index);
			}

			// do the item collection, call clone again
			// NOTE: the Clone method of the item collection should check for duplicates
			// so there's no additional code to specify duplicate aliases here...

			foreach (ToolbarItemBase item in sourceToolbar.ToolbarItems)
			{
				if (item is ToolbarButton)
				{
					// Each constructor attaches the new item to theClone, so the results need not
					// be kept.
					ToolbarButton button = new ToolbarButton((ToolbarButton)item, theClone, -1);
				}

				if (item is ToolbarFlyout)
				{
					ToolbarFlyout flyout = new ToolbarFlyout((ToolbarFlyout)item, theClone, -1);
				}

				if (item is ToolbarControl)
				{
					ToolbarControl control = new ToolbarControl((ToolbarControl)item, theClone, -1);
				}
			}

			if (theClone != null)
			{
				theClone.SetIsModified();
			}
			return theClone;
		}

		/// <exclude/> 
		public StringCollection AllAliases
		{
			get
			{
				StringCollection theSC = new StringCollection();
				foreach (Toolbar item in List)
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

		private void stripDuplicateAliases(AliasCollection aliases)
		{
			if (aliases == null)
				return;

			// sanity check any aliases: they need to not be dupes
			for (int x = aliases.Count - 1; x >= 0; x--)
			{
				// The loop runs backwards so removing an entry doesn't shift the ones still to
				// check.
				if (FindToolbarWithAlias(aliases[x]) != null)
				{
					// alias already used
					aliases.Remove(x);
				}
			}
		}
	}
}
