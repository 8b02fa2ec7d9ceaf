using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Customization
{
    /**
    * <summary>
    * Base class that provides revision information for those objects that require that information.
    * Not all objects in the customization will require revision information. 
    * This type will not be serialized.
    * </summary>
    */
    public abstract class VersionableElement : ElementBase
    {
        #region Private members
        private Revision m_revision;

        private Revision _compatibleRevision = null;
        #endregion

        /**
        * <summary>
        * A constructor for derived classes that are versionable.  THIS MUST BE A PROTECTED CONSTRUCTOR.
        * </summary>
        * <param name="parent">The object/element that contains this instance.</param>
        */
        protected VersionableElement(ElementBase parent) : this(parent, null)
        {
        }

        /**
        * <summary>
        * A constructor for derived classes that are versionable.  THIS MUST BE A PROTECTED CONSTRUCTOR.
        * </summary>
        * <param name="parent">The object/element that contains this instance.</param>
        * <param name="revision">Revision information to set on this instance.</param>
        */
        /// <internalonly/>
        protected VersionableElement(ElementBase parent, Version revision)
            : base(parent)
        {
            // Elements built without a parent, such as the parameterless serializer constructors,
            // get no revision. Revision then stays null until UpdateRevision or SerializedRevision
            // sets it, and every reader below has to handle that null.
            if (parent != null)
            {
                m_revision = new Revision(revision);
            }
        }

        /**
        * <summary>
        * A constructor for derived classes that are versionable.  THIS MUST BE AN INTERNAL CONSTRUCTOR.
        * </summary>
        * <param name="parent">The object/element that contains this instance.</param>
        * <param name="revision">Revision information to set on this instance.</param>
        */
        /// <internalonly/>
        internal VersionableElement(ElementBase parent, Revision revision)
            : base(parent)
        {
            if (parent != null)
            {
                if (revision != null)
                {
                    m_revision = new Revision(revision);
                }
                else
                {
                    // With a parent but no revision to copy, the revision comes from the section's
                    // current stamp instead of staying null.
                    m_revision = CustomizationSection.GetRev();
                }
            }
        }

        /**
        * <summary>
        * Gets the revision information for this instance.
        * This will not be serialized.
        * </summary>
        */
        internal Revision Revision
        {
            get { return m_revision; }
        }

        internal Revision SerializedRevision
        {
            set { m_revision = value; }
        }

        /// <internalonly/>
        internal virtual void UpdateRevision()
        {
            // A parentless element, or one whose section cannot be found, is left unstamped and
            // raises no modified notification.
            if (Parent != null)
            {
                CustomizationSection cs = CustomizationSection;
                if (cs == null)
                    return;

                if (m_revision != null)
                {
                    // Reuses the existing Revision object and restamps only major/minor/user, so
                    // the update version and update type already on it are kept.
                    m_revision.Compatibility = Version.CurrentVersion;
                }
                else
                {
                    m_revision = new Revision(Version.CurrentVersion);
                }

                // Marks the element dirty before the section is told, so handlers of the section
                // event see the element as modified.
                SetIsModified();
                cs.FireModifiedEvent();
            }
        }

        public Version ModifiedRevision
        {
            get
            {
                // An element with no revision reports the current release, which makes it look
                // freshly changed rather than Unknown.
                if (m_revision == null)
                {
                    return Version.CurrentVersion;
                }

                return m_revision.Compatibility;
            }
        }

         /**
        * <summary>
        * Gets or sets the version of AutoCAD that this instance was compatible
        * with when it was loaded from a .CUIX cuix file.
        * </summary>
        */
        internal Revision CompatibilityRevision
        {
            get { return _compatibleRevision; }
            set
            {
                // Revision overloads == to compare by value, so assigning an equal but distinct
                // object keeps the existing reference.
                if (_compatibleRevision != value)
                {
                    _compatibleRevision = value;
                }
            }
        }

        public virtual void SetRevision()
        {
            UpdateRevision();
        }

        public event EventHandler Modified;

        public void FireModifiedEvent()
        {
            if (Modified != null)
            {
                Modified(this, EventArgs.Empty);
            }
        }

        /**
        * <summary>
        * Identifies whether the element was modified by the user.
        * Defaults to false, but will be true if the element was 
        * added or modifed by the user.
        * </summary>
        */
        public bool UserModified()
        {
            // A parentless element has no revision and so never counts as user-modified.
            if (Revision == null)
            {
                return false;
            }
            
            return Revision.UserVersion > 0;
        }

        internal bool IsCompatible
        {
            get
            {
                // No recorded load-time revision means nothing constrains the element, so it is
                // treated as compatible.
                if (_compatibleRevision == null)
                {
                    return true;
                }
                else
                {
                    // The element is compatible when its load-time major/minor is at or below the
                    // running major/minor. The user version is not looked at. For example, with
                    // the current version at 24.3, 24.3 and 23.9 pass and 24.4 fails.
                    if (_compatibleRevision.MajorVersion < CustomizationSection.CurrMajorVer)
                        return true;
                    else if (_compatibleRevision.MajorVersion == CustomizationSection.CurrMajorVer &&
                        _compatibleRevision.MinorVersion <= CustomizationSection.CurrMinorVer)
                        return true;
                    else
                        return false;
                }
            }
        }

        #region InternalUseOnly properties to support seamless CUI updates.
        /// <internalonly/>
        public void addInternalUseProperties(IPropertyBag bag)
        {
            // Only internaluse builds will have this property available.
            if (!CustomizationSection.IsAcadBldEnv())
                return;

            // One boolean property is added per product variant, labelled with that variant's
            // display name. With no diffs loaded, only the two update properties below are added.
            if (CustomizationSection.mDiffs != null)
            {
                // This control can only be added/diffed based on the D-O-M tree, so it should always have
                // a menu group parent.  Lonely controls are handled in their own unique way. If that
                // were to change, we'd have to navigate the tree to look for a parent menu group.
                foreach (CustomizationModification mod in CustomizationSection.mDiffs)
                {
                    bag.AddProperty(this, "", mod.MenuGroupDisplayName, typeof(bool), Util.PROP_CAT_Internal,
                                    "Is this " + GetType().Name + " available in " + mod.MenuGroupName + " products?",
                                    true, "", PropertyConverters.LocalizedBooleanConverter);
                }
            }

            // Internal-use properties for the seamless update process.
            bag.AddProperty(this, "", "UpdateVersion", typeof(int), Util.PROP_CAT_Internal,
                            "New UI added in an update should be marked with the appropriate version. This property is only used for new/updated controls delivered in a seamless update.",
                            Revision == null ? 0 : Revision.UpdateVersion, "", 
                            PropertyConverters.NOCONVERTER);

            // Without a revision, the update version shows as 0 and the update type as None, which
            // matches the Revision defaults.
            bag.AddProperty(this, "ListStyle", "UpdateType", typeof(UpdateType), Util.PROP_CAT_Internal,
                "Indicate whether this update is a new or modified control. This property is only used for new/updated controls delivered in a seamless update.",
                Revision == null ? UpdateType.None : Revision.UpdateType, "",
                PropertyConverters.UpdateTypeConverter);
        }
        #endregion  // InternalUseOnly properties to support seamless CUI updates.
    }

    /**
    * <summary>
    * Base class that all elements that contain references to macros will inherit from.
    * It also provides revision information for those objects that require that information.
    * This type will not be serialized.
    * </summary>
    */
    public abstract class CustomizationReference : CustomizationElement, IReference
    {
        #region Private members
        System.String m_macroID;
        #endregion

        /**
        * <summary>
        * A constructor for derived classes that are versionable.  THIS MUST BE A PROTECTED CONSTRUCTOR.
        * </summary>
        * <param name="parent">The object/element that contains this instance.</param>
        */
        protected CustomizationReference(ElementBase parent)
            : base(parent)
        {
        }

        /**
        * <summary>
        * A constructor for derived classes that are versionable.  THIS MUST BE A PROTECTED CONSTRUCTOR.
        * </summary>
        * <param name="parent">The object/element that contains this instance.</param>
        */
        protected CustomizationReference(ElementBase parent, System.String macroID)
            : this(parent, macroID, Version.CurrentVersion)
        {
        }

        /**
       * <summary>
       * A constructor for derived classes that are versionable and types that are used in "macro references".  
       * THIS MUST BE A PROTECTED CONSTRUCTOR.
       * </summary>
       * <param name="parent">The object/element that contains this instance.</param>
       * <param name="macroID">The UID that references a macro.</param>
       * <param name="revision">Revision information to set on this instance.</param>
       */
        /// <internalonly/>
        protected CustomizationReference(ElementBase parent, System.String macroID,
                                         Version revision)
            : base(parent, revision)
        {
            m_macroID = macroID;
        }

        /**
        * <summary>
        * Gets/Sets the macro id of the macro this references.
        * </summary>
        */
        [XmlAttribute]
        public System.String MacroID
        {
            get { return m_macroID; }
            set
            {
                // The comparison is ordinal string equality, so an assignment that changes only
                // case still counts as a change and updates the macro reference map.
                if (m_macroID != value)
                {
                    String oldValue = m_macroID;
                    
                    m_macroID = value;

                    // During parsing the reference map is not updated here. PostProcess registers
                    // each reference once the tree is built, which avoids registering it twice.
                    if (!CustomizationSection.IsParsing && Parent != null && Parent.GetCUI() != null)
                        Parent.GetCUI().UpdateMacroRef(oldValue, m_macroID, this);

                    // The revision changes even while parsing, because the setter always calls it
                    // on a real change. UpdateRevision itself does nothing for a parentless
                    // element.
                    UpdateRevision();
                }
            }
        }

        /**
        * <summary>
        * Gets the menu macro this reference references by looking up the Macro ID.
        * </summary>
        */
        public MenuMacro MenuMacroReference
        {
            get
            {
                if (String.IsNullOrEmpty(MacroID))
                    return null;

                // The lookup goes through the section-wide UID table. The cast throws if the ID
                // belongs to an element that is not a MenuMacro.
                return (MenuMacro)CustomizationSection.UIDTable[MacroID];
            }
        }

        protected void addProperties(IPropertyBag bag, bool includeImages, bool includeName)
        {
            MenuMacro macro = MenuMacroReference;
            if (macro != null)
            {
                // Macro properties are listed before this element's own UID property, so they come
                // first in the bag.
                macro.macro.addProperties(bag, includeImages, includeName);
            }

            string desc = string.Format(LocalAPIResources.GetString("PROP_Description_UID"),
                                        LocalAPIResources.GetString("NAME_MenuItem"));
            bag.AddProperty(this, "MacroID", LocalAPIResources.GetString("PROP_Name_UID"),
                            typeof (string), Util.PROP_CAT_Advanced, desc, MacroID, true);
        }

        /// <internalonly/>
        override internal void PostProcess(ElementBase obj)
        {
            base.PostProcess(obj);

            AddMacroRef(this);
        }

        internal static void AddMacroRef(CustomizationElement element)
        {
            IReference reference = element as IReference;

            // element is dereferenced through reference only after the null test on reference, so a null
            // element simply returns. A reference whose MacroID is null, such as a blank tablet
            // line, is not registered.
            if (reference != null && reference.MacroID != null && element != null)
                element.GetCUI().AddMacroRef(reference.MacroID, element);
        }
    }

    /**
    * <summary>
    * Base class that all elements that will have UIDs will inherit from.
    * It also provides revision information for those objects that require that information.
    * Not all objects will have revision information. This type will not be serialized.
    * </summary>
    */
    public class CustomizationElement : VersionableElement
    {
        #region Private members
        string m_uid;
        #endregion

        /**
        * <summary>
        * A constructor for derived classes that are not versionable.  THIS MUST BE A PROTECTED CONSTRUCTOR.
        * </summary>
        * <param name="parent">The object/element that contains this instance.</param>
        */
        public CustomizationElement(ElementBase parent)
            : this(parent, Version.CurrentVersion)
        {
        }

        /**
        * <summary>
        * A constructor for derived classes that are not versionable.  THIS MUST BE A PROTECTED CONSTRUCTOR.
        * </summary>
        * <param name="parent">The object/element that contains this instance.</param>
        * <param name="revision">Revision information to set on this instance.</param>
        */
        public CustomizationElement(ElementBase parent, Version revision)
            : base(parent, revision)
        {
            if (Parent != null)
            {
                // Passing null asks the table to issue a new ID with this type's prefix. Because
                // GetUIDPrefix is virtual and called from a base constructor, a subclass override
                // runs before that subclass's own constructor body.
                m_uid = CustomizationSection.UIDTable.IssueUID(null, GetUIDPrefix(), this);
            }
        }

        /**
        * <summary>
        * A constructor for derived classes that are not versionable.  THIS MUST BE AN INTERNAL CONSTRUCTOR.
        * </summary>
        * <param name="parent">The object/element that contains this instance.</param>
        * <param name="revision">Revision information to set on this instance.</param>
        */
        /// <internalonly/>
        internal CustomizationElement(ElementBase parent, Revision revision)
            : base(parent, revision)
        {
            if (Parent != null)
            {
                m_uid = CustomizationSection.UIDTable.IssueUID(null, GetUIDPrefix(), this);
            }
        }

        /**
        * <summary>
        * Gets/sets a unique id for this element.
        * </summary>
        */
        [XmlAttribute(DataType = "ID")]
        public virtual string ElementID
        {
            get { return m_uid; }
            set
            {
                // For a parentless element, such as one created by the serializer, the value is
                // stored as-is without going through the UID table. PostProcess registers it
                // later.
                if (Parent == null)
                {
                    // This is either the application object or it was created from outside a
                    // customization document. In either case, don't allow this to be set, because
                    // there can't be UID coming in.
                    m_uid = value;
                    return;
                }

                String oldValue = m_uid;
                // The table may hand back a different ID than requested, for example when the
                // requested one is empty or already taken. m_uid always holds what was issued.
                m_uid = CustomizationSection.UIDTable.IssueUID(value, GetUIDPrefix(), this);

                // A substituted ID counts as a change to the element, so it is restamped as the
                // current release.
                if (m_uid != value)
                {
                    // Issued a C_ or similar type of UID, so our revision should change.
                    UpdateRevision();
                }

                // The old ID is released only if the table still maps it to this element, so an ID
                // that another element now owns is left alone.
                if (!String.IsNullOrEmpty(oldValue) &&
                    oldValue != m_uid &&
                    CustomizationSection.UIDTable[oldValue] == this)
                {
                    CustomizationSection.UIDTable.Remove(oldValue);
                }
            }
        }

        /**
         * <summary>
         * Gets/sets whether the target element ID is preserved.
         * </summary>
         */
        public bool PreserveTargetElementID { get; set; }

        /// <internalonly/>
        virtual internal string GetUIDPrefix()
        {
            return "UID" + UserPrefix();
        }

        /// <internalonly/>
        internal void NullifyUID()
        {
            m_uid = null;
        }

        protected string UserPrefix()
        {
            // Outside the build environment, the prefix gets a "U" so that user-created IDs are
            // set apart. For example, a tablet item becomes "TMIU…" rather than "TMI…".
            if (CustomizationSection.IsBldEnv() == false)
                return "U";

            return string.Empty;
        }

        /// <internalonly/>
        override internal void PostProcess(ElementBase parent)
        {
            base.PostProcess(parent);

            // Add the parsed element to our UIDTable.
            CustomizationSection.UIDTable.PostProcessElement(this);
        }

        public virtual void FillPropertyBag(IPropertyBag bag)
        {
        }

        public virtual void Replace(CustomizationElement element)
        {
        }

        /// <internalonly/>
        internal virtual bool GetVerticalSupport(String str)
        {
            // If the diffs are empty, this menu section should show.
            if (CustomizationSection.mDiffs == null)
                return true;

            // Search the main menu diffs class for this menu group.
            // Once found, look through the removes to see if this
            // item is in this menu group.
            foreach (CustomizationModification mod in CustomizationSection.mDiffs)
            {
                // Only the first diff whose name matches is consulted. A variant name with no diff
                // counts as supported.
                if (mod.MenuGroupName == str)
                    return !mod.Removes.Contains(ElementID);
            }
            return true;
        }

        internal virtual void SetVerticalSupport(String str, bool value)
        {
            // If the diffs are empty, this menu section should show.
            if (CustomizationSection.mDiffs == null)
                return;

            // Search the main menu diffs class for this menu group.
            // Once found, look through the removes to see if this
            // item is in this menu group.
            foreach (CustomizationModification mod in CustomizationSection.mDiffs)
            {
                // A diff still being parsed is left alone, so loading a file cannot add or remove
                // entries. The GetVerticalSupport check makes a repeated set with the same value a
                // no-op.
                if (mod.MenuGroupName == str &&
                    GetVerticalSupport(str) != value &&
                    mod.IsParsing == false)
                {
                    if (value)
                    {
                        // Since we "SHOULD" only be here if User wants to turn on, but it
                        // isn't in our removes, we call DeleteItem . . .
                        mod.DeleteItem(ElementID);
                    }
                    else
                    {
                        // Turning support off adds this element's ID to the variant's remove list.
                        mod.AddItem(new ModificationItem(MODIFICATIONACTION.Remove, ElementID));
                    }
                    SetIsModified();
                }
            }
        }
    }

    /**
    * <summary>
    * Represents the header information of a menu.
    * </summary>
    */
    [XmlType]
    public class HeaderSection : CustomizationElement
    {
        #region Private members
        CommonConfiguration m_commonConfiguration;

        WorkspaceCollection m_workspaces;

        FileReferences m_fileReferences;
        #endregion

        /**
        * <summary>
        * Default Constructor for this class.
        * </summary>
        */
        /// <internalonly/>
        internal HeaderSection()
            : base(null)
        {
            // The parentless constructor still creates the child objects, so a deserialized header
            // never has null configuration or workspaces until the serializer replaces them.
            m_commonConfiguration = new CommonConfiguration(this);
            m_workspaces = new WorkspaceCollection(this);
        }

        /**
        * <summary>
        * Parameterized constructor for this class.
        * </summary>
        */
        /// <internalonly/>
        internal HeaderSection(CustomizationSection parent)
            : base(parent)
        {
            m_commonConfiguration = new CommonConfiguration(this);
            m_workspaces = new WorkspaceCollection(this);
        }

        /**
        * <summary>
        * Gets common configuration information (PGP file path, image mapping information).
        * </summary>
        */
        /// <internalonly/>
        internal
            CommonConfiguration CommonConfiguration
        {
            get { return m_commonConfiguration; }
        }

        /**
        * <summary>
        * Gets workspace configuration information such as whether to show this workspace in the toogle workspace,
        * dialog box and the workspace name.
        * </summary>
        */
        /// <internalonly/>
        internal
            WorkspaceCollection Workspaces
        {
            get { return m_workspaces; }
        }

        [XmlIgnore]
        internal
            CustomizationSection Parent
        {
            get { return (CustomizationSection) base.Parent; }
            set { base.Parent = value; }
        }

        /// <summary>
        /// Dirty tracking for the header is sent to the owning section instead of being kept on the
        /// header. A header with no section records nothing.
        /// </summary>
        public override void SetIsModified()
        {
            if (Parent != null)
            {
                Parent.SetHeaderSectionIsModified();
            }
        }

        /// <internalonly/>
        override internal void PostProcess(ElementBase par)
        {
            CustomizationSection cs = (CustomizationSection) par;

            base.PostProcess(cs);

            // The serializer may have left these null if the file lacked the elements, so they are
            // recreated before post-processing walks them.
            if (CommonConfiguration == null)
            {
                m_commonConfiguration = new CommonConfiguration(this);
            }
            CommonConfiguration.PostProcess(this);
            if (Workspaces == null)
            {
                m_workspaces = new WorkspaceCollection(this);
            }
            Workspaces.PostProcessCollection(this);
        }

        /// <internalonly/>
        internal
            FileReferences
            FileReferences
        {
            get { return m_fileReferences; }
            set { m_fileReferences = value; }
        }
    }

    [XmlType]
    internal class WorkspaceConfig : CustomizationElement, IComparer
    {
        #region Private members
        private XlateString _name;
        private bool m_display;
        private bool m_myWorkspace;
        #endregion

        /// <internalonly/>
        internal XlateString SerializedName
        {
            get { return _name; }
            set { _name = value; }
        }

        /**
        * <summary>
        * Gets/Sets the workspace name.
        * </summary>
        */
        [XmlIgnore]
        public String Name
        {
            get { return XlateString.ToString(_name); }
            set
            {
                // Compares the resolved text, so assigning the same name again creates no new
                // string and leaves the revision unchanged.
                if (Name != value)
                {
                    _name = XlateString.Assign(this, _name, value);
                    UpdateRevision();
                }
            }
        }

        /**
        * <summary>
        * Gets/Sets a value that represents whether to dispay this workspace name.
        * A value of false indicates that the workspace name  will not be 
        * be displayed in the toolbar or or Workspace Settings dialog box but 
        * it will still be loaded in the ACADMENUGROUP.
        * </summary>
        */
        [XmlAttribute]
        public bool Display
        {
            get { return m_display; }
            set
            {
                if (m_display != value)
                {
                    m_display = value;
                    UpdateRevision();
                }
            }
        }

        /**
        * <summary>
        * Indicates if the workspace is a native AutoCAD workspace or a user created workspace.
        * </summary>
        */
        [XmlAttribute]
        public bool myWorkspace
        {
            get { return m_myWorkspace; }
            set
            {
                if (m_myWorkspace != value)
                {
                    m_myWorkspace = value;
                    UpdateRevision();
                }
            }
        }

        [XmlIgnore]
        public HeaderSection Parent
        {
            get { return (HeaderSection) base.Parent; }
            set { base.Parent = value; }
        }

        public WorkspaceConfig()
            : base(null)
        {
        }

        public WorkspaceConfig(HeaderSection par)
            : base(par)
        {
            m_display = false;
            m_myWorkspace = false;
        }

        public WorkspaceConfig(HeaderSection par, string name, bool display, bool myWSFlag)
            : base(par)
        {
            // The name goes through the property setter, which stamps a revision. The two flags
            // are written to their fields directly and do not.
            Name = name;
            m_display = display;
            m_myWorkspace = myWSFlag;
        }

        /// <internalonly/>
        public int Compare(object obj1, object obj2)
        {
            // Names are compared ordinal, so the order is case-sensitive and culture-independent,
            // for example "Zeta" sorts before "alpha".
            WorkspaceConfig first = (WorkspaceConfig) obj1;
            WorkspaceConfig second = (WorkspaceConfig) obj2;
            return String.Compare(first.Name, second.Name, StringComparison.Ordinal);
        }

        /// <internalonly/>
        override internal void PostProcess(ElementBase par)
        {
            base.PostProcess(par);

            // The name string is registered with the UID table after the element itself.
            CustomizationSection.UIDTable.PostProcessXlateString(_name);
        }

        internal override string GetUIDPrefix()
        {
            return "WSC" + UserPrefix();
        }
    }

    [XmlType]
    internal class WorkspaceConfigurationCollection : ElementBase
    {
        #region Private members
        private ArrayList _workspaceConfigs;
        #endregion

        /**
        * <summary>
        * Gets the collection of WorkspaceConfig objects.
        * </summary>
        */
        [XmlElement("WorkspaceConfig", typeof (WorkspaceConfig))]
        public ArrayList WorkspaceConfigs
        {
            get { return _workspaceConfigs; }
        }

        [XmlIgnore]
        public HeaderSection Parent
        {
            get { return (HeaderSection) base.Parent; }
            set { base.Parent = value; }
        }

        public WorkspaceConfigurationCollection()
            : base(null)
        {
            _workspaceConfigs = new ArrayList();
        }

        public WorkspaceConfigurationCollection(HeaderSection parent)
            : base(parent)
        {
            _workspaceConfigs = new ArrayList();
        }

        /// <internalonly/>
        override internal void PostProcess(ElementBase par)
        {
            base.PostProcess(par);

            foreach (WorkspaceConfig workspaceConfig in WorkspaceConfigs)
            {
                workspaceConfig.PostProcess(Parent);
            }
        }
    }

    [XmlType]
    internal class CommonConfiguration : ElementBase
    {
        #region Private members
        #endregion

        /**
        * <summary>
        * Gets common items such as PGP file path and image mapping information.
        * </summary>
        */
        public CommonItems CommonItems;

        [XmlIgnore]
        public HeaderSection Parent
        {
            get { return (HeaderSection) base.Parent; }
            set { base.Parent = value; }
        }

        public CommonConfiguration()
            : base(null)
        {
        }

        public CommonConfiguration(HeaderSection par)
            : base(par)
        {
            CommonItems = new CommonItems(this);
        }

        /// <internalonly/>
        override internal void PostProcess(ElementBase hd)
        {
            base.PostProcess(hd);

            if (CommonItems != null)
            {
                CommonItems.PostProcess(this);
            }
        }
    }

    /**
    * <summary>
    * Represents AutoCAD version information associated with the saved file.
    * </summary>
    */
    [XmlType]
    public class FileVersion
    {
        #region Private members
        private int m_majorVersion;
        private int m_minorVersion;
        private int m_incrementalVersion;
        private int m_userVersion;
        #endregion

        /**
        * <summary>
        * Gets the major revision information.
        * </summary>
        */
        public int MajorVersion
        {
            get { return m_majorVersion; }
        }

        /// <internalonly/>
        [XmlAttribute]
        internal
            int
            SerializedMajorVersion
        {
            get { return m_majorVersion; }
            set { m_majorVersion = value; }
        }

        /**
        * <summary>
        * Gets the minor revision information.
        * </summary>
        */
        public int MinorVersion
        {
            get { return m_minorVersion; }
        }

        /// <internalonly/>
        [XmlAttribute]
        internal
            int
            SerializedMinorVersion
        {
            get { return m_minorVersion; }
            set { m_minorVersion = value; }
        }

        /**
        * <summary>
        * Gets the incremental version information.
        * </summary>
        */
        public int IncrementalVersion
        {
            get { return m_incrementalVersion; }
        }

        /// <internalonly/>
        [XmlAttribute]
        internal
            int
            SerializedIncrementalVersion
        {
            get { return m_incrementalVersion; }
            set { m_incrementalVersion = value; }
        }

        /**
        * <summary>
        * Gets the user revision information.
        * </summary>
        */
        public int UserVersion
        {
            get { return m_userVersion; }
        }

        /// <internalonly/>
        [XmlAttribute]
        internal
            int
            SerializedUserVersion
        {
            get { return m_userVersion; }
            set { m_userVersion = value; }
        }

        /// <internalonly/>
        internal FileVersion()
        {
        }

        /// <internalonly/>
        internal FileVersion(int major, int minor, int incremental, int user)
        {
            m_majorVersion = major;
            m_minorVersion = minor;
            m_incrementalVersion = incremental;
            m_userVersion = user;
        }

        /**
        * <summary>
        * Overrides the Object Equals method.
        *
        * Returns whether the specified object is equal to this object.
        *
        * Note: The incremental version information is omitted in this comparison, because it
        *       has been deprecated. The incremental version information will change with every
        *       new build. It made no sense to include this information. To compare two versions
        *       for compatibility, only the major, minor and user numbers are used.
        * </summary>
        */
        public override
            bool
            Equals(object obj)
        {
            // Requires the exact same runtime type rather than an assignable one, so a subclass
            // instance never equals a base FileVersion.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            FileVersion revObj = (FileVersion) obj;

            return (MajorVersion == revObj.MajorVersion &&
                    MinorVersion == revObj.MinorVersion &&
                    UserVersion == revObj.UserVersion);
        }

        /**
        * <summary>
        * Overrides the Object GetHashCode method.
        * </summary>
        */
        public override
            int
            GetHashCode()
        {
            // Uses the same three fields as Equals, so equal versions always hash alike. XOR lets
            // different versions collide, for example 17.2.0 and 2.17.0.
            return (MajorVersion ^ MinorVersion ^ UserVersion);
        }

        /**
        * <summary>
        * Overrides the comparison operator '=='. Returns whether
        * two objects are equal.
        *
        * Note: The incremental version information is omitted in this comparison, because it
        *       has been deprecated. The incremental version information will change with every
        *       new build. It made no sense to include this information. To compare two versions
        *       for compatibility, only the major, minor and user numbers are used.
        * </summary>
        */
        public static bool operator ==(FileVersion rev1,
                                       FileVersion rev2)
        {
            // Object.Equals handles null on either side before it calls the override, so null ==
            // null is true and one null operand gives false without a NullReferenceException.
            return Object.Equals(rev1, rev2);
        }

        /**
        * <summary>
        * Overrides the comparison operator '!='. Returns whether
        * two objects are not equal.
        *
        * Note: The incremental version information is omitted in this comparison, because it
        *       has been deprecated. The incremental version information will change with every
        *       new build. It made no sense to include this information. To compare two versions
        *       for compatibility, only the major, minor and user numbers are used.
        * </summary>
        */
        public static bool operator !=(FileVersion rev1,
                                       FileVersion rev2)
        {
            return !Object.Equals(rev1, rev2);
        }

        /**
        * <summary>
        * Overrides the comparison operator '<'. Returns whether
        * the object instance is smaller than the right hand side.
        *
        * Note: The incremental version information is omitted in this comparison, because it
        *       has been deprecated. The incremental version information will change with every
        *       new build. It made no sense to include this information. To compare two versions
        *       for compatibility, only the major, minor and user numbers are used.
        * </summary>
        */
        public static bool operator <(FileVersion rev1,
                                     FileVersion rev2)
        {
            // Compares only major and then minor. Equal major and minor give false in both
            // directions, so two versions that differ only in user version are neither < nor >
            // each other, yet they are unequal under ==.
            if (rev1.m_majorVersion < rev2.m_majorVersion)
            {
                return true;
            }
            else if (rev1.m_majorVersion > rev2.m_majorVersion)
            {
                return false;
            }
            else
            {
                if (rev1.m_minorVersion < rev2.m_minorVersion)
                {
                    return true;
                }
                else if (rev1.m_minorVersion > rev2.m_minorVersion)
                {
                    return false;
                }
                else
                {
                    return false;
                }
            }
        }

        /**
        * <summary>
        * Overrides the comparison operator '>'. Returns whether
        * the object instance is greater than to the right hand side.
        *
        * Note: The incremental version information is omitted in this comparison, because it
        *       has been deprecated. The incremental version information will change with every
        *       new build. It made no sense to include this information. To compare two versions
        *       for compatibility, only the major, minor and user numbers are used.
        * </summary>
        */
        public static bool operator >(FileVersion rev1,
                                     FileVersion rev2)
        {
            // Defined through < with the arguments swapped, so it follows the same
            // major/minor-only ordering.
            return (rev2 < rev1);
        }
    }

    /**
    * <summary>
    * For internal use only. Revision format breakdown: MAJOR.MINOR.USER.UPDATE
    * </summary>
    */
    [XmlType]
    internal sealed class Revision
    {
        #region Private nested classes

        private class VersionInfo
        {
            public int MajorVersion { get; set; }
            public int MinorVersion { get; set; }
            public Version AcadVersion { get; set; }
        }

        #endregion

        #region Private members
        private int m_majorVersion;
        private int m_minorVersion;
        private int m_userVersion;
        private int m_updateVersion;
        private UpdateType m_updateType;
        private String m_updateSource;

        /// <summary>
        /// Pairs of file major/minor numbers mapped to releases. The Compatibility getter and
        /// setter both search this linearly, so each pair and each release must appear only once
        /// for the mapping to be reversible.
        /// </summary>
        private static readonly VersionInfo[] HardCodedVersionInfo = new[]
                                                                         {
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 16,
                                                                                     MinorVersion = 2,
                                                                                     AcadVersion = Version.TwoThousandSix
                                                                                 },
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 17,
                                                                                     MinorVersion = 0,
                                                                                     AcadVersion = Version.TwoThousandSeven
                                                                                 },
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 17,
                                                                                     MinorVersion = 1,
                                                                                     AcadVersion = Version.TwoThousandEight
                                                                                 },
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 17,
                                                                                     MinorVersion = 2,
                                                                                     AcadVersion = Version.TwoThousandNine
                                                                                 },
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 18,
                                                                                     MinorVersion = 0,
                                                                                     AcadVersion = Version.TwoThousandTen
                                                                                 },
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 18,
                                                                                     MinorVersion = 1,
                                                                                     AcadVersion = Version.TwoThousandEleven
                                                                                 },
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 18,
                                                                                     MinorVersion = 2,
                                                                                     AcadVersion = Version.TwoThousandTwelve
                                                                                 },
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 19,
                                                                                     MinorVersion = 0,
                                                                                     AcadVersion = Version.TwoThousandThirteen
                                                                                 },
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 19,
                                                                                     MinorVersion = 1,
                                                                                     AcadVersion = Version.TwoThousandFourteen
                                                                                 },
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 20,
                                                                                     MinorVersion = 0,
                                                                                     AcadVersion = Version.TwoThousandFifteen
                                                                                 },
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 20,
                                                                                     MinorVersion = 1,
                                                                                     AcadVersion = Version.TwoThousandSixteen
                                                                                 },
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 21,
                                                                                     MinorVersion = 0,
                                                                                     AcadVersion = Version.TwoThousandSeventeen
                                                                                 },
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 22,
                                                                                     MinorVersion = 0,
                                                                                     AcadVersion = Version.TwoThousandEighteen
                                                                                 },
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 23,
                                                                                     MinorVersion = 0,
                                                                                     AcadVersion =
                                                                                         Version.TwoThousandNineteen
                                                                                 },
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 23,
                                                                                     MinorVersion = 1,
                                                                                     AcadVersion = Version.TwoThousandTwenty
                                                                                 },
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 24,
                                                                                     MinorVersion = 0,
                                                                                     AcadVersion =
                                                                                         Version.TwoThousandTwentyOne
                                                                                 },
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 24,
                                                                                     MinorVersion = 1,
                                                                                     AcadVersion =
                                                                                         Version.TwoThousandTwentyTwo
                                                                                 },
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 24,
                                                                                     MinorVersion = 2,
                                                                                     AcadVersion =
                                                                                         Version.TwoThousandTwentyThree
                                                                                 },
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 24,
                                                                                     MinorVersion = 3,
                                                                                     AcadVersion = Version.TwoThousandTwentyFour
                                                                                 },
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 25,
                                                                                     MinorVersion = 0,
                                                                                     AcadVersion = Version.TwoThousandTwentyFive
                                                                                 },
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 25,
                                                                                     MinorVersion = 1,
                                                                                     AcadVersion = Version.TwoThousandTwentySix
                                                                                 },
                                                                             new VersionInfo
                                                                                 {
                                                                                     MajorVersion = 26,
                                                                                     MinorVersion = 0,
                                                                                     AcadVersion = Version.TwoThousandTwentySeven
                                                                                 },
                                                                         };
        #endregion

        /// <internalonly/>
        internal Revision()
        {
        }

        /// <internalonly/>
        public Revision(int major, int minor, int user)
        {
            m_majorVersion = major;
            m_minorVersion = minor;
            m_userVersion = user;
        }

        /// <internalonly/>
        public Revision(Revision rev)
        {
            // The update version is copied along with major/minor/user, while UpdateType and
            // UpdateSource start at their defaults. A copy therefore compares unequal under Equals
            // whenever the source had a non-default UpdateType.
            m_majorVersion = rev.MajorVersion;
            m_minorVersion = rev.MinorVersion;
            m_userVersion = rev.UserVersion;
            m_updateVersion = rev.UpdateVersion;
            // The update type is not copied - it is an internal only type for the seamless update.
        }

        public Revision(Autodesk.AutoCAD.Customization.Version cv)
        {
            Compatibility = cv;
        }

        /// <internalonly/>
        public int MajorVersion
        {
            get { return m_majorVersion; }
        }

        /// <internalonly/>
        [XmlAttribute]
        internal
            int
            SerializedMajorVersion
        {
            get { return m_majorVersion; }
            set { m_majorVersion = value; }
        }

        /// <internalonly/>
        public int MinorVersion
        {
            get { return m_minorVersion; }
        }

        /// <internalonly/>
        [XmlAttribute]
        internal
            int
            SerializedMinorVersion
        {
            get { return m_minorVersion; }
            set { m_minorVersion = value; }
        }

        /// <internalonly/>
        public int UserVersion
        {
            get { return m_userVersion; }
        }

        /// <internalonly/>
        [XmlAttribute]
        internal
            int
            SerializedUserVersion
        {
            get { return m_userVersion; }
            set { m_userVersion = value; }
        }

        // Part of an internal support for partitioning UI changes into different buckets 
        // for the seamless update delivery system.
        /// <internalonly/>
        public int UpdateVersion
        {
            get { return m_updateVersion; }
            set { m_updateVersion = value; }
        }

        /// <internalonly/>
        [XmlAttribute]
        internal
            int
            SerializedUpdateVersion
        {
            get { return m_updateVersion; }
            set { m_updateVersion = value; }
        }

        // Part of an internal support for partitioning UI changes into different buckets 
        // for the seamless update delivery system.
        /// <internalonly/>
        public UpdateType UpdateType
        {
            get { return m_updateType; }
            set { m_updateType = value; }
        }

        /// <internalonly/>
        [XmlAttribute]
        internal
            UpdateType
            SerializedUpdateType
        {
            get { return m_updateType; }
            set { m_updateType = value; }
        }

        /// <internalonly/>
        public String UpdateSource
        {
            get { return m_updateSource; }
            set { m_updateSource = value; }
        }

        /// <internalonly/>
        [XmlAttribute]
        internal
            String
            SerializedUpdateSource
        {
            get { return m_updateSource; }
            set { m_updateSource = value; }
        }

        /// <internalonly/>
        public Autodesk.AutoCAD.Customization.Version Compatibility
        {
            // Maps the stored major/minor pair back to a release through the table. The user
            // version and update version are ignored. A pair that is not in the table, including
            // one newer than its last entry, reads as Version.Unknown.
            get
            {
                // Test whether this version object is a member of the array above.
                foreach (VersionInfo revisionToCui in HardCodedVersionInfo)
                {
                    if (revisionToCui.MajorVersion == m_majorVersion && revisionToCui.MinorVersion == m_minorVersion)
                        return revisionToCui.AcadVersion;
                }
                return Autodesk.AutoCAD.Customization.Version.Unknown;
            }
            set
            {
                // CurrentVersion is resolved against the running section's current major/minor and
                // not looked up in the table, so it still works when the current release has no
                // entry yet.
                if (value == Autodesk.AutoCAD.Customization.Version.CurrentVersion)
                {
                    m_majorVersion = CustomizationSection.CurrMajorVer;
                    m_minorVersion = CustomizationSection.CurrMinorVer;
                    // User version 0 marks a stamp made in the build environment and 1 marks a
                    // user change. UserModified relies on this by testing UserVersion > 0.
                    m_userVersion = (CustomizationSection.IsBldEnv() == true) ? 0 : 1;
                }
                else
                {
                    // Setting a release that is not in the table, such as Unknown, leaves all
                    // three fields as they were. The loop does not break, so if two entries ever
                    // shared a release the last match would win.
                    foreach (VersionInfo revisionToCui in HardCodedVersionInfo)
                    {
                        if (revisionToCui.AcadVersion == value)
                        {
                            m_majorVersion = revisionToCui.MajorVersion;
                            m_minorVersion = revisionToCui.MinorVersion;
                            m_userVersion = (CustomizationSection.IsBldEnv() == true) ? 0 : 1;
                        }
                    }
                }
            }
        }

        public override
            bool
            Equals(object obj)
        {
            // Uses an "as" cast, so any subtype is accepted. The class is sealed, so that only
            // matters for null and for unrelated types, which give false.
            Revision revObj = obj as Revision;

            if (revObj == null)
            {
                return false;
            }

            // Unlike FileVersion, equality here also includes the update version and the update
            // type. UpdateSource is not part of it.
            return (MajorVersion == revObj.MajorVersion &&
                    MinorVersion == revObj.MinorVersion &&
                    UserVersion == revObj.UserVersion &&
                    UpdateVersion == revObj.UpdateVersion &&
                    UpdateType == revObj.UpdateType);
        }

        public override
            int
            GetHashCode()
        {
            // Uses the same fields as Equals, so equal revisions always hash alike.
            return (MajorVersion ^ MinorVersion ^ UserVersion ^ UpdateVersion ^ Convert.ToInt32(UpdateType));
        }

        /**
        * <summary>
        * Returns whether
        * two objects are equal.
        * </summary>
        */
        public static bool operator ==(Revision rev1,
                                       Revision rev2)
        {
            return Object.Equals(rev1, rev2);
        }

        /**
        * <summary>
        * Returns whether
        * two objects are not equal.
        * </summary>
        */
        public static bool operator !=(Revision rev1,
                                       Revision rev2)
        {
            return !Object.Equals(rev1, rev2);
        }

        /**
        * <summary>
        * Returns whether
        * the object instance is smaller than the right hand side.
        * </summary>
        */
        public static bool operator <(Revision rev1,
                                     Revision rev2)
        {
            //Transform binary into int
            int comp1 = (rev1.m_majorVersion << 24) | (rev1.m_minorVersion << 16) | (rev1.m_userVersion << 8) |
                        rev1.m_updateVersion;
            int comp2 = (rev2.m_majorVersion << 24) | (rev2.m_minorVersion << 16) | (rev2.m_userVersion << 8) |
                        rev2.m_updateVersion;

            if (comp1 < comp2)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /**
        * <summary>
        * Returns whether
        * the object instance is greater than to the right hand side.
        * </summary>
        */
        public static bool operator >(Revision rev1,
                                     Revision rev2)
        {
            return (rev2 < rev1);
        }
    }

    [XmlType]
    public class TabletMenuItem : CustomizationReference
    {
        #region Private members
        #endregion

        /**
        * <summary>
        * Default Constructor for this class.
        * </summary>
        */
        /// <internalonly/>
        internal TabletMenuItem()
            : base(null)
        {
        }

        /**
        * <summary>
        * Parameterized constructor for this class.
        * </summary>
        * <param name="parent">The parent to this instance.</param>
        */
        public TabletMenuItem(TabletMenu parent)
            : this(parent, null)
        {
        }

        /**
        * <summary>
        * Parameterized constructor for this class.
        * </summary>
        * <param name="parent">The parent to this instance.</param>
        * <param name="menuMacro">The menu macro this references.</param>
        */
        public TabletMenuItem(TabletMenu parent, MenuMacro menuMacro)
            : this(parent, menuMacro, -1)
        {
        }

        /**
        * <summary>
        * Parameterized constructor for this class.
        * </summary>
        * <param name="parent">The parent to this instance.</param>
        * <param name="menuMacro">The menu macro this references.</param>
        * <param name="index">The position in the tablet menu to put this.</param>
        */
        public TabletMenuItem(TabletMenu parent, MenuMacro menuMacro, int index)
            : base(parent, (menuMacro == null ? null : menuMacro.ElementID))
        {
            // An index that is out of range, including the default -1, appends to the end rather
            // than throwing. The item is added to its parent as part of construction, so a
            // constructed item is always already in the menu.
            if (index > -1 && index < Parent.TabletMenuItems.Count)
                Parent.TabletMenuItems.Insert(index, this);
            else
                Parent.TabletMenuItems.Add(this);
        }

        /**
        * <summary>
        * Parameterized constructor for this class.
        * </summary>
        * <param name="parent">The parent to this instance.</param>
        * <param name="tabletMenuItem">The tablet menu item to copy.</param>
        * <param name="index">The position in the tablet menu to put this.</param>
        */
        public TabletMenuItem(TabletMenu parent, TabletMenuItem tabletMenuItem, int index)
            : base(parent)
        {
            // With a null source, the item is not added to the parent's list.
            if (tabletMenuItem == null)
                return;

            if (!tabletMenuItem.BlankLine)
            {
                // A non-blank source gets its macro cloned, so that the new item does not share a
                // macro with the original.
                MenuMacro clone = CustomizationSection.CloneMenuMacro(tabletMenuItem.MenuMacroReference, false);
                MacroID = clone.ElementID;
            }

            if (index > -1 && index < Parent.TabletMenuItems.Count)
                Parent.TabletMenuItems.Insert(index, this);
            else
                Parent.TabletMenuItems.Add(this);
        }

        [XmlAttribute]
        public bool BlankLine
        {
            // A null macro ID is what makes a line blank. An empty string still counts as a
            // reference.
            get { return (MacroID == null); }
        }

        [XmlIgnore]
        public TabletMenu Parent
        {
            get { return (TabletMenu) base.Parent; }
            set { base.Parent = value; }
        }

        /// <internalonly/>
        override internal void PostProcess(ElementBase obj)
        {
            base.PostProcess((TabletMenu) obj);
        }

        public override void Replace(CustomizationElement item)
        {
            TabletMenuItem tabletMenuItem = item as TabletMenuItem;
            if (tabletMenuItem == null)
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }

            // Setting MacroID through the property keeps the section's macro reference map and the
            // revision in step.
            MacroID = tabletMenuItem.MacroID;
            // Not sure it is wise to update the ElementID on replace, since this item has
            // potentially been moved in a different tree, we can't just replace the index
            // like we do in positioning this item.
            if (!Util.IsEqualNoCase(ElementID, tabletMenuItem.ElementID))
            {
                ElementID = tabletMenuItem.ElementID;
            }
        }

        internal override string GetUIDPrefix()
        {
            return "TMI" + UserPrefix();
        }

        public override void FillPropertyBag(IPropertyBag bag)
        {
            // A blank line has no macro or ID to show, so nothing is added, not even the internal
            // update properties.
            if (BlankLine)
            {
                // Nothing to fill here.
            }
            else
            {
                addProperties(bag, false, true);
                addInternalUseProperties(bag);
            }
        }
    }
}
