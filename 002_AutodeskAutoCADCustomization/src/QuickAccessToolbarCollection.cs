using System;
using System.Xml.Serialization;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// This class defines a collection of <see cref="QuickAccessToolbar"/>.
	/// </summary>
	/// <exclude/> 
	[XmlType]
	public class QuickAccessToolbarCollection : MenuGroupItemsCollection
	{
		/// <exclude/> 
		internal QuickAccessToolbarCollection() : base()
		{
		}

		/// <exclude/> 
		internal QuickAccessToolbarCollection(MenuGroup owner) : base(owner)
		{
		}

		/// <exclude/> 
		public bool AddQATToolbar(QuickAccessToolbar qatToolbar, object obj)
		{
			int index = -1;
			if (obj != null)
			{
				index = List.IndexOf(obj);
			}

			// Check for valid insert position:
			if (obj != null && index != -1)
			{
				List.Insert(index, qatToolbar);
			}
			else
			{
				List.Add(qatToolbar);
			}
			return true;
		}

		/// <exclude/> 
		internal override void PostProcessCollection (MenuGroup owner)
		{
			base.PostProcessCollection(owner);

			foreach (QuickAccessToolbar item in List)
			{
				item.PostProcess(owner);
			}
		}

		/// <exclude/> 
		//Redefine strongly typed function
		public void Add(QuickAccessToolbar qatToolbar)
		{
			if (CustomizationSection.IsParsing || !Contains(qatToolbar))
			{
				List.Add(qatToolbar);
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
		public void Remove(QuickAccessToolbar qatToolbar)
		{
			if (List.Contains(qatToolbar))
			{
				List.Remove(qatToolbar);
			}
		}

		/// <exclude/> 
		public QuickAccessToolbar this[int index]
		{
			get
			{
				return (QuickAccessToolbar)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		/// <exclude/> 
		public void Insert(int index, QuickAccessToolbar value)
		{
			List.Insert(index, value);
		}

		/// <exclude/> 
		public int IndexOf(QuickAccessToolbar value)
		{
			return List.IndexOf(value);
		}

		/// <exclude/> 
		public bool Contains(QuickAccessToolbar value)
		{
			return List.Contains(value);
		}

		/// <exclude/> 
		public void CopyTo(QuickAccessToolbar[] array, int index)
		{
			List.CopyTo(array, index);
		}

		/// <exclude/> 
		public bool IsNameFree(string toolbarName)
		{
			if (toolbarName == null)
			{
				return false;
			}

			// check for duplicates...
			foreach (QuickAccessToolbar toolbar in this.List)
			{
				if (toolbar.Name != null)
				{
					if (Util.IsEqualNoCase(toolbar.Name, toolbarName))
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <exclude/> 
		public QuickAccessToolbar FindToolbarWithAlias(string toolbarAlias)
		{
			if (toolbarAlias == null)
			{
				return null;
			}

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

			foreach (QuickAccessToolbar toolbar in this.List)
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
		public QuickAccessToolbar FindToolbarWithName(string toolbarName)
		{
			if (toolbarName == null)
			{
				return null;
			}

			foreach (QuickAccessToolbar toolbar in this.List)
			{
				if (toolbar.Name != null)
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
		public QuickAccessToolbar Clone(QuickAccessToolbar source, QuickAccessToolbar insertBefore)
		{
			int index = -1;

			if (insertBefore != null)
			{
				index = IndexOf(insertBefore);
			}

			return new QuickAccessToolbar(source, Owner, index);
		}


		/// <exclude/> 
		public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
		{
			QuickAccessToolbar qatToolbar = source as QuickAccessToolbar;
			QuickAccessToolbar insertBeforeToolbar = insertBefore as QuickAccessToolbar;

			if (qatToolbar == null)
			{
				throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
			}

			return CloneQuickAccessToolbar(qatToolbar, insertBeforeToolbar, ref action);
		}

		/// <exclude/>
		public QuickAccessToolbar CloneQuickAccessToolbar(QuickAccessToolbar source, QuickAccessToolbar insertBefore, ref ContainerCloneAction action)
		{
			int index = -1;
			if (insertBefore != null)
			{
				index = IndexOf(insertBefore);
			}
			QuickAccessToolbar theClone = null;
			string foundAlias = null;
			// Workaround for QAT toolbars imported from XML files without the <name> element present
			string name = string.Empty;

			// A QAT with no name gets a generated one, which is used for clash checks and the
			// copy.
			if(string.IsNullOrEmpty(source.Name))
			{ 
				name = QuickAccessToolbar.GenerateUniqueName(Owner);
			}
			else
			{
				name = source.Name;
			}

			// A clash is found either by name, or, failing that, by the first source alias already
			// in use here.
			bool nameFound = !IsNameFree(name);

			if (!nameFound && source.Aliases.Count > 0)
			{
				// Check all existing toolbars to see if we can point reference
				foreach (string alias in source.Aliases)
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

			if (nameFound)
			{
				if (action == ContainerCloneAction.Check)
				{
					// Check throws; foundAlias is null when the clash was by name.
					throw new DuplicateContainerException(foundAlias);
				}
				else if (action == ContainerCloneAction.Rename)
				{
					// generate a unique name & alias
					int counter = 0;
					string newName = LocalAPIResources.GetString("CSTW_CopyOf") + name;
					//  BUG WORKAROUND: 227118: CNUI allows spaces in toolbar aliases and that results in error information such as "toolbar with the alias BULLET_TARGETING cannot be point-referenced".  Apparently spaces are not allowed anywhere in an alias, so as a temp fix, we'll just remove the spaces from the alias name.
					String pmAlias = newName.Trim();
					pmAlias = pmAlias.Replace(" ", "_");

					while (!IsNameFree(newName) || FindToolbarWithAlias(pmAlias) != null)
					{
						counter++;
						// Unlike toolbars, a space sits before the counter, so the alias gets
						// "_1", "_2" and so on.
						newName = LocalAPIResources.GetString("CSTW_CopyOf") + name + " " + counter.ToString(); 
						pmAlias = newName.Trim();
						pmAlias = pmAlias.Replace(" ", "_");
					}

					theClone = new QuickAccessToolbar(source, Owner, index);
					theClone.Name = newName;

					// Aliases already in use are dropped before the generated alias is added.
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
						theClone = FindToolbarWithName(name);
					}
					// Important: We are copying the source into the ·destination· aliased toolbar.
					//            We may have found the destination toolbar because its named the same as the source toolbar,
					//            but this is not implied. The destination toolbar might otherwise be pointed to by totally different aliases.
					if (theClone != null)
					{
						 theClone.Replace(source);
						 // Replace is followed by CopyFrom on the same source.
						 theClone.CopyFrom( source ); // workaround for 687695
					}
				}
			}
			else
			{
				theClone = new QuickAccessToolbar(source, Owner, index);

				// Makes sure the copy carries the name that was checked, including a generated
				// one.
				if(theClone.Name != name)
				{
					theClone.Name = name;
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
				if (FindToolbarWithAlias(aliases[x]) != null)
				{
					// alias already used
					aliases.Remove(x);
				}
			}
		}
	}
}
