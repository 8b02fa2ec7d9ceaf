namespace Autodesk.AutoCAD.Customization;

using System;
using System.Xml.Serialization;

/// <summary>
/// Autodesk.AutoCAD.Customization.Panel
/// Analogous to <Panel>
/// Attribute of PanelSet
/// </summary>
public class Panel : CustomizationElement, IImageContainer
{
    #region Member Variables
    /// <summary>
    /// Both refs start null; a Panel may have no tool panels, and UpperToolPanel and LowerToolPanel
    /// then return null.
    /// </summary>
    private ToolPanelRef m_upperPanel = null;
    private ToolPanelRef m_lowerPanel = null;

    private XlateString _name;
    private AliasCollection _aliases = null;
    private string m_smallImage = null;
    private string m_largeImage = null;
    private XlateString m_description;
    #endregion

    #region Public Methods/Props

    ////////////////////////////////////////////
    // Construction
    ////////////////////////////////////////////

    // For XML deserialization
    internal Panel()
        : base(null)
    {
        // Only the aliases are built here; name, refs and parent are filled by the serializer and
        // fixed up later in PostProcess.
        _aliases = new AliasCollection(this);
    }

    /// <summary>
    /// Construct a Panel element with the given parent.
    /// Name is assigned programmatically.
    /// The new Panel will be appended to the parent Panels collection
    /// </summary>
    /// <param name="parent">The parent PanelSet</param>
    public Panel(PanelSet parent)
        : this(parent, null, null)
    {
    }

    /// <summary>
    /// Construct a Panel element with the given name and parent.
    /// The new Panel will be appended to the parent Panels collection
    /// Neither the upper or lower panels are specified.
    /// </summary>
    /// <param name="name">The name of the new Panel</param>
    /// <param name="parent">The parent PanelSet</param>
    public Panel(string name, PanelSet parent) : this(name, parent, null, null)
    {
    }

    /// <summary>
    /// This constructor is used by the public constructors
    ///     Panel(string name, PanelSet parent)
    ///     Panel(string name, PanelSet parent, ToolPanelRef upper, ToolPanelRef lower)
    /// </summary>
    /// <param name="name">The name of the new Panel</param>
    /// <param name="parent">The parent PanelSet</param>
    /// <param name="upper">The upper ToolPanelRef</param>
    /// <param name="lower">The lower ToolPanelRef</param>
    internal Panel(string name, PanelSet parent, ToolPanelRef upper, ToolPanelRef lower) : base(parent)
    {
        // The name is not checked before ConstructGuts, so a null name reaches it and throws there
        // after both refs have already been assigned.
        ConstructGuts(name, parent, upper, lower);
    }

    /// <summary>
    /// This constructor is used by the public constructors
    ///     Panel(PanelSet parent)
    ///     Panel(PanelSet parent, ToolPanelRef upper, ToolPanelRef lower)
    /// It has a couple of branches, which can make it suspicious.
    /// The name is generated programmatically.
    /// The parent PanelSet cannot be null
    /// If the upper ToolPanelRef is null, the new Panel is constructed
    /// with the lower panel (if any) for the upper.
    /// </summary>
    /// <param name="parent">The parent PanelSet</param>
    /// <param name="upper">The upper ToolPanelRef</param>
    /// <param name="lower">The lower ToolPanelRef</param>
    internal Panel(PanelSet parent, ToolPanelRef upper, ToolPanelRef lower) : base(parent)
    {
        string name = null, baseline;
        bool found = false;
        int i = 1;

        // The default name is the localized baseline plus a counter starting at 1, for example
        // baseline + "1", then baseline + "2".
        baseline = LocalAPIResources.GetString("CSTW_DefaultPNLName");
        while (!found)
        {
            name = baseline + i.ToString();
            // A candidate is taken only if it is free as a name and also not in use as any panel's
            // alias, so a generated name cannot clash with either.
            found = Parent.Panels.IsNameFree(name);
            if (found && (null != Parent.Panels.FindPanelWithAlias(name)))
                found = false;
            // The counter grows until a free name is found, so the loop ends only once the
            // collection has a gap.
            ++i;
        }

        // Parent is used above, so the base constructor must already have stored the parent; a
        // null parent fails at Parent.Panels before this call.
        ConstructGuts(name, parent, upper, lower);
    }

    private void ConstructGuts(string name, PanelSet parent, ToolPanelRef upper, ToolPanelRef lower)
    {
        // A lone lower panel is promoted to upper, so a Panel never has a lower panel without an
        // upper one.
        if ((null == upper) && (null != lower))
        {
            upper = lower;
            lower = null;
        }

        // The refs are set before the name check, so on a null name their setters have already run
        // and set the refs' Parent.
        UpperPanel = upper;
        LowerPanel = lower;

        if (null == name)
        {
            // The exception's parameter name is the null name itself, so it carries no parameter
            // name.
            throw new ArgumentNullException(name, "Create Panel with null name");
        }

        Name = name;
        // The aliases are rebuilt here with the name as the first alias, keeping the rule that a
        // Panel has at least one alias.
        _aliases = new AliasCollection(this);
        _aliases.Add(name);
        // The Panel is always appended; only the clone constructor can insert at an index.
        parent.Panels.Add(this);
    }

    /// <summary>
    /// Construct a new Panel, cloning another.
    /// Sets parent automatically.
    /// </summary>
    /// <param name="parent">The parent PanelSet</param>
    /// <param name="source">The source of the clone operation</param>
    /// <param name="index">Index at which to insert new Panel into the parent PanelSet</param>
    public Panel(PanelSet parent, Panel source, int index)
        : base(parent)
    {
        // With a null source the Panel keeps its parent but has no name or aliases and is not
        // added to the parent's collection.
        if (null == source)
            return;

        Name = source.Name;
        _aliases = new AliasCollection(this, source.Aliases);

        // When cloning a container, all child elements must be renamed
        ContainerCloneAction cloneAction = ContainerCloneAction.Rename;

        if (null != source.UpperToolPanel)
        {
            // The source's tool panels are deep-cloned with the Rename action rather than shared,
            // so the clone's children get new names; the same cloneAction is passed to both calls
            // by ref, so the second clone sees whatever the first left in it.
            ToolPanel tp = CustomizationSection.MenuGroup.ToolPanels.Clone(source.UpperToolPanel, null, ref cloneAction);

            // The ToolPanelRef is not assigned here; its constructor is relied on to attach itself
            // to this Panel in the given position.
            new ToolPanelRef(tp, this, PanelPosition.Upper);
        }

        if (null != source.LowerToolPanel)
        {
            ToolPanel tp = this.CustomizationSection.MenuGroup.ToolPanels.Clone(source.LowerToolPanel, null, ref cloneAction);

            new ToolPanelRef(tp, this, PanelPosition.Lower);
        }

        // The images are written to the fields directly, so no revision update or ImageUpdated
        // event fires while cloning.
        m_largeImage = source.LargeImage;
        m_smallImage = source.SmallImage;

        // An index outside 0..Count-1, such as -1, appends; an index equal to Count also appends.
        if (index > -1 && index < Parent.Panels.Count)
            Parent.Panels.Insert(index, this);
        else
            Parent.Panels.Add(this);

        // The event is fired on the parent PanelSet, after the Panel has been placed in its
        // collection.
        parent.FireModifiedEvent();
    }

    ////////////////////////////////////////////
    // Methods
    ////////////////////////////////////////////


    /// <summary>
    /// UpperPanel is a reference to the Upper ToolPanel 
    /// belonging to this Panel.
    /// 
    /// Updates element revision from set
    /// </summary>
    public ToolPanelRef UpperPanel
    {
        get
        {
            return m_upperPanel;
        }
        set
        {
            // Assigning the same ref is a no-op and does not bump the revision.
            if (value != m_upperPanel)
            {
                m_upperPanel = value;
                // Check whether this value is coming from the parser.
                // The parser will post-process all elements.
                // We want to avoid spinning through a whole bunch of 
                // initialization code here, especially when not needed.
                if (!CustomizationSection.IsParsing && null != m_upperPanel)
                    m_upperPanel.Parent = this;
                UpdateRevision();
            }
        }
    }

    /// <summary>
    /// LowerPanel is a reference to the Lower ToolPanel 
    /// belonging to this Panel.
    /// 
    /// Updates element revision from set
    /// </summary>
    public ToolPanelRef LowerPanel
    {
        get
        {
            return m_lowerPanel;
        }
        set
        {
            if (value != m_lowerPanel)
            {
                m_lowerPanel = value;
                // Check whether this value is coming from the parser.
                // The parser will post-process all elements.
                // We want to avoid spinning through a whole bunch of 
                // initialization code here, especially when not needed.
                if (!CustomizationSection.IsParsing && null != m_lowerPanel)
                    m_lowerPanel.Parent = this;
                UpdateRevision();
            }
        }
    }

    /// <summary>
    /// Dereference the ToolPanelRef for the Upper ToolPanel
    /// </summary>
    /// <returns>The upper ToolPanelEntry</returns>
    public ToolPanel UpperToolPanel
    {
        get
        {
            // The ref holds only an alias; the ToolPanel is looked up in the MenuGroup on every
            // read and is null if no tool panel has that alias.
            return
                null == m_upperPanel ? null :
                CustomizationSection.MenuGroup.ToolPanels.FindToolPanelWithAlias(m_upperPanel.PanelReference);
        }
    }

    /// <summary>
    /// Dereference the ToolPanelRef for the Lower ToolPanel
    /// </summary>
    /// <returns>The lower ToolPanelEntry</returns>
    public ToolPanel LowerToolPanel
    {
        get
        {
            return
                null == m_lowerPanel ? null :
                CustomizationSection.MenuGroup.ToolPanels.FindToolPanelWithAlias(m_lowerPanel.PanelReference);
        }
    }

    /// <summary>
    /// The name of the Panel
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
                // XlateString.Assign is given the owner and the old value, so the stored object
                // may be reused or replaced; always compare through the Name getter.
                _name = XlateString.Assign(this, _name, value);
                UpdateRevision();
            }
        }
    }

    /// <summary>
    /// Exists purely for the benefit of the XmlSerializer
    /// </summary>
    [XmlElement(ElementName = "Name")]
    internal XlateString SerializedName
    {
        // The serializer reads and writes the raw XlateString, bypassing the blank-name check and
        // revision update.
        get { return _name; }
        set { _name = value; }
    }

    /// <summary>
    /// Provides access to the Aliases collection for a Panel.
    /// A Panel is always guaranteed to have one or more Aliases.
    /// 
    /// Update revision on Aliases.Add/Delete/Change
    /// </summary>
    [XmlElement(ElementName = "Alias", Type = typeof(string))]
    public AliasCollection Aliases
    {
        // Note that the permission to set or add to the aliases collection
        // is enforced in the AliasCollection class

        get
        {
            // There is no setter; callers change aliases only through the collection, which
            // enforces edit permission.
            return _aliases;
        }
    }

    /// <summary>
    /// The name of the small image to display for this Panel
    /// Flags containing customization as modified
    /// </summary>
    public string SmallImage
    {
        get
        {
            return m_smallImage;
        }
        set
        {
            if (m_smallImage != value)
            {
                string old = m_smallImage;
                m_smallImage = value;
                UpdateRevision();
                // The event fires after the revision update and carries both the old and new image
                // names, so listeners can release the old image.
                FireImageUpdated(old, value);
            }
        }
    }
    /// <summary>
    /// The name of the large image to display for this Panel
    /// Flags containing customization as modified
    /// </summary>
    public string LargeImage
    {
        get
        {
            return m_largeImage;
        }
        set
        {
            if (m_largeImage != value)
            {
                string old = m_largeImage;
                m_largeImage = value;
                UpdateRevision();
                FireImageUpdated(old, value);
            }
        }
    }

    /// <summary>
    /// The Description of the Panel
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
    /// Occurs when an icon image is updated on a menu macro or panel
    /// </summary>
    public event ImageUpdatedEventHandler ImageUpdated;
    private void FireImageUpdated(string oldImage, string newImage)
    {
        // Handlers are read directly from the event field; with no subscribers nothing is raised.
        if (null != ImageUpdated)
            ImageUpdated(this, new ImageUpdatedEventArgs(oldImage, newImage));
    }


    ////////////////////////**** Internal Interface ****/////////////////////////////

    internal override void PostProcess(ElementBase pst)
    {
        // The base runs first so the section context is ready before children and strings are
        // processed.
        base.PostProcess(pst);

        // Aliases must exist on a Panel
        if (Aliases.Count <= 0)
            Aliases.Add(Name);

        if (null != m_upperPanel)
            m_upperPanel.PostProcess(this);

        if (null != m_lowerPanel)
            m_lowerPanel.PostProcess(this);

        // Only the name is passed to the UID table; the description is not processed here.
        this.CustomizationSection.UIDTable.PostProcessXlateString(_name);
    }

    #endregion Public Methods/Props

    ////////////////////////////////////////////
    // CustomizationElement overrides
    ////////////////////////////////////////////

    #region Overrides

    [XmlIgnore()]
    public PanelSet Parent
    {
        get
        {
            // The cast throws if the base parent is set to anything but a PanelSet.
            return (PanelSet)base.Parent;
        }
        set
        {
            base.Parent = value;
        }
    }

    /// <summary>
    /// Replaces *this* with 'element'.
    /// Does not change UID.
    /// Replaces the name of *this* with the name of 'element'.
    /// Flags containing customization as modified.
    /// </summary>
    /// <param name="element"> The Panel to copy from. </param>
    public override void Replace(CustomizationElement element)
    {
        // Anything other than a Panel, including null, throws InvalidCastException.
        Panel panel = element as Panel;
        if (null == panel)
            throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));

        // Only Name, Description, tool panels and images are copied; aliases and ElementID stay as
        // they were.
        this.Name = panel.Name;

        Description = panel.Description;

        // When cloning a container, all child elements must be renamed
        ContainerCloneAction cloneAction = ContainerCloneAction.Rename;

        // Each side present in the source is cloned fresh under Rename; a missing side clears this
        // Panel's ref on that side so no stale panel survives.
        if (null != panel.UpperToolPanel)
        {
            ToolPanel tp = CustomizationSection.MenuGroup.ToolPanels.Clone(panel.UpperToolPanel, null, ref cloneAction);

            new ToolPanelRef(tp, this, PanelPosition.Upper);
        }
        else // null == source.UpperPanel
            UpperPanel = null;

        if (null != panel.LowerToolPanel)
        {
            ToolPanel tp = this.CustomizationSection.MenuGroup.ToolPanels.Clone(panel.LowerToolPanel, null, ref cloneAction);

            new ToolPanelRef(tp, this, PanelPosition.Lower);
        }
        else // null == source.LowerPanel
            LowerPanel = null;

        // The images are set on the fields directly, so ImageUpdated does not fire and no revision
        // is recorded for them.
        m_largeImage = panel.LargeImage;
        m_smallImage = panel.SmallImage;

        // Handle firing the container modified event.
        FireModifiedEvent();
    }

    #endregion Overrides

    ////////////////////////////////////////////
    // CustomizationElement overrides
    ////////////////////////////////////////////
    #region CustomizationElement overrides

    internal override String GetUIDPrefix()
    {
        // The UID prefix is "PNL" followed by the user prefix.
        return "PNL" + UserPrefix();
    }

    #endregion // CustomizationElement overrides

    //**********************************************************************
    // IPropertyHost overrides


    #region IPropertyHost overrides

    public override void FillPropertyBag(IPropertyBag bag)
    {
        // Name is read-only unless this is the build environment or the Panel was modified by the
        // user.
        bag.AddProperty(
            this,
            "Name",
            LocalAPIResources.GetString("PROP_Name_Name"),
            typeof(string),
            Util.PROP_CAT_General,
            LocalAPIResources.GetString("PROP_Description_PopMenu_Name"),
            Name,
            !CustomizationSection.IsBldEnv() && !this.UserModified());

        string keyname = LocalAPIResources.GetString("NAME_Panel");

        string helpText = string.Format(LocalAPIResources.GetString("PROP_DESC_Description"), keyname);
        bag.AddProperty(
            this,
            "Description",
            LocalAPIResources.GetString("PROP_Name_Description"),
            typeof(string),
            Util.PROP_CAT_General,
            helpText,
            Description);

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
            true); // read-only.

        bag.AddProperty(
            this,
            "SmallImage",
            LocalAPIResources.GetString("PROP_Name_Small_image"),
            typeof(string),
            LocalAPIResources.GetString("PROP_Category_Small_image"),
            LocalAPIResources.GetString("PROP_Description_Small_image"),
            SmallImage,
            "Autodesk.AutoCAD.Customization.ImageFileNameEditor",
            PropertyConverters.NOCONVERTER,
            "Autodesk.AutoCAD.Customization.ImageFileNameValidator"
            );

        bag.AddProperty(
            this,
            "LargeImage",
            LocalAPIResources.GetString("PROP_Name_Large_image"),
            typeof(string),
            LocalAPIResources.GetString("PROP_Category_Large_image"),
            LocalAPIResources.GetString("PROP_Description_Large_image"),
            LargeImage,
            "Autodesk.AutoCAD.Customization.ImageFileNameEditor",
            PropertyConverters.NOCONVERTER,
            "Autodesk.AutoCAD.Customization.ImageFileNameValidator"
            );

        addInternalUseProperties(bag);
    }
    #endregion // IPropertyHost overrides
}
