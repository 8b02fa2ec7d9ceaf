using System;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Root of the customization object model. Every element knows the element that contains it,
    /// and through that chain the CustomizationSection it belongs to.
    /// </summary>
    public abstract class ElementBase
    {
        #region Private members
        private ElementBase m_parent;
        #endregion

        /// <summary>
        /// A constructor for derived classes.
        /// </summary>
        /// <param name="parent">The object/element that contains this instance. Elements made by
        /// the serializer get null here and their parent from PostProcess.</param>
        protected ElementBase(ElementBase parent)
        {
            m_parent = parent;
        }

        /// <summary>
        /// Gets/sets the element that contains this instance.
        /// </summary>
        [XmlIgnore]
        public ElementBase Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }

        /// <summary>
        /// Gets the section this element belongs to: the first CustomizationSection up the parent
        /// chain, or null for an element that is not attached to one.
        /// </summary>
        [XmlIgnore]
        public CustomizationSection CustomizationSection
        {
            get
            {
                ElementBase element = this;
                while (element != null)
                {
                    CustomizationSection section = element as CustomizationSection;
                    if (section != null)
                        return section;
                    element = element.m_parent;
                }
                return null;
            }
        }

        /// <internalonly/>
        internal CustWrap GetCUI()
        {
            // A detached element has no section, and so no wrapper either.
            CustomizationSection section = CustomizationSection;
            if (section == null)
                return null;
            return section.CUI;
        }

        /// <summary>
        /// Marks this element modified. The base records nothing: each element that the section
        /// tracks by part overrides it and reports the change to its owner.
        /// </summary>
        public virtual void SetIsModified()
        {
        }

        /// <summary>
        /// Finishes an element after the file is read: the serializer builds elements without a
        /// parent, so the parent is set here.
        /// </summary>
        /// <param name="parent">The element that contains this instance.</param>
        /// <internalonly/>
        internal virtual void PostProcess(ElementBase parent)
        {
            m_parent = parent;
        }
    }
}
