using System;
using System.Text;

namespace Autodesk.AutoCAD.Customization
{

    /// <summary>
    /// This object represents a button in a Ribbon menu interface.  
    /// </summary>
    /// <seealso cref="RibbonSplitButton.RibbonSplitButton" />
    /// <seealso cref="RibbonComboBox.RibbonComboBox" />
    /// <seealso cref="RibbonListButton.RibbonListButton" />
    /// <seealso cref="RibbonButton.RibbonButton" />
    public class RibbonDialogBoxLauncher : RibbonCommandHolder
    {

        /// <summary>
        /// Parameterless constructor leaves the element without a parent; the owner is assigned
        /// later, for example when the element is read back from XML.
        /// </summary>
        internal RibbonDialogBoxLauncher() : base((CustomizationElement)null) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ribbonPanelSource">The <see cref="RibbonPanelSource"/> that contains
        /// the new RibbonDialogBoxLauncher.</param>
        public RibbonDialogBoxLauncher(RibbonPanelSource ribbonPanelSource)
            : base(ribbonPanelSource)
        {
        }

        private string msKeyTip;


        /// <summary>
        /// This is a string that uniquely (within each panel)
        /// identifies keyboard shortcut for this Ribbon button.
        /// Valid values are letters and numbers. A value must not be
        /// more than 3 characters long (for the item at the highest
        /// level group nesting level) in order to allow for the following
        /// extra characters for the subsequent group nesting levels.  
        /// </summary>
        /// <remarks>
        /// If an invalid value is assigned the property will remain unchanged.  If you wish to 
        /// clear the value assign an empty string. (eg. <code>boldItem.KeyTip = ""</code>)
        /// </remarks>
        public string KeyTip
        {
            get
            {
                return msKeyTip;
            }
            set
            {
                // Assigning the current value does nothing and does not bump the revision.
                if (this.KeyTip != value)
                {
                    // Only length is checked here: null and values of up to three characters are
                    // stored, and the letters-and-digits rule from the summary is not enforced. A
                    // longer value is dropped silently without an exception.
                    if (value !=null && value.Length > 3)
                    {
                        return; // Ignore invalid value
                    }
                    // An empty string or null clears the key tip.
                    msKeyTip = value;
                    UpdateRevision();
                }
            }
        }


        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_RibbonDialogBoxLauncher/Method[@name="CopyProperties"]/docs/*'/>
        private void CopyProperties(RibbonItem source)
        {
            // A source of any other RibbonItem type copies nothing here, so only the base class
            // fields carry over.
            RibbonDialogBoxLauncher launcher = source as RibbonDialogBoxLauncher;

            if (launcher == null)
            {
                return;
            }
            this.KeyTip = launcher.KeyTip;
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_RibbonDialogBoxLauncher/Method[@name="CopyFrom"]/docs/*'/>
        public override void CopyFrom(RibbonItem source)
        {
            // Base fields are copied before KeyTip, so the KeyTip setter's revision update comes
            // last.
            base.CopyFrom(source);
            CopyProperties(source);
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_RibbonDialogBoxLauncher/Method[@name="Replace"]/docs/*'/>
        public override void Replace(CustomizationElement element)
        {
            // The base call runs its own type check first, and the cast below repeats the check
            // for this class.
            base.Replace(element); // To verify the type
            RibbonDialogBoxLauncher source = element as RibbonDialogBoxLauncher;
            if (source == null)
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
            CopyProperties(source);
        }

        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_RibbonDialogBoxLauncher/Method[@name="FillPropertyBag"]/docs/*'/>
        public override void FillPropertyBag(IPropertyBag bag)
        {
            String strDesc = String.Format(LocalAPIResources.GetString("PROP_Description_UID"), LocalAPIResources.GetString("NAME_MenuItem"));
            bag.AddProperty(this, "CommandID", LocalAPIResources.GetString("PROP_Name_UID"), typeof(String), Util.PROP_CAT_Advanced, strDesc, this.CommandID, true);
            // The KeyTip row is offered only once a CommandID is set. A launcher with no command
            // gets no key tip row in the property grid.
            if (!String.IsNullOrEmpty(CommandID))
            {
                bag.AddProperty(this, "KeyTip", LocalAPIResources.GetString("PROP_Name_KeyTip"), typeof(String), Util.PROP_CAT_Access, LocalAPIResources.GetString("PROP_Description_KeyTip"), KeyTip);
            }
        }
    }
}
