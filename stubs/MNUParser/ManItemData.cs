// Stands in for the host's legacy menu (.mnu) parser: the record it hands to the menu builder for
// each section header, sub-section, blank screen-menu line and item of a menu source file.
namespace Autodesk.AutoCAD.MNUParser
{
    /// <summary>
    /// Called once for each record read from a menu source file; returns the number of errors the
    /// record caused.
    /// </summary>
    public delegate int MenuCallback(ManItemData item);

    /// <summary>
    /// One record of a menu source file. Strings are never null; an absent value is "".
    /// </summary>
    public class ManItemData
    {
        /// <summary>Section token (the menu builder's MenuSection numbers).</summary>
        public int nNewToken;
        /// <summary>Line of the source file where the record starts (1-based).</summary>
        public int nFileLine;
        /// <summary>Text between [ and ], or the section, sub-section, group or toolbar name.</summary>
        public string pLabel_string = "";
        /// <summary>Item tag before [ (e.g. ID_Line).</summary>
        public string pTag_string = "";
        /// <summary>Command macro after ].</summary>
        public string pExec_string = "";

        // POP items
        public bool bSeparator;
        public bool bPopup;
        public bool bEndHeir;
        public int nEnd_count;
        public bool bGrayed;
        public bool bChecked;
        public bool bMnemonic;
        public char Mnemonic;

        /// <summary>Start line of a screen sub-menu (**name n).</summary>
        public int nStartLine;

        // TOOLBARS items: 0 toolbar, 1 button, 2 flyout, 3 control, 4 separator
        public int kToolType;
        /// <summary>Toolbar orientation: 0 floating, 1 top, 2 bottom, 3 left, 4 right.</summary>
        public int kOrientation;
        public bool bToolbarOn;
        public int nXCoordinate;
        public int nYCoordinate;
        public int nRow;
        /// <summary>Control number (1 layer, 2 linetype, 3 color, ...).</summary>
        public int kControlType;
        public string pToolAlias = "";
        public string pSmlImage = "";
        public string pLgImage = "";
        public bool bToolbarOwnIcon;

        // ACCELERATORS items
        public string pKey = "";
        /// <summary>Modifiers as SHIFT, CTRL, ALT joined by + (e.g. SHIFT+CTRL), or "".</summary>
        public string pAccelKeys = "";
        public bool bUseVirtual;
        public bool bUseTag;

        // IMAGE items
        public string pSldname = "";
        public string pSldlib = "";
    }
}
