/*
 * Models the object types, subtypes, properties and categories shown in the Quick Properties and
 * rollover tooltip customization trees, each carrying a tri-state check box. An ObjectType adds
 * itself to one of its MenuGroup's two collections based on its tooltip flag, and owns a
 * PropertyCollection of ObjectProperty and ObjectPropertyCategory items, which can nest. Check
 * state moves both ways: setting a parent's state writes the value into every child, while a
 * child's change raises PropertyChanged on its parent so bound views re-read the parent's
 * aggregated state. That aggregate is indeterminate when the children disagree. SetIsModified
 * bubbles from properties up to the object type, which marks the matching MenuGroup collection.
 * Warning CS0108, for a member that hides an inherited one without new, is suppressed for the
 * whole file.
 */
#pragma warning disable 0108
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
	/// <summary>
	/// An entry in the Quick Properties or rollover tooltip list. Its check state is either its own
	/// stored value or, when it has subtypes, the aggregate of those subtypes.
	/// </summary>
	[XmlType()]
	public class ObjectType : CustomizationElement, INotifyPropertyChanged, ICustomizationContainer
	{
		private bool _bEnabled;
		private bool _bOverridden;
		private bool _bIsAnyPropertySelected;
		private string _overrideMenuName;
		/// <summary>
		/// Used only while SubtypeList is empty. Once subtypes exist, the getter ignores this
		/// field.
		/// </summary>
		private int _state;

		/// <summary>
		/// Filled lazily through PropCollection. PostProcess reads the field directly, so it does
		/// not start that generation.
		/// </summary>
		internal PropertyCollection _propCollection;
		private string _className;
		private bool _bIsTooltip;
		private bool _bIsVisible;
		private bool _bIsSubType;
		private List<ObjectSubtype> _subtypeList;
		/// <summary>
		/// Localizable name, serialized through SerializedDisplayName as the Name element.
		/// </summary>
		private XlateString _displayName;
		private bool _bIsEntityType;

		/// <summary>
		/// Builds an unattached instance with no parent, class name or display name, and adds it to
		/// no collection. The flag defaults match the public constructors.
		/// </summary>
		internal ObjectType():
		base(null)
		{
			this._subtypeList = new List<ObjectSubtype>();
			this._state = (int)CheckState.CheckedStateOff;
			this._bIsSubType = false;
			this._bEnabled = true;
			this._bOverridden = false;
			this._bIsAnyPropertySelected = true;
			this._propCollection = new PropertyCollection(this);
			this._bIsEntityType = true;
			this._bIsTooltip = false;
			this._bIsVisible = true;
		}

		/// <summary>
		/// An index of -1 means append.
		/// </summary>
		public ObjectType(MenuGroup parent, string className, string displayName, bool bIsTooltip):
		this(parent, className, displayName,-1,false,bIsTooltip)
		{
		}

		public ObjectType(MenuGroup parent, string className, string displayName, bool bIsSubtype, bool bIsTooltip):
		this(parent, className, displayName,-1,bIsSubtype, bIsTooltip)
		{
		}

		/// <summary>
		/// Main constructor. The display name goes through the DisplayName setter, so a blank name
		/// throws ArgumentOutOfRangeException before anything is added to a collection.
		/// </summary>
		public ObjectType(MenuGroup parent, string className, string displayName, int index, bool bIsSubtype, bool bIsTooltip):
		base(parent)
		{
			this._state = (int)CheckState.CheckedStateOff;
			this._className = className;
			this.DisplayName = displayName;
			this._bIsTooltip = bIsTooltip;
			// Subtypes never enter the group's top-level collections; they live only in a parent's
			// SubtypeList. Nothing in this constructor adds them there.
			if(!bIsSubtype)
			{
				ObjectTypeCollection topCol = null;
				if (_bIsTooltip) 
				{
					topCol  = Parent.RolloverTooltipObjectTypes;
				} 
				else
				{   
					topCol  = Parent.QuickPropertiesObjectTypes;
				}
        // Insert only for an index in 0..Count-1; anything else appends. With Count 3, index 3 or
        // -1 appends as the fourth item.
        if(index>-1 && index < topCol.Count)
          topCol.Insert(index,this);
        else
          topCol.Add(this);
			}
			this._subtypeList = new List<ObjectSubtype>();
			this._bIsSubType = bIsSubtype;
			this._bEnabled = true;
			this._bOverridden = false;
			this._bIsAnyPropertySelected = true;
			this._propCollection = new PropertyCollection(this);
			this._bIsEntityType = true;
			this._bIsVisible = true;
		}
		
		/// <summary>
		/// Copies only the class name, display name and enabled flag from the source. Subtypes,
		/// properties and the override flag are not carried over. The copy is placed in the
		/// collection chosen by bIsTooltip, not by the source's flag.
		/// </summary>
		public ObjectType(MenuGroup parent, ObjectType sourceObjectType, bool bIsTooltip, int index):						
		base(parent)
		{		
			this._className = sourceObjectType.ClassName;
			this.DisplayName = sourceObjectType.DisplayName;
			this._bEnabled  = sourceObjectType._bEnabled ;
			this._bIsTooltip = bIsTooltip;
			ObjectTypeCollection topCol = null;
			if (_bIsTooltip) 
			{
				topCol  = Parent.RolloverTooltipObjectTypes;
			} 
			else
			{   
				topCol  = Parent.QuickPropertiesObjectTypes;
			}
			if(index>-1 && index < topCol.Count)
				topCol.Insert(index,this);
			else
				topCol.Add(this);
			this._subtypeList = new List<ObjectSubtype>();
			this._bIsSubType = false;
			this._bOverridden = false;
			this._bIsAnyPropertySelected = true;
			this._propCollection = new PropertyCollection(this);
			this._bIsEntityType = true;
			// Ordinal comparison, so only the exact, case-sensitive class name AcDbEntity is
			// hidden.
			if(this._className != null && string.Compare(this._className, "AcDbEntity", StringComparison.Ordinal) == 0)
			{ 
				this._bIsVisible = false;
			}
			else 
			{
				this._bIsVisible = true;
			}
		}

		/// <summary>
		/// Same copy as the indexed overload, but the new object is not added to any collection.
		/// </summary>
		public ObjectType(MenuGroup parent, ObjectType sourceObjectType, bool bIsTooltip):
		base(parent)
		{		
			this._className = sourceObjectType.ClassName;
			this.DisplayName = sourceObjectType.DisplayName;
			this._bEnabled  = sourceObjectType._bEnabled ;
			this._bIsTooltip = bIsTooltip;
			this._subtypeList = new List<ObjectSubtype>();
			this._bIsSubType = false;
			this._bOverridden = false;
			this._bIsAnyPropertySelected = true;
			this._propCollection = new PropertyCollection(this);
			this._bIsEntityType = true;
			if(this._className != null && string.Compare(this._className, "AcDbEntity", StringComparison.Ordinal) == 0)
			{ 
				this._bIsVisible = false;
			}
			else 
			{
				this._bIsVisible = true;
			}
		}

    /// <summary>
    /// Read by ObjectTypeToolTip, where it has lower priority than the other two flags.
    /// </summary>
    [XmlIgnore()]
		public bool isEnabled
		{
			get
			{
				return this._bEnabled;
			}
			set
			{
				this._bEnabled = value;
			}
		}

    [XmlIgnore()]
		public bool isOverridden
		{
			get
			{
				return this._bOverridden;
			}
			set
			{
					this._bOverridden = value;
			}
		}

    [XmlIgnore()]
		public bool isAnyPropertySelected
		{
			get
			{
				return this._bIsAnyPropertySelected;
			}
			set
			{
				this._bIsAnyPropertySelected = value;
			}
		}

    /// <summary>
    /// Appended to the tooltip text only when isOverridden is true. Setting it bumps no revision
    /// and raises no event.
    /// </summary>
    [XmlIgnore()]
		public string OverrideMenuName
		{
			get
			{
				return this._overrideMenuName;
			}
			set
			{
				if(this._overrideMenuName != value)
				{
					this._overrideMenuName = value;
				}
			}
		}

		/// <summary>
		/// Each assignment goes through the subtype's state setter. That setter validates the value
		/// and makes the subtype call this object's checkState, so N subtypes raise N extra
		/// notifications here.
		/// </summary>
		public void setSubItemState(int newVal)
		{
			if(this.SubtypeList.Count <= 0)
			{
				return;
			}

			foreach(ObjectSubtype subType in this.SubtypeList)
			{
				subType.state = newVal;
			}
		}
		
		/// <summary>
		/// Without subtypes, returns _state. With subtypes, returns the first subtype's state if
		/// all agree, and CheckedStateIndet as soon as one differs. For example, subtypes 1,1 give
		/// 1, while 1,1,0 give indeterminate.
		/// </summary>
		public int state
		{
			get
			{
				if(this.SubtypeList.Count == 0)
				{
					return this._state;
				}

				int retState = 0;
				for(int i=0;i<SubtypeList.Count; i++)
				{
					// A subtype normally has an empty SubtypeList, so this reads its stored
					// _state.
					ObjectType subType = SubtypeList[i];

					if(i == 0) 
					{
						retState = subType.state;
						continue;
					}
					if(retState != subType.state)
					{
						return (int)(CheckState.CheckedStateIndet);
					}
				}

				return retState;
			}
			set
			{
				// Only 0 and 1 are accepted; any other value throws before anything changes.
				if((value < 0) || (value > 1))
				{
					throw new ArgumentOutOfRangeException(string.Format(LocalAPIResources.GetString("ERROR_property_state_out_of_range")));
				}

				// With subtypes, the value is pushed down first. _state is also stored, but the
				// getter keeps reporting the aggregate.
				if(this.SubtypeList.Count > 0)
				{
					this.setSubItemState(value);
					this._state = value;
				}
				else
				{
					this._state = value;
					// A leaf subtype asks its parent to raise PropertyChanged, so the parent's
					// aggregated check box redraws. The cast assumes that a true _bIsSubType means
					// this is an ObjectSubtype with a parent set.
					if (_bIsSubType)
					{
						((ObjectSubtype)this).ParentObjectType.checkState();
					}
				}
				// Raised on every set, even when the value is unchanged.
				OnPropertyChanged("state");
			}
		}

		/// <summary>
		/// Changes nothing. It only tells listeners to re-read state, which may now aggregate
		/// differently.
		/// </summary>
		public void checkState()
		{
			OnPropertyChanged("state");
		}

    /// <summary>
    /// The Red Square Event
    /// </summary>
    /// <remarks>
    /// Because we have the two different check boxes, we need to fire an event to properly turn them on and off
    /// </remarks>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// INotifyPropertyChanged interface, via subclassing ObjectType, as ObjectSubtype is also ObjectType, containing the two checkboxes / red square.
    /// </summary>
    /// <param name="name">Name of the property that changed</param>
    protected void OnPropertyChanged(string name)
    {
      // Copying the delegate to a local first keeps a handler removed between the null check and
      // the call from causing a null invocation.
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null)
      {
        handler(this, new PropertyChangedEventArgs(name));
      }
    }

		[XmlIgnore()]
		public PropertyCollection PropCollection
		{
			get
			{
        // The host fills the collection on first access. That happens only when host services
        // exist, no parse is in progress and the class is not AcDbEntity. Otherwise the collection
        // comes back as it is and stays uninitialized, so a later access can still trigger
        // generation, except for AcDbEntity, which never does.
        if (!this._propCollection.Initialized && CustomizationSection.HostServices != null && !CustomizationSection.IsParsing && string.Compare(this._className, "AcDbEntity", StringComparison.Ordinal) != 0)
				{
					// The flag is set before calling the host, so if the generator reads
					// PropCollection again it gets the collection back instead of re-entering
					// generation.
					this._propCollection.Initialized = true;
					CustomizationSection.HostServices.GeneratePropertyCollection(this);
				}
				return this._propCollection;
			}
		}

		/// <summary>
		/// Marks the collection initialized without calling the host, so a later PropCollection
		/// access will not generate entries over it. For AcDbEntity the flag is left as it is.
		/// </summary>
		internal PropertyCollection GetPropertyCollection()
		{
      if (string.Compare(this._className, "AcDbEntity", StringComparison.Ordinal) != 0)
			{
				this._propCollection.Initialized = true;
			}
			return this._propCollection;
		}

    [XmlIgnore()]
    public string ClassName
		{
			get
			{
				return this._className;
			}
			set
			{
				// The revision is bumped only on a real change. Constructors write _className
				// directly and bump nothing.
				if(this._className != value)
				{
					this._className = value;
					UpdateRevision();
				}
			}
		}

    [XmlIgnore()]
    public bool IsTooltip
		{
			get
			{
				return _bIsTooltip;
			}
			set 
			{  
				_bIsTooltip = value; 
			}
		}
		
    [XmlIgnore()]
    public bool IsVisible
    {
      get
      {
        return _bIsVisible;
      }
      set 
      {  
        _bIsVisible = value; 
      }
    }

    [XmlIgnore()]
    public bool IsSubType
    {
      get
      {
        return this._bIsSubType;
      }
      set
      {
        this._bIsSubType = value;
      }
    }

    /// <summary>
    /// Returns the live list, so callers add and remove subtypes in place.
    /// </summary>
    [XmlIgnore()]
    public List<ObjectSubtype> SubtypeList
    {
      get
      {
        return this._subtypeList;
      }
    }

    [XmlIgnore()]
    public string DisplayName
    {
      get
      {
        return XlateString.ToString(this._displayName);
      }
      set
      {
        // Values that Util.IsEmpty reports as empty are rejected with ArgumentOutOfRangeException.
        if(Util.IsEmpty(value))
        {
          throw new ArgumentOutOfRangeException(string.Format(LocalAPIResources.GetString("ERROR_value_cannot_be_blank"), "Name"));
        }
        // An unchanged name leaves the XlateString and the revision untouched.
        if(DisplayName != value)
        {
          this._displayName = XlateString.Assign(this, this._displayName, value);
          UpdateRevision();
        }
      }
    }

    /// <summary>
    /// XML form of the display name. The setter skips validation and revision, so loading does not
    /// count as an edit.
    /// </summary>
    [XmlElement("Name")]
    internal XlateString SerializedDisplayName
    {
      get
      {
        return this._displayName;
      }
      set
      {
        this._displayName = value;
      }
    }

    [XmlIgnore()]
    public bool IsEntityType
    {
      get
      {
        return this._bIsEntityType;
      }
      set
      {
        this._bIsEntityType = value;
      }
    }
        
    /// <summary>
    /// Both families use the same priority: no property selected, then overridden (with the menu
    /// name appended), then disabled, then the default text. For example, an item both overridden
    /// and disabled gets suffix 2 plus OverrideMenuName.
    /// </summary>
    [XmlIgnore()]
    public string ObjectTypeToolTip
    {
      get
      {
        if (!this.IsTooltip)
        {    //quickprop
          if (!this._bIsAnyPropertySelected)
          {
            return LocalAPIResources.GetString("QP_ObjectTypeToolTip_3");
          }
          else if (this._bOverridden)
          {
            return LocalAPIResources.GetString("QP_ObjectTypeToolTip_2") + this.OverrideMenuName;
          }
          else if (!this._bEnabled)
          {
            return LocalAPIResources.GetString("QP_ObjectTypeToolTip_4");
          }
          else
          {
            return LocalAPIResources.GetString("QP_ObjectTypeToolTip_1");
          }
        }
        else
        {    //roll over tips
          if (!this._bIsAnyPropertySelected)
          {
            return LocalAPIResources.GetString("RT_ObjectTypeToolTip_3");
          }
          else if (this._bOverridden)
          {
            return LocalAPIResources.GetString("RT_ObjectTypeToolTip_2") + this.OverrideMenuName;
          }
          else if (!this._bEnabled)
          {
            return LocalAPIResources.GetString("RT_ObjectTypeToolTip_4");
          }
          else
          {
            return LocalAPIResources.GetString("RT_ObjectTypeToolTip_1");
          }
        }	
      }
    }

		// We need to hide the base class properties that change types in subclasses
		[XmlIgnore]
		public new MenuGroup Parent
		{
			get
			{
				// A hard cast, so a base parent that is not a MenuGroup throws
				// InvalidCastException. A null parent passes through as null.
				return (MenuGroup)base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}

		/// <summary>
		/// Marks whichever MenuGroup collection matches IsTooltip. With no parent, nothing is
		/// marked.
		/// </summary>
		public override void SetIsModified()
		{
			if(Parent != null)
			{
        if (this.IsTooltip)
        {
          Parent.SetModifiedItems(MenuGroup.ItemsCollection.RolloverTooltipObjectTypes);
        }
        else
        {
          Parent.SetModifiedItems(MenuGroup.ItemsCollection.QuickPropertiesObjectTypes);
        }
      }
		}

		internal override void PostProcess(ElementBase mr)
		{
			// mr is cast to MenuGroup, so it must be one. Properties are then processed with this
			// object as their parent, and subtypes with the same mr.
			base.PostProcess((MenuGroup) mr);
			foreach(ObjectPropertyBase prop in this._propCollection)
			{
				prop.PostProcess(this);
			}
			foreach(ObjectSubtype subType in this.SubtypeList)
			{
				subType.PostProcess(mr);
			}
		}

		/// <summary>
		/// Goes through PropCollection, so reading it can start host generation.
		/// </summary>
		public CustomizationCollection ContainerCollection
		{
			get
			{
				return this.PropCollection;
			}
		}

		/// <summary>
		/// Anything other than an ObjectType throws. The replacement goes through the Quick
		/// Properties collection's Clone with a null second argument, followed by a modified event.
		/// </summary>
		public override void Replace(CustomizationElement element)
		{
			ObjectType obj = element as ObjectType;
			if(obj == null)
				throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
			if(obj != null)
				this.CustomizationSection.MenuGroup.QuickPropertiesObjectTypes.Clone(obj, null);
			this.FireModifiedEvent();
		}
	}
	
	/// <summary>
	/// An ObjectType built with the subtype flag set. It keeps its parent type and a GUID string,
	/// and takes its tooltip flag from the parent.
	/// </summary>
	public class ObjectSubtype : ObjectType
	{
		private string m_strGUID;
		private ObjectType _parentObjectType;
			
		/// <summary>
		/// Leaves the parent link null; the inherited flags keep IsSubType false.
		/// </summary>
		internal ObjectSubtype()
		{
			this._parentObjectType = null;
		}

		/// <summary>
		/// The base constructor receives true for the subtype flag, so this object is not added to
		/// the MenuGroup collections. It is also not added to parentOT.SubtypeList here.
		/// </summary>
		public ObjectSubtype(MenuGroup parent, string className, string displayName, string sGUID, ObjectType parentOT):
		base(parent,className,displayName,true,parentOT.IsTooltip)
		{
			this.m_strGUID = sGUID;
			this._parentObjectType = parentOT;
		}

    /// <summary>
    /// Serialized, unlike ParentObjectType.
    /// </summary>
    public string GUID
    {
      get
      {
        return this.m_strGUID;
      }
      set
      {
        this.m_strGUID = value;
      }
    }

    /// <summary>
    /// Marked XmlIgnore, so XML loading does not restore this link.
    /// </summary>
    [XmlIgnore()]
    public ObjectType ParentObjectType
		{
			get
			{
				return this._parentObjectType;
			}
			set
			{
				this._parentObjectType = value;
			}
		}
	}
		
		
	/// <summary>
	/// Shared base for leaf properties and categories. It holds the localizable name, passes
	/// modification up to the parent and raises PropertyChanged for check box bindings.
	/// </summary>
	[XmlType()]
	public abstract class ObjectPropertyBase: CustomizationElement, INotifyPropertyChanged
    {
        private XlateString _name;
        /// <summary>
        /// Handle the changes in state for the nodes.
        /// </summary>
        public abstract int state {get; set;}
        internal ObjectPropertyBase(): base(null)
        {
        }
		public ObjectPropertyBase(CustomizationElement parent): base(parent)
		{
		}
        /// <summary>
        /// When the property definitions are being populated, the user version is reset to 0. The
        /// Name setter's UpdateRevision is skipped in that mode as well.
        /// </summary>
        internal ObjectPropertyBase(CustomizationElement parent, string name): base(parent)
        {
            if (CustomizationSection.IsPopulatingQuickProperties)
            {
                Revision.SerializedUserVersion = 0;
            }
            this.Name = name;
        }
        /// <summary>
        /// Copies the source's revision and name instead of generating new ones. Index rule: below
        /// 0 or above Count appends; anything else inserts. With Count 4, index 4 inserts at the
        /// end and index 5 appends, with the same outcome.
        /// </summary>
        public ObjectPropertyBase(ObjectPropertyBase source, ObjectType parent, int index):
        this(null)
		{
            this.SerializedRevision = source.Revision;
            this.Parent = parent;
            this.SerializedName = source.SerializedName;
            // Reading PropCollection on the target type can first trigger host generation, and
            // this copy is then placed among the generated entries.
            if(index<0 || index>parent.PropCollection.Count)
                parent.PropCollection.Add(this);
            else
                parent.PropCollection.Insert(index,this);
		}
		/// <summary>
		/// Same as the ObjectType overload, but it goes into the category's PropertyList, which has
		/// no lazy generation.
		/// </summary>
		public ObjectPropertyBase(ObjectPropertyBase source, ObjectPropertyCategory parent, int index):
        this(null)
		{
            this.SerializedRevision = source.Revision;
            this.Parent = parent;
            this.SerializedName = source.SerializedName;
            if(index<0||index>parent.PropertyList.Count)
                parent.PropertyList.Add(this);
            else
                parent.PropertyList.Insert(index,this);
		}
		/// <summary>
		/// Revision changes are suppressed for the whole time quick property definitions are being
		/// populated.
		/// </summary>
		internal override void UpdateRevision()
		{
			// Don't touch the revision when parsing entries from the Property Definition file
			if(!CustomizationSection.IsPopulatingQuickProperties)
			{
				base.UpdateRevision();
			}
		}

		/// <summary>
		/// A change to a property or category is a change to the object type that holds it.
		/// </summary>
		public override void SetIsModified()
		{
			// For a property inside a category, the category runs this same method, so the call
			// climbs to the ObjectType. That type marks its MenuGroup collection.
			if(Parent != null)
				Parent.SetIsModified();
		}

    [XmlIgnore()]
		public string Name
		{
			get
			{
				return XlateString.ToString(this._name);
			}
			set
			{
				// Blank names throw. An unchanged name skips the revision bump.
				if(Util.IsEmpty(value))
				{
					throw new ArgumentOutOfRangeException(string.Format(LocalAPIResources.GetString("ERROR_value_cannot_be_blank"), "Name"));
				}
				if(Name != value)
				{
					this._name = XlateString.Assign(this, this._name, value);
					UpdateRevision();
				}
			}
		}

    /// <summary>
    /// XML form of the name, written without validation or revision.
    /// </summary>
    [XmlElement("Name")]
    internal XlateString SerializedName
    {
      get
      {
        return this._name;
      }
      set
      {
        this._name = value;
      }
    }

    public bool isCategory
    {
      get
      {
        if(this is ObjectPropertyCategory)
        {
          return true;
        }
        else
        {
          return false;
        }
      }
    }

    /// <summary>
    /// Walks up the Parent chain to the nearest ObjectType, through any number of nested
    /// categories, and yields null if there is none. The tooltip getters dereference the result, so
    /// they require the item to sit under an ObjectType.
    /// </summary>
    public ObjectType objectType
    {
      get
      {
        ElementBase parent = this.Parent;
        while(!(parent is ObjectType) && parent != null)
        {
          parent = parent.Parent;
        }
        return parent as ObjectType;
      }
    }

    /// <summary>
    /// The Red Square Event
    /// </summary>
    /// <remarks>
    /// Because we have the two different check boxes, we need to fire an event to properly turn them on and off
    /// </remarks>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// INotifyPropertyChanged interface, via subclassing ObjectPropertyBase, as both ObjectProperty and ObjectPropertyCategory are also ObjectPropertyBase, containing the two checkboxes / red square.
    /// </summary>
    /// <param name="name">Name of the property that changed</param>
    protected void OnPropertyChanged(string name)
    {
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null)
      {
        handler(this, new PropertyChangedEventArgs(name));
      }
    }

		/// <summary>
		/// Adds nothing to the base; categories override this to walk their children.
		/// </summary>
		internal override void PostProcess(ElementBase mr)
		{
			base.PostProcess(mr);
		}
	}

	/// <summary>
	/// A single property row with a 0/1 check state plus the fields that identify it: dynamic flag,
	/// dispatch id and GUID string.
	/// </summary>
	public class ObjectProperty : ObjectPropertyBase
    {
		/// <summary>
		/// Instances built here start checked, while the public constructors start unchecked or
		/// copy the source.
		/// </summary>
		internal ObjectProperty():base()
		{this._state = (int)CheckState.CheckedStateOn;}

		
        /// <summary>
        /// The base constructor sets the name first. The property is then added to the type's
        /// PropCollection, which may trigger host generation.
        /// </summary>
        public ObjectProperty(ObjectType parent, string name): base(parent, name)
		{
			this._state = (int)CheckState.CheckedStateOff;
			parent.PropCollection.Add(this);
		}

		public ObjectProperty(ObjectPropertyCategory parent, string name): base(parent, name)
        {
			this._state = (int)CheckState.CheckedStateOff;
			parent.PropertyList.Add(this);
		}

		/// <summary>
		/// The base constructor has already added this object at index.
		/// </summary>
		public ObjectProperty(ObjectProperty source, ObjectType parent, int index):
		base(source,parent, index)
		{
			this._state = (int)CheckState.CheckedStateOff;
		}
		/// <summary>
		/// Unlike the ObjectType overload, this copies the state and identity fields from the
		/// source; the base constructor has already added it at index.
		/// </summary>
		public ObjectProperty(ObjectProperty source, ObjectPropertyCategory parent, int index):
		base(source, parent, index)
		{
			// Reads the source through its state getter and assigns the field directly, so no
			// revision bump or notification happens.
			this._state = source.state;
			this._isDynamic = source.isDynamic;
			this._compareByGuid = source.compareByGuid;
			this._dispid = source.dispid;
			this._guid = source.guid;
		}
		
		/// <summary>
		/// Accepts any property or category as the source and always appends. For a category
		/// source, _state receives its aggregated value, which is indeterminate when its children
		/// differ. The identity fields are copied only from a leaf property.
		/// </summary>
		public ObjectProperty(ObjectPropertyBase source, ObjectPropertyCategory parent):
		base(source, parent, -1)
		{
			this._state = source.state;
			if(source is ObjectProperty)
			{
				ObjectProperty objSource = source as ObjectProperty;
				this._isDynamic = objSource.isDynamic;
				this._compareByGuid = objSource.compareByGuid;
				this._dispid = objSource.dispid;
				this._guid = objSource.guid;
			}
		}

		private int _state;

    /// <summary>
    /// Unchanged values do nothing. A change bumps the revision and raises notifications for state
    /// and both check box tooltips, since those texts depend on state. It then refreshes the owning
    /// category or bumps the owning type's revision.
    /// </summary>
    public override int state
		{
			get
			{
				return this._state;
			}
			set
			{
        if ((value < 0) || (value > 1))
        {
          throw new ArgumentOutOfRangeException(string.Format(LocalAPIResources.GetString("ERROR_property_state_out_of_range")));
        }
        if (this._state != value)
				{
          this._state = value;
          UpdateRevision();
          OnPropertyChanged("state");
          OnPropertyChanged("PropertyCheckBoxToolTip1");
          OnPropertyChanged("PropertyCheckBoxToolTip2");

          // The owning category reports an aggregate, so it is told to re-raise its notifications.
          // A category-wide set therefore causes one refresh per child that actually changed.
          if (Parent is ObjectPropertyCategory)
          {
            ObjectPropertyCategory cat = Parent as ObjectPropertyCategory;
            cat.checkState();
            cat.UpdateRevision();
          }
          else if (Parent is ObjectType)
          {
            (Parent as ObjectType).UpdateRevision();
          }
        }
			}
		}
		
		private bool _isDynamic;

    /// <summary>
    /// Set this flag before dispid and guid. Setting it to true overwrites dispid with the Dynamic
    /// category id, and setting it to false clears guid to an empty string.
    /// </summary>
    public bool isDynamic
		{
			get
			{
				return this._isDynamic;
			}
			set
			{
				this._isDynamic = value;
				if(this._isDynamic)
				{
					this._dispid = (int)(ObjectPropertyCategoryId.Dynamic);
				}
				else
				{
					this._guid = string.Empty;
				}
			}
		}

		private bool _compareByGuid;

    public bool compareByGuid
		{
			get
			{
				return this._compareByGuid;
			}
			set
			{
				this._compareByGuid = value;
			}
		}

		/// <summary>
		/// Not serialized, so it holds a value only when set in code or copied by a constructor.
		/// </summary>
		private int _dispid;

    [XmlIgnore()]
    public int dispid
		{
			get
			{
				return this._dispid;
			}
			set
			{
				this._dispid = value;
			}
		}

		private string _guid;

    [XmlIgnore()]
    public string guid
    {
      get
      {
        return this._guid;
      }
      set
      {
        this._guid = value;
      }
    }

    /// <summary>
    /// First line of the property's check box tooltip. A GUID matching the attribute or dynamic
    /// parameter class name takes priority over the check state, using an ordinal match. A null
    /// GUID falls through to the state branches. Every result ends with a newline.
    /// </summary>
    [XmlIgnore()]
    public string PropertyCheckBoxToolTip1
    {
      get
      {
        if (!objectType.IsTooltip)
        {  //quickprop
          if (this.guid != null &&
            (string.Compare(this.guid, ClassNames.kAttributeProperty, StringComparison.Ordinal) == 0))
          {
            return LocalAPIResources.GetString("QP_CustomAttributes") + "\n";
          }
          else if (this.guid != null &&
           (string.Compare(this.guid, ClassNames.kDynamicParameterProperty, StringComparison.Ordinal) == 0))
          {
            return LocalAPIResources.GetString("QP_DynamicProperty") + "\n";
          }
          else if (this.state == (int)CheckState.CheckedStateOn)
          {
            return LocalAPIResources.GetString("QP_PropertyCheckBoxOn") + "\n";
          }
          else
          {
            return LocalAPIResources.GetString("QP_PropertyCheckBoxOff") + "\n";
          }
        }
        else
        {    //roll over            
          if (this.guid != null &&
            (string.Compare(this.guid, ClassNames.kAttributeProperty, StringComparison.Ordinal) == 0))
          {
            return LocalAPIResources.GetString("RT_CustomAttributes") + "\n";
          }
          else if (this.guid != null &&
           (string.Compare(this.guid, ClassNames.kDynamicParameterProperty, StringComparison.Ordinal) == 0))
          {
            return LocalAPIResources.GetString("RT_DynamicProperty") + "\n";
          }
          else if (this.state == (int)CheckState.CheckedStateOn)
          {
            return LocalAPIResources.GetString("RT_PropertyCheckBoxOn") + "\n";
          }
          else
          {
            return LocalAPIResources.GetString("RT_PropertyCheckBoxOff") + "\n";
          }
        }
      }
    }

    /// <summary>
    /// Second tooltip part, with the same priority as the first. For ordinary properties it joins
    /// two resources: the Will and Exclude texts when checked, and the WillNot and Include texts
    /// otherwise.
    /// </summary>
    [XmlIgnore()]
    public string PropertyCheckBoxToolTip2
    {
      get
      {
        if (!objectType.IsTooltip)
        {  //quickprop
          if (this.guid != null &&
            (string.Compare(this.guid, ClassNames.kAttributeProperty, StringComparison.Ordinal) == 0))
          {
            return LocalAPIResources.GetString("QP_CustomAttributesMsg");
          }
          else if (this.guid != null &&
           (string.Compare(this.guid, ClassNames.kDynamicParameterProperty, StringComparison.Ordinal) == 0))
          {
            return LocalAPIResources.GetString("QP_DynamicPropertyMsg");
          }
          else if (this.state == (int)CheckState.CheckedStateOn)
          {
            return LocalAPIResources.GetString("QP_PropertyCheckBoxWillMsg") + LocalAPIResources.GetString("QP_PropertyCheckExcludeMsg");
          }
          else
          {
            return LocalAPIResources.GetString("QP_PropertyCheckBoxWillNotMsg") + LocalAPIResources.GetString("QP_PropertyCheckIncludeMsg");
          }
        }
        else
        {    //roll over          
          if (this.guid != null &&
            (string.Compare(this.guid, ClassNames.kAttributeProperty, StringComparison.Ordinal) == 0))
          {
            return LocalAPIResources.GetString("RT_CustomAttributesMsg");
          }
          else if (this.guid != null &&
           (string.Compare(this.guid, ClassNames.kDynamicParameterProperty, StringComparison.Ordinal) == 0))
          {
            return LocalAPIResources.GetString("RT_DynamicPropertyMsg");
          }
          else if (this.state == (int)CheckState.CheckedStateOn)
          {
            return LocalAPIResources.GetString("RT_PropertyCheckBoxWillMsg") + LocalAPIResources.GetString("RT_PropertyCheckExcludeMsg");
          }
          else
          {
            return LocalAPIResources.GetString("RT_PropertyCheckBoxWillNotMsg") + LocalAPIResources.GetString("RT_PropertyCheckIncludeMsg");
          }
        }	
      }
    }

    public override void FillPropertyBag(IPropertyBag bag)
    {
    }
	}
	
	/// <summary>
	/// A named group of properties and nested categories. It stores no check state of its own;
	/// state is always derived from the children.
	/// </summary>
	public class ObjectPropertyCategory : ObjectPropertyBase
	{
		internal ObjectPropertyCategory():base()
		{
			this._propertyList = new PropertyCollection(this);
		}

		/// <summary>
		/// The category id is stored as given. The category is added to the type's PropCollection,
		/// which may trigger host generation.
		/// </summary>
		public ObjectPropertyCategory(ObjectType parent, string name, int catId): base(parent, name)
		{
			this._propertyList = new PropertyCollection(this);
			this._catid = catId;
			parent.PropCollection.Add(this);
		}
		public ObjectPropertyCategory(ObjectPropertyCategory parent, string name, int catId): base(parent, name)
		{
			this._propertyList = new PropertyCollection(this);
			this._catid = catId;
			parent.PropertyList.Add(this);
		}		
		
		/// <summary>
		/// Copies only the name, revision and category id. The new category starts with an empty
		/// PropertyList, so children must be copied separately.
		/// </summary>
		public ObjectPropertyCategory(ObjectPropertyCategory source,ObjectType parent, int index):
		base(source,parent, index)
		{
			this._propertyList = new PropertyCollection(this);
			this._catid = source.categoryId;
		}
		public ObjectPropertyCategory(ObjectPropertyCategory source, ObjectPropertyCategory parent, int index):
		base(source, parent, index)
		{
			this._propertyList = new PropertyCollection(this);
			this._catid = source.categoryId;
		}
		
		private PropertyCollection _propertyList;

		

    [XmlIgnore()]
    public PropertyCollection PropertyList
		{
			get
			{
				return this._propertyList;
			}
		}

		/// <summary>
		/// Each child's state setter runs in turn. Leaves validate and notify this category, and
		/// nested categories recurse into their own children.
		/// </summary>
		public void setSubItemState(int newVal)
		{
			if(this._propertyList.Count <= 0)
			{
				return;
			}

			foreach(ObjectPropertyBase prop in this._propertyList)
			{
				prop.state = newVal;
			}
		}

		/// <summary>
		/// Same rule as ObjectType: the first child's state if all children agree, otherwise
		/// CheckedStateIndet. An empty category returns 0. Nested categories contribute their own
		/// aggregate.
		/// </summary>
		public override int state
		{
			get
			{
				int retState = 0;
				if(this.PropertyList != null)
				{
					for(int i=0;i<PropertyList.Count; i++)
					{
						ObjectPropertyBase prop = PropertyList[i];

						if(i == 0) 
						{
							retState = prop.state;
							continue;
						}
						if(retState != prop.state)
						{
							return (int)(CheckState.CheckedStateIndet);
						}
					}
				}
				return retState;
			}
			set
			{
				if((value < 0) || (value > 1))
				{
					throw new ArgumentOutOfRangeException(string.Format(LocalAPIResources.GetString("ERROR_property_state_out_of_range")));
				}
				// Nothing is stored here. Setting 1 on an empty category still reads back 0
				// afterwards, because state comes only from children.
				this.setSubItemState(value);
				OnPropertyChanged("state");
        OnPropertyChanged("CategoryCheckBoxToolTip1");
        OnPropertyChanged("CategoryCheckBoxToolTip2");
      }
		}

		/// <summary>
		/// Called by a child property after its state changes, so that bindings re-read this
		/// category's aggregate and both tooltip texts.
		/// </summary>
		public void checkState()
		{
			OnPropertyChanged("state");
      OnPropertyChanged("CategoryCheckBoxToolTip1");
      OnPropertyChanged("CategoryCheckBoxToolTip2");
    }

		private int _catid;

    [XmlIgnore()]
    public int categoryId
    {
      get
      {
        return this._catid;
      }
      set
      {
        this._catid = value;
      }
    }

    /// <summary>
    /// Driven by the aggregated state, with the indeterminate case checked first. Each state read
    /// walks the children again.
    /// </summary>
    [XmlIgnore()]
    public string CategoryCheckBoxToolTip1
    {
      get
      {
        if (!objectType.IsTooltip)
        {    //quickprop
          if (this.state == (int)CheckState.CheckedStateIndet)
          {
            return LocalAPIResources.GetString("QP_CategoryCheckBoxIndet") + "\n";
          }
          else if (this.state == (int)CheckState.CheckedStateOn)
          {
            return LocalAPIResources.GetString("QP_CategoryCheckBoxOn") + "\n";
          }
          else
          {
            return LocalAPIResources.GetString("QP_CategoryCheckBoxOff") + "\n";
          }
        }
        else
        {    //roll over
          if (this.state == (int)CheckState.CheckedStateIndet)
          {
            return LocalAPIResources.GetString("RT_CategoryCheckBoxIndet") + "\n";
          }
          else if (this.state == (int)CheckState.CheckedStateOn)
          {
            return LocalAPIResources.GetString("RT_CategoryCheckBoxOn") + "\n";
          }
          else
          {
            return LocalAPIResources.GetString("RT_CategoryCheckBoxOff") + "\n";
          }
        }        
      }
    }

    /// <summary>
    /// Same priority as the first category tooltip, but returns the longer message without a
    /// trailing newline.
    /// </summary>
    [XmlIgnore()]
    public string CategoryCheckBoxToolTip2
    {
      get
      {
        if (!objectType.IsTooltip)
        {    //quickprop
          if (this.state == (int)CheckState.CheckedStateIndet)
          {
            return LocalAPIResources.GetString("QP_CategoryCheckBoxIndetMsg");
          }
          else if (this.state == (int)CheckState.CheckedStateOn)
          {
            return LocalAPIResources.GetString("QP_CategoryCheckBoxWillMsg");
          }
          else
          {
            return LocalAPIResources.GetString("QP_CategoryCheckBoxWillNotMsg");
          }
        }
        else
        {    //roll over
          if (this.state == (int)CheckState.CheckedStateIndet)
          {
            return LocalAPIResources.GetString("RT_CategoryCheckBoxIndetMsg");
          }
          else if (this.state == (int)CheckState.CheckedStateOn)
          {
            return LocalAPIResources.GetString("RT_CategoryCheckBoxWillMsg");
          }
          else
          {
            return LocalAPIResources.GetString("RT_CategoryCheckBoxWillNotMsg");
          }
        }        
      }
    }
		/// <summary>
		/// The base step runs only when mr is an ObjectType or a category; any other element skips
		/// it. Children are always processed with this category as their parent.
		/// </summary>
		internal override void PostProcess(ElementBase mr)
		{
			ObjectType obj = mr as ObjectType;
			ObjectPropertyCategory parent = mr as ObjectPropertyCategory;
			if(obj!=null)
				base.PostProcess(obj) ;
			else if(parent != null)
				base.PostProcess(parent);
			foreach(ObjectPropertyBase child in this.PropertyList)
			{
				child.PostProcess(this);
			}
		}
	}

	/// <summary>
	/// Plain holder chain: FileReferences holds ToolTipFileReferences, which holds
	/// ToolTipDefaultContentSources, which holds a list of strings.
	/// </summary>
	internal class FileReferences
	{
		private ToolTipFileReferences mToolTipFileReferences;
		public ToolTipFileReferences ToolTipFileReferences
		{
			get
			{ 
				return mToolTipFileReferences;
			}	
			set
			{
				mToolTipFileReferences = value;
			}

		}

		public FileReferences ()
		{
		 
		}
	}

	internal class ToolTipFileReferences
	{
		private ToolTipDefaultContentSources mContentSources;
		public ToolTipDefaultContentSources ContentSources
		{
			get
			{
				return mContentSources;
			}
			set
			{
				mContentSources = value;
			}
		}

		public ToolTipFileReferences ()
		{
		}
	}

	internal class ToolTipDefaultContentSources
	{
		/// <summary>
		/// Created with the object and exposed without a setter, so the list is never null and
		/// callers change it in place.
		/// </summary>
		private List<string> msContentSources = new List<string>();
		public List<string> ContentSources
		{
			get
			{
				return ( msContentSources );
			}
		}

		public ToolTipDefaultContentSources ()
		{
		}
	}
}
#pragma warning restore 0108
