using System;
using System.Xml.Serialization;


namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// This class defines a collection of <see cref="WorkspacePopMenu"/>. Contains
	/// some of the logic for adding, finding, and copying.
	/// </summary>
	[XmlType]
	public class WorkspacePopMenuCollection: CustomizationCollection
	{
		/// <summary>
		/// The owning page
		/// </summary>
		[XmlIgnore]
		public new Workspace Owner
		{
			get
			{
				return (Workspace)base.Owner;
			}

			set
			{
				base.Owner = value;
			}
		}

		/// <exclude/> 
		internal WorkspacePopMenuCollection() : base()
		{
		}

		/// <exclude/> 
		internal WorkspacePopMenuCollection(Workspace par) : base(par)
		{
		}

		/// <exclude/> 
		public WorkspacePopMenu FindWorkspacePopMenu(string popMenuElementId, string MenuGroup)
		{
			foreach (WorkspacePopMenu item in List)
			{
				// A match needs both the menu group and the element id, each compared without
				// case.
				if (Util.IsEqualNoCase(item.MenuGroup, MenuGroup) && Util.IsEqualNoCase(item.PopMenuID,popMenuElementId))
				{
					return item;
				}
			}
			return null;
		}

		/// <exclude/> 
		internal override void PostProcessCollection(CustomizationElement ws)
		{
			// The owner passed in must be a Workspace, or the cast throws.
			base.PostProcessCollection((Workspace)ws);

			foreach (WorkspacePopMenu item in List)
			{
				item.PostProcess(ws);
			}
		}

		/// <exclude/> 
		protected override void OnValidate(object value)
		{
			base.OnValidate(value);

			if (!(value is WorkspacePopMenu))
			{
				throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
			}
		}

		/// <exclude/> 
		//Redefine strongly typed function
		public void Add(WorkspacePopMenu workspacePopMenu)
		{
			if (CustomizationSection.IsParsing || !Contains(workspacePopMenu))
			{
				// OnInsert is raised by hand before the add.
				OnInsert(List.Count, workspacePopMenu);
				List.Add(workspacePopMenu);
			}

		}


		//Redefine strongly typed function
		public void Remove(int index)
		{
			List.RemoveAt(index);
		}

		/// <exclude/> 
		//Redefine strongly typed function
		public void Remove(WorkspacePopMenu workspacePopMenu)
		{
			if (List.Contains(workspacePopMenu))
				List.Remove(workspacePopMenu);
		}

		/// <exclude/> 
		public WorkspacePopMenu this[int index]
		{
			get
			{
				return (WorkspacePopMenu)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		/// <exclude/> 
		public void Insert(int index, WorkspacePopMenu element)
		{
			List.Insert(index, element);
		}

		/// <exclude/> 
		public int IndexOf(WorkspacePopMenu element)
		{
			return List.IndexOf(element);
		}

		/// <exclude/> 
		public bool Contains(WorkspacePopMenu element)
		{
			return List.Contains(element);
		}

		/// <exclude/> 
		public void CopyTo(WorkspacePopMenu[] array, int index)
		{
			List.CopyTo(array, index);
		}

	}
}
