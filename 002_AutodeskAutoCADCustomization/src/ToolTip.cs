using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// The tooltip of a macro. Each part is optional; the Has properties tell which parts are set,
    /// and a tooltip with none is not written.
    /// </summary>
    [XmlType]
    public class ToolTip
    {
        #region Private members
        private Macro m_macro;
        private string m_commandName;
        private bool m_enableHelp;
        private bool m_enableHelpSet;
        private string m_helpSource;
        private string m_helpTopic;
        private XlateString m_basicContent;
        private ToolTipContent m_extendedContent;
        #endregion

        /// <summary>
        /// An empty tooltip of the given macro.
        /// </summary>
        /// <param name="macro">The macro the tooltip belongs to.</param>
        public ToolTip(Macro macro)
        {
            m_macro = macro;
        }

        /// <summary>
        /// A copy of source for the given macro.
        /// </summary>
        internal ToolTip(Macro macro, ToolTip source)
            : this(macro)
        {
            m_commandName = source.m_commandName;
            m_enableHelp = source.m_enableHelp;
            m_enableHelpSet = source.m_enableHelpSet;
            m_helpSource = source.m_helpSource;
            m_helpTopic = source.m_helpTopic;
            m_basicContent = XlateString.Assign(macro, null, XlateString.ToString(source.m_basicContent));
            if (source.m_extendedContent != null)
            {
                m_extendedContent = new ToolTipContent();
                m_extendedContent.UriSource = source.m_extendedContent.UriSource;
                m_extendedContent.SourceKey = source.m_extendedContent.SourceKey;
            }
        }

        /// <summary>
        /// Gets/sets the command name shown in the tooltip.
        /// </summary>
        [XmlAttribute]
        public string CommandName
        {
            get { return m_commandName; }
            set { m_commandName = value; }
        }

        /// <summary>
        /// Gets/sets whether the tooltip offers help. Setting it, to either value, makes it part
        /// of the tooltip.
        /// </summary>
        [XmlAttribute]
        public bool EnableHelp
        {
            get { return m_enableHelp; }
            set
            {
                m_enableHelp = value;
                m_enableHelpSet = true;
            }
        }

        /// <summary>
        /// Gets/sets the help file of the tooltip.
        /// </summary>
        [XmlAttribute]
        public string HelpSource
        {
            get { return m_helpSource; }
            set { m_helpSource = value; }
        }

        /// <summary>
        /// Gets/sets the topic within the help file.
        /// </summary>
        [XmlAttribute]
        public string HelpTopic
        {
            get { return m_helpTopic; }
            set { m_helpTopic = value; }
        }

        /// <internalonly/>
        internal XlateString SerializedBasicContent
        {
            get { return m_basicContent; }
            set { m_basicContent = value; }
        }

        /// <summary>
        /// Gets/sets the extended content; null when there is none.
        /// </summary>
        public ToolTipContent ExtendedContent
        {
            get { return m_extendedContent; }
            set { m_extendedContent = value; }
        }

        public bool HasCommandName
        {
            get { return !String.IsNullOrEmpty(m_commandName); }
        }

        public bool HasEnableHelp
        {
            get { return m_enableHelpSet; }
        }

        public bool HasHelpSource
        {
            get { return !String.IsNullOrEmpty(m_helpSource); }
        }

        public bool HasHelpTopic
        {
            get { return !String.IsNullOrEmpty(m_helpTopic); }
        }

        public bool HasBasicContent
        {
            get { return !String.IsNullOrEmpty(XlateString.ToString(m_basicContent)); }
        }

        /// <summary>
        /// Whether any part of the tooltip is set.
        /// </summary>
        public bool HasContent
        {
            get
            {
                return HasCommandName || HasEnableHelp || HasHelpSource || HasHelpTopic || HasBasicContent ||
                       m_extendedContent != null;
            }
        }
    }
}
