using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// DoubleClickAction - A class encapsulating a double click action in a menugroup
    /// </summary>
    [XmlType]
    public class DoubleClickAction : CustomizationElement
    {
        #region Internal state

        private XlateString m_name;
        private XlateString m_description;
        private string m_dxfname;
        private DoubleClickCmd _doubleclickCmd;

        // We need this flag because in case the dxfname is modified by a DCL, we don't want to fire the DccDxfNameChange event
        private bool m_bSkipFireDxfNameChange;
        #endregion

        /// <summary>
        /// DoubleClickAction constructor (Obsolete) - Used by the CustomizationFile manager
        /// </summary>
        [Obsolete("This constructor is for internal use only and may not be available in a later release.")]
		public DoubleClickAction() : base(null) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">MenuGroup containing this DoubleClickAction</param>
        public DoubleClickAction(MenuGroup parent) : this(parent, null, null, null) {}
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">MenuGroup containing this DoubleClickAction</param>
        /// <param name="index">index in MenuGroup of this DoubleClickAction</param>
        public DoubleClickAction(MenuGroup parent, int index) : this(parent, null, null, null, null, index) {}
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">MenuGroup containing this DoubleClickAction</param>
        /// <param name="name">DoubleClickAction name</param>
        public DoubleClickAction(MenuGroup parent, string name) : this(parent, name, null, null, null, -1) {}
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">MenuGroup containing this DoubleClickAction</param>
        /// <param name="name">DoubleClickAction name</param>
        /// <param name="index">index in MenuGroup of this DoubleClickAction</param>
        public DoubleClickAction(MenuGroup parent, string name, int index) : this(parent, name, null, null, null, index) {}
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">MenuGroup containing this DoubleClickAction</param>
        /// <param name="name">DoubleClickAction name</param>
        /// <param name="description">DoubleClickAction description</param>
        /// <param name="dxfname">DoubleClickAction object DXF name</param>
        public DoubleClickAction(MenuGroup parent, string name, string description, string dxfname) : this(parent, name, description, dxfname, null, -1) {}

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">MenuGroup containing this DoubleClickAction</param>
        /// <param name="name">DoubleClickAction name</param>
        /// <param name="description">DoubleClickAction description</param>
        /// <param name="dxfname">DoubleClickAction object DXF name</param>
        /// <param name="index">index in MenuGroup of this DoubleClickAction</param>
        public DoubleClickAction(MenuGroup parent, string name, string description, string dxfname, int index) : this(parent, name, description, dxfname, null, index) {}

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">MenuGroup containing this DoubleClickAction</param>
        /// <param name="name">DoubleClickAction name</param>
        /// <param name="description">DoubleClickAction description</param>
        /// <param name="dxfname">DoubleClickAction object DXF name</param>
        /// <param name="menuMacro">DoubleClickAction command</param>
        public DoubleClickAction(MenuGroup parent, string name, string description, string dxfname, MenuMacro menuMacro) : this(parent, name, description, dxfname, menuMacro, -1) {}

        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">MenuGroup containing this DoubleClickAction</param>
        /// <param name="name">DoubleClickAction name</param>
        /// <param name="description">DoubleClickAction description</param>
        /// <param name="dxfname">DoubleClickAction object DXF name</param>
        /// <param name="menuMacro">DoubleClickAction command</param>
        /// <param name="index">index in MenuGroup of this DoubleClickAction</param>
        public DoubleClickAction(MenuGroup parent, string name, string description, string dxfname, MenuMacro menuMacro, int index) : base(parent)
        {
            // When no name is given, a default of the form "<localized base>N" is chosen, using
            // the lowest N not taken in the parent group.
            this.Name = name;
            if (this.Name == null) this.Name = GetDefaultName();

            this.Description = description;

            // The flag is held around the DxfName assignment so the change event is not fired
            // while the object is being built.
            this.m_bSkipFireDxfNameChange = true;
            this.DxfName = dxfname;
            this.m_bSkipFireDxfNameChange = false;

            if (menuMacro != null)
            {
                _doubleclickCmd = new DoubleClickCmd(this, menuMacro);
            }

            // An out-of-range or negative index appends to the end instead of throwing.
            if ((index > -1) && (index < Parent.DoubleClickActions.Count))
            {
                Parent.DoubleClickActions.Insert(index, this);
            }
            else
            {
                Parent.DoubleClickActions.Add(this);
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">MenuGroup containing this DoubleClickAction</param>
        /// <param name="sourceDoubleClickAction">CopyThis DoubleClickAction</param>
        public DoubleClickAction(MenuGroup parent, DoubleClickAction sourceDoubleClickAction) : this(parent, sourceDoubleClickAction, -1)
        {}

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">MenuGroup containing this DoubleClickAction</param>
        /// <param name="sourceDoubleClickAction">CopyThis DoubleClickAction</param>
        /// <param name="index">index in MenuGroup of this DoubleClickAction</param>
        public DoubleClickAction(MenuGroup parent, DoubleClickAction sourceDoubleClickAction, int index) : base(parent)
        {
            // With no parent or source, the object is left unnamed and is not added to any
            // collection.
            if (Parent == null) return;

            if (sourceDoubleClickAction == null) return;

            // And populate it
            this.Name = sourceDoubleClickAction.Name;
            this.Description = sourceDoubleClickAction.Description;

            this.m_bSkipFireDxfNameChange = true;
            this.DxfName = sourceDoubleClickAction.DxfName;
            this.m_bSkipFireDxfNameChange = false;
            if (sourceDoubleClickAction.DoubleClickCmd != null)
                _doubleclickCmd = new DoubleClickCmd(this, sourceDoubleClickAction.DoubleClickCmd);

            if ((index > -1) && (index < Parent.DoubleClickActions.Count))
            {
                Parent.DoubleClickActions.Insert(index, this);
            }
            else
            {
                parent.DoubleClickActions.Add(this);
            }
        }

        /// <summary>
        /// Sets modified flag
        /// </summary>
		public override void SetIsModified()
        {
            if (Parent != null)
            {
                Parent.SetModifiedItems(MenuGroup.ItemsCollection.DoubleClickActions);
            }
        }

        // Used by prepareForWrite to get a filter appropriate identifier 
        internal override string GetUIDPrefix()
        {
            // The prefix "DC" plus the user prefix marks double-click actions in generated
            // identifiers.
            return "DC" + UserPrefix();
        }

        /// <summary>
        /// DoubleClickAction name.
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get { return XlateString.ToString(m_name); }

            set
            {

                // Assigning the same value does nothing and does not bump the revision.
                if (Name != value)
                {
                    m_name = XlateString.Assign(this, m_name, value);
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The serializer reads and writes the XlateString directly, bypassing the change check and
        /// the revision update done by Name.
        /// </summary>
        [XmlElement("Name")]
        internal XlateString SerializedName
        {
            get { return m_name; }

            set { m_name = value; }
        }

        /// <summary>
        /// DoubleClickAction description.
        /// </summary>
        [XmlIgnore]
        public string Description
        {
            get { return XlateString.ToString(m_description); }

            set
            {
                if (Description != value)
                {
                    m_description = XlateString.Assign(this, m_description, value);
                    UpdateRevision();
                }
            }
        }


        [XmlElement("Description")]
        internal XlateString SerializedDescription
        {
            get { return m_description; }

            set { m_description = value; }
        }

        /// <summary>
        /// DoubleClickAction dxfname.
        /// </summary>
        [XmlAttribute]
		public string DxfName
        {
            get { return m_dxfname; }

            set
            {

                // The value is stored in upper case, so "line" and "LINE" are the same DXF name. A
                // null value throws here.
                if (m_dxfname != value)
                {
                    // The old value is captured before the assignment so that the change event can
                    // report it.
                    string s = DxfName;

                    m_dxfname = value.ToUpper();
                    UpdateRevision();

                    // If the DoubleClickAction is in a MenuFile and not parsing, then fire the DccDxfNameChange event
                    if (! m_bSkipFireDxfNameChange && Parent != null)
                        Parent.FireDoubleClickDxfNameChanged(this, s);
                }
            }
        }
        /// <summary>
        /// Called internally by Customizion file to fix-up double click actions
        /// </summary>
        /// <param name="mr"></param>
        internal override void PostProcess(ElementBase mr)
        {
            base.PostProcess((MenuGroup) mr);
            if (this.DoubleClickCmd != null)
                this.DoubleClickCmd.PostProcess(mr);
        }

        /// <summary>
        /// The DoubleClickCmd for the DoubleClickAction.
        /// </summary>
        public DoubleClickCmd DoubleClickCmd
        {
            get { return _doubleclickCmd; }

            set
            {
                // Reference comparison: assigning the same instance is a no-op.
                if ((_doubleclickCmd != value))
                {
                    // save old macro id
                    string oldId = _doubleclickCmd == null ? null : _doubleclickCmd.MacroID;
                    _doubleclickCmd = value;
                    // do the update only after we know what the new value for the DoubleClickCmd is
                    if (! CustomizationSection.IsParsing)
                    {
                        string newId = null;
                        if (_doubleclickCmd != null)
                        {
                            newId = _doubleclickCmd.MacroID;
                        }
                        GetCUI().UpdateMacroRef(oldId, newId, this);
                    }
                    // get UID for save from the MacroRef itself in MacroID property
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// MenuGroup containing this DoubleClickAction.
        /// </summary>
        [XmlIgnore]
        public MenuGroup Parent
        {
            get { return (MenuGroup)base.Parent; }
            set { base.Parent = value; }
        }

        /// <summary>
        /// Called by property bags to populate properties.
        /// </summary>
        public override void FillPropertyBag(IPropertyBag bag)
        {
            bag.AddProperty(this, "Name", LocalAPIResources.GetString("PROP_Name_Name"), typeof(string),
                            Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_Description_DoubleClickAction_Name"), Name);
            bag.AddProperty(this, "Description", LocalAPIResources.GetString("PROP_Name_Description"), typeof(string),
                            Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_Description_DoubleClickAction"), Description);
            bag.AddProperty(this, "DxfName", LocalAPIResources.GetString("PROP_Name_Object"), typeof(string),
                            Util.PROP_CAT_Advanced, LocalAPIResources.GetString("PROP_Description_DoubleClickObject_Name"), DxfName);

            string s2 = string.Format(LocalAPIResources.GetString("PROP_Description_UID"),
                                       LocalAPIResources.GetString("NAME_DoubleClickCmd"));
            bag.AddProperty(this, "ElementID", LocalAPIResources.GetString("PROP_Name_UID"), typeof(string),
                            Util.PROP_CAT_Advanced, s2, ElementID, true);

            addInternalUseProperties(bag);
        }

        /// <summary>
        /// Replaces an element with new values that are read from the UI.
        /// </summary>
        /// <param name="element">Element with the values to be used in the update.</param>
        public override void Replace(CustomizationElement element)
        {
            DoubleClickAction doubleclickElement = element as DoubleClickAction;

            if (doubleclickElement == null)
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));

            this.Name = doubleclickElement.Name;
            this.Description = doubleclickElement.Description;

            // The flag is held during the DxfName copy, so Replace never fires the
            // DXF-name-changed event.
            this.m_bSkipFireDxfNameChange = true;
            this.DxfName = doubleclickElement.DxfName;
            this.m_bSkipFireDxfNameChange = false;

            // A null command on the source leaves the current command in place rather than
            // clearing it.
            if (doubleclickElement.DoubleClickCmd != null)
            {
                if (this.DoubleClickCmd != null)
                {
                    this.DoubleClickCmd.Replace(doubleclickElement.DoubleClickCmd);
                }
                else
                {
                    this.DoubleClickCmd = new DoubleClickCmd(this, doubleclickElement.DoubleClickCmd);
                }
            }

            // The ElementID is reassigned only when it differs ignoring case, which avoids a
            // redundant set for a case-only difference.
            if (!Util.IsEqualNoCase(this.ElementID, doubleclickElement.ElementID))
                this.ElementID = doubleclickElement.ElementID;

            this.SetIsModified();            
        }

        /// <summary>
        /// Gets a default name. (i.e. DoubleClickAction1, DoubleClickAction2)
        /// </summary>
        /// <returns></returns>
        private string GetDefaultName()
        {

            bool def = false;
            string newName = null;

            string baseName = LocalAPIResources.GetString("CSTW_DefaultDCName");

            int n = 1;
            // The loop always ends, because names are finite and n keeps rising. Each pass scans
            // the whole collection, so cost is quadratic in the number of actions.
            while (false == def)
            {
                newName = baseName + n.ToString();

                // Start by assuming this is OK.
                def = true;

                // If there's laa match, it means this is NG, try another name.
                foreach (DoubleClickAction d in Parent.DoubleClickActions)
                {
                    if (newName == d.Name)
                    {
                        def = false;
                        break;
                    }
                }

                // advance to try new name.
                ++n;
            }
            // At this point, we have a good new name.
            return newName;
        }
    }
}
