/*
 * Holds a strongly typed list of pop menu items that belong to one customization element;
 * OnValidate rejects any value that is not a PopMenuItemBase. Add calls OnInsert itself before
 * adding, and it skips an item already in the list. Clone builds a copy of a PopMenuItem or a
 * PopMenuRef. It passes the copy's constructor the index of insertBefore, or -1. A reference clone
 * first copies its target menu into the menu group's pop menus, then points the new reference at
 * that copy.
 */
using System;
using System.Xml.Serialization;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// This class defines a collection of <see cref="PopMenuItemBase"/> to
	/// contain the items in a <see cref="PopMenu"/> control.
	/// </summary>
	/// <exclude/> 
	public class PopMenuItemCollection: CustomizationCollection
	{
		/// <exclude/> 
		public PopMenuItemCollection(CustomizationElement owner) : base(owner)
		{
		}

		/// <exclude/> 
		protected override void OnValidate(object value)
		{
			base.OnValidate(value);

			if (!(value is PopMenuItemBase))
			{
				throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
			}
		}

		/// <exclude/> 
		//Redefine strongly typed function
		public void Add(PopMenuItemBase popMenuItem)
		{
			// While the section is parsing, the Contains check is skipped, so the same item can be
			// added twice; at other times a repeat Add does nothing.
			if (CustomizationSection.IsParsing || !Contains(popMenuItem))
			{
				OnInsert(List.Count, popMenuItem);
				List.Add(popMenuItem);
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
		public void Remove(PopMenuItemBase element)
		{
			if (List.Contains(element))
				List.Remove(element);
		}

		/// <exclude/> 
		public PopMenuItemBase this[int index]
		{
			get
			{
				return (PopMenuItemBase)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		/// <exclude/> 
		public void Insert(int index, PopMenuItemBase element)
		{
			List.Insert(index, element);
		}

		/// <exclude/> 
		public void Replace(PopMenuItemBase existElement, PopMenuItemBase newElement)
		{
			// Replace acts only when existElement is in this list; otherwise nothing changes and
			// newElement is not added.
			if (IndexOf(existElement) > -1)
			{
				existElement.Replace(newElement);
			}
		}

		/// <exclude/> 
		public int IndexOf(PopMenuItemBase element)
		{
			return List.IndexOf(element);
		}

		/// <exclude/> 
		public bool Contains(PopMenuItemBase element)
		{
			return List.Contains(element);
		}

		/// <exclude/> 
		public void CopyTo(PopMenuItemBase[] array, int index)
		{
			List.CopyTo(array, index);
		}

		/// <exclude/> 
		public PopMenuItemBase Clone(PopMenuItemBase sourceMenuItem, PopMenuItemBase insertBefore)
		{
			// Index stays -1 when insertBefore is null or not in the list, and the constructors
			// receive that value unchanged.
			int index = -1;
			PopMenuItemBase theClone = null;

			if (insertBefore != null)
			{
				index = IndexOf(insertBefore);
			}

			if (sourceMenuItem is PopMenuItem)
			{
				theClone = new PopMenuItem((PopMenuItem)sourceMenuItem, (PopMenu)Owner, index);
			}
			else if (sourceMenuItem is PopMenuRef)
			{
				// With Rename, a name clash in the menu group gives the copied menu a new "copy
				// of" name instead of throwing or replacing an existing menu.
				ContainerCloneAction action = ContainerCloneAction.Rename;
				PopMenuRef source = (PopMenuRef)sourceMenuItem;
				PopMenu sourceMenu = source.CustomizationSection.getPopMenu(source.MenuReference);

				// A reference whose target menu cannot be found yields null, and OnModified is not
				// called.
				if (sourceMenu == null)
				{
					return null;
				}

				PopMenu clonePopMenu = Owner.CustomizationSection.MenuGroup.PopMenus.Clone(sourceMenu, null, ref action);
				theClone = new PopMenuRef(clonePopMenu, (PopMenu)Owner, index);
			}

			// A source of any other type leaves theClone null, so nothing is marked modified and
			// null is returned.
			if (theClone != null)
			{
				OnModified();	// Needed to trigger Popmenu.OnModified() to set IsModified flag
			}
			return theClone;
		}
	}
}
