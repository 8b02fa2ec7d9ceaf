using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// An entry of a legacy image menu: a macro reference shown as a slide (a slide name, and
    /// the slide library that holds it), or a blank line (no macro).
    /// </summary>
    [XmlType]
    public class ImageMenuItem : CustomizationReference
    {
        #region Private members
        private XlateString _name;
        private string m_slideLibrary;
        private string m_slideName;
        #endregion

        /// <summary>
        /// Used by the XML reader.
        /// </summary>
        internal ImageMenuItem()
            : base(null)
        {
        }

        /// <summary>
        /// Creates an entry for the given macro and slide and appends it to the image menu.
        /// </summary>
        /// <param name="parent">The image menu.</param>
        /// <param name="menuMacro">The macro of the entry; null gives a blank line.</param>
        /// <param name="slideName">The name of the slide shown for the entry.</param>
        /// <param name="slideLibrary">The slide library that holds the slide.</param>
        public ImageMenuItem(ImageMenu parent, MenuMacro menuMacro, string slideName, string slideLibrary)
            : base(parent, (menuMacro == null ? null : menuMacro.ElementID))
        {
            m_slideName = slideName;
            m_slideLibrary = slideLibrary;
            Parent.ImageMenuItems.Add(this);
        }

        /// <summary>
        /// Copy constructor: a non-blank source gets its macro cloned, so the copy does not share
        /// a macro with the original. The copy is put at index, or appended.
        /// </summary>
        public ImageMenuItem(ImageMenu parent, ImageMenuItem source, int index)
            : base(parent)
        {
            if (source == null)
                return;

            if (!source.BlankLine)
            {
                MenuMacro clone = CustomizationSection.CloneMenuMacro(source.MenuMacroReference, false);
                MacroID = clone.ElementID;
            }
            _name = XlateString.Assign(this, _name, XlateString.ToString(source._name));
            m_slideName = source.SlideName;
            m_slideLibrary = source.SlideLibrary;

            if (index > -1 && index < Parent.ImageMenuItems.Count)
                Parent.ImageMenuItems.Insert(index, this);
            else
                Parent.ImageMenuItems.Add(this);
        }

        #region Properties
        /// <summary>
        /// An entry without a macro is blank.
        /// </summary>
        [XmlAttribute]
        public bool BlankLine
        {
            get { return (MacroID == null); }
        }

        /// <summary>
        /// The slide library that holds the slide.
        /// </summary>
        [XmlAttribute]
        public string SlideLibrary
        {
            get { return m_slideLibrary; }
            set
            {
                if (m_slideLibrary != value)
                {
                    m_slideLibrary = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The name of the slide shown for the entry.
        /// </summary>
        [XmlAttribute]
        public string SlideName
        {
            get { return m_slideName; }
            set
            {
                if (m_slideName != value)
                {
                    m_slideName = value;
                    UpdateRevision();
                }
            }
        }

        /// <internalonly/>
        [XmlElement(ElementName = "DisplayName")]
        internal XlateString SerializedName
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The image menu that holds this entry.
        /// </summary>
        [XmlIgnore]
        public new ImageMenu Parent
        {
            get { return (ImageMenu)base.Parent; }
        }
        #endregion

        /// <summary>
        /// Changes are recorded on the image menu.
        /// </summary>
        public override void SetIsModified()
        {
            if (Parent != null)
                Parent.SetIsModified();
        }

        /// <internalonly/>
        internal override string GetUIDPrefix()
        {
            return "IMI" + UserPrefix();
        }

        /// <internalonly/>
        internal override void PostProcess(ElementBase obj)
        {
            base.PostProcess((ImageMenu)obj);
            CustomizationSection.UIDTable.PostProcessXlateString(_name);
        }
    }
}
