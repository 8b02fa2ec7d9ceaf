using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// The extended content of a macro tooltip: where its document comes from.
    /// </summary>
    [XmlType]
    public class ToolTipContent
    {
        #region Private members
        private string m_uriSource;
        private string m_sourceKey;
        #endregion

        /// <summary>
        /// Default constructor; both sources are null.
        /// </summary>
        public ToolTipContent()
        {
        }

        /// <summary>
        /// Gets/sets the URI of the content document.
        /// </summary>
        [XmlAttribute]
        public string UriSource
        {
            get { return m_uriSource; }
            set { m_uriSource = value; }
        }

        /// <summary>
        /// Gets/sets the key of the content within its source.
        /// </summary>
        [XmlAttribute]
        public string SourceKey
        {
            get { return m_sourceKey; }
            set { m_sourceKey = value; }
        }
    }
}
