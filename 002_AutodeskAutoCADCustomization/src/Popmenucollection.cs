using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Xml.Serialization;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// This class defines a collection of <see cref="PopMenu"/>. Contains
	/// some of the logic for adding, finding, and copying.
	/// </summary>
	/// <exclude/> 
	[XmlType]
	public class PopMenuCollection: MenuGroupItemsCollection
	{
		/// <summary>
		/// Counter fields; none of the methods shown read or update them.
		/// </summary>
		internal int nextPopNum = 1;
		internal int nextContextNum = 500;

		/// <exclude/> 
		internal PopMenuCollection() : base()
		{
		}

		/// <exclude/> 
		internal PopMenuCollection(MenuGroup owner) : base(owner)
		{
		}

		/// <exclude/> 
		internal bool AddPopMenu(PopMenu pm)
		{
			return AddPopMenu(pm, null);
		}

		/// <exclude/> 
		public bool AddPopMenu(PopMenu popMenu, PopMenu insertBefore)
		{
			// An insertBefore that is null or not in the list appends at the end instead of
			// failing.
			int index = -1;
			if (insertBefore != null)
			{
				index = List.IndexOf(insertBefore );
			}
			// Check for valid insert position:
			if (insertBefore != null && index != -1)
			{
				List.Insert(index, popMenu);
			}
			else
			{
				List.Add(popMenu);
			}
			return true;
		}

		/// <exclude/> 
		public bool IsNameFree(string pmName)
		{
			// check for duplicates...
			foreach (PopMenu pm in List)
			{
				// Names are compared without case, so "File" and "FILE" clash.
				if (Util.IsEqualNoCase(pm.Name, pmName))
				{
					return false;
				}
			}
			return true;
		}

		/// <exclude/> 
		public PopMenu FindPopWithName(string pmName)
		{
			foreach (PopMenu pm in List)
			{
				// Unlike IsNameFree, this lookup is case-sensitive, so a name IsNameFree rejects
				// can still return null here.
				if (pm.Name == pmName)
					return pm;
			}
			return null;
		}

		/// <exclude/> 
		public PopMenu FindPopWithAlias(string pmAlias)
		{
			// A null alias never matches anything.
			if (pmAlias == null)
			{
				return null;
			}

			foreach (PopMenu pm in List)
			{
				foreach (string str in pm.Aliases)
				{
					if (Util.IsEqualNoCase(str, pmAlias))
					{
						return pm;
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
				// Aliases are gathered upper-cased and de-duplicated, so "pop1" and "POP1" give
				// one entry.
				StringCollection theSC = new StringCollection();
				foreach (PopMenu pm in List)
				{
					foreach (string alias in pm.Aliases)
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
		public string NextAlias(bool isContext)
		{
			String str;

			if (isContext)
			{
				// Shortcut menus draw aliases from POP504 to POP999; the plain range ends at
				// POP499. Returns null once a range is full.
				for (int idx = 504; idx < 1000; idx++)
				{
					str = "POP" + idx.ToString(CultureInfo.InvariantCulture);
					if (FindPopWithAlias(str) == null)
					{
						return str;
					}
				}
			}
			else
			{
				for (int idx = 1; idx < 500; idx++)
				{
					str = "POP" + idx.ToString(CultureInfo.InvariantCulture);
					if (FindPopWithAlias(str) == null)
					{
						return str;
					}
				}
			}

			return null;
		}

		/// <exclude/> 
		//Redefine strongly typed function
		public void Add(PopMenu popMenu)
		{
			// While parsing, duplicates are let through so the file loads as written; otherwise a
			// menu already in the list is silently skipped.
			if (CustomizationSection.IsParsing || !Contains(popMenu))
			{
				List.Add(popMenu);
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
		public void Remove(PopMenu popMenu)
		{
			if (List.Contains(popMenu))
			{
				List.Remove(popMenu);
			}
		}

		/// <exclude/> 
		public PopMenu this[int index]
		{
			get
			{
				return (PopMenu)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		/// <exclude/> 
		public void Insert(int index, PopMenu value)
		{
			List.Insert(index, value);
		}

		/// <exclude/> 
		public int IndexOf(PopMenu value)
		{
			return List.IndexOf(value);
		}

		/// <exclude/> 
		public bool Contains(PopMenu value)
		{
			return List.Contains(value);
		}

		/// <exclude/> 
		public void CopyTo(PopMenu[] array, int index)
		{
			List.CopyTo(array, index);
		}

		/// <exclude/> 
		public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
		{
			PopMenu popMenu = source as PopMenu;

			if (popMenu == null)
			{
				throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
			}

			PopMenu insertBeforeMenu = insertBefore as PopMenu;
			return Clone(popMenu, insertBeforeMenu, ref action);
		}

		/// <exclude/> 
		public PopMenu Clone(PopMenu sourceMenu, PopMenu insertBefore, ref ContainerCloneAction action)
		{
			int index = -1;
			if (insertBefore != null)
			{
				index = IndexOf(insertBefore);
			}

			// A menu that is not top level counts as free whatever its name.
			bool nameAvailable = !sourceMenu.TopLevelMenu || IsNameFree(sourceMenu.Name.ToString());

			string newName = sourceMenu.Name;
			PopMenu clone = null;

			if( nameAvailable )
			{
				clone = new PopMenu(sourceMenu, Owner, index);
				clone.Name = newName;
			}
			else
			{
				switch (action)
				{
					case ContainerCloneAction.Rename:
						// generate unique name
						int counter = 0;
						// Renamed copies are prefix + name, then prefix + name + 1, 2, ... until
						// no name clashes.
						newName = LocalAPIResources.GetString("CSTW_CopyOf") + sourceMenu.Name.ToString();

						while( !IsNameFree(newName) )
						{
							counter ++;
							newName = LocalAPIResources.GetString("CSTW_CopyOf") + sourceMenu.Name.ToString() + counter.ToString();
						}

						clone = new PopMenu(sourceMenu, Owner, index);
						clone.Name = newName;
						break;

					case ContainerCloneAction.Replace:

						// Replace reuses the existing menu with the same name, ignoring case.
						clone = FindPopWithName(newName);
						if (clone == null)
						{
							foreach (PopMenu pm in List)
							{
								if (Util.IsEqualNoCase(pm.Name, newName))
								{
									clone = pm;
									break;
								}
							}
						}

						if (clone == null)
						{
							//something's wrong here - apparently TopLevelMenu was true but it didn't exist
							//let the exception handler 1  layers up deal with this problem
							throw new System.ArgumentNullException();
						}
						else
						{
							clone.Replace(sourceMenu);
						}

						break;

					case ContainerCloneAction.Check:
						// throw Duplicate exception
						throw new DuplicateContainerException();

					// With any other action, clone stays null and the alias step below throws on
					// it.
					default:
						break;
				}
			}

			// Aliases are snapshotted before Clear so the loop can rebuild the list from them.
			string[] strings = new string[clone.Aliases.Count];
			clone.Aliases.CopyTo(strings, 0);

			// strip out any conflicting aliases
			clone.Aliases.Clear();
			foreach (string alias in strings)
			{
				// A clashing user alias is dropped; a clashing POP alias gets a fresh POP number
				// in the shortcut or plain range.
				if( FindPopWithAlias(alias) != null )
				{
					// If the conflicting alias is just auto-generated POP alias then don't keep it.
					if (alias.ToUpper().StartsWith("POP", StringComparison.Ordinal))
					{
						clone.Aliases.Add (NextAlias(sourceMenu.IsShortcut));
					}
				}
				else
				{
					clone.Aliases.Add (alias);
				}
			}

			// If no aliases assign a new POP number but not a duplicate
			if (sourceMenu.TopLevelMenu && clone.Aliases.Count == 0)
			{
				// A top-level menu always ends up with at least one alias.
				clone.Aliases.Add(NextAlias(false));
			}

			// do the subitems
			foreach (PopMenuItemBase item in sourceMenu.PopMenuItems)
			{
				// Sub-items are cloned into the clone's own item collection, which places them
				// itself.
				clone.PopMenuItems.Clone(item, null);
			}

			if (clone != null)
			{
				clone.SetIsModified();
			}

			return clone;
		}

		/// <exclude/> 
		internal override void PostProcessCollection (MenuGroup owner)
		{
			base.PostProcessCollection(owner);

			foreach (PopMenu item in List)
			{
				item.PostProcess(owner);
			}
		}

	}
}
