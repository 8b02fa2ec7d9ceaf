using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// A ribbon button that runs a menu macro.
    /// </summary>
    /// <seealso cref="RibbonButton" />
    /// <seealso cref="RibbonToggleButton" />
    public class RibbonCommandButton : RibbonItem
    {
        /// <summary>
        /// Parameterless constructor leaves the element without a parent; the owner is assigned
        /// later, for example when the element is read back from XML.
        /// </summary>
        internal RibbonCommandButton() : base((CustomizationElement)null) { }

        private string msMacroID;
        private RibbonButtonStyle mButtonStyle;
        private string msKeyTip;
        private XlateString msGroupName;
        private XlateString msTooltipTitle;

        /// <summary>
        /// The element id of the menu macro the button runs.
        /// </summary>
        public string MacroID
        {
            get
            {
                return msMacroID;
            }
            set
            {
                if (msMacroID != value)
                {
                    msMacroID = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Size of the button and whether it shows its text.
        /// </summary>
        public RibbonButtonStyle ButtonStyle
        {
            get
            {
                return mButtonStyle;
            }
            set
            {
                if (mButtonStyle != value)
                {
                    mButtonStyle = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// The keyboard shortcut of the button within its panel. A value longer than three
        /// characters is ignored and the old value is kept.
        /// </summary>
        public string KeyTip
        {
            get
            {
                return msKeyTip;
            }
            set
            {
                if (this.KeyTip != value)
                {
                    if (value != null && value.Length > 3)
                    {
                        return; // Ignore invalid value
                    }
                    msKeyTip = value;
                    UpdateRevision();
                }
            }
        }

        internal XlateString SerializedGroupName
        {
            get { return msGroupName; }
            set { msGroupName = value; }
        }

        /// <summary>
        /// The name of the group the button belongs to.
        /// </summary>
        [XmlIgnore]
        public string GroupName
        {
            get { return XlateString.ToString(msGroupName); }
            set
            {
                if (GroupName != value) { msGroupName = XlateString.Assign(this, msGroupName, value); UpdateRevision(); }
            }
        }

        internal XlateString SerializedTooltipTitle
        {
            get { return msTooltipTitle; }
            set { msTooltipTitle = value; }
        }

        /// <summary>
        /// The title shown in the button's tooltip.
        /// </summary>
        [XmlIgnore]
        public string TooltipTitle
        {
            get { return XlateString.ToString(msTooltipTitle); }
            set
            {
                if (TooltipTitle != value) { msTooltipTitle = XlateString.Assign(this, msTooltipTitle, value); UpdateRevision(); }
            }
        }

        private void CopyProperties(RibbonItem source)
        {
            RibbonCommandButton button = source as RibbonCommandButton;
            if (button == null)
            {
                return;
            }
            this.ButtonStyle = button.ButtonStyle;
            this.KeyTip = button.KeyTip;
            this.GroupName = button.GroupName;
            this.TooltipTitle = button.TooltipTitle;
            // A button copied from another file gets its own copy of the macro; within one file
            // the macro is shared.
            MenuMacro macro = (this.CustomizationSection != null) ? CloneMenuMacro(button.MacroID, button) : null;
            this.MacroID = (macro != null) ? macro.ElementID : button.MacroID;
        }

        /// <summary>
        /// Copies the base item values, then the button's own values.
        /// </summary>
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            CopyProperties(source);
        }

        /// <summary>
        /// Takes the values of another button of the same kind.
        /// </summary>
        public override void Replace(CustomizationElement element)
        {
            base.Replace(element);
            RibbonCommandButton source = element as RibbonCommandButton;
            if (source == null)
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
            CopyProperties(source);
        }

        /// <summary>
        /// The menu macro named by <see cref="MacroID"/>, or null.
        /// </summary>
        public override MenuMacro GetMenuMacro()
        {
            if (string.IsNullOrEmpty(this.MacroID) || this.CustomizationSection == null)
            {
                return (null);
            }
            return (this.CustomizationSection.getMenuMacro(this.MacroID));
        }

        internal override void GetMenuMacros(Collection<MenuMacro> menuMacros)
        {
            MenuMacro macro = GetMenuMacro();
            if (menuMacros != null && macro != null)
            {
                menuMacros.Add(macro);
            }
        }
    }
}
