using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;
namespace Autodesk.AutoCAD.Customization
{
    #region ShortcutKey Event Support Classes
	/// <summary>
	/// Event Args to support the ShortcutKeyChanged event
	/// </summary>
	public sealed class ShortcutKeyChangedEventArgs
    {
        private ShortcutKeyChangeAction shortcutKeyAction;
        private IShortcutKeyCombo shortcutKeyChanged;
	
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="shortcutKey">The shortcutKey which is removed or changed</param>
		/// <param name="action">The action type</param>
		public ShortcutKeyChangedEventArgs(IShortcutKeyCombo shortcutKey, ShortcutKeyChangeAction action)
		{
            shortcutKeyAction = action;
            shortcutKeyChanged = shortcutKey;
		}
	
		/// <summary>
		/// Gets the Shortcut Key Action Type
		/// </summary>
		public ShortcutKeyChangeAction ShortcutKeyAction
		{
            get
            {
			    return shortcutKeyAction;
            }
		}

		/// <summary>
		/// Gets the Shortcut Key which has changed
		/// </summary>
		public IShortcutKeyCombo ShortcutKeyChanged
		{
			get
			{
				return shortcutKeyChanged;
			}
		}
	}
    #endregion

    #region MenuGroup Name Changed Event Support Classes
    /// <summary>
    /// Event arguments for the menu group name change event
    /// </summary>
    public sealed class MenuGroupNameChangedEventArgs
    {
        private string _oldName;

        /// <summary>
        /// Constructor for the eventargs
        /// </summary>
        /// <param name="oldName"></param>
        public MenuGroupNameChangedEventArgs(string oldName)
        {
            OldName = oldName;
        }

        /// <summary>
        /// Returns the old menu group name
        /// </summary>
        public string OldName
        {
            set { _oldName = value; }
            get { return _oldName; }
        }
    }
    #endregion

    #region DoubleClickDxfName Change Event Support Classes
    /// <summary>
    /// Event arguments for the DoubleClickDxfName change event
    /// </summary>
    public sealed class DoubleClickDxfNameChangedEventArgs
    {
        private string oldDoubleClickDxfName;
        private DoubleClickAction dcaChanged;

        /// <summary>
        /// Constructor for the eventargs
        /// </summary>
        /// <param name="doubleClickAction">Doubleclick action where name has been changed</param>
        /// <param name="oldName">Old DoubleClickDxfName</param>
        public DoubleClickDxfNameChangedEventArgs(DoubleClickAction doubleClickAction, string oldName)
        {
            oldDoubleClickDxfName = oldName;
            dcaChanged = doubleClickAction;
        }

        /// <summary>
        /// Gets the old name
        /// </summary>
        public string OldDoubleClickDxfName
        {
            get
            {
                return oldDoubleClickDxfName;
            }
        }

        /// <summary>
        /// Gets the action where name has been changed
        /// </summary>
        public DoubleClickAction DoubleClickActionChanged
        {
            get
            {
                return dcaChanged;
            }
        }
    }
    #endregion

    /// <summary>
    /// Class representing the MenuGroup element
    /// </summary>
    [XmlType()]
    public class MenuGroup : ElementBase
    {
        #region Enums
        /// <summary>
        /// Enum to track modifications to a particular item collection in this menu group
        /// </summary>
        public enum ItemsCollection
        {
            Accelerators = 0,
            DashboardPanelSets,
            DashboardToolPanels,
            DigitizerButtons,
            DoubleClickActions,
            ImageMenus,
            MacroGroups,
            MouseButtons,
            QuickPropertiesObjectTypes,
            RolloverTooltipObjectTypes,
            PopMenus,
            RibbonRoot,
            ScreenMenus,
            TabletMenus,
            TemporaryOverrides,
            Toolbars,
            QuickAccessToobars,
            LspFile
        }
        #endregion

        #region Private Fields
        /// <summary>
        /// Wrapper for the macro group collection
        /// </summary>
        [XmlElement("MacroGroup", typeof(MacroGroup))]
        private MacroGroupCollection _macroGroups;

        /// <summary>
        /// Wrapper for the accelerators collection
        /// </summary>
        private AcceleratorCollection _accelerators;

        /// <summary>
        /// Wrapper for the temporary overrides collection
        /// </summary>
        private TemporaryOverrideCollection _temporaryOverrides;

        /// <summary>
        /// Wrapper for the mouse buttons collection
        /// </summary>
        private MouseButtonGroupCollection _mouseButtons;

        /// <summary>
        /// Wrapper for the digitizer buttons collection
        /// </summary>
        private DigitizerButtonGroupCollection _digitizerButtons;

        /// <summary>
        /// Wrapper for the Pop-up menu collection
        /// </summary>
        private PopMenuCollection _popMenus;

        /// <summary>
        /// Wrapper for the toolbar collection
        /// </summary>
        private ToolbarCollection _toolbars;

        /// <summary>
        /// Wrapper for the Quick access toolbar collection
        /// </summary>
        private QuickAccessToolbarCollection _qatToolbars;

        /// <summary>
        /// Wrapper for the tool panel collection
        /// </summary>
        private ToolPanelCollection _toolpanels;

        /// <summary>
        /// Wrapper for the panel set collection
        /// </summary>
        private PanelSetCollection _panelSets;

        /// <summary>
        /// Wrapper for the Ribbon
        /// </summary>
        private RibbonRoot _ribbonRoot;

        /// <summary>
        /// Wrapper for the Screen menu collection
        /// </summary>
        private ScreenMenuCollection _screenMenus;

        /// <summary>
        /// Wrapper for the image menu collection
        /// </summary>
        private ImageMenuCollection _imageMenus;

        /// <summary>
        /// Wrapper for the tablet menu collection
        /// </summary>
        private TabletMenuCollection _tabletMenus;

        /// <summary>
        /// Wrapper for the quick properties collection
        /// </summary>
        private ObjectTypeCollection _quickPropertiesObjectTypes;

        /// <summary>
        /// Wrapper for the rollover tooltips collection
        /// </summary>
        private ObjectTypeCollection _rolloverTooltipObjectTypes;

        /// <summary>
        /// Wrapper for the double click actions
        /// </summary>
        private DoubleClickCollection _doubleclickActions;

        /// <summary>
        /// Wrapper for the Lisp File collection
        /// </summary>
        [XmlElement("LspFile", typeof(string))]
        private LspFileCollection _lspFiles;

        /// <summary>
        /// The name of the menugroup
        /// </summary>
        private string _name;

        /// <summary>
        /// The display name of the menugroup
        /// </summary>
        private string _displayname;

        /// <summary>
        /// bitmap to track modified items in this menu group
        /// </summary>
        private BitArray _modifiedItems;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor of MenuGroup
        /// </summary>
        internal MenuGroup()
            : base(null)
        {
            ConstructorGuts();
        }

        /// <summary>
        /// Constructor of MenuGroup
        /// Creates a new menu group associated with the specified parent
        /// </summary>
        internal MenuGroup(CustomizationSection parent)
            : this(null, parent)
        {

        }

        /// <summary>
        /// Constructor of MenuGroup.  Creates a new Menu Group associated
        /// with the specified parent, and gives it the specified name
        /// </summary>
        internal MenuGroup(string name, CustomizationSection parent)
            : base(parent)
        {
            // Name is set before the collections exist; with a parent, a name with spaces throws
            // here before ConstructorGuts runs.
            Name = name;
            ConstructorGuts();
        }

        /// <summary>
        /// Common stuff between all constructors
        /// </summary>
        private void ConstructorGuts()
        {
            // All collections get this group as owner; PostProcess later rebuilds any the
            // deserializer leaves null.
            _macroGroups = new MacroGroupCollection(this);
            _accelerators = new AcceleratorCollection(this);
            _temporaryOverrides = new TemporaryOverrideCollection(this);
            _mouseButtons = new MouseButtonGroupCollection(this, BUTTONPREFIX.AUX);
            _digitizerButtons = new DigitizerButtonGroupCollection(this, BUTTONPREFIX.BUTTONS);
            _popMenus = new PopMenuCollection(this);
            _toolbars = new ToolbarCollection(this);
            _qatToolbars = new QuickAccessToolbarCollection( this );

            _screenMenus = new ScreenMenuCollection(this);
            _imageMenus = new ImageMenuCollection(this);
            _tabletMenus = new TabletMenuCollection(this);
            _lspFiles = new LspFileCollection( this );
            _quickPropertiesObjectTypes = new ObjectTypeCollection(this, false);
            _rolloverTooltipObjectTypes = new ObjectTypeCollection(this, true);
            _doubleclickActions = new DoubleClickCollection(this);
            _toolpanels = new ToolPanelCollection(this);
            _panelSets = new PanelSetCollection(this);
            _ribbonRoot = new RibbonRoot(this);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the collection of Macro Groups
        /// </summary>
        public MacroGroupCollection MacroGroups
        {
            get
            {
                return _macroGroups;
            }
        }

        /// <summary>
        /// Gets the collection of Accelerators
        /// </summary>
        public AcceleratorCollection Accelerators
        {
            get
            {
                return _accelerators;
            }
        }

        /// <summary>
        /// Gets the collection of Temporary Overrides
        /// </summary>
        public TemporaryOverrideCollection TemporaryOverrides
        {
            get
            {
                return _temporaryOverrides;
            }
        }

        /// <summary>
        /// Gets the collection of MouseButtons
        /// </summary>
        public MouseButtonGroupCollection MouseButtons
        {
            get
            {
                return _mouseButtons;
            }
        }

        /// <summary>
        /// Gets the collection of DigitizerButtons
        /// </summary>
        public DigitizerButtonGroupCollection DigitizerButtons
        {
            get
            {
                return _digitizerButtons;
            }
        }

        /// <summary>
        /// Gets the collection of Pop-up menus
        /// </summary>
        public PopMenuCollection PopMenus
        {
            get
            {
                return _popMenus;
            }
        }

        /// <summary>
        /// Gets the collection of Toolbars
        /// </summary>
        public ToolbarCollection Toolbars
        {
            get
            {
                return _toolbars;
            }
        }

        /// <summary>
        /// Gets the collection of Quick Access Toolbars
        /// </summary>
        public QuickAccessToolbarCollection QuickAccessToolbars
        {
            get
            {
                return _qatToolbars;
            }
        }

        /// <summary>
        /// Gets the collection of ToolPanels
        /// </summary>
        public ToolPanelCollection ToolPanels
        {
            get
            {
                return _toolpanels;
            }
        }

        /// <summary>
        /// Gets the collection of PanelSets
        /// </summary>
        internal PanelSetCollection PanelSets
        {
            get
            {
                return _panelSets;
            }
        }

        /// <summary>
        /// Gets the dashboard panel set
        /// </summary>
        public PanelSet DashboardPanelSet
        {
            get
            {
                // The dashboard panel set is by rule the first entry; an empty collection gives
                // null.
                if ((PanelSets.Count > 0))
                    return PanelSets[0];
                return null;
            }
        }

        /// <summary>
        /// Gets the ribbon root
        /// </summary>
        public RibbonRoot RibbonRoot
        {
            get
            {
                return _ribbonRoot;
            }
        }

        /// <summary>
        /// Gets the collection of Screen menus
        /// </summary>
        public ScreenMenuCollection ScreenMenus
        {
            get
            {
                return _screenMenus;
            }
        }

        /// <summary>
        /// Gets the collection of Image menus
        /// </summary>
        public ImageMenuCollection ImageMenus
        {
            get
            {
                return _imageMenus;
            }
        }

        /// <summary>
        /// Gets the collection of Tablet menus
        /// </summary>
        public TabletMenuCollection TabletMenus
        {
            get
            {
                return _tabletMenus;
            }
        }

        /// <summary>
        /// Gets the collection of QuickProperties object types
        /// </summary>
        public ObjectTypeCollection QuickPropertiesObjectTypes
        {
            get
            {
                return _quickPropertiesObjectTypes;
            }
        }

        /// <summary>
        /// Gets the collection of RolloverTooltip object types
        /// </summary>
        public ObjectTypeCollection RolloverTooltipObjectTypes
        {
            get
            {
                return _rolloverTooltipObjectTypes;
            }
        }

        /// <summary>
        /// Gets the collection of DoubleClick Actions
        /// </summary>
        public DoubleClickCollection DoubleClickActions
        {
            get
            {
                return _doubleclickActions;
            }
        }

        /// <summary>
        /// Gets the collection of Lsp Files
        /// </summary>
        public LspFileCollection LspFiles
        {
            get
            {
                return _lspFiles;
            }
        }

        /// <summary>
        /// Gets or sets the name of the menu group
        /// </summary>
        [XmlAttribute(DataType = "ID")]
        public string Name
        {
            get
            {
                if (_name != null)
                {
                    // The name is always returned upper-cased, so lookups and comparisons through
                    // this property see "ACAD" whether "acad" or "Acad" was stored.
                    return _name.ToUpper();
                }
                return null;
            }
            set
            {
                // The comparison is against the stored, un-normalized value, so setting "acad"
                // over a stored "ACAD" still counts as a change and goes through the rename path.
                if (_name != value)
                {
                    // Spaces are rejected only for a group that has a parent and only outside
                    // parsing, so a name read from a file is taken as it is even if it holds a
                    // space.
                    if (Parent != null && !CustomizationSection.IsParsing && (value.IndexOf(" ", StringComparison.InvariantCultureIgnoreCase) != -1))
                    {
                        throw new ArgumentOutOfRangeException("Name", value, LocalAPIResources.GetString("ERROR_MenuGroup_Name_Cannot_Contain_Spaces"));
                    }
                    // Reads through the Name getter, so oldName is already upper-cased; the rename
                    // notice and the event both carry the upper-case form of the old and new
                    // names.
                    string oldName = this.Name;
                    _name = value;
                    // No rename is propagated while parsing, on the first assignment (oldName is
                    // null) or when the name is set to null; only a real rename of a named group
                    // calls UpdateMenuGroupName and raises MenuGroupNameChanged.
                    if (!CustomizationSection.IsParsing && oldName != null && _name != null)
                    {
                        GetCUI().UpdateMenuGroupName(oldName, this.Name, false);
                        FireMenuGroupNameChanged(oldName);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the display name of the menu group
        /// </summary>
        public string DisplayName
        {
            get
            {
                return _displayname;
            }
            set
            {
                _displayname = value;
            }
        }

        /// <summary>
        /// Gets or sets the parent CustomizationSection of this menugroup
        /// </summary>
        [XmlIgnore]
        internal CustomizationSection Parent
        {
            get
            {
                return (CustomizationSection)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }
        #endregion

        /// <summary>
        /// Post processing step after deserialization
        /// </summary>
        internal override void PostProcess(ElementBase cs)
        {
            base.PostProcess((CustomizationSection)cs);

            // Each collection is recreated if the deserializer left it null and then
            // post-processed, so every collection property is non-null after this method.
            if (this.MacroGroups == null)
            {
                _macroGroups = new MacroGroupCollection(this);

                // create macro group named same as parent if missing
                new MacroGroup(Name, CustomizationSection.IsBldEnv(), this);
            }
            else
            {
                foreach (MacroGroup mg in MacroGroups)
                {
                    mg.PostProcess(this);
                }
            }

            if (this.Accelerators == null)
            {
                _accelerators = new AcceleratorCollection(this);
            }
            Accelerators.PostProcessCollection(this);

            if (this.TemporaryOverrides == null)
            {
                _temporaryOverrides = new TemporaryOverrideCollection(this);
            }
            TemporaryOverrides.PostProcessCollection(this);

            if (this.MouseButtons == null)
            {
                _mouseButtons = new MouseButtonGroupCollection(this, BUTTONPREFIX.AUX);
            }
            else
            {
                // A deserialized collection does not carry its prefix, so it is reassigned here to
                // match the one set by the constructor (AUX for mouse, BUTTONS for digitizer).
                MouseButtons._internalPrefix = BUTTONPREFIX.AUX;
            }
            MouseButtons.PostProcessCollection(this);

            if (this.DigitizerButtons == null)
            {
                _digitizerButtons = new DigitizerButtonGroupCollection(this, BUTTONPREFIX.BUTTONS);
            }
            else
            {
                _digitizerButtons._internalPrefix = BUTTONPREFIX.BUTTONS;
            }
            DigitizerButtons.PostProcessCollection(this);

            if (PopMenus == null)
            {
                _popMenus = new PopMenuCollection(this);
            }
            PopMenus.PostProcessCollection(this);

            if (Toolbars == null)
            {
                _toolbars = new ToolbarCollection(this);
            }
            Toolbars.PostProcessCollection(this);

            if (this.ToolPanels == null)
            {
                _toolpanels = new ToolPanelCollection(this);
            }
            ToolPanels.PostProcessCollection(this);

            if (this.PanelSets == null)
            {
                _panelSets = new PanelSetCollection(this);
            }

            // Creating the default panel set would mark the section modified; the earlier flag is
            // captured so that a file that was clean on load stays clean and is not reported as
            // changed.
            if (this.DashboardPanelSet == null)
            {
                bool wasModified = CustomizationSection.IsModified;
                new PanelSet(this);
                // Only clears the flag if it was clean before; a section already modified keeps
                // its state.
                if (!wasModified)
                    CustomizationSection.makeClean();
            }
            PanelSets.PostProcessCollection(this);

            if (this._ribbonRoot == null)
            {
                _ribbonRoot = new RibbonRoot(this);
            }
            _ribbonRoot.PostProcess(this);

            if( _qatToolbars == null )
            {
                _qatToolbars = new QuickAccessToolbarCollection( this );
            }
            QuickAccessToolbars.PostProcessCollection( this );

            if (this.ScreenMenus == null)
            {
                _screenMenus = new ScreenMenuCollection(this);
            }
            ScreenMenus.PostProcessCollection(this);

            if (this.ImageMenus == null)
            {
                _imageMenus = new ImageMenuCollection(this);
            }
            ImageMenus.PostProcessCollection(this);

            if (this.TabletMenus == null)
            {
                _tabletMenus = new TabletMenuCollection(this);
            }
            TabletMenus.PostProcessCollection(this);

            if( this.LspFiles == null )
            {
                _lspFiles = new LspFileCollection( this );
            }
            LspFiles.PostProcessCollection( this );

            if (DoubleClickActions == null)
            {
                _doubleclickActions = new DoubleClickCollection(this);
            }
            DoubleClickActions.PostProcessCollection(this);


            if (this.QuickPropertiesObjectTypes == null)
            {
                _quickPropertiesObjectTypes = new ObjectTypeCollection(this, false);
            }
            _quickPropertiesObjectTypes.PostProcessCollection(this);

            if (this.RolloverTooltipObjectTypes == null)
            {
                _rolloverTooltipObjectTypes = new ObjectTypeCollection(this, true);
            }
            _rolloverTooltipObjectTypes.PostProcessCollection(this);

            // strip ampersands in macro titles
            if (MacroGroups != null)
            {
                foreach (MacroGroup mg in MacroGroups)
                {
                    foreach (MenuMacro mm in mg.MenuMacros)
                    {
                        if (mm.macro.Name != null)
                        {
                            string title = mm.macro.Name;
                            // Ordinal search so the ampersand is matched as the literal character
                            // regardless of culture.
                            int pos = title.IndexOf("&",
                                                StringComparison.Ordinal);
                            if (pos != -1)
                            {
                                title = title.Remove(pos, 1);
                                // A name made only of "&" would become empty; in that case the
                                // original name is kept.
                                if (title.Length > 0)
                                {
                                    mm.macro.Name = title;
                                }
                            }
                        }
                    }
                }
            }
        }

        #region ShortcutKey Event Support
        public event ShortcutKeyChangedEventHandler ShortcutKeyChanged;

        /// <summary>
        /// Fires the ShortcutKeyChanged event
        /// </summary>
        /// <param name="shortcutKey"></param>
        internal void FireShortcutKeyChanged(IShortcutKeyCombo shortcutKey, ShortcutKeyChangeAction action)
        {
            if (ShortcutKeyChanged != null)
            {
                ShortcutKeyChanged(this, new ShortcutKeyChangedEventArgs(shortcutKey, action));
            }
        }
        #endregion

        #region MenuGroup Name Changed Event Support
        /// <summary>
        /// Name change event
        /// </summary>
        public event MenuGroupNameChangedEventHandler MenuGroupNameChanged;
        /// <summary>
        /// Fires the menugroup name changed event to the registered event handlers
        /// </summary>
        void FireMenuGroupNameChanged(string oldName)
        {
            if (MenuGroupNameChanged != null)
            {
                MenuGroupNameChanged(this, new MenuGroupNameChangedEventArgs(oldName));
            }
        }
        #endregion

        #region MacroName Changed Event Support
        /// <summary>
        /// Macro Name Changed Event
        /// </summary>
        public event MacroNameChangedEventHandler MacroNameChanged;
        /// <summary>
        /// Fires the Macro name changed event to the registered event handlers
        /// </summary>
        public void FireMacroNameChanged(Macro macro, string oldMacroName)
        {
            if (MacroNameChanged != null)
            {
                MacroNameChanged(this, new MacroNameChangedEventArgs(macro, oldMacroName));
            }
        }
        #endregion

        #region DoubleClick Dxfname Changed event
        /// <summary>
        /// Doubleclick DxfName Changed Event
        /// </summary>
        public event DoubleClickDxfNameChangedEventHandler DoubleClickDxfNameChanged;
        /// <summary>
        /// Fires the DoubleClickDxfName Changed event to the registered event handlers
        /// </summary>
        public void FireDoubleClickDxfNameChanged(DoubleClickAction doubleClickAction, string oldActionName)
        {
            if (DoubleClickDxfNameChanged != null)
            {
                // Unlike the other events, the sender passed here is the double-click action, not
                // this menu group.
                DoubleClickDxfNameChanged(doubleClickAction, new DoubleClickDxfNameChangedEventArgs(doubleClickAction, oldActionName));
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Look for the macrogroup in this menugroup
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public MacroGroup FindMacroGroup(string groupName)
        {
            if (MacroGroups != null)
            {
                foreach (MacroGroup mg in MacroGroups)
                {
                    // Plain ordinal, case-sensitive comparison; a null groupName matches only a
                    // group whose Name is null.
                    if (mg.Name == groupName)
                    {
                        return mg;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Conveys a modifed item collection to the menugroup
        /// </summary>
        /// <param name="ic">modified item collection - see MenuGroup.ItemsCollection</param>
        public void SetModifiedItems(ItemsCollection ic)
        {
            if (_modifiedItems == null)
            {
                // The array has 20 bits, two more than the ItemsCollection members (0 to 17); a
                // new member past index 19 would make the indexer throw
                // ArgumentOutOfRangeException.
                _modifiedItems = new BitArray(20, false);
            }
            _modifiedItems[(int)ic] = true;

            // support for loaded workspaces (MenuGroup.Toolbars is tracked)
            // warn user about mnr out of sync condition
            if (ic == ItemsCollection.Toolbars)
            {
                // Parent is not null-checked here; a group with no parent section would throw on a
                // Toolbars change.
                this.Parent.SetMNRRebuildRequired();
            }

            this.CustomizationSection.FireModifiedEvent();
        }

        /// <summary>
        /// Returns a bool indicating if ItemsCollection ic has been modified since last save
        /// </summary>
        /// <param name="ic">item to query modified status of</param>
        /// <returns>true if item has been modified since last save</returns>
        public bool IsModified(ItemsCollection ic)
        {
            // Before any call to SetModifiedItems the array does not exist, so every collection
            // reads as unmodified.
            return (_modifiedItems != null)? _modifiedItems[(int)ic] : false;
        }

        /// <summary>
        /// Returns a bool indicating if any item has been modified since last save
        /// </summary>
        public bool AnyModified
        {
            get
            {
                if (_modifiedItems == null)
                {
                    return false;
                }
                // Scans all 20 bits, including the two not mapped to an ItemsCollection member;
                // those are only ever false.
                foreach (bool b in _modifiedItems)
                {
                    if (b == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Clears all modified flags on MenuGroup
        /// </summary>
        internal void ClearModifiedItems()
        {
            if (_modifiedItems != null)
            {
                // The array is kept and only reset, so later checks report false rather than
                // lazily recreating it.
                _modifiedItems.SetAll(false);
            }
            // The modified event fires even when nothing was flagged, so listeners refresh after
            // every clear.
            this.CustomizationSection.FireModifiedEvent();
        }
        #endregion
    }
}
