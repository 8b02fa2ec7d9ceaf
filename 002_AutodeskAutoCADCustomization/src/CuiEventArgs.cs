using System;

namespace Autodesk.AutoCAD.Customization
{
    #region Macro Event Support Classes
    /// <summary>
    /// Event arguments for the macro name change event
    /// </summary>
    public sealed class MacroNameChangedEventArgs
    {
        private Macro macroChanged;
        private string oldMacroName;

        /// <summary>
        /// Constructor for the eventargs
        /// </summary>
        /// <param name="macro">Macro whose name has been changed</param>
        /// <param name="oldName">Old macro name</param>
        public MacroNameChangedEventArgs(Macro macro, string oldName)
        {
            macroChanged = macro;
            oldMacroName = oldName;
        }

        /// <summary>
        /// Gets the macro whose name has been changed
        /// </summary>
        public Macro MacroChanged
        {
            get
            {
                return macroChanged;
            }
        }

        /// <summary>
        /// Gets the old name
        /// </summary>
        public string OldMacroName
        {
            get
            {
                return oldMacroName;
            }
        }
    }

    /// <summary>
    /// Event arguments for the macro UID change event
    /// </summary>
    public sealed class MacroUIDChangedEventArgs
    {
    }
    #endregion

    #region Image Updated Event Support Classes
    /// <summary>
    /// Event arguments for the image updated event
    /// </summary>
    public sealed class ImageUpdatedEventArgs
    {
        private string oldImage;
        private string newImage;

        /// <summary>
        /// Constructor for the eventargs
        /// </summary>
        /// <param name="oldImageName">Image before the change</param>
        /// <param name="newImageName">Image after the change</param>
        public ImageUpdatedEventArgs(string oldImageName, string newImageName)
        {
            oldImage = oldImageName;
            newImage = newImageName;
        }

        /// <summary>
        /// Gets the image before the change
        /// </summary>
        public string OldImage
        {
            get
            {
                return oldImage;
            }
        }

        /// <summary>
        /// Gets the image after the change
        /// </summary>
        public string NewImage
        {
            get
            {
                return newImage;
            }
        }
    }
    #endregion

    #region Toolbar Name Changed Event Support Classes
    public delegate void ToolbarNameChangedEventHandler(object sender, ToolbarNameChangedEventArgs e);

    /// <summary>
    /// Event arguments for the toolbar name change event
    /// </summary>
    public sealed class ToolbarNameChangedEventArgs
    {
        private string oldToolbarName;
        private Toolbar toolbarChanged;

        /// <summary>
        /// Constructor for the eventargs
        /// </summary>
        /// <param name="toolbar">Toolbar whose name has been changed</param>
        /// <param name="oldName">Toolbar's name before the change</param>
        public ToolbarNameChangedEventArgs(Toolbar toolbar, string oldName)
        {
            oldToolbarName = oldName;
            toolbarChanged = toolbar;
        }

        /// <summary>
        /// Toolbar's name before making the change
        /// </summary>
        public string OldToolbarName
        {
            get
            {
                return oldToolbarName;
            }
        }

        /// <summary>
        /// Toolbar the changes are being made to
        /// </summary>
        public Toolbar ToolbarChanged
        {
            get
            {
                return toolbarChanged;
            }
        }
    }
    #endregion

    #region ShortcutKey Event Support
    public delegate void ShortcutKeyChangedEventHandler(object sender, ShortcutKeyChangedEventArgs e);
    #endregion
}
