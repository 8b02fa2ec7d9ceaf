using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A menu macro: the element that menu items, buttons and shortcuts reference by its UID. It
    /// holds the revisions of its macro, newest first; the newest is the one in use.
    /// </summary>
    [XmlType]
    public class MenuMacro : CustomizationElement
    {
        #region Private members
        private MacroCollection m_macros;
        private string m_userData;
        #endregion

        /// <summary>
        /// Used for de-serialization
        /// </summary>
        [Obsolete("This constructor is for internal use only and may not be available in a later release.")]
        public MenuMacro()
            : base(null)
        {
            m_macros = new MacroCollection();
        }

        /// <summary>
        /// Creates a menu macro in the given group.
        /// </summary>
        /// <param name="parent">The macro group to add the menu macro to.</param>
        /// <param name="name">Name of the macro.</param>
        /// <param name="command">Command string of the macro.</param>
        /// <param name="tag">The tag (ID) the macro is known by; it becomes the UID if that is
        /// free. Null lets the UID table issue one.</param>
        public MenuMacro(MacroGroup parent, string name, string command, string tag)
            : this(parent, name, command, tag, null, MacroType.Any, null, null, null)
        {
        }

        /// <summary>
        /// Creates a menu macro in the given group.
        /// </summary>
        /// <param name="parent">The macro group to add the menu macro to.</param>
        /// <param name="name">Name of the macro.</param>
        /// <param name="command">Command string of the macro.</param>
        /// <param name="tag">The tag (ID) the macro is known by.</param>
        /// <param name="helpString">Help string of the macro.</param>
        /// <param name="type">Type of the macro.</param>
        /// <param name="smallImage">Name of the small image.</param>
        /// <param name="largeImage">Name of the large image.</param>
        /// <param name="labelID">A UID given with the label; it wins over the tag.</param>
        public MenuMacro(MacroGroup parent, string name, string command, string tag, string helpString,
                         MacroType type, string smallImage, string largeImage, string labelID)
            : base(parent)
        {
            m_macros = new MacroCollection();

            // The UID proposed by the label or the tag is kept when it is free; the UID table
            // issues another one when it is taken.
            string proposedID = !Util.IsEmpty(labelID) ? labelID : tag;
            if (!Util.IsEmpty(proposedID))
            {
                ElementID = proposedID;
            }

            m_macros.Add(new Macro(this, name, command, helpString, type, smallImage, largeImage));
            parent.MenuMacros.Add(this);
        }

        /// <summary>
        /// Creates a copy of source in the given group. The copy takes the macro in use.
        /// </summary>
        /// <param name="source">The menu macro to copy.</param>
        /// <param name="parent">The macro group to add the copy to.</param>
        /// <param name="keepElementID">Whether the copy keeps the source's UID (when it is free in
        /// the target); otherwise it gets a new one.</param>
        public MenuMacro(MenuMacro source, MacroGroup parent, bool keepElementID)
            : base(parent)
        {
            m_macros = new MacroCollection();
            m_userData = source.UserData;

            if (keepElementID && !Util.IsEmpty(source.ElementID))
            {
                ElementID = source.ElementID;
            }

            if (source.macro != null)
            {
                m_macros.Add(new Macro(source.macro, this));
            }
            parent.MenuMacros.Add(this);
        }

        [XmlIgnore]
        internal MacroGroup Parent
        {
            get { return (MacroGroup)base.Parent; }
            set { base.Parent = value; }
        }

        /// <summary>
        /// Gets the macro in use: the newest revision, or null when there is none.
        /// </summary>
        public Macro macro
        {
            get
            {
                if (m_macros == null || m_macros.Count == 0)
                    return null;
                return m_macros[0];
            }
        }

        /// <summary>
        /// Gets the revisions of the macro, newest first.
        /// </summary>
        public MacroCollection Macros
        {
            get { return m_macros; }
        }

        /// <summary>
        /// Gets/sets data an application keeps with the macro.
        /// </summary>
        [XmlAttribute]
        public string UserData
        {
            get { return m_userData; }
            set
            {
                if (m_userData != value)
                {
                    m_userData = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Merges a macro that matched this one: what the macro in use lacks (name, help string,
        /// images, a type other than Any) is taken from the given values; what it has is kept.
        /// </summary>
        internal void Merge(string name, string helpString, MacroType type, string smallImage, string largeImage)
        {
            Macro m = macro;
            if (m == null)
                return;

            if (Util.IsEmpty(m.Name) && !Util.IsEmpty(name))
                m.Name = name;
            if (Util.IsEmpty(m.HelpString) && !Util.IsEmpty(helpString))
                m.HelpString = helpString;
            if (m.type == MacroType.Any && type != MacroType.Any)
                m.type = type;
            if (Util.IsEmpty(m.SmallImage) && !Util.IsEmpty(smallImage))
                m.SmallImage = smallImage;
            if (Util.IsEmpty(m.LargeImage) && !Util.IsEmpty(largeImage))
                m.LargeImage = largeImage;
        }

        /// <summary>
        /// Renames the menu group in the menu references of the command: "OLD.alias" becomes
        /// "NEW.alias". Group names are matched without regard to case.
        /// </summary>
        internal void RenameMenuGroup(string oldName, string newName)
        {
            if (Util.IsEmpty(oldName) || newName == null)
                return;

            foreach (Macro m in m_macros)
            {
                if (m.Command == null)
                    continue;

                string command = Regex.Replace(m.Command,
                                               @"(?<![A-Za-z0-9_])" + Regex.Escape(oldName) + @"\.",
                                               newName.Replace("$", "$$") + ".",
                                               RegexOptions.IgnoreCase);
                if (command != m.Command)
                    m.Command = command;
            }
        }

        /// <summary>
        /// Adds the image files of the macro in use to the list, as Toolbar.FindImages does: only
        /// image paths, each once (compared without case).
        /// </summary>
        internal void FindImages(StringCollection images)
        {
            Macro m = macro;
            if (m == null)
                return;

            if (!Util.IsEmpty(m.SmallImage) && Util.IsImagePath(m.SmallImage) && !StringArrayUtilities.Contains(images, m.SmallImage, true))
                images.Add(m.SmallImage);

            if (!Util.IsEmpty(m.LargeImage) && Util.IsImagePath(m.LargeImage) && !StringArrayUtilities.Contains(images, m.LargeImage, true))
                images.Add(m.LargeImage);
        }

        /// <summary>
        /// A change to a menu macro is a change to its macro group.
        /// </summary>
        public override void SetIsModified()
        {
            if (Parent != null)
            {
                Parent.SetIsModified();
            }
        }

        /// <internalonly/>
        override internal void PostProcess(ElementBase parent)
        {
            base.PostProcess(parent);

            if (m_macros == null)
            {
                m_macros = new MacroCollection();
            }

            // When help strings are being migrated, an empty help string is filled from the
            // migrated text stored under this ElementID, as pop menus and toolbars do.
            CustWrap cw = GetCUI();
            if (cw.IsMigratingHelpStrings() && ElementID != null && macro != null && (macro.HelpString == null || macro.HelpString.Length == 0))
            {
                XlateString xs = cw.LookupMigratedHelpString(ElementID);
                if (xs != null)
                {
                    macro.SerializedHelpString = xs;
                }
            }
            foreach (Macro m in m_macros)
            {
                m.PostProcess(this);
            }
        }

        internal override string GetUIDPrefix()
        {
            return "MM" + UserPrefix();
        }
    }
}
