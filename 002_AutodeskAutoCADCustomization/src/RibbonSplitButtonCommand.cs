using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// This object represents the popup items of Ribbon menu interface.  
    /// </summary>
    /// <seealso cref="RibbonSplitButton.RibbonSplitButton" />
    /// <seealso cref="RibbonComboBox.RibbonComboBox" />
    /// <seealso cref="RibbonListButton.RibbonListButton" />
    /// <seealso cref="RibbonButton.RibbonButton" />
    public class RibbonSplitButtonCommand : RibbonCommandHolder
    {

        internal RibbonSplitButtonCommand() : base((CustomizationElement)null) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="splitbutton">The <see cref="RibbonSplitButton"/> that contains
        /// the new RibbonSplitButtonCommand.</param>
        public RibbonSplitButtonCommand(RibbonSplitButton splitbutton)
                    : base(splitbutton)
        {
            
        }


        /// <include file='CustomizationAPI_doc_Dev.xml' path='RootDoc/Implementations/Impl_RibbonCommandButtonSource/Method[@name="CopyFrom"]/docs/*'/>
        public override void CopyFrom(RibbonItem source)
        {
            // Copying from a RibbonButton is skipped completely, so this command keeps all of its
            // own values.
            if (source is RibbonButton)
            {
                return;
            }
            base.CopyFrom(source);
        }
    }

}
