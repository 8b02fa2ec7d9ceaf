namespace Autodesk.AutoCAD.Customization;

using System;
using System.Xml.Serialization;
using System.Collections.Specialized;

/// <summary>
/// Autodesk.AutoCAD.Customization.Toolbar
/// Analogous to <Toolbar> XML element
/// Child of MenuGroup
/// Child elements ToolbarButton, ToolbarFlyout
/// </summary>
[XmlType()]
public class Toolbar : CustomizationElement, ICustomizationContainer
{
    #region Private Members

    /// <summary>
    /// A non-parsed Toolbar keeps at least one alias, normally its name.
    /// </summary>
    private AliasCollection _aliases;
    private XlateString m_description;
    private XlateString _name;
    private ToolbarItemCollection _toolbarItemCollection;
    private ToolbarOrient m_toolbarOrient;
    private ToolbarVisible m_toolbarVisible;
    private int m_xval;
    private int m_yval;
    private int m_rows;
    private bool _isToolPanel;

    #endregion // Private Members

    #region Initialization, Finalization

    /// <summary>
    /// Used by the XML serializer; name, items and attributes are filled in before PostProcess.
    /// </summary>
    internal Toolbar()
        : base(null)
    {
        _toolbarItemCollection = new ToolbarItemCollection(this);
        _aliases = new AliasCollection(this);
    }

    /// <summary>
    /// Initializes a new instance of the Toolbar class.
    /// Parent must not be null.
    /// Name is automatically synthesized to be unique.
    /// </summary>
    /// <param name="parent">The parent for this element.</param>
    public Toolbar(MenuGroup parent)
        : base(parent)
    {
        // Automatically synthesize a reasonable name and
        // add it to the aliases.

        bool found = false;
        string name = null;
        // The default name is the localized baseline plus the first counter from 1 up that is free
        // both as a name and as an alias.
        string baseline = LocalAPIResources.GetString("CSTW_DefaultTBName");
        int i = 1;
        while (!found)
        {
            name = baseline + i.ToString();
            found = Parent.Toolbars.IsNameFree(name);
            if (found && (null != Parent.Toolbars.FindToolbarWithAlias(name)))
                found = false;
            ++i;
        }
        // The name is set here and again in ConstructorGuts with the same value; the second
        // assignment changes nothing because the name is equal.
        this.Name = name;

        AliasCollection sc = new AliasCollection(this);
        sc.Add(name);

        ConstructorGuts(name,
                        null,
                        null,
                        sc,
                        true,
                        ToolbarOrient.floating,
                        200,
                        200,
                        1,
                        parent,
                        -1);
    }

    /// <summary>
    /// Initializes a new instance of the Toolbar class.
    /// </summary>
    /// <param name="name">The name for this toolbar; must be a valid XML Name and unique</param>
    public Toolbar(string name, MenuGroup parent)
        : base(parent)
    {
        // The name is used as the sole alias with no uniqueness check; it must already be unique.
        AliasCollection sc = new AliasCollection(this);
        sc.Add(name);

        ConstructorGuts(name,
                        null,
                        null,
                        sc,
                        true,
                        ToolbarOrient.floating,
                        200,
                        200,
                        1,
                        parent,
                        -1);
    }


    internal Toolbar(string name, MenuGroup parent, int index)
        : base(parent)
    {
        // Same as the public name constructor, but it inserts at index when the index is in range.
        AliasCollection sc = new AliasCollection(this);
        sc.Add(name);

        ConstructorGuts(name,
                        null,
                        null,
                        sc,
                        true,
                        ToolbarOrient.floating,
                        200,
                        200,
                        1,
                        parent,
                        index);
    }

    /// <summary>
    /// Initializes a new instance of the Toolbar class.
    /// </summary>
    /// <param name="name"> The name for this toolbar; must be a valid XML Name and unique </param>
    /// <param name="description"> The description string for this toolbar; may be null } </param>
    /// <param name="UID"> the user immutable ID for this toolbar; may be null </param>
    /// <param name="aliasList"> A StringCollection containing aliases </param>
    /// <param name="bToolbarOn"> Standand AutoCAD control flag </param>
    /// <param name="orient"> Standard AutoCAD control value</param>
    /// <param name="xval"> x location of upper right corner of toolbar</param>
    /// <param name="yval"> y location of upper right corner of toolbar</param>
    /// <param name="rows"> Number of rows of items in the toolbar</param>
    public Toolbar(string name, string description, string UID,
                   StringCollection aliasList, bool bToolbarOn,
                   ToolbarOrient orient, int xval, int yval, int rows, MenuGroup parent)
        : base(parent)
    {
        // The given list becomes the aliases; nothing adds the name, so an empty list leaves the
        // Toolbar without aliases.
        AliasCollection al = new AliasCollection(this, aliasList);

        ConstructorGuts(name, description, UID,
                        al, bToolbarOn, orient, xval, yval, rows, parent, -1);
    }

    // The actual ctor guts (after conciliattion between the different ctors)
    private void ConstructorGuts(string name, string description, string UID,
                                 AliasCollection aliasList, bool bToolbarOn,
                                 ToolbarOrient orient, int xval, int yval, int rows, MenuGroup parent, int index)
    {
        // The items collection must exist before the setters run, since each setter calls
        // UpdateRevision on this element.
        _toolbarItemCollection = new ToolbarItemCollection(this);

        Name = name;
        Description = description;
        // A null UID keeps the ElementID that the base constructor assigned.
        if (null != UID)
            ElementID = UID;
        // The aliases are copied again from the collection passed in, so the caller's collection
        // is not the one kept.
        _aliases = new AliasCollection(this, aliasList);

        ToolbarOrient = orient;

        if (bToolbarOn)
            ToolbarVisible = ToolbarVisible.show;
        else
            ToolbarVisible = ToolbarVisible.hide;
        XCoordinate = xval;
        YCoordinate = yval;
        Rows = rows;

        // Only add this toolbar into the MenuGroup Toolbars collection.
        // For an automatically constructed MenuGroup, this constructor
        // will never get called, so it is assumed that this is a programmatic
        // construction of a toolbar.  It is appended.
        if (index > -1 && index < Parent.Toolbars.Count)
            Parent.Toolbars.Insert(index, this);
        else
            Parent.Toolbars.Add(this);

    }

    /// <summary>
    /// Clone constructor
    /// </summary>
    public Toolbar(Toolbar toolbarIn, MenuGroup parent, int index)
        : base(parent)
    {
        // This should not be protected because internal elements do not have
        // accessibility at the API level
        this.Name = toolbarIn.Name;
        this.Description = toolbarIn.Description;

        this._aliases = new AliasCollection(this, toolbarIn.Aliases);

        // Toolbar items are not cloned; the copy starts with an empty item list.
        this._toolbarItemCollection = new ToolbarItemCollection(this);
        this.ToolbarOrient = toolbarIn.ToolbarOrient;
        this.ToolbarVisible = toolbarIn.ToolbarVisible;
        // Make sure the ElementIDs are the same
        if (!Util.IsEqualNoCase(ElementID, toolbarIn.ElementID))
            ElementID = toolbarIn.ElementID;

        this.XCoordinate = toolbarIn.XCoordinate;
        this.YCoordinate = toolbarIn.YCoordinate;
        this.Rows = toolbarIn.Rows;

        // check the index to see whether or not to insert
        // or append this toolbar.
        if (index > -1 && index < Parent.Toolbars.Count)
            Parent.Toolbars.Insert(index, this);
        else
            Parent.Toolbars.Add(this);
    }

    internal Toolbar(bool isToolPanel)
        : this()
    {
        // The flag is set to true whatever the argument, so any Toolbar built through this
        // constructor is a tool panel.
        _isToolPanel = true;
    }

    internal Toolbar(bool isToolPanel, MenuGroup parent)
        : base(parent)
    {
        // The flag is set to true whatever the argument; the name and attributes are left at their
        // defaults and the Toolbar is not added to the parent's Toolbars.
        _isToolPanel = true;
        _toolbarItemCollection = new ToolbarItemCollection(this);
        _aliases = new AliasCollection(this);
    }

    #endregion // Initialization, Finalization

    #region Methods

    /// <summary>
    /// Provide access to the Aliases collection for a Toolbar. A Toolbar is always guaranteed to have one or more
    /// Aliases. Note that the UID of a Toolbar can always be included in the Aliases list:
    /// 
    /// Update revision on Aliases.Add/Delete/Change
    /// </summary>
    [XmlElement(ElementName = "Alias", Type = typeof(string))]
    public AliasCollection Aliases
    {
        get
        {
            return _aliases;
        }
    }

    /// <summary>
    /// The Description of the Toolbar
    /// Flags containing customization as modified
    /// </summary>
    [XmlIgnore()]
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

    /// <summary>
    /// Exists purely for the benefit of the XmlSerializer
    /// </summary>
    [XmlElement(ElementName = "Description")]
    internal XlateString SerializedDescription
    {
        get { return m_description; }
        set { m_description = value; }
    }

    /// <summary>
    /// The name of the Toolbar
    /// Flags containing customization as modified
    /// </summary>
    [XmlIgnore()]
    public string Name
    {
        get
        {
            return XlateString.ToString(_name);
        }
        set
        {
            // Name attribute is required
            if (Util.IsEmpty(value))
                throw new ArgumentOutOfRangeException(
                    String.Format(LocalAPIResources.GetString("ERROR_value_cannot_be_blank"), "Name"));

            if (Name != value)
            {
                String undoName = Name;

                // The old name is kept so that ToolbarNameChanged listeners get both names; the
                // event fires after the revision update.
                _name = XlateString.Assign(this, _name, value);
                UpdateRevision();
                FireToolbarNameChanged(this, undoName);
            }
        }
    }

    /// <summary>
    /// Exists purely for the benefit of the XmlSerializer
    /// </summary>
    [XmlElement(ElementName = "Name")]
    internal XlateString SerializedName
    {
        // The serializer reads and writes the raw XlateString, bypassing the blank check and the
        // name-changed event.
        get { return _name; }
        set { _name = value; }
    }

    /// <summary>
    /// Provides access to the ToolbarItems collection of a toolbar
    /// </summary>
    [XmlElement("ToolbarFlyout", Type = typeof(ToolbarFlyout))]
    [XmlElement("ToolbarButton", Type = typeof(ToolbarButton))]
    [XmlElement("ToolbarControl", Type = typeof(ToolbarControl))]
    public ToolbarItemCollection ToolbarItems
    {
        get { return _toolbarItemCollection; }
    }

    /// <summary>
    /// Analog of CustomziationElement.ContainerCollection overload
    /// Returns ToolbarItems when ICustomziationContainer is
    /// 'cast', eh, I mean dynamically polled for its ContainerCollection
    /// </summary>
    public CustomizationCollection ContainerCollection
    {
        get
        {
            return ToolbarItems;
        }
    }

    /// <summary>
    /// Determines the orientation of the toolbar. Options are:
    /// horizontal, floating, vertical.
    /// </summary>
    [XmlAttribute()]
    public ToolbarOrient ToolbarOrient
    {
        get
        {
            return m_toolbarOrient;
        }
        set
        {
            // Assigning the current value does not bump the revision; the same holds for the other
            // attribute setters.
            if (m_toolbarOrient != value)
            {
                m_toolbarOrient = value;
                UpdateRevision();
            }
        }
    }


    // **********************************************
    // These members are parsed out from the ToolbarSet
    // tag, and are attributes of Toolbars

    /// <summary>
    /// Determines the visibility of the toolbar. Options
    /// are: show, hide.
    /// </summary>
    [XmlAttribute()]
    public ToolbarVisible ToolbarVisible
    {
        get
        {
            return m_toolbarVisible;
        }
        set
        {
            if (m_toolbarVisible != value)
            {
                m_toolbarVisible = value;
                UpdateRevision();
            }
        }
    }

    /// <summary>
    /// Determines the default x location of the toolbar on the screen.
    /// </summary>
    [XmlAttribute()]
    public int XCoordinate
    {
        get
        {
            return m_xval;
        }
        set
        {
            if (m_xval != value)
            {
                m_xval = value;
                UpdateRevision();
            }
        }
    }

    /// <summary>
    /// Determines the default y location of the toolbar on the screen.
    /// </summary>
    [XmlAttribute()]
    public int YCoordinate
    {
        get
        {
            return m_yval;
        }
        set
        {
            if (m_yval != value)
            {
                m_yval = value;
                UpdateRevision();
            }
        }
    }

    /// <summary>
    /// Determines the number of rows to display at once in the toolbar.
    /// </summary>
    [XmlAttribute()]
    public int Rows
    {
        get
        {
            return m_rows;
        }
        set
        {
            if (m_rows != value)
            {
                m_rows = value;
                UpdateRevision();
            }
        }
    }

    #endregion // Methods

    ////////////////////////////////////////////
    // CustomizationElement overrides
    ////////////////////////////////////////////

    #region Overrides

    [XmlIgnore()]
    public MenuGroup Parent
    {
        get
        {
            // The cast throws if the base parent is set to anything but a MenuGroup.
            return (MenuGroup)base.Parent;
        }
        set
        {
            base.Parent = value;
        }
    }

    // Sets modified items flag
    public override void SetIsModified()
    {
        // Changes are reported to the MenuGroup under Toolbars; an orphan toolbar reports nothing.
        if (Parent != null)
            Parent.SetModifiedItems(MenuGroup.ItemsCollection.Toolbars);
    }

    internal bool IsToolPanel
    {
        get { return _isToolPanel; }
    }

    /// <summary>
    /// Replaces *this* with 'element'.
    /// Does not change UID.
    /// Replaces the name of *this* with the name of 'element'.
    /// Flags containing customization as modified
    /// </summary>
    /// <param name="element"></param>
    public override void Replace(CustomizationElement element)
    {
        Toolbar tb = element as Toolbar;

        if (null == tb)
            throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));

        Name = tb.Name;

        Description = tb.Description;

        // Replace drops all items and does not copy the source's items, so the result has no
        // buttons; aliases are also left unchanged.
        ToolbarItems.Clear();

        this.ToolbarOrient = tb.ToolbarOrient;
        this.ToolbarVisible = tb.ToolbarVisible;

        XCoordinate = tb.XCoordinate;
        YCoordinate = tb.YCoordinate;
        Rows = tb.Rows;

        // Unlike Panel.Replace, this adopts the source's ElementID when the two differ.
        if (!Util.IsEqualNoCase(ElementID, tb.ElementID))
            ElementID = tb.ElementID;

        // Handle firing the container modified event.
        FireModifiedEvent();
    }

    #endregion Overrides

    #region Events

    /// <summary>
    /// Occurs when a toolbar name is changed
    /// </summary>
    public event ToolbarNameChangedEventHandler ToolbarNameChanged;
    private void FireToolbarNameChanged(Toolbar toolbar, string oldToolbarName)
    {
        // Listeners receive this Toolbar as both sender and argument, along with the old name.
        if (null != ToolbarNameChanged)
            ToolbarNameChanged(this, new ToolbarNameChangedEventArgs(toolbar, oldToolbarName));
    }

    #endregion Events

    //**********************************************************************
    // Internal Interface

    internal override void PostProcess(ElementBase parent)
    {
        base.PostProcess(parent);

        // Items are processed before the description, so they are ready before help strings are
        // looked up.
        foreach (ToolbarItemBase it in ToolbarItems)
        {
            it.PostProcess(this);
        }

        CustWrap wrap = this.GetCUI();

        // Possibly apply help strings for migration
        if (wrap.IsMigratingHelpStrings() && (null != ElementID))
        {
            if ((null == Description) || (Description.Length == 0))
            {
                XlateString migratedDescription = wrap.LookupMigratedHelpString(ElementID);
                if (null != migratedDescription)
                {
                    // Set through the raw property so that loading does not count as a user
                    // modification.
                    this.SerializedDescription = migratedDescription;
                }
            }
        }

        this.CustomizationSection.UIDTable.PostProcessXlateString(m_description);
        this.CustomizationSection.UIDTable.PostProcessXlateString(_name);
    }

    //**********************************************************************
    // CustomizationElement overrides

    internal override String GetUIDPrefix()
    {
        // The UID prefix is "TB" followed by the user prefix.
        return "TB" + UserPrefix();
    }

    //**********************************************************************
    // IPropertyHost overrides

    public override void FillPropertyBag(IPropertyBag bag)
    {
        // general

        bag.AddProperty(
            this,
            "Name",
            LocalAPIResources.GetString("PROP_Name_Name"),
            typeof(string),
            Util.PROP_CAT_General,
            LocalAPIResources.GetString("PROP_DESC_Toolbar_Name"),
            Name);

        string keyname = LocalAPIResources.GetString("NAME_Toolbar");

        string helpText = string.Format(LocalAPIResources.GetString("PROP_DESC_Description"), keyname);
        bag.AddProperty(
            this,
            "Description",
            LocalAPIResources.GetString("PROP_Name_Description"),
            typeof(string),
            Util.PROP_CAT_General,
            helpText,
            Description);

        bag.AddProperty(
            this,
            "ToolbarVisible",
            LocalAPIResources.GetString("PROP_Name_Visibility"),
            typeof(ToolbarVisible),
            Util.PROP_CAT_Appearance,
            LocalAPIResources.GetString("PROP_Description_Visibility"),
            this.ToolbarVisible, "", PropertyConverters.EnumDescConverter);

        bag.AddProperty(
            this,
            "ToolbarOrient",
            LocalAPIResources.GetString("PROP_Name_Orientation"),
            typeof(ToolbarOrient),
            Util.PROP_CAT_Appearance,
            LocalAPIResources.GetString("PROP_Description_Toolbar_Orientation"),
            this.ToolbarOrient, "", PropertyConverters.EnumDescConverter);

        bag.AddProperty(
            this,
            "XCoordinate",
            LocalAPIResources.GetString("PROP_Name_Default_X_Location"),
            typeof(int),
            Util.PROP_CAT_Appearance,
            LocalAPIResources.GetString("PROP_Description_Default_X_Location"),
            XCoordinate, "", PropertyConverters.NumberErrorReflector);

        bag.AddProperty(
            this,
            "YCoordinate",
            LocalAPIResources.GetString("PROP_Name_Default_Y_Location"),
            typeof(int),
            Util.PROP_CAT_Appearance,
            LocalAPIResources.GetString("PROP_Description_Default_Y_Location"),
            YCoordinate, "", PropertyConverters.NumberErrorReflector);

        bag.AddProperty(
            this,
            "Rows",
            LocalAPIResources.GetString("PROP_Name_Rows"),
            typeof(int),
            Util.PROP_CAT_Appearance,
            LocalAPIResources.GetString("PROP_Description_Rows"),
            Rows, "", PropertyConverters.NumberErrorReflector);

        // advanced (hidden)

        helpText = string.Format(LocalAPIResources.GetString("PROP_Description_Aliases"), keyname);
        bag.AddProperty(
            this,
            "Aliases",
            LocalAPIResources.GetString("PROP_Name_Aliases"),
            CustomizationSection.ReadOnly ? typeof(string) : typeof(string[]),
            Util.PROP_CAT_Advanced,
            helpText,
            Aliases,
            "Autodesk.AutoCAD.Customization.AliasEditor",
            PropertyConverters.StringCollectionConverter
            );

        helpText = string.Format(LocalAPIResources.GetString("PROP_Description_UID"), keyname);

        bag.AddProperty(
            this,
            "ElementID",
            LocalAPIResources.GetString("PROP_Name_UID"),
            typeof(string),
            Util.PROP_CAT_Advanced,
            helpText,
            ElementID,
            true); // read only

        addInternalUseProperties(bag);
    }

    /// <summary>
    /// Used it build the list of resource files for re-complie
    /// </summary>
    /// <param name="images"></param>
    internal void FindImages(StringCollection images)
    {
        // Only flyouts are searched; buttons and controls add no images.
        foreach (ToolbarItemBase tbItem in ToolbarItems)
        {
            if (tbItem is ToolbarFlyout fItem)
            {
                // An image is added only if it is non-empty, is a path and is not already listed,
                // compared without case, so the list has no duplicates.
                if (!Util.IsEmpty(fItem.SmallImage) && Util.IsImagePath(fItem.SmallImage) && !StringArrayUtilities.Contains(images, fItem.SmallImage, true))
                    images.Add(fItem.SmallImage);

                if (!Util.IsEmpty(fItem.LargeImage) && Util.IsImagePath(fItem.LargeImage) && !StringArrayUtilities.Contains(images, fItem.LargeImage, true))
                    images.Add(fItem.LargeImage);
            }
        }
    }
}
