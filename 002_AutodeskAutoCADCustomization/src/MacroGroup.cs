using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A named group of menu macros in a menu group.
    /// </summary>
    [XmlType]
    public class MacroGroup : CustomizationElement
    {
        #region Private members
        /// <summary>
        /// Citizen value of a class A group, the group a build environment creates its macros in.
        /// </summary>
        private const string ClassACitizen = "ClassA";

        private string m_name;
        private string m_citizen;
        private MenuMacroCollection m_menuMacros;
        #endregion

        /// <summary>
        /// Used for de-serialization
        /// </summary>
        [Obsolete("This constructor is for internal use only and may not be available in a later release.")]
        public MacroGroup()
            : base(null)
        {
            m_menuMacros = new MenuMacroCollection();
        }

        /// <summary>
        /// Creates a macro group and adds it to the menu group.
        /// </summary>
        /// <param name="name">Name of the group.</param>
        /// <param name="isClassA">Whether the group is a class A group.</param>
        /// <param name="parent">The menu group to add the group to.</param>
        public MacroGroup(string name, bool isClassA, MenuGroup parent)
            : base(parent)
        {
            m_name = name;
            if (isClassA)
            {
                m_citizen = ClassACitizen;
            }
            m_menuMacros = new MenuMacroCollection();
            parent.MacroGroups.Add(this);
        }

        [XmlIgnore]
        internal MenuGroup Parent
        {
            get { return (MenuGroup)base.Parent; }
            set { base.Parent = value; }
        }

        /// <summary>
        /// Gets/sets the name of the group.
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get { return m_name; }
            set
            {
                if (m_name != value)
                {
                    m_name = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets/sets the citizen class of the group.
        /// </summary>
        [XmlAttribute]
        public string Citizen
        {
            get { return m_citizen; }
            set
            {
                if (m_citizen != value)
                {
                    m_citizen = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets the menu macros of the group.
        /// </summary>
        public MenuMacroCollection MenuMacros
        {
            get { return m_menuMacros; }
        }

        /// <summary>
        /// Whether this is a class A group; class A groups cannot be removed.
        /// </summary>
        public bool IsClassA()
        {
            return m_citizen == ClassACitizen;
        }

        /// <summary>
        /// Reports a change to the menu group under MacroGroups.
        /// </summary>
        public override void SetIsModified()
        {
            if (Parent != null)
            {
                Parent.SetModifiedItems(MenuGroup.ItemsCollection.MacroGroups);
            }
        }

        /// <internalonly/>
        override internal void PostProcess(ElementBase parent)
        {
            base.PostProcess(parent);

            if (m_menuMacros == null)
            {
                m_menuMacros = new MenuMacroCollection();
            }
            foreach (MenuMacro menuMacro in m_menuMacros)
            {
                menuMacro.PostProcess(this);
            }
        }
    }
}
