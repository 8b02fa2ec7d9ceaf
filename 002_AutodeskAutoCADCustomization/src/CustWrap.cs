/*
 * Moves one CustomizationSection between disk and memory and keeps its workspaces in step with its
 * menu group. Open picks a reader by file extension: a package is read part by part, an XML file
 * in one pass, and any other file goes through the legacy parser, which calls BuildMenu once per
 * token. Save always writes the package format, and writes only the parts whose modified flags are
 * set unless the whole set must be written. BuildMenu keeps its place in shared fields (current
 * section, pending aliases, current containers, a stack of open submenus), so tokens must arrive
 * in file order. Partial customization wrappers live in a table keyed by upper-cased menu group
 * name, and each one points back through ParentCUI.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.ComponentModel;
using Autodesk.AutoCAD.MNUParser;
using System.Drawing;
using System.Drawing.Imaging;


namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Class CustWrap
    /// </summary>
    internal class CustWrap
    {
        /// <summary>
        /// Enum MenuSection
        /// </summary>
        private enum MenuSection
        {
            /// <summary>
            /// BuildMenu casts the integer token it receives (ManItemData.nNewToken) straight to
            /// this enum, so each value here has to equal the number the legacy parser emits for
            /// that token; a token with no matching member falls through the switch and builds
            /// nothing.
            /// </summary>
            BUTTON_SECTION = 258,
            AUX_SECTION = 259,
            POP_SECTION = 260,
            IMAGE_SECTION = 261,
            SCREEN_SECTION = 262,
            TABLET_SECTION = 263,
            MENUGROUP_SECTION = 264,
            USER_SECTION = 265,
            /// <summary>
            /// SUB_SECTION_LINE is handled like SUB_SECTION except that BuildMenu also stores the
            /// token's start line in startLine, which the next screen menu built receives.
            /// </summary>
            SUB_SECTION_LINE = 266,
            SUB_SECTION = 267,
            TAG = 268,
            /// <summary>
            /// BLANK_LINE is also the starting value of the section field, so item lines that
            /// arrive before any section header reach the default branch and produce nothing.
            /// </summary>
            BLANK_LINE = 269,
            EXEC_STRING = 270,
            ACCELERATORS_SECTION = 271,
            HELPSTRINGS_SECTION = 272,
            TOOLBARS_SECTION = 273,
            /// <summary>
            /// ITEM_STRING marks an ordinary item line; what it builds is chosen by the section
            /// field set by the last header token, not by this token.
            /// </summary>
            ITEM_STRING = 283,
        }

        /// <summary>
        /// Initial capacity hint for the macro reference, name-and-command, migrate and help-string
        /// tables; the tables still grow past it.
        /// </summary>
        private const int initArraySize = 2000;

        /// <summary>
        /// Created on the first help-string item of a legacy source and keyed by upper-cased tag
        /// with XlateString values; it stays null for package and XML loads.
        /// </summary>
        private Hashtable m_migrateHelpStringsTable = null;

        /// <summary>
        /// True only after a legacy parse has stored at least one help string, which is also the
        /// precondition for calling LookupMigratedHelpString.
        /// </summary>
        public bool IsMigratingHelpStrings()
        {
            if (m_migrateHelpStringsTable != null && m_migrateHelpStringsTable.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Two-step lookup: element UID to upper-cased tag (recorded by AddToMigrateMap when
        /// macros, toolbars and flyouts are built), then tag to help string. Both tables start
        /// null, so callers check IsMigratingHelpStrings first.
        /// </summary>
        internal XlateString LookupMigratedHelpString(string uid)
        {
            string tag = (string)m_migrateUIDToTag[uid];
            if (tag == null)
            {
                return null;
            }
            // Hashtable's indexer yields null for a missing key, so a tag that never had a help
            // string returns null.
            return (XlateString)m_migrateHelpStringsTable[tag];
        }


        /// <summary>
        /// Records which tag an element had in the legacy source. The map is created on the first
        /// call even when the tag turns out empty, so it exists after any macro has been built.
        /// </summary>
        private void AddToMigrateMap(string uid, string tag)
        {
            if (m_migrateUIDToTag == null)
            {
                m_migrateUIDToTag = new Hashtable(initArraySize);
            }
            if (Util.IsEmpty(tag))
            {
                return;
            }
            // Tags are upper-cased to match the help-string keys. Hashtable.Add throws
            // ArgumentException if the same UID is recorded twice.
            m_migrateUIDToTag.Add(uid, tag.ToUpper());
        }
        Hashtable m_migrateUIDToTag = null;

        /// <summary>
        /// Lenient lets CreateMenuMacro fall back to matching an existing macro by command alone;
        /// Strict accepts only a match found with the name as well.
        /// </summary>
        public enum MatchHeuristics { Lenient, Strict };


        /// <summary>
        /// Running number formatted into button macro names. It is shared by BUTTON and AUX
        /// sections and never reset, so if the first section has three buttons the next section's
        /// first button gets number 4.
        /// </summary>
        private int btnCnt = 1;
        /// <summary>
        /// Chooses how every warning in this class is reported: a dialog through messages.Show, or
        /// a text line through messages.WriteMessage. Only the five-argument constructor can turn
        /// it off.
        /// </summary>
        private bool bShowMsgBox = true;

        /// <summary>
        /// Sink for all warnings and load or conversion errors raised here.
        /// </summary>
        private CustWrapMessages messages = new CustWrapMessages();

        /// <summary>
        /// Macro ID to an ArrayList of the elements that use that macro; kept by AddMacroRef,
        /// RemoveMacroRef and UpdateMacroRef and read by getListRefMacro and updateMenuMacroUid.
        /// </summary>
        private Hashtable m_macroRefTable = new Hashtable(initArraySize);
        /// <summary>
        /// Group that legacy-parsed macros go into, set by the MENUGROUP token. While it is null
        /// CreateMenuMacro falls back to the User group.
        /// </summary>
        private MacroGroup currMacroGrp = null;

        /// <summary>
        /// Keyed by the lower-cased name joined to the lower-cased command (see getNameCommand);
        /// CreateMenuMacro stores a new macro only when its command is nonempty and the key is not
        /// yet present, so the first macro for a key stays.
        /// </summary>
        private Hashtable nameAndCommandTable = new Hashtable(initArraySize);

        /// <summary>
        /// Set by section and subsection tokens. While set, the next item line builds the container
        /// (toolbar, pop menu, button group, image, tablet or screen menu) from aliasList instead
        /// of adding an item, and the container branch clears it again.
        /// </summary>
        private bool bNewSection;
        /// <summary>
        /// Current container for each kind of section; item lines append to these. They are not
        /// reset when a new section starts, so item lines reaching a section without a container of
        /// its own would go to the last one built.
        /// </summary>
        private PopMenu currPopMenu = null;
        private Toolbar currToolbar = null;
        private ScreenMenu currScreenMenu = null;
        private ImageMenu currIconMenu = null;
        private TabletMenu currTabletMenu = null;

        /// <summary>
        /// Shared by BUTTON and AUX sections; the prefix is a format string that receives btnCnt to
        /// name each button's macro.
        /// </summary>
        private ButtonGroup currBtnGroup = null;
        private string currBtnNamePrefix = null;
        /// <summary>
        /// Set by UpdateWorkspace and cleared by UpdateWorkspaceComplete. UpdateESW, UpdateWSPop
        /// and UpdateWSToolbar return null while it is null, so a workspace rebuild must start with
        /// UpdateWorkspace.
        /// </summary>
        private Workspace currWorkspace = null;

        private Hashtable acceleratorsTable = new Hashtable();
        /// <summary>
        /// Name of the fallback macro group; GetMacroGrpByName builds a group with this name on
        /// demand when none exists.
        /// </summary>
        public static string UserMacroGrp = "User";
        /// <summary>
        /// Last top-level section token seen; it decides how BuildMenu treats each ITEM_STRING
        /// token.
        /// </summary>
        private MenuSection section = MenuSection.BLANK_LINE;
        /// <summary>
        /// Start line of the last SUB_SECTION_LINE token, handed to the ScreenMenu constructors.
        /// </summary>
        private int startLine = 1;
        /// <summary>
        /// Collects the section label and any subsection labels until a container is built from
        /// them; the container branch then clears it, and each section header starts it again.
        /// </summary>
        private StringCollection aliasList = new StringCollection();
        /// <summary>
        /// Holds the enclosing pop menus while a nested submenu is being read: a popup item pushes
        /// the current menu, and each end-of-hierarchy count pops one and links the finished
        /// submenu to it.
        /// </summary>
        private Stack popStack = new Stack(10);
        /// <summary>
        /// Macro type passed when pop menu item macros are built during a legacy parse.
        /// </summary>
        private MacroType currType = MacroType.Any;

        /// <summary>
        /// Keys are upper-cased menu group names (getMenuGroupName), written by
        /// addPartialCustWrapToHashtable and re-keyed by UpdateMenuGroupName.
        /// </summary>
        private Hashtable mPartialCUIs = new Hashtable();  // primary cui file uses this to track partial menus, value entry type is a 'CustWrap'

        /// <summary>
        /// Filled only by GetLooseImagesFromPackage, which clears it first, so it mirrors the image
        /// parts of the last package read or written.
        /// </summary>
        private Hashtable m_packagedImages = new Hashtable(new Util.CaseInsensitiveComparer());   // PackagedImage -- this is the collection of images retrieved from the .opc file

        /// <summary>
        /// Holds images added since the last save; SaveLooseImages writes or deletes the matching
        /// parts and then empties it.
        /// </summary>
        private Hashtable mLooseImageCache = new Hashtable(new Util.CaseInsensitiveComparer());  // CachedImage -- this cache is used when we have a loose image in a package or in the cui file.

        /// <summary>
        /// Extensions copied from CustomizationSection when the type is initialized; Open, Save and
        /// SaveAs compare against them ignoring case.
        /// </summary>
        private static string EXTENSION_XML = CustomizationSection.EXTENSION_XML;

        private static string EXTENSION_OPC = CustomizationSection.EXTENSION_OPC;

        /// <summary>
        /// Only stores the section; nothing is read until Open is called.
        /// </summary>
        internal CustWrap(CustomizationSection custSection)
        {
            this._CustomizationSection = custSection;
        }

        /// <summary>
        /// common code
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="partsToLoad"></param>
        /// <param name="itemsToSkip"></param>
        private void ConstructorGuts(string fileName, string[] partsToLoad, string[] itemsToSkip)
        {
            // A missing path throws FileNotFoundException before any extension dispatch, so no
            // reader or parser starts.
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException();
            }
            // The returned path is not looked at here; readers that report a failure through
            // messages and return null let the constructor finish normally with a partly filled
            // section.
            this.Open(fileName, partsToLoad, itemsToSkip);
        }

        /// <summary>
        /// caller's customization section -- because we no longer rely on BlockEecutionManager, we have to maintain the caller's reference somewhere
        /// </summary>
        internal CustomizationSection customizationSection
        {
            get { return _CustomizationSection; }
        }
        /// <summary>
        /// Set by every constructor; all readers, writers and lookups work on this section.
        /// </summary>
        private CustomizationSection _CustomizationSection = null;

        #region CUI MENU PACKAGE PART NAMES

        /// <summary>
        /// Maps macro IDs of old toolbar buttons to the IDs of built-in quick access toolbar items.
        /// The default comparer is used, so keys match case-sensitively.
        /// </summary>
        static private Dictionary<string, string> _QATStandardItemMapping = new Dictionary<string, string>();

        /// <summary>
        /// Runs once before the type is first used, so the mapping is complete before any
        /// conversion.
        /// </summary>
        static CustWrap()
        {
            #region initialize CUI QAT Standard Item mapping
            _QATStandardItemMapping.Add("ID_QNew", "AcQATNew");
            _QATStandardItemMapping.Add("ID_Open", "AcQATOpen");
            _QATStandardItemMapping.Add("ID_Save", "AcQATSave");
            _QATStandardItemMapping.Add("ID_Print", "AcQATPlot");
            _QATStandardItemMapping.Add("ID_U", "AcQATUndo");
            _QATStandardItemMapping.Add("ID_Redo", "AcQATRedo");
            _QATStandardItemMapping.Add("ID_Matchprop", "AcQATMatchProp");
            _QATStandardItemMapping.Add("ID_Pub", "AcQATPublish");
            _QATStandardItemMapping.Add("ID_Preview", "AcQATPlotPrev");
            _QATStandardItemMapping.Add("ID_Ai_propch", "AcQATProperties");
            _QATStandardItemMapping.Add("ID_SSMPalette", "AcQATSSM");
            _QATStandardItemMapping.Add("ID_Render", "AcQATRender");
            #endregion
        }


        /// <summary>
        /// Exposes the live table, so callers see partials added or removed later.
        /// </summary>
        public Hashtable PartialCUIs
        {
            get { return mPartialCUIs; }
        }

        /// <summary>
        /// Default part list for a package. OpenMenuPackage reads parts in this order when no
        /// subset is given, and IsPartialLoading compares only its length; SaveToMenuPackageFormat
        /// writes the same part names.
        /// </summary>
        internal static string[] _allPartsToLoad = new string[]
                {
                    "Header.cui",
                    "WorkspaceRoot.cui",
                    "MenuGroup.cui",
                    "AcceleratorRoot.cui",
                    "OverrideRoot.cui",
                    "MouseButtonRoot.cui",
                    "PopMenuRoot.cui",
                    "ToolbarRoot.cui",
                    "DoubleClickRoot.cui",
                    "QuickPropertiesRoot.cui",
                    "RolloverTooltipRoot.cui",
                    "RibbonRoot.cui",
                    "QuickAccessToolbarRoot.cui",
                    "ToolPanelRoot.cui",
                    "PanelSetRoot.cui",
                    "ScreenMenuRoot.cui",
                    "ImageMenuRoot.cui",
                    "TabletMenuRoot.cui",
                    "DigitizerButtonRoot.cui",
                    "LSPFiles.cui"
                };

        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="fileName"></param>
        internal CustWrap(string fileName, CustomizationSection custSection, string[] partsToLoad)
        {
            // Loads fileName at once; partsToLoad of null or empty reads every part.
            this._CustomizationSection = custSection;
            this.ConstructorGuts(fileName, partsToLoad, null);
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="showMsgBox"></param>
        internal CustWrap(string fileName, bool showMsgBox, CustomizationSection custSection, string[] partsToLoad, string[] itemsToSkip)
        {
            // Same as above, but lets the caller silence dialogs and pass items the parser should
            // skip.
            this._CustomizationSection = custSection;
            this.bShowMsgBox = showMsgBox;
            this.ConstructorGuts(fileName, partsToLoad, itemsToSkip);
        }

        /// <summary>
        /// Decides only by count: any nonempty array whose length differs from the full list is
        /// partial, while one of the same length counts as a full load even if its names differ.
        /// Example: 3 names gives true, 20 names gives false.
        /// </summary>
        internal static bool IsPartialLoading(string[] partsToLoad)
        {
            if (partsToLoad == null || partsToLoad.Length == 0)
            {
                return false;
            }
            if (_allPartsToLoad.Length == partsToLoad.Length)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Reads from CUIFileName, which Open has just set to fileName. One parser deserializes
        /// every requested part into the same section, in list order; parts the package lacks give
        /// a null stream and are skipped.
        /// </summary>
        private string OpenMenuPackage(string fileName, string[] partsToLoad, string[] itemsToSkip)
        {
            // now parse the file and add button methods
            MenuPackage m = null;
            Stream partStream = null;
            try
            {
                m = new MenuPackage();
                m.OpenPackageForRead(this._CustomizationSection.CUIFileName);
                if (!m.IsOpen)
                {
                    // Thrown so the handler below turns an unopenable package into the
                    // access-error FileOpenException.
                    throw new UnauthorizedAccessException();
                }
                CUIParser parser = new CUIParser(this._CustomizationSection);
                if (itemsToSkip != null)
                {
                    // CUIParser.itemsToSkip is static and shared by every parser, which is why it
                    // is emptied again once the parts are read.
                    foreach (string item in itemsToSkip)
                    {
                        CUIParser.itemsToSkip.Add(item);
                    }
                }

                // Null or empty means read everything in _allPartsToLoad.
                string[] allParts = (partsToLoad == null || partsToLoad.Length == 0) ? _allPartsToLoad : partsToLoad;
                foreach (string partName in allParts)
                {
                    partStream = m.GetPartStreamForRead(partName);
                    if (partStream != null)
                    {
                        // The stream is closed and nulled at once, so the finally block only
                        // closes a stream left open by an exception.
                        parser.Deserialize(partStream);
                        partStream.Close();
                        partStream = null;
                    }
                }
                CUIParser.itemsToSkip.Clear();

                // Runs while the package is still open and replaces PackagedImages with its image
                // parts.
                this.GetLooseImagesFromPackage(m);

                // flag to tell if menu is ReadOnly
                // perform the file attribute checks
                this._CustomizationSection.ReadOnly_Internal = (File.GetAttributes(this._CustomizationSection.CUIFileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
            }
            catch (IOException ioe)
            {
                // IO and access failures are rethrown as FileOpenException with a localized
                // message naming only the file; any other exception is reported and turned into a
                // null return.
                throw new FileOpenException(String.Format(LocalAPIResources.GetString("MSG_FileReadError"), Path.GetFileName(this._CustomizationSection.CUIFileName)), ioe);
            }
            catch (UnauthorizedAccessException uoe)
            {
                throw new FileOpenException(String.Format(LocalAPIResources.GetString("MSG_FileAccessError"), Path.GetFileName(this._CustomizationSection.CUIFileName)), uoe);
            }
            catch (Exception e)
            {
                string errString = LocalAPIResources.GetString("MSG_UnknownError");
                errString = String.Format(errString, e.Message);
                if (bShowMsgBox)
                    this.messages.Show(errString, LocalAPIResources.GetString("MSG_UnknownErrorTitle"));
                else
                    this.messages.WriteMessage(errString);
                // Null tells Open's caller that the load failed without an exception.
                return null;
            }
            finally
            {
                // The finally block closes any leftover part stream and disposes the package on
                // every path, including the rethrows above.
                if (partStream != null)
                {
                    partStream.Close();
                }
                if (m != null)
                {
                    m.Dispose();
                }
            }
            // On success the path actually read is returned.
            return this._CustomizationSection.CUIFileName;
        }

        /// <summary>
        /// If path name is not a legal name, this function will return directly
        /// </summary>
        /// <param name="fileName">Source path</param>
        /// <returns>Destination path</returns>
        private string OpenCui(string fileName)
        {
            // now parse the file and add button methods
            FileStream inputStream = null;
            try
            {
                // FileShare.Read lets other readers open the file while it is parsed.
                inputStream = new FileStream(this._CustomizationSection.CUIFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                CUIParser parser = new CUIParser(this._CustomizationSection);
                parser.Deserialize(inputStream);
                inputStream.Close();

                // Runs after the whole file is deserialized because it needs the complete toolbar,
                // quick access toolbar and workspace lists.
                this.ConvertOldStyleQATs(); 

                // flag to tell if menu is ReadOnly
                // perform the file attribute checks
                this._CustomizationSection.ReadOnly_Internal = (File.GetAttributes(this._CustomizationSection.CUIFileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
            }
            catch (IOException ioe)
            {
                throw new FileOpenException(String.Format(LocalAPIResources.GetString("MSG_FileReadError"), Path.GetFileName(this._CustomizationSection.CUIFileName)), ioe);
            }
            catch (UnauthorizedAccessException uoe)
            {
                throw new FileOpenException(String.Format(LocalAPIResources.GetString("MSG_FileAccessError"), Path.GetFileName(this._CustomizationSection.CUIFileName)), uoe);
            }
            catch (Exception e)
            {
                // The stream is closed here before the error is reported, since this path returns
                // instead of rethrowing.
                if (inputStream != null)
                {
                    inputStream.Close();
                }
                string errString = LocalAPIResources.GetString("MSG_UnknownError");
                errString = String.Format(errString, e.Message);
                if (bShowMsgBox)
                    this.messages.Show(errString, LocalAPIResources.GetString("MSG_UnknownErrorTitle"));
                else
                    this.messages.WriteMessage(errString);
                // Null signals failure to Open's caller.
                return null;
            }
            return this._CustomizationSection.CUIFileName;
        }

        private string OpenMnu(string fileName)
        {
            // now parse the file and add button methods
            try
            {
                // The static IsParsing flag is raised for the whole legacy parse; the finally
                // block lowers it on every path.
                CustomizationSection.IsParsing = true;
                // Registers BuildMenu as the parser callback before the source is opened, so every
                // token the parser finds reaches BuildMenu.
                this.InitParser(this._CustomizationSection.CUIFileName);
                Parser p = new Parser();
                // A false result becomes IOException, which the handler below reports as a read
                // error.
                if (!p.OnOpenMenuSource(this._CustomizationSection.CUIFileName))
                {
                    throw new IOException();
                }

                // make sure that we don't have any open Pop Menus
                if (currPopMenu != null)
                {
                    // Submenus still open at the end of the file are closed so each nested menu
                    // gets linked into its parent.
                    this.TerminateAllOpenSubMenus();
                }
                // The section now names the package form of the source, e.g. "menus\base.mnu"
                // becomes "menus\base" with the package extension, so the next Save writes a
                // package beside the source.
                this._CustomizationSection.CUIFileName = Path.ChangeExtension(this._CustomizationSection.CUIFileName, CustomizationSection.EXTENSION_OPC);
                CustomizationSection.IsParsing = false;
            }
            catch (FileSaveException)
            {
                // FileSaveException is passed up unchanged instead of being wrapped as an open
                // error.
                throw;
            }
            catch (IOException ioe)
            {
                throw new FileOpenException(String.Format(LocalAPIResources.GetString("MSG_FileReadError"), Path.GetFileName(this._CustomizationSection.CUIFileName)), ioe);
            }
            catch (UnauthorizedAccessException uoe)
            {
                throw new FileOpenException(String.Format(LocalAPIResources.GetString("MSG_FileAccessError"), Path.GetFileName(this._CustomizationSection.CUIFileName)), uoe);
            }
            catch (Exception e)
            {
                // In dialog mode the full exception text is shown; otherwise only the failure
                // title is written.
                string errString = String.Format(LocalAPIResources.GetString("CSTW_Conv_Exception"), e.ToString());
                if (bShowMsgBox)
                    this.messages.Show(errString, LocalAPIResources.GetString("CSTW_Conv_FailureTitle"));
                else
                    this.messages.WriteMessage(LocalAPIResources.GetString("CSTW_Conv_FailureTitle"));
                return null;
            }
            finally
            {
                CustomizationSection.IsParsing = false;
            }
            return this._CustomizationSection.CUIFileName;
        }

        /// <summary>
        /// CUIFileName is set first because every reader takes the path from the section. Extension
        /// test: package, then XML, and anything else, including no extension, goes to the legacy
        /// reader.
        /// </summary>
        internal string Open(string fileName, string[] partsToLoad, string[] itemsToSkip)
        {
            this._CustomizationSection.CUIFileName = fileName;
            string fileExt = Path.GetExtension(this._CustomizationSection.CUIFileName);
            if (string.Compare(fileExt, EXTENSION_OPC, StringComparison.OrdinalIgnoreCase) == 0)
            {
                //OpenMenuPackage
                return this.OpenMenuPackage(fileName, partsToLoad, itemsToSkip);
            }
            else if (string.Compare(fileExt, EXTENSION_XML, StringComparison.OrdinalIgnoreCase) == 0)
            {
                //OpenCui
                return this.OpenCui(fileName);
            }
            else
            {
                //OpenMnu
                return this.OpenMnu(fileName);
            }
        }

        /// <summary>
        /// The callback is registered through the static MenuBuilder API. Always returns true.
        /// </summary>
        private bool InitParser(string fileName)
        {
            MenuBuilder.SetCallback(new MenuCallback(this.BuildMenu));
            this._CustomizationSection.CUIFileName = fileName;
            return true;
        }

        /// <summary>
        /// Runs at the start of every Save. Dead submenu references and flyouts are removed before
        /// the emptiness check so it sees the real contents. Always returns true.
        /// </summary>
        private bool FileValidation()
        {
            this.findAndFixBrokenSubMenus();
            this.findAndFixBrokenToolbarFlyouts();
            this.verifyAndFixDashboardPanels();

            ArrayList empties = this.FindEmptyPopMenus();
            // At most five empty menus are reported per save; a sixth empty unreferenced menu is
            // neither reported nor removed until a later save.
            for (int i = 0; i < empties.Count && i < 5; i++)
            {
                PopMenu e = empties[i] as PopMenu;
                string warn = null;
                // An empty top-level menu is only warned about and stays in the group.
                if (e != null && e.TopLevelMenu == true)
                {
                    warn = String.Format(LocalAPIResources.GetString("MSG_EmptyTopLevelPulldownMenu"), e.Name);
                }
                else if (e != null && e.TopLevelMenu == false)
                {
                    // A submenu that no chain of references ties to a top-level menu is removed;
                    // the loop walks the separate empties list, so the removal does not disturb
                    // it.
                    if (this.findTopLevelMenu(e) == null)
                    {
                        warn = String.Format(LocalAPIResources.GetString("MSG_UnreferencedMenu"), e.Name);
                        this.customizationSection.MenuGroup.PopMenus.Remove(e);
                    }
                    else
                    {
                        warn = String.Format(LocalAPIResources.GetString("MSG_EmptyPulldownMenu"), e.Name);
                    }
                }

                if (bShowMsgBox)
                    this.messages.Show(warn, LocalAPIResources.GetString("MSG_EmptyPulldownMenuTitle"));
                else
                    this.messages.WriteMessage(warn + "\n");
            }
            return true;
        }

        /// <summary>
        /// Classifies every pop menu. The two lists are shared across calls, so a submenu already
        /// classified while checking a parent is not walked again.
        /// </summary>
        private System.Collections.ArrayList FindEmptyPopMenus()
        {
            ArrayList empty = new ArrayList();
            ArrayList nonempty = new ArrayList();

            foreach (PopMenu pop in this.customizationSection.MenuGroup.PopMenus)
            {
                IsPopMenuEmpty(pop, empty, nonempty);
            }

            return empty;
        }

        /// <summary>
        /// done recursively
        /// </summary>
        /// <param name="pop"></param>
        /// <param name="empties">list of popmenus with no items</param>
        /// <param name="nonempties"></param>
        /// <returns></returns>
        private bool IsPopMenuEmpty(PopMenu pop, ArrayList empties, ArrayList nonempties)
        {
            // A null menu (a reference whose target is missing) counts as not empty, so the
            // referencing menu is kept.
            if (pop == null)
            {
                return false;
            }
            if (nonempties.Contains(pop))
            {
                return false;
            }
            if (empties.Contains(pop))
            {
                return true;
            }
            // A menu is empty when every item is a PopMenuRef to an empty menu; any plain item,
            // separators included, makes it non-empty. Example: A holds only a reference to B, and
            // B has no items, so both land in empties.
            bool AllSubitemsEmpty = true;

            if (pop.PopMenuItems != null)
            {
                // Every item is inspected with no early exit, so the walk direction does not
                // change the result; it only decides the order in which referenced submenus get
                // classified.
                for (int i = pop.PopMenuItems.Count - 1; i >= 0; i--)
                {
                    PopMenuRef r = pop.PopMenuItems[i] as PopMenuRef;
                    if (r == null || (r != null && !this.IsPopMenuEmpty(this.getPopMenu(r.MenuReference), empties, nonempties)))
                    {
                        AllSubitemsEmpty = false;
                    }
                }
            }
            // The result is recorded before returning so later callers hit the memo checks above.
            if (AllSubitemsEmpty == true)
            {
                empties.Add(pop);
            }
            else
            {
                nonempties.Add(pop);
            }
            return AllSubitemsEmpty;
        }

        /// <summary>
        /// Finds the first menu holding a PopMenuRef to submenu's ID and, if that holder is not top
        /// level, repeats from the holder. Only the first referencing menu is followed; null means
        /// no menu references it.
        /// </summary>
        private PopMenu findTopLevelMenu(PopMenu submenu)
        {
            foreach (PopMenu m in customizationSection.MenuGroup.PopMenus)
            {
                foreach (PopMenuItemBase i in m.PopMenuItems)
                {
                    PopMenuRef r = i as PopMenuRef;
                    if (r != null && r.MenuReference == submenu.ElementID)
                    {
                        if (r.Parent.TopLevelMenu == true)
                        {
                            return r.Parent;
                        }
                        return this.findTopLevelMenu(r.Parent);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Three passes over an XML load: toolbars with IDs starting "ID_QAT" become quick access
        /// toolbars and are removed; workspace toolbar entries naming such IDs are dropped; each
        /// workspace lacking a quick access toolbar gets the one whose ID is "QAT_" plus the
        /// workspace ElementID. Exceptions are swallowed.
        /// </summary>
        private void ConvertOldStyleQATs()
        {
            if (this._CustomizationSection == null || this._CustomizationSection.MenuGroup == null)
            {
                return;
            }

            try
            {
                CustomizationSection.IsParsing = true;

                for (int i = 0; i < this._CustomizationSection.MenuGroup.Toolbars.Count; i++)
                {
                    // IndexOf returning 0 is an ordinal, case-sensitive prefix test, so
                    // "id_qat..." is not converted.
                    if (this._CustomizationSection.MenuGroup.Toolbars[i].ElementID.IndexOf("ID_QAT", StringComparison.Ordinal) == 0)
                    {
                        QuickAccessToolbar qat = ConvertOldStyleQAT(this._CustomizationSection.MenuGroup.Toolbars[i]);
                        if (qat != null)
                        {
                            // A toolbar is removed even when its conversion returned null, so its
                            // items are lost in that case.
                            this._CustomizationSection.MenuGroup.QuickAccessToolbars.Add(qat);
                        }
                        // RemoveAt shifts the later toolbars down, so the index is stepped back to
                        // revisit the same slot.
                        this._CustomizationSection.MenuGroup.Toolbars.RemoveAt(i);

                        // index correction
                        i--;
                    }
                }

                // remove WorkspaceToolbars referencing ID_QAT
                foreach (Workspace ws in this._CustomizationSection.Workspaces)
                {
                    for (int i = 0; i < ws.WorkspaceToolbars.Count; i++)
                    {
                        if (ws.WorkspaceToolbars[i].ToolbarId.IndexOf("ID_QAT", StringComparison.Ordinal) == 0)
                        {
                            // Same index step-back after removing a workspace toolbar entry.
                            ws.WorkspaceToolbars.RemoveAt(i);
                            // index correction
                            i--;
                        }
                    }
                }

                // populate WorkspaceQuickAccessToolbar from QAT_{0}
                foreach (Workspace ws in this._CustomizationSection.Workspaces)
                {
                    // This condition is true when the workspace has no QAT, or its QAT has an
                    // empty toolbar ID. A workspace QAT that already names a toolbar is kept.
                    if (ws.WorkspaceQuickAccessToolbar == null || string.IsNullOrEmpty(ws.WorkspaceQuickAccessToolbar.ToolbarId))
                    {
                        // Example: workspace "WS_7" looks for "QAT_WS_7", which exists only if a
                        // toolbar "ID_QATWS_7" was converted in the first pass.
                        string newQatId = "QAT_" + ws.ElementID;
                        QuickAccessToolbar newQat = null;
                        // get qat
                        foreach (QuickAccessToolbar qat in this._CustomizationSection.MenuGroup.QuickAccessToolbars)
                        {
                            if (qat.ElementID == newQatId)
                            {
                                newQat = qat;
                                break;
                            }
                        }

                        // With no matching toolbar the workspace is left without a quick access
                        // toolbar.
                        if (newQat != null)
                        {
                            WorkspaceQuickAccessToolbar wsQAT = new WorkspaceQuickAccessToolbar(ws, newQat);
                            // The workspace entry points at the primary group by its stored name,
                            // not the upper-cased form.
                            wsQAT.MenuGroup = this._CustomizationSection.MenuGroup.Name;
                            ws.WorkspaceQuickAccessToolbar = wsQAT;
                        }
                    }
                }
            }
            catch (Exception)
            { }
            finally
            {
                // Restored whether or not conversion failed.
                CustomizationSection.IsParsing = false;
            }
        }

        /// <summary>
        /// Returns null unless the ID has the old prefix. Only ToolbarButton items carry over;
        /// flyouts and controls are dropped. Buttons whose macro ID is in the standard mapping
        /// become standard items, the rest command buttons; a button with no findable macro is left
        /// out.
        /// </summary>
        private QuickAccessToolbar ConvertOldStyleQAT(Toolbar tb)
        {
            if (string.IsNullOrEmpty(tb.ElementID) || tb.ElementID.IndexOf("ID_QAT", StringComparison.Ordinal) != 0)
            {
                return null;
            }

            string qatId = tb.ElementID;
            // from OLD "ID_QAT{0}" to NEW "QAT_{0}"
            qatId = "QAT_" + qatId.Substring("ID_QAT".Length);

            // An unmodified toolbar passes on only the major and minor revision numbers, with the
            // third part set to 0; a user-modified one keeps its full revision.
            Revision rev = new Revision(tb.ModifiedRevision);
            if (!tb.UserModified())
            {
                rev = new Revision(rev.MajorVersion, rev.MinorVersion, 0);
            }
            QuickAccessToolbar qat = new QuickAccessToolbar(this._CustomizationSection.MenuGroup, rev);
            qat.ElementID = qatId; // not automatically assigned by constructor

            foreach (ToolbarItemBase tbitem in tb.ToolbarItems)
            {
                RibbonItem ritem = null;
                if (tbitem is ToolbarButton)
                {
                    ToolbarButton btn = tbitem as ToolbarButton;
                    if (_QATStandardItemMapping.ContainsKey(btn.MacroID))
                    {
                        ritem = ConvertToolbarButtonToStandardItem(btn);
                    }
                    else
                    {
                        ritem = ConvertToolbarButtonToRibbonCommandButton(btn);
                    }
                    if (ritem != null)
                    {
                        qat.RibbonItems.Add(ritem);
                    }
                }
            }


            return qat;
        }

        /// <summary>
        /// The caller has checked that btn.MacroID is a mapping key, so the indexer does not throw
        /// here.
        /// </summary>
        private RibbonItem ConvertToolbarButtonToStandardItem(ToolbarButton btn)
        {
            if (btn == null)
            {
                return null;
            }

            return new QuickAccessToolbarStandardItem(btn.Parent) { Id = _QATStandardItemMapping[btn.MacroID] };
        }

        /// <summary>
        /// Builds a command button whose ID swaps a leading "TBB_" for "ID_QAT", e.g. "TBB_0012"
        /// becomes "ID_QAT0012", while any other ID gets the prefix added, e.g. "BTN7" becomes
        /// "ID_QATBTN7".
        /// </summary>
        private RibbonItem ConvertToolbarButtonToRibbonCommandButton(ToolbarButton btn)
        {
            if (btn == null)
            {
                return null;
            }

            RibbonCommandButton ritem = new RibbonCommandButton();

            // The formatting is to go from TBB_xxxxx to ID_QATxxxxx
            if (btn.ElementID.IndexOf("TBB_", StringComparison.Ordinal) == 0)
            {
                ritem.ElementID = "ID_QAT" + btn.ElementID.Substring("TBB_".Length);
            }
            else
            {
                ritem.ElementID = "ID_QAT" + btn.ElementID;
            }

            // The macro is looked up by ID in the group's macro groups first; the button's own
            // macro reference is the fallback.
            MenuMacro macro = this._CustomizationSection.MenuGroup.MacroGroups.FindMenuMacro(btn.MacroID);
            if (macro == null)
            {
                macro = btn.MenuMacroReference;
            }

            if (macro == null)
            {
                return null; // we didn't find the macro -- skip this button
            }

            // The button's text comes from the macro's name.
            ritem.Text = macro.macro.Name;

            // The command button points at a clone, so it gets its own macro ID instead of sharing
            // the toolbar button's.
            MenuMacro newMacro = this._CustomizationSection.CloneMenuMacro(macro, true);
            ritem.MacroID = newMacro.ElementID;

            return ritem;
        }

        /// <summary>
        /// Checks only the first panel set. Tool panels used by a panel, directly or through a
        /// flyout alias, are marked used; flyouts whose alias resolves to no tool panel are
        /// collected. Removals run after the loops so no collection being enumerated changes.
        /// </summary>
        private void verifyAndFixDashboardPanels()
        {
            ArrayList used = new ArrayList();

            ArrayList nonused = new ArrayList();

            ArrayList badFlyouts = new ArrayList();

            ArrayList badPanels = new ArrayList();

            // With no panel set every tool panel counts as unused and is removed below.
            if (this.customizationSection.MenuGroup.PanelSets.Count > 0)
            {
                foreach (Panel p in this.customizationSection.MenuGroup.PanelSets[0].Panels)
                {
                    // The upper half of the panel; it and every tool panel its flyouts reach count
                    // as used.
                    ToolPanel u = p.UpperToolPanel;
                    bool upperOnly = false;
                    if (u != null)
                    {
                        // used may hold the same tool panel more than once; that does no harm
                        // because it is only tested with Contains.
                        used.Add(u);

                        // now we need to update any flyout references for this panel
                        // Don't need to save because panel toolpanels are not going into hashtable
                        foreach (ToolbarItemBase tbi in u.ToolbarItems)
                        {
                            ToolbarFlyout flyout = tbi as ToolbarFlyout;
                            if (flyout != null)
                            {
                                // use alias to look up the reference
                                ToolPanel tp = this.customizationSection.MenuGroup.ToolPanels.FindToolPanelWithAlias(flyout.ToolbarReference);
                                if (tp == null)
                                {
                                    // delete this flyout -- lazy delete allows for faster execution
                                    badFlyouts.Add(flyout);
                                }
                                else
                                {
                                    used.Add(tp);
                                }
                            }
                        }
                    }
                    else
                    {
                        upperOnly = true;
                    }
                    // The lower half goes through the same flyout check.
                    u = p.LowerToolPanel;
                    if (u != null)
                    {
                        used.Add(u);

                        // now we need to update any flyout references for this panel
                        // Don't need to save because panel toolpanels are not going into hashtable
                        foreach (ToolbarItemBase tbi in u.ToolbarItems)
                        {
                            ToolbarFlyout flyout = tbi as ToolbarFlyout;
                            if (flyout != null)
                            {
                                // use alias to look up the reference
                                ToolPanel tp = this.customizationSection.MenuGroup.ToolPanels.FindToolPanelWithAlias(flyout.ToolbarReference);
                                if (tp == null)
                                {
                                    // delete this flyout  - lazy delete allows for faster execution
                                    badFlyouts.Add(flyout);
                                }
                                else
                                {
                                    used.Add(tp);
                                }
                            }
                        }

                        // if upper not defined, move lower to the upper position, and set lower to nothing
                        if (upperOnly)
                        {
                            p.UpperPanel = p.LowerPanel;
                            p.LowerPanel = null;
                        }
                    }
                    else if (upperOnly)
                    {
                        // Panel is totally  bogus -- remove it.
                        badPanels.Add(p);
                    }
                    else
                    {
                        // if lower reference is not valid, set it to nothing
                        p.LowerPanel = null;
                    }
                }
            }


            // Any tool panel in the group that no panel reached is queued for removal.
            foreach (ToolPanel tp in this.customizationSection.MenuGroup.ToolPanels)
            {
                if (!used.Contains(tp))
                {
                    nonused.Add(tp);
                }
            }
            for (int i = nonused.Count - 1; i >= 0; i--)
            {

                ToolPanel tp = nonused[i] as ToolPanel;
                if (tp != null)
                {
                    // Removal goes through the tool panel's own parent collection.
                    tp.Parent.ToolPanels.Remove(tp);
                }
            }

            // remove bad flyouts -- makes iteration faster
            for (int i = badFlyouts.Count - 1; i >= 0; i--)
            {
                ToolbarFlyout flyout = badFlyouts[i] as ToolbarFlyout;
                if (flyout != null)
                {
                    flyout.Parent.ToolbarItems.Remove(flyout);
                }
            }
            // remove bad panels -- makes iteration faster
            for (int i = badPanels.Count - 1; i >= 0; i--)
            {
                Panel p = badPanels[i] as Panel;
                if (p != null)
                {
                    p.Parent.Panels.Remove(p);
                }
            }
        }

		/// <summary>
		/// For every pop menu, drops PopMenuRef items whose target ID does not resolve to a PopMenu
		/// in this section's UIDTable. Items are walked from the end so a removal does not shift an
		/// unvisited item.
		/// </summary>
		private void findAndFixBrokenSubMenus()
        {
            foreach (PopMenu pop in this.customizationSection.MenuGroup.PopMenus)
            {
                for (int i = pop.PopMenuItems.Count - 1; i >= 0; i--)
                {
                    PopMenuItemBase popMenuItem = pop.PopMenuItems[i];
                    PopMenuRef popMenuRef = popMenuItem as PopMenuRef;
                    if (popMenuRef != null)
                    {
                        PopMenu popMenu = this.getPopMenu(popMenuRef.MenuReference);
                        if (popMenu == null)
                        {
                            // remove the popMenuItem -- dead link
                            pop.PopMenuItems.Remove(popMenuItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drops flyouts whose referenced toolbar cannot be found. A flyout naming this group,
        /// compared ignoring case, is resolved by alias here; any other group is resolved in the
        /// loaded partial with that name, and a flyout whose partial is not loaded is kept as is.
        /// </summary>
        private void findAndFixBrokenToolbarFlyouts()
        {
            foreach (Toolbar tb in this.customizationSection.MenuGroup.Toolbars)
            {
                for (int i = tb.ToolbarItems.Count - 1; i >= 0; i--)
                {
                    ToolbarItemBase tbItem = tb.ToolbarItems[i];
                    ToolbarFlyout flyout = tbItem as ToolbarFlyout;
                    if (flyout != null)
                    {
                        Toolbar referencedTB = null;
                        if (flyout.MenuGroup.Equals(this.customizationSection.MenuGroup.Name, StringComparison.InvariantCultureIgnoreCase))
                        {
                            referencedTB = this.customizationSection.MenuGroup.Toolbars.FindToolbarWithAlias(flyout.ToolbarReference);
                        }
                        else // check partial menus
                        {
                            // getPartialCUI matches keys exactly, and the keys are upper-cased
                            // group names.
                            CustWrap partialCUI = this.getPartialCUI(flyout.MenuGroup);
                            if (partialCUI == null)
                            {
                                continue;
                            }
                            referencedTB = partialCUI._CustomizationSection.MenuGroup.Toolbars.FindToolbarWithAlias(flyout.ToolbarReference);
                        }
                        if (referencedTB == null)
                        {
                            // remove the this.toolbar item -- dead link
                            tb.ToolbarItems.Remove(tbItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refuses to overwrite the original file when its version is incompatible; saving under a
        /// new name is allowed. Then validation, version update and the extension switch below, and
        /// finally the package writer.
        /// </summary>
        internal bool Save()
        {
            if (!this._CustomizationSection.IsFileVersionCompatible && Util.IsEqualNoCase(this._CustomizationSection.CUIFileName, this._CustomizationSection.CUIOriginalFileName))
            {
                throw new FileSaveException(String.Format(LocalAPIResources.GetString("MSG_UnableToSaveFileVersionIncompatible"), Path.GetFileName(this._CustomizationSection.CUIFileName)), null);
            }

            if (this.FileValidation() == false)
            {
                return false;
            }

            this.customizationSection.UpdateFileVersion();

            bool saveAll = false;

            // Check to see that we are opening a .cui file and saving to a .opc file.
            // If we are then we have to set modified flags so that everything gets saved 
            // out into the .opc file.
            string cuiPath = this._CustomizationSection.CUIFileName;
            // A path without the package extension is switched to it and every part written, e.g.
            // "base.xml" becomes "base" with the package extension.
            if (string.Compare(Path.GetExtension(cuiPath), EXTENSION_OPC, StringComparison.OrdinalIgnoreCase) != 0)
            {
                cuiPath = Path.ChangeExtension(cuiPath, EXTENSION_OPC);
                this._CustomizationSection.CUIFileName = cuiPath;
                saveAll = true;
            }
            else if (string.Compare(Path.GetExtension(this._CustomizationSection.CUIOriginalFileName), EXTENSION_OPC, StringComparison.OrdinalIgnoreCase) != 0)
            {
                saveAll = true;
            }


            return this.SaveToMenuPackageFormat(saveAll);
        }

        /// <summary>
        /// The parser is shared across parts, so RootElementName is set before each Serialize; the
        /// part's modified date is updated after writing.
        /// </summary>
        private void SaveMenuPackagePart(MenuPackage mp, CUIParser ser, string streamName, string rootName, object rootElement)
        {
            Stream s = mp.GetPartStreamForWrite(streamName, true);
            if (s != null)
            {
                ser.RootElementName = rootName;
                ser.Serialize(s, rootElement);
                mp.UpdatePartModifiedDate(streamName);
            }
            s.Close();
        }

        /// <summary>
        /// Opens the existing package for writing or creates a new one, writes each part whose flag
        /// is set (or all when saveAll), touches the MNR part, writes pending loose images and
        /// rereads the image list. makeClean runs only after every write succeeded.
        /// </summary>
        private bool SaveToMenuPackageFormat(bool saveAll)
        {
            MenuPackage m = null;
            try
            {
                m = new MenuPackage();
                if (File.Exists(this._CustomizationSection.CUIFileName))
                {
                    m.OpenPackageForWrite(this._CustomizationSection.CUIFileName);
                }
                else
                {
                    m.CreatePackage(this._CustomizationSection.CUIFileName);
                }
                if (!m.IsOpen)
                {
                    // Thrown so the handler below can report write-protection or a directory that
                    // cannot be written.
                    throw new UnauthorizedAccessException();
                }
                CUIParser parser = new CUIParser(this._CustomizationSection);
                // Set once before any part is written, so every Serialize call below uses package
                // serialization.
                parser.MenuPackageSerialization = true;
                if (saveAll || this._CustomizationSection.HeaderSectionIsModified)
                {
                    this.SaveMenuPackagePart(m, parser, "Header.cui", CUIParser.id_CustSection, this._CustomizationSection);
                }
                if (saveAll || this._CustomizationSection.WorkspacesAreModified)
                {
                    this.SaveMenuPackagePart(m, parser, "WorkspaceRoot.cui", CUIParser.id_WorkspaceRoot, this._CustomizationSection.Workspaces);
                }
                // The MenuGroup part is written when the macro groups are flagged modified.
                if (saveAll || this._CustomizationSection.MenuGroup.IsModified(MenuGroup.ItemsCollection.MacroGroups))
                {
                    this.SaveMenuPackagePart(m, parser, "MenuGroup.cui", CUIParser.id_MenuGroup, this._CustomizationSection.MenuGroup);
                }
                if (saveAll || this._CustomizationSection.MenuGroup.IsModified(MenuGroup.ItemsCollection.Accelerators))
                {
                    this.SaveMenuPackagePart(m, parser, "AcceleratorRoot.cui", CUIParser.id_AcceleratorRoot, this._CustomizationSection.MenuGroup.Accelerators);
                }
                if (saveAll || this._CustomizationSection.MenuGroup.IsModified(MenuGroup.ItemsCollection.TemporaryOverrides))
                {
                    this.SaveMenuPackagePart(m, parser, "OverrideRoot.cui", CUIParser.id_OverrideRoot, this._CustomizationSection.MenuGroup.TemporaryOverrides);
                }
                if (saveAll || this._CustomizationSection.MenuGroup.IsModified(MenuGroup.ItemsCollection.MouseButtons))
                {
                    this.SaveMenuPackagePart(m, parser, "MouseButtonRoot.cui", CUIParser.id_MouseButtonRoot, this._CustomizationSection.MenuGroup.MouseButtons);
                }
                if (saveAll || this._CustomizationSection.MenuGroup.IsModified(MenuGroup.ItemsCollection.PopMenus))
                {
                    this.SaveMenuPackagePart(m, parser, "PopMenuRoot.cui", CUIParser.id_PopMenuRoot, this._CustomizationSection.MenuGroup.PopMenus);
                }
                if (saveAll || this._CustomizationSection.MenuGroup.IsModified(MenuGroup.ItemsCollection.Toolbars))
                {
                    this.SaveMenuPackagePart(m, parser, "ToolbarRoot.cui", CUIParser.id_ToolbarRoot, this._CustomizationSection.MenuGroup.Toolbars);
                }
                if (saveAll || this._CustomizationSection.MenuGroup.IsModified(MenuGroup.ItemsCollection.DoubleClickActions))
                {
                    this.SaveMenuPackagePart(m, parser, "DoubleClickRoot.cui", CUIParser.id_DoubleClickRoot, this._CustomizationSection.MenuGroup.DoubleClickActions);
                }
                if (saveAll || this._CustomizationSection.MenuGroup.IsModified(MenuGroup.ItemsCollection.QuickPropertiesObjectTypes))
                {
                    this.SaveMenuPackagePart(m, parser, "QuickPropertiesRoot.cui", CUIParser.id_QuickPropertiesRoot, this._CustomizationSection.MenuGroup.QuickPropertiesObjectTypes);
                }
                if (saveAll || this._CustomizationSection.MenuGroup.IsModified(MenuGroup.ItemsCollection.RolloverTooltipObjectTypes))
                {
                    this.SaveMenuPackagePart(m, parser, "RolloverTooltipRoot.cui", CUIParser.id_RolloverTooltipRoot, this._CustomizationSection.MenuGroup.RolloverTooltipObjectTypes);
                }
                if (saveAll || this._CustomizationSection.MenuGroup.IsModified(MenuGroup.ItemsCollection.RibbonRoot))
                {
                    this.SaveMenuPackagePart(m, parser, "RibbonRoot.cui", CUIParser.id_RibbonRoot, this._CustomizationSection.MenuGroup.RibbonRoot);
                }
                if (saveAll || this._CustomizationSection.MenuGroup.IsModified(MenuGroup.ItemsCollection.QuickAccessToobars))
                {
                    this.SaveMenuPackagePart(m, parser, "QuickAccessToolbarRoot.cui", CUIParser.id_QuickAccessToolbarRoot, this._CustomizationSection.MenuGroup.QuickAccessToolbars);
                }
                if (saveAll || this._CustomizationSection.MenuGroup.IsModified(MenuGroup.ItemsCollection.DashboardToolPanels))
                {
                    this.SaveMenuPackagePart(m, parser, "ToolPanelRoot.cui", CUIParser.id_ToolPanelRoot, this._CustomizationSection.MenuGroup.ToolPanels);
                }
                if (saveAll || this._CustomizationSection.MenuGroup.IsModified(MenuGroup.ItemsCollection.DashboardPanelSets))
                {
                    this.SaveMenuPackagePart(m, parser, "PanelSetRoot.cui", CUIParser.id_PanelSetRoot, this._CustomizationSection.MenuGroup.PanelSets);
                }
                if (saveAll || this._CustomizationSection.MenuGroup.IsModified(MenuGroup.ItemsCollection.ScreenMenus))
                {
                    this.SaveMenuPackagePart(m, parser, "ScreenMenuRoot.cui", CUIParser.id_ScreenMenuRoot, this._CustomizationSection.MenuGroup.ScreenMenus);
                }
                if (saveAll || this._CustomizationSection.MenuGroup.IsModified(MenuGroup.ItemsCollection.ImageMenus))
                {
                    this.SaveMenuPackagePart(m, parser, "ImageMenuRoot.cui", CUIParser.id_ImageMenuRoot, this._CustomizationSection.MenuGroup.ImageMenus);
                }
                if (saveAll || this._CustomizationSection.MenuGroup.IsModified(MenuGroup.ItemsCollection.TabletMenus))
                {
                    this.SaveMenuPackagePart(m, parser, "TabletMenuRoot.cui", CUIParser.id_TabletMenuRoot, this._CustomizationSection.MenuGroup.TabletMenus);
                }
                if (saveAll || this._CustomizationSection.MenuGroup.IsModified(MenuGroup.ItemsCollection.DigitizerButtons))
                {
                    this.SaveMenuPackagePart(m, parser, "DigitizerButtonRoot.cui", CUIParser.id_DigitizerButtonRoot, this._CustomizationSection.MenuGroup.DigitizerButtons);
                }
                if (saveAll || this._CustomizationSection.MenuGroup.IsModified(MenuGroup.ItemsCollection.LspFile))
                {
                    this.SaveMenuPackagePart(m, parser, "LSPFiles.cui", CUIParser.id_LSPFiles, this._CustomizationSection.MenuGroup.LspFiles);
                }

                // always save the MNR if it exists. The reason for this is because any of the parts that were set as modified could be image menu items which could affect the MNR.
                if (saveAll || this._CustomizationSection.MNRRebuildRequired)
                {
                    // Only the part's modified date is updated; nothing is serialized into it
                    // here.
                    m.UpdatePartModifiedDate("VirtualMNRRoot");
                }

                // Images are written before the rescan, so PackagedImages includes the images just
                // added.
                this.SaveLooseImages(m);

                //update packaged image collection
                this.GetLooseImagesFromPackage(m);

                m.Dispose();

                // Clears modified flags so the next save writes only parts changed after this
                // point.
                this._CustomizationSection.makeClean();
            }
            catch (IOException ioe)
            {
                // IO failures become FileSaveException with a localized message naming the file.
                throw new FileSaveException(String.Format(LocalAPIResources.GetString("MSG_UnableToSaveFileIOError"), Path.GetFileName(this._CustomizationSection.CUIFileName)), ioe);
            }
            catch (UnauthorizedAccessException uoe)
            {
                string errString = string.Empty;
                try
                {
                    // An existing file means it is write-protected; otherwise the folder could not
                    // be written, and that message shows the full path.
                    if (File.Exists(this._CustomizationSection.CUIFileName))
                    {
                        errString = LocalAPIResources.GetString("MSG_UnableToSaveFileWriteProtected");
                        errString = String.Format(errString, Path.GetFileName(this._CustomizationSection.CUIFileName));
                    }
                    else
                    {
                        errString = LocalAPIResources.GetString("MSG_UnableToCreateFileDirAccess");
                        errString = String.Format(errString, this._CustomizationSection.CUIFileName);
                    }
                }
                finally
                {
                    // Throwing from finally makes the FileSaveException surface even if building
                    // the message fails.
                    throw new FileSaveException(errString, uoe);
                }
            }
            return true;
        }


        /// <summary>
        /// Writes the whole section to a single XML file; FileMode.Create truncates any existing
        /// file first.
        /// </summary>
        private bool SaveToCuiFormat()
        {
            // now write the file
            try
            {
                // because our binary reader thingy is not seekable we simply create a new file for saving instead of filtering changes
                FileStream output = new FileStream(this._CustomizationSection.CUIFileName, FileMode.Create, FileAccess.Write, FileShare.Read);

                CUIParser parser = new CUIParser(this.customizationSection);
                parser.Serialize(output, this.customizationSection);
                output.Close();

                // Modified flags are cleared only after the file is written.
                this.customizationSection.makeClean();
            }
            catch (IOException ioe)
            {
                throw new FileSaveException(String.Format(LocalAPIResources.GetString("MSG_UnableToSaveFileIOError"), Path.GetFileName(this._CustomizationSection.CUIFileName)), ioe);
            }
            catch (UnauthorizedAccessException uoe)
            {
                string errString = string.Empty;
                try
                {
                    if (File.Exists(this._CustomizationSection.CUIFileName))
                    {
                        errString = LocalAPIResources.GetString("MSG_UnableToSaveFileWriteProtected");
                        errString = String.Format(errString, Path.GetFileName(this._CustomizationSection.CUIFileName));
                    }
                    else
                    {
                        errString = LocalAPIResources.GetString("MSG_UnableToCreateFileDirAccess");
                        errString = String.Format(errString, this._CustomizationSection.CUIFileName);
                    }
                }
                finally
                {
                    // Same message selection and rethrow as the package writer.
                    throw new FileSaveException(errString, uoe);
                }
            }

            return true;
        }

        /// <summary>
        /// Forces the package extension, e.g. "copy.xml" becomes "copy" with it, and marks every
        /// part modified so Save writes a complete package.
        /// </summary>
        internal bool SaveAs(string filename)
        {
            if (string.Compare(Path.GetExtension(filename), EXTENSION_OPC, StringComparison.OrdinalIgnoreCase) != 0)
            {
                filename = Path.ChangeExtension(filename, EXTENSION_OPC);
            }
            this._CustomizationSection.CUIFileName = filename;
            this._CustomizationSection.MarkAllPartsModified();
            // Save's version check compares against CUIOriginalFileName, so a new name is not
            // refused for an incompatible version.
            return this.Save();
        }


        /// <summary>
        /// Sets the back pointer, then stores the partial under its upper-cased group name;
        /// assignment through the indexer replaces an earlier partial with that name instead of
        /// throwing.
        /// </summary>
        internal void addPartialCustWrapToHashtable(CustWrap cui)
        {
            if (cui == null)
            {
                return;
            }
            cui.ParentCUI = this;
            mPartialCUIs[cui.getMenuGroupName()] = cui;
        }

        internal void removePartialCustWrapFromHashtable(CustWrap cui)
        {
            if (cui == null)
            {
                return;
            }
            // Only a partial registered under its current upper-cased group name is removed and
            // loses its back pointer.
            if (mPartialCUIs.Contains(cui.getMenuGroupName()))
            {
                mPartialCUIs.Remove(cui.getMenuGroupName());
                cui.ParentCUI = null;
            }
        }

        /// <summary>
        /// Compares file names only, ignoring directories and case: a partial loaded from
        /// "C:\menus\Part.pkg" matches "D:\other\PART.PKG".
        /// </summary>
        internal CustWrap findPartialCUI(string cuifile)
        {
            if (string.IsNullOrEmpty(cuifile))
            {
                return null;
            }
            foreach (DictionaryEntry d in mPartialCUIs)
            {
                CustWrap cui = d.Value as CustWrap;
                if (cui != null && Util.IsEqualNoCase(Path.GetFileName(cui.customizationSection.CUIFileName), Path.GetFileName(cuifile)))
                {
                    return cui;
                }
            }
            return null;
        }

        /// <summary>
        /// Exact key lookup; keys are upper-cased, so callers pass names in that form, as
        /// getMenuGroupName produces.
        /// </summary>
        public CustWrap getPartialCUI(string menuGroup)
        {
            if (menuGroup == null)
            {
                return null;
            }
            if (mPartialCUIs.ContainsKey(menuGroup))
            {
                return mPartialCUIs[menuGroup] as CustWrap;
            }
            return null;
        }

        /// <summary>
        /// Live values of the partial table, not a copy taken now.
        /// </summary>
        public ICollection getPartialCUIs()
        {
            return mPartialCUIs.Values;
        }

        /// <summary>
        /// Set when this wrapper is added as a partial and cleared when removed; null for the
        /// primary. UpdateMenuGroupName branches on it.
        /// </summary>
        public CustWrap ParentCUI
        {
            get { return mParentCUI; }
            set { mParentCUI = value; }
        }
        private CustWrap mParentCUI = null;

        #region Packaged Images

        /// <summary>
        /// Keyed case-insensitively by ImageInfo.Name; addLooseImage reads a resolver's table to
        /// satisfy image names that exist only inside a package.
        /// </summary>
        public Hashtable PackagedImages
        {
            get { return m_packagedImages; }
        }

        private void GetLooseImagesFromPackage(MenuPackage mp)
        {
            // A null or closed package leaves the previous image table untouched.
            if (mp == null || !mp.IsOpen)
            {
                return;
            }

            // Cleared first, so images whose parts are gone from the package drop out.
            m_packagedImages.Clear();
            StringCollection looseImages = mp.GetPartListByType("Image");
            if (looseImages != null && looseImages.Count > 0)
            {
                foreach (string name in looseImages)
                {
                    if (mp.HasPart(name))
                    {
                        Stream s = mp.GetPartStreamForRead(name);
                        if (s != null)
                        {
                            // Each image part is read into an ImageInfo while its stream is open;
                            // the stream is closed right after.
                            MenuPackage.ImageInfo ii = new MenuPackage.ImageInfo(name, s);
                            m_packagedImages[ii.Name] = ii;
                            s.Close();
                        }
                    }
                }
            }
        }

        #endregion

        #region Loose Images

        /// <summary>
        /// Exposes the pending-image cache that SaveLooseImages consumes.
        /// </summary>
        public Hashtable LooseImageCache
        {
            get { return mLooseImageCache; }
        }

        /// <summary>
        /// Returns the name the element should store. Order: empty gives empty; no dot after the
        /// first character is returned unchanged (e.g. "ICON16"); the host's image cache; an
        /// existing file; for relative paths the host search, the CUI folder and then the
        /// resolver's package images. A rooted missing path comes back unchanged.
        /// </summary>
        internal string addLooseImage(string imgSrcPathName, CustomizationSection resolver)
        {
            if (string.IsNullOrEmpty(imgSrcPathName))
            {
                return string.Empty;
            }
            if (imgSrcPathName.IndexOf('.') <= 0)
            {
                // A dot at position 0 also counts as "no dot", so ".bmp" comes back unchanged.
                return imgSrcPathName;
            }

            string name = imgSrcPathName;

            // Cache entries are keyed by file name alone, so two sources named "a.bmp" in
            // different folders share one entry and the later one wins.
            string imgName = Path.GetFileName(imgSrcPathName);

            // A bitmap from the host's cache is stored as the bitmap itself, with no path.
            System.Drawing.Bitmap bm = CustomizationSection.HostServices.GetCachedImage(imgSrcPathName, true);
            if (bm != null)
            {
                mLooseImageCache[imgName] = new CachedImage(imgName, bm, CachedImage.ActionType.Add);
                return imgName;
            }

            if (File.Exists(imgSrcPathName))
            {
                // A file found on disk is recorded by its full path for SaveLooseImages to copy.
                name = new FileInfo(imgSrcPathName).FullName;
            }
            else if (!Path.IsPathRooted(imgSrcPathName))
            {
                // try the host/resolver
                name = CustomizationSection.HostServices.FindFile(imgSrcPathName);
                if (string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(this._CustomizationSection.CUIFileName))
                {
                    //try loose image resolution in the current CUI directory

                    string cuiLooseImage = Path.Combine(Path.GetDirectoryName(this._CustomizationSection.CUIFileName), imgSrcPathName);

                    if (File.Exists(cuiLooseImage))
                    {
                        name = cuiLooseImage;
                    }
                }

                if (string.IsNullOrEmpty(name))
                {
                    //try the package images
                    if (resolver != null)
                    {
                        // The resolver may be another section; its package image table supplies
                        // the bitmap when no file is found.
                        if (resolver.GetCUI().PackagedImages.Contains(imgName))
                        {
                            mLooseImageCache[imgName] = new CachedImage(imgName, ((MenuPackage.ImageInfo)(resolver.GetCUI().PackagedImages[imgName])).Bitmap, CachedImage.ActionType.Add);
                            return imgName;
                        }
                        return imgSrcPathName;
                    }
                    else
                    {
                        return imgSrcPathName;
                    }
                }
            }
            else
            {
                return imgSrcPathName;
            }
            // Reached only when a file path was resolved; the cached entry returns the bare file
            // name, e.g. "a.bmp".
            mLooseImageCache[imgName] = new CachedImage(imgName, name, CachedImage.ActionType.Add);
            return imgName;
        }

        /// <summary>
        /// For each cached image: Add writes a part only if the package has none with that name, so
        /// an existing image part is never overwritten; Remove deletes the part if present. The
        /// cache is emptied afterwards.
        /// </summary>
        private void SaveLooseImages(MenuPackage mp)
        {
            foreach (CachedImage image in mLooseImageCache.Values)
            {
                string name = image.Name;
                if (image.Action == CachedImage.ActionType.Add)
                {
                    if (!mp.HasPart(name))
                    {
                        using (Stream s = mp.GetPartStreamForWrite(name, true))
                        {
                            if (s != null)
                            {
                                // A path entry is copied byte for byte; a bitmap entry is written
                                // in BMP format.
                                if (!string.IsNullOrEmpty(image.PathName))
                                {
                                    // GetLength(0) of a one-dimensional array equals its Length,
                                    // so the whole file is written.
                                    byte[] rgbImage = File.ReadAllBytes(image.PathName);
                                    s.Write(rgbImage, 0, rgbImage.GetLength(0));
                                }
                                else if (image.Bitmap != null)
                                {
                                    // clone the image to avoid 'in use' related to source of the image
                                    Bitmap bmpTmp = new System.Drawing.Bitmap(image.Bitmap);
                                    bmpTmp.Save(s, System.Drawing.Imaging.ImageFormat.Bmp);
                                    bmpTmp.Dispose();
                                }
                                s.Close();
                            }
                        }
                    }
                }
                else  // if in cache, but requires removing then remove from mp
                {
                    if (mp.HasPart(name))
                    {
                        mp.DeletePart(name);
                    }
                }
            }

            // Cleared after every image is handled, so a second save does not repeat the writes.
            mLooseImageCache.Clear();
        }

        /// <summary>
        /// One pending image change: either a source file path or an in-memory bitmap, plus whether
        /// the part is to be added or removed.
        /// </summary>
        internal class CachedImage
        {
            public string Name { get; private set; }

            public string PathName { get; private set; }

            public Bitmap Bitmap { get; private set; }

            /// <summary>
            /// Settable so an entry already cached can be switched to removal.
            /// </summary>
            public ActionType Action { get; set; }

            public enum ActionType { Add, Remove }

            /// <summary>
            /// Path form: Bitmap is null and SaveLooseImages copies the file.
            /// </summary>
            public CachedImage(string name, string fullPathName, ActionType action)
            {
                Name = name;
                PathName = fullPathName;
                Bitmap = null;
                Action = action;
            }

            /// <summary>
            /// Bitmap form: PathName is the empty string, which SaveLooseImages tests before
            /// falling back to the bitmap.
            /// </summary>
            public CachedImage(string name, Bitmap bitmap, ActionType action)
            {
                Name = name;
                PathName = string.Empty;
                Bitmap = bitmap;
                Action = action;
            }
        }
        #endregion

        /// <summary>
        /// Null when no element was ever registered under the ID.
        /// </summary>
        public ArrayList getListRefMacro(string macUID)
        {
            return (ArrayList)this.m_macroRefTable[macUID];
        }

        /// <summary>
        /// A null element throws ArgumentNullException; a null or whitespace-only ID does nothing.
        /// A list emptied by removal stays in the table.
        /// </summary>
        public void RemoveMacroRef(string macUID, ElementBase o)
        {
            if (o == null)
            {
                throw new ArgumentNullException();
            }
            if (macUID == null)
            {
                return;
            }

            if (macUID != null && macUID.Trim().Length != 0)
            {
                ArrayList objList = this.m_macroRefTable[macUID] as ArrayList;
                if (objList != null)
                {
                    objList.Remove(o);
                }
            }
        }

        /// <summary>
        /// Creates the list on first use. The same element added twice is listed twice, and
        /// Hashtable throws ArgumentNullException for a null ID.
        /// </summary>
        public void AddMacroRef(string uid, ElementBase o)
        {
            ArrayList objList = (ArrayList)this.m_macroRefTable[uid];
            if (objList == null)
            {
                objList = new ArrayList();
                this.m_macroRefTable.Add(uid, objList);
            }

            // else if found add this item in our object list
            objList.Add(o);
        }

        /// <summary>
        /// Moves an element from one macro ID to another, e.g. from "MM_1" to "MM_2"; a null old ID
        /// skips the removal and a null new ID skips the add.
        /// </summary>
        public void UpdateMacroRef(string oldMacUID, string newMacUID, ElementBase o)
        {
            if (o == null)
            {
                throw new ArgumentNullException();
            }

            // first set the call back in the newly removed object
            // then remove this from the refernce
            if (oldMacUID != null)
            {
                this.RemoveMacroRef(oldMacUID, o);
            }
            // then create/add the same new entry in the table
            // but if we are passed an emtpy string --> no puedes
            if (newMacUID != null)
            {
                this.AddMacroRef(newMacUID, o);
            }
        }

        /// <summary>
        /// Upper-cased group name: the form used for partial table keys and for the group recorded
        /// by CreateWSPop and CreateWSToolbar checks.
        /// </summary>
        private string getMenuGroupName()
        {
            return this.customizationSection.MenuGroup.Name.ToUpper();
        }

        /// <summary>
        /// Raw UIDTable lookup; a null ID yields null instead of a Hashtable-style exception.
        /// </summary>
        public object getMenuObj(string uid)
        {
            if (uid != null)
            {
                return this._CustomizationSection.UIDTable[uid];
            }
            return null;
        }

        /// <summary>
        /// This and the typed getters below return null for a null ID, an unknown ID, or an element
        /// of another type, because of the as cast.
        /// </summary>
        public MenuMacro getMenuMacro(string uid)
        {
            if (uid != null)
            {
                return this._CustomizationSection.UIDTable[uid] as MenuMacro;
            }
            return null;
        }


        public PopMenu getPopMenu(string uid)
        {
            if (uid != null)
            {
                return this._CustomizationSection.UIDTable[uid] as PopMenu;
            }
            return null;
        }

        public PopMenuItemBase getPopMenuItemBase(string uid)
        {
            if (uid != null)
            {
                return this._CustomizationSection.UIDTable[uid] as PopMenuItemBase;
            }
            return null;
        }

        public Toolbar getToolbar(string uid)
        {
            if (uid != null)
            {
                return this._CustomizationSection.UIDTable[uid] as Toolbar;
            }
            return null;
        }

        public QuickAccessToolbar getQuickAccessToolbar(string uid)
        {
            if (uid != null)
            {
                return this._CustomizationSection.UIDTable[uid] as QuickAccessToolbar;
            }
            return null;
        }

        public ToolbarButton getToolbarButton(string uid)
        {
            if (uid != null)
            {
                return this._CustomizationSection.UIDTable[uid] as ToolbarButton;
            }
            return null;
        }

        public ToolbarFlyout getToolbarFlyout(string uid)
        {
            if (uid != null)
            {
                return this._CustomizationSection.UIDTable[uid] as ToolbarFlyout;
            }
            return null;
        }

        /// <summary>
        /// Separators give null. For other buttons the MacroID must resolve in UIDTable, since the
        /// macro is read from getMenuMacro's result without a null check.
        /// </summary>
        public Macro getMacroForToolbarButton(ToolbarButton toolbarButton)
        {
            if (!toolbarButton.IsSeparator)
            {
                return this.getMenuMacro(toolbarButton.MacroID).macro;
            }
            else
            {
                return null;
            }
        }

        #region Dashboard

        public Panel getPanel(string uid)
        {
            if (uid != null)
            {
                return this._CustomizationSection.UIDTable[uid] as Panel;
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Seeds a new group with its macro group, four AUX button groups of seven empty items,
        /// four regular button groups of one item, and four 3-by-3 tablet menus of nine blank
        /// lines; makeClean then clears the modified flags so these defaults do not count as edits.
        /// </summary>
        public void EnsureMenuHasDefaults()
        {
            this.CreateMacroGroup(this.getMenuGroupName());
            MenuGroup mg = this.customizationSection.MenuGroup;
            string label = "ALTERNATE AUX{0}";
            // AUX buttons
            for (int i = 0; i < 4; i++)
            {
                StringCollection aliases = new StringCollection();
                // Aliases run "ALTERNATE AUX1" to "ALTERNATE AUX4".
                aliases.Add(string.Format(label, i + 1));
                ButtonGroup bg = new ButtonGroup(mg, aliases, BUTTONPREFIX.AUX);
                for (int j = 0; j < 7; j++)
                {
                    new ButtonItem(bg);
                }
            }

            // Regular buttons
            label = "ALTERNATE BUTTONS{0}";
            for (int i = 0; i < 4; i++)
            {
                StringCollection aliases = new StringCollection();
                aliases.Add(string.Format(label, i + 1));
                ButtonGroup bg = new ButtonGroup(mg, aliases, BUTTONPREFIX.BUTTONS);
                new ButtonItem(bg);
            }

            // Tablet Menu
            for (int i = 1; i < 5; i++)
            {
                StringCollection aliases = new StringCollection();
                // The index is substituted only if the resource text carries a {0} placeholder.
                aliases.Add(string.Format("Alternate " + LocalAPIResources.GetString("TV_TabletMenu"), i));
                TabletMenu tablet = new TabletMenu(mg, aliases);
                tablet.Rows = 3;
                tablet.Columns = 3;
                for (int j = 0; j < 9; j++)
                {
                    tablet.AddBlankLine();
                }
            }

            this.customizationSection.makeClean();
        }

        #region WorkspaceConfig

        //---------------------------------------------------------------------------

        private int IndexOfWorkspaceConfig(WorkspaceConfig config)
        {
            // Linear search using WorkspaceConfig.Compare between each stored config and the
            // probe; returns the first index scoring 0, else -1.
            for (int i = 0; i < this.customizationSection.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs.Count; i++)
            {
                if (config.Compare(this.customizationSection.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs[i], config) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Empties the list before a reload; it does not mark the workspaces modified. Always
        /// returns true.
        /// </summary>
        public bool startWorkspaceConfigRoot()
        {
            this.customizationSection.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs.Clear();
            return true;
        }

        public bool UpdateWorkspaceConfig(string name, bool display, bool myWSFlag)
        {
            WorkspaceConfig newConfigOrUpdateConfig = new WorkspaceConfig(this._CustomizationSection.HeaderSection, name, display, myWSFlag);
            int nIndex = -1;
            // The config list is searched in order using the config's own comparer.
            // Add appends at the end.
            nIndex = this.IndexOfWorkspaceConfig(newConfigOrUpdateConfig);

            // An existing entry is updated in place and the probe built above is dropped.
            if (nIndex >= 0)
            {
                // update
                newConfigOrUpdateConfig = customizationSection.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs[nIndex] as WorkspaceConfig;
                newConfigOrUpdateConfig.Display = display;
                newConfigOrUpdateConfig.myWorkspace = myWSFlag;
            }
            else
            {
                // new
                this.customizationSection.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs.Add(newConfigOrUpdateConfig);
            }
            // Marked modified whether the entry was added or updated.
            this.customizationSection.SetWorkspacesAreModified();
            return true;
        }

        public void deleteWorkspaceConfig(string name)
        {
            // A probe built from the name with both flags false; whether it matches is up to
            // WorkspaceConfig.Compare.
            WorkspaceConfig config = new WorkspaceConfig(this._CustomizationSection.HeaderSection, name, false, false);
            int index = -1;
            index = this.IndexOfWorkspaceConfig(config);
            if (index >= 0)
            {
                this.customizationSection.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs.RemoveAt(index);
                this.customizationSection.SetWorkspacesAreModified();
            }
        }

        /// <summary>
        /// Returns without change when the new name already exists; otherwise the same probe is
        /// reused with the old name to find the entry to rename.
        /// </summary>
        public void renameWorkspaceConfig(string oldName, string newName)
        {
            // check he new name is already defined
            WorkspaceConfig config = new WorkspaceConfig(this._CustomizationSection.HeaderSection, newName, false, false);
            int index = -1;

            index = this.IndexOfWorkspaceConfig(config);
            if (index >= 0)
            {
                // item with same name exists
                return;
            }

            // look up the old config
            config.Name = oldName;
            index = this.IndexOfWorkspaceConfig(config);

            if (index >= 0)
            {
                config = this.customizationSection.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs[index] as WorkspaceConfig;
                config.Name = newName;
                this.customizationSection.SetWorkspacesAreModified();
            }
        }

        //---------------------------------------------------------------------------

        #endregion

        #region Workspace

        public Workspace UpdateWorkspace(string Name, string UID, string scrollBars, string screenMenus, string layoutModelTabs, string startOn, string statusBar, string navigationBar, string menuBar, string script)
        {
            // Finds the workspace by name ignoring case, then by IndexOfWorkspaceName, else builds
            // a new one with the given UID. A null argument leaves that setting unchanged, except
            // the script, which is always overwritten.
            bool bNameMatch = false;

            Workspace ws = this.getWorkspace(Name);

            if (ws == null)
            {
                int oldwsIndex = -1;
                oldwsIndex = this.customizationSection.HeaderSection.Workspaces.IndexOfWorkspaceName(Name);
                if (oldwsIndex >= 0)
                {
                    ws = this.customizationSection.HeaderSection.Workspaces[oldwsIndex];
                    ws.Name = Name;  // Workspace is a reference type, updating the name of it in a collection changes the collection item's name too
                    bNameMatch = true;
                }
                else
                {
                    ws = new Workspace(this.customizationSection);
                    ws.Name = Name;
                    ws.ElementID = UID;
                }
            }
            else
            {
                bNameMatch = true;
            }

            if (ws == null)
            {
                return null;
            }
            // update fields - overwriting what is there
            // we are in a refresh mode, updating everything back to default

            ws.Name = Name;
            // Converters turn invariant strings into the toggle enums; text the converter cannot
            // read makes it throw.
            TypeConverter onOffConverter = TypeDescriptor.GetConverter(typeof(OnOffIgnoreToggle));
            TypeConverter modelOrLayoutConverter = TypeDescriptor.GetConverter(typeof(ModelLayoutIgnoreToggle));
            TypeConverter statusConverter = TypeDescriptor.GetConverter(typeof(ApplicationAndDrawingStatusBarsToggle));
            TypeConverter menuBarConverter = TypeDescriptor.GetConverter(typeof(MenuBarToggle));


            if (screenMenus != null)
            {
                ws.ScreenMenus = (OnOffIgnoreToggle)onOffConverter.ConvertFromInvariantString(screenMenus);
            }

            if (scrollBars != null)
            {
                ws.ScrollBars = (OnOffIgnoreToggle)onOffConverter.ConvertFromInvariantString(scrollBars);
            }

            if (layoutModelTabs != null)
            {
                ws.LayoutModelTabs = (OnOffIgnoreToggle)onOffConverter.ConvertFromInvariantString(layoutModelTabs);
            }

            if (startOn != null)
            {
                ws.StartOn = (ModelLayoutIgnoreToggle)modelOrLayoutConverter.ConvertFromInvariantString(startOn);
            }

            if (statusBar != null)
            {
                ws.StatusBar = (ApplicationAndDrawingStatusBarsToggle)statusConverter.ConvertFromInvariantString(statusBar);
            }

            if (navigationBar != null)
            {
                ws.NavigationBar = (OnOffIgnoreToggle)onOffConverter.ConvertFromInvariantString(navigationBar);
            }

            if (menuBar != null)
            {
                ws.MenuBar = (MenuBarToggle)menuBarConverter.ConvertFromInvariantString(menuBar);
            }

            ws.Script = script;

            // An existing workspace loses its dockable windows, pop menus and toolbars so the
            // Update calls that follow rebuild them from the source.
            if (bNameMatch == true)
            {
                // empty the collections before loading into it.
                ws.DockableWindows.Clear();
                ws.WorkspacePopMenus.Clear();
                ws.WorkspaceToolbars.Clear();
            }

            // Later UpdateESW, UpdateWSPop and UpdateWSToolbar calls apply to this workspace.
            this.currWorkspace = ws;

            ws.SetIsModified();

            return ws;
        }

        /// <summary>
        /// Ends a workspace update by saving the whole section to disk; the save's result is not
        /// passed on. Returns false when no update was in progress.
        /// </summary>
        public bool UpdateWorkspaceComplete()
        {
            if (this.currWorkspace == null)
            {
                return false;
            }
            this.Save();
            this.currWorkspace = null;
            return true;
        }

        /// <summary>
        /// First workspace whose name matches ignoring case; null when the header or its workspace
        /// list is missing.
        /// </summary>
        public Workspace getWorkspace(string wsName)
        {
            if (this.customizationSection.HeaderSection == null || this.customizationSection.HeaderSection.Workspaces == null)
            {
                return null;
            }
            foreach (Workspace wS in this.customizationSection.HeaderSection.Workspaces)
            {
                if (string.Compare(wS.Name, wsName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // found a match
                    return wS;
                }
            }
            return null;
        }

        /// <summary>
        /// Removes the workspace and then its configuration entry under the same name.
        /// </summary>
        public void deleteWorkspace(string wsName)
        {
            Workspace ws = this.getWorkspace(wsName);
            if (ws == null)
            {
                return;
            }

            this.customizationSection.HeaderSection.Workspaces.Remove(ws);
            this.deleteWorkspaceConfig(wsName);

            this.customizationSection.SetWorkspacesAreModified();
        }

        /// <summary>
        /// The workspace is renamed even when renameWorkspaceConfig declines because the new name
        /// already has an entry.
        /// </summary>
        public void renameWorkspace(string wsName, string newName)
        {
            Workspace ws = this.getWorkspace(wsName);
            if (ws == null)
            {
                return;
            }
            ws.Name = newName; // for reference types, the actual object changes, so changing the name changes the object names in all places it is referenced
            this.renameWorkspaceConfig(wsName, newName);
            ws.SetIsModified();
        }

        #endregion

        #region Dockable Window

        /// <summary>
        /// Needs currWorkspace and either a class name or a UID. The window is found by UID, then
        /// by class name in the current workspace, else created; every field is then overwritten
        /// from the arguments.
        /// </summary>
        public WorkspaceDockableWindow UpdateESW(string Name, string UID, int display, string dockFloat, string allowDock, string autoHide, string useTransparency, int transparencyAmount, string orientation, int float_x, int float_y, int float_dx, int float_dy, int dock_x, int dock_y, int dock_dx, int dock_dy, string defaultGroup, string className, string commandName, int commandPosition, int anchorPosition)
        {
            if (this.currWorkspace == null || (className == null && UID == null))
            {
                return null;
            }

            WorkspaceDockableWindow ESWindow = null;

            if (UID != null)
            {
                ESWindow = this._CustomizationSection.UIDTable[UID] as WorkspaceDockableWindow;
            }

            if (ESWindow == null)
            {
                // try to get the ESWindow based on class name
                int eswIndex = -1;
                eswIndex = this.currWorkspace.DockableWindows.IndexOfClassName(className);
                if (eswIndex >= 0)
                {
                    // found a match, 
                    ESWindow = this.currWorkspace.DockableWindows[eswIndex];
                }
                else
                {
                    ESWindow = new WorkspaceDockableWindow(this.currWorkspace, className);

                    ESWindow.ElementID = UID;
                }
            }

            if (ESWindow == null)
            {
                return null;
            }

            ESWindow.Name = Name;
            // The integer is cast straight to the enum, with no range check.
            ESWindow.Display = (YesNoIgnoreToggle)display;
            // Each converter is picked from the type of the window's current property value.
            TypeConverter dockFloatConverter = TypeDescriptor.GetConverter(ESWindow.DockFloat);
            if (dockFloat != null)
            {
                ESWindow.DockFloat = (DockedFloatingIgnoreToggle)dockFloatConverter.ConvertFromInvariantString(dockFloat);
            }
            TypeConverter yesNoConverter = TypeDescriptor.GetConverter(ESWindow.AllowDock);
            TypeConverter onOffConverter = TypeDescriptor.GetConverter(ESWindow.AutoHide);
            if (allowDock != null)
            {
                ESWindow.AllowDock = (YesNoIgnoreToggle)yesNoConverter.ConvertFromInvariantString(allowDock);
            }
            if (autoHide != null)
            {
                ESWindow.AutoHide = (OnOffIgnoreToggle)onOffConverter.ConvertFromInvariantString(autoHide);
            }
            if (useTransparency != null)
            {
                ESWindow.UseTransparency = (YesNoIgnoreToggle)yesNoConverter.ConvertFromInvariantString(useTransparency);
            }
            ESWindow.TransparencyAmount = transparencyAmount;
            // Orientation is converted with no null check, unlike the string fields above.
            ESWindow.Orientation = (DockableWindowOrient)TypeDescriptor.GetConverter(ESWindow.Orientation).ConvertFromInvariantString(orientation);
            ESWindow.XCoordinate = float_x;
            ESWindow.YCoordinate = float_y;
            ESWindow.Width = float_dx;
            ESWindow.Height = float_dy;
            ESWindow.DockColumn = dock_x;
            ESWindow.DockRow = dock_y;
            ESWindow.DockWidth = dock_dx;
            ESWindow.DockHeight = dock_dy;
            ESWindow.DefaultGroup = defaultGroup;
            ESWindow.ClassName = className;
            ESWindow.CommandName = commandName;
            ESWindow.CommandPosition = commandPosition;
            ESWindow.AnchorPosition = anchorPosition;

            return ESWindow;
        }

        #endregion

        #region WSRibbonTabSource

        /// <summary>
        /// Appends the tab under cui's upper-cased group name to every workspace that already has
        /// tabs; workspaces with none are skipped.
        /// </summary>
        public void AddWSTabToAllWorkspaces(RibbonTabSource tabSource, CustWrap cui)
        {
            if (this.customizationSection.HeaderSection == null || this.customizationSection.HeaderSection.Workspaces == null)
            {
                return;
            }
            foreach (Workspace ws in this.customizationSection.HeaderSection.Workspaces)
            {
                // do not include if ws is empty -- indicates a desire to shut off any and all tabs.
                if (ws.WorkspaceRibbonRoot.WorkspaceTabs.Count == 0)
                {
                    continue;   // skip this update for this workspace
                }
                CreateWSTab(ws, tabSource, cui.getMenuGroupName(), null);
            }
        }

        #endregion

        #region Workspace Pop Menus

        /// <summary>
        /// Returns null when the workspace already lists this pop menu under that group; otherwise
        /// a new entry is shown (Display 1) and the workspace marked modified.
        /// </summary>
        public WorkspacePopMenu CreateWSPop(Workspace ws, PopMenu pop, string frmMenugrp)
        {
            if (ws.WorkspacePopMenus.FindWorkspacePopMenu(pop.ElementID, frmMenugrp) != null)
            {
                return null;
            }
            WorkspacePopMenu wsPop = new WorkspacePopMenu(ws, pop);
            wsPop.MenuGroup = frmMenugrp;
            wsPop.Display = 1;
            ws.SetIsModified();
            return wsPop;
        }

        /// <summary>
        /// CreateWSPop's null result for an existing entry is ignored, so each workspace gets at
        /// most one entry per pop menu and group.
        /// </summary>
        public void AddWSPopToAllWorkspaces(PopMenu pop, CustWrap cui)
        {
            if (this.customizationSection.HeaderSection == null || this.customizationSection.HeaderSection.Workspaces == null)
            {
                return;
            }
            foreach (Workspace ws in this.customizationSection.HeaderSection.Workspaces)
            {
                this.CreateWSPop(ws, pop, cui.getMenuGroupName());
            }
        }

        /// <summary>
        /// The entry is found by pop menu ID and cui's upper-cased group name.
        /// </summary>
        public void RemoveWSPopFromAllWorkspaces(PopMenu pop, CustWrap cui)
        {
            if (this.customizationSection.HeaderSection == null || this.customizationSection.HeaderSection.Workspaces == null)
            {
                return;
            }
            foreach (Workspace ws in this.customizationSection.HeaderSection.Workspaces)
            {
                WorkspacePopMenu wsPop = this.FindWSPop(ws, pop, cui.getMenuGroupName());
                if (wsPop != null)
                {
                    ws.WorkspacePopMenus.Remove(wsPop);
                    ws.SetIsModified();
                }
            }
        }

        /// <summary>
        /// Group names are compared with ==, so they must match exactly, case included.
        /// </summary>
        public WorkspacePopMenu FindWSPop(Workspace ws, PopMenu popmenu, string menuGroup)
        {
            if (ws == null || popmenu == null)
            {
                throw new ArgumentNullException();
            }
            foreach (WorkspacePopMenu wspop in ws.WorkspacePopMenus)
            {
                if (wspop.PopMenuID == popmenu.ElementID && wspop.MenuGroup == menuGroup)
                {
                    return wspop;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks up the workspace's tab reference for this tab ID and group.
        /// </summary>
        public WSRibbonTabSourceReference FindWSTab(Workspace ws, RibbonTabSource tab, string menuGroup)
        {
            if (ws == null || tab == null)
            {
                throw new ArgumentNullException();
            }

            return ws.WorkspaceRibbonRoot.FindTabReference(menuGroup, tab.ElementID);
        }


        /// <summary>
        ///  This code will create a new WSTab and return it.
        ///  a null is returned if a ws already exists in this workspace.
        ///  With a non-null defined a new  has been added to the specified workspace.
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="tab"></param>
        /// <returns></returns>
        public WSRibbonTabSourceReference CreateWSTab(Workspace ws, RibbonTabSource tab, string frmMenugrp, WSRibbonTabSourceReference insertBefore)
        {
            // Same group and tab ID already present, so nothing is added and null is returned.
            WSRibbonTabSourceReference wsTab = ws.WorkspaceRibbonRoot.FindTabReference(frmMenugrp, tab.ElementID);
            if (wsTab != null)
            {
                return null;
            }

            int insertIndex = -1;
            if (insertBefore != null)
            {
                // An insertBefore not in the list gives -1, and the tab is appended.
                insertIndex = ws.WorkspaceRibbonRoot.WorkspaceTabs.IndexOf(insertBefore);
            }

            wsTab = WSRibbonTabSourceReference.Create(tab);
            wsTab.Parent = ws.WorkspaceRibbonRoot;
            // If the tab is included from a partial CUI we add the parent menu gorup to the panel ids.
            if (!ReferenceEquals(tab.CustomizationSection, ws.CustomizationSection))
            {
                // Example: a partial tab's panel "Panel_A" is rewritten by RibbonUtil.FormatId to
                // carry its group, so the workspace can resolve it across files.
                foreach (WSRibbonPanelSourceReference tabpanel in wsTab.Panels)
                {
                    tabpanel.PanelId = RibbonUtil.FormatId(frmMenugrp, tabpanel.PanelId);
                }
            }
            if (insertIndex == -1)
            {
                ws.WorkspaceRibbonRoot.WorkspaceTabs.Add(wsTab);
            }
            else
            {
                ws.WorkspaceRibbonRoot.WorkspaceTabs.Insert(insertIndex, wsTab);
            }
            ws.WorkspaceRibbonRoot.SetIsModified();
            return wsTab;
        }



        /// <summary>
        /// This code will search the passed in Workspace to find if a WSTab matches the alias of the passed in RibbonTabSource
        /// In the case that a macthing WSTab is found then the RibbonPanelSourceReferences defined in the RibbonTabSource List
        /// and added to the WSTab.  This 'merges' the Tabs.
        /// 
        /// If the specified tab is in our CUI all tabs with a matching alias have the panel source references added. 
        /// If the specified tab is in a partial CUI the panel source references are added to the first workspace tab with a matching alias.
        /// </summary>
        /// <param name="ws">The work space.</param>
        /// <param name="tabSrcToMerge">The tab source to merge.</param>
        /// <returns>Null if the tab specified already exists in the Workspace, otherwise it contains a list of WSTabs that have been merged with the tab source.</returns>
        internal ICollection MergeWSTab(Workspace ws, RibbonTabSource tabSrcToMerge)
        {
            if (ws == null || tabSrcToMerge == null)
            {
                return null;
            }

            // exit if this tab reference is already added as a tab source 
            if (ReferenceEquals(ws.CustomizationSection, tabSrcToMerge.CustomizationSection))
            {
                return null;
            }

            string tabSrcMenuGroup = tabSrcToMerge.CustomizationSection.MenuGroup.Name;

            //Create a list of tabs that are merged, we could do just the one, but
            //it is common use case that your defining the tab you are merging into, therefore
            //every tab would have the new panels. This list is used to flush changes.
            ArrayList wsTabMergeList = new ArrayList();

            // for any wsTab with a matching alias, add the panel source references which are necessary
            foreach (WSRibbonTabSourceReference wsTab in ws.WorkspaceRibbonRoot.WorkspaceTabs)
            {
                // Workspace tabs are resolved only in this section's ribbon root; tabs it does not
                // hold are skipped.
                RibbonTabSource wsTabSrc = this.customizationSection.MenuGroup.RibbonRoot.FindTab(wsTab.TabId);
                //Let's just not worry about any tab that doesn't have a alias match... OR It's missing.
                if (null != wsTabSrc)
                {
                    foreach (string alias in tabSrcToMerge.Aliases)
                    {
                        // The first shared alias is enough; every panel reference of the merged
                        // tab is then copied in with its ID carrying the merged tab's group.
                        if (wsTabSrc.Aliases.Contains(alias))
                        {
                            foreach (RibbonPanelSourceReference psr in tabSrcToMerge.Items)
                            {
                                WSRibbonPanelSourceReference wsPsr = WSRibbonPanelSourceReference.Create(psr);
                                if (null != wsPsr)
                                {
                                    wsPsr.PanelId = RibbonUtil.FormatId(tabSrcMenuGroup, psr.PanelId);
                                    wsPsr.Parent = wsTab;
                                    wsTab.Panels.Add(wsPsr);
                                    // The tab is added once per copied panel, so a tab that
                                    // received three panels appears three times in the result.
                                    wsTabMergeList.Add(wsTab);
                                }
                            }
                            break;  // found a match, break out this aliases loop and continue on to the next WS tab search
                        }
                    }
                }// end of null test for wsTabSrc
            }

            if (wsTabMergeList.Count > 0)
            {
                ws.WorkspaceRibbonRoot.SetIsModified();
            }
            // An empty list means no workspace tab shared an alias.
            return wsTabMergeList;
        }


        /// <summary>
        /// This code will add or merge a WSTab for the 
        /// specified tab source. It is based on 
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="tab"></param>
        /// <returns></returns>
        public ICollection MergeOrAddTabToWorkspace(Workspace ws, RibbonTabSource tabSrcToAddOrMerge)
        {

            // A tab the workspace already references produces no change and an empty list.
            if (ws == null)
            {
                return null;
            }
            if (tabSrcToAddOrMerge == null)
            {
                return null;
            }

            ArrayList tabSrcRepresentatives = new ArrayList();
            // decide whether or not we are from the primary CUI
            bool fromPartialCUI = (ReferenceEquals(tabSrcToAddOrMerge.CustomizationSection, this.customizationSection)) ? false : true;

            MenuGroup  mg = tabSrcToAddOrMerge.CustomizationSection.MenuGroup;
            // try to find if a single WSRibbonTabSourceReference references tabSrc already
            WSRibbonTabSourceReference wsTabSrc = this.FindWSTab(ws, tabSrcToAddOrMerge, mg.Name);

            // if not present yet
            if (wsTabSrc == null)
            {
                //if we are not in partial cui just creat the WS tab.
                if (fromPartialCUI == false)
                {
                    // always insert the tab at the end
                    wsTabSrc = this.CreateWSTab(ws, tabSrcToAddOrMerge, mg.Name, null);
                    tabSrcRepresentatives.Add(wsTabSrc);
                }
                else  // from partial CUI 
                {
                    //Adding or merging is based on the WorkspaceBehavior setting of the tab.
                    switch (tabSrcToAddOrMerge.WorkspaceBehavior)
                    {
                        case TabWorkspaceBehavior.AddTabOnly:
                            wsTabSrc = this.CreateWSTab(ws, tabSrcToAddOrMerge, mg.Name, null);
                            tabSrcRepresentatives.Add(wsTabSrc);
                            break;

                        case TabWorkspaceBehavior.MergeOrAddTab:
                            // If no match is found then we have to create a new workspace tab to add for this tab source!
                            ICollection mergedTabs = this.MergeWSTab(ws, tabSrcToAddOrMerge);
                            if (mergedTabs != null && mergedTabs.Count > 0)
                            {
                                foreach (object o in mergedTabs)
                                {
                                    tabSrcRepresentatives.Add(o);
                                }
                            }
                            else
                            {
                                wsTabSrc = this.CreateWSTab(ws, tabSrcToAddOrMerge, mg.Name, null);
                                tabSrcRepresentatives.Add(wsTabSrc);
                            }
                            break;

                        case TabWorkspaceBehavior.MergeTabOnly:
                            // try the merge, if we can't then we won't add a workspace tab in this Merge mode.
                            ICollection mt = this.MergeWSTab(ws, tabSrcToAddOrMerge);
                            // MergeTabOnly never adds a new tab; with no alias match the list
                            // stays empty.
                            if (mt != null)
                            {
                                foreach (object o in mt)
                                {
                                    tabSrcRepresentatives.Add(o);
                                }
                            }
                            break;
                    }
                }
            }

            // The workspace revision is bumped only when something was added or merged.
            if (tabSrcRepresentatives.Count != 0)
            {
                ws.UpdateRevision();
            }
            return tabSrcRepresentatives;
        }




        /// <summary>
        /// Removes a Tab from a workspace.  Handles the "merge mode" where a given tab has been merged with other tabs to support multiple parts.
        /// </summary>
        /// <param name="ws">The workspace to remove the tab from</param>
        /// <param name="tabSrcToRemove">The tab to remove</param>
        /// <returns>Returns true if the tab and/or panels were removed. False if there was a problem or if the tab or panel didn't exist in the workspace.</returns>
        public bool RemoveTabFromWorkspace(Workspace ws, RibbonTabSource tabSrcToRemove)
        {

            if (ws == null)
            {
                return false;
            }
            if (tabSrcToRemove == null)
            {
                return false;
            }


            bool tabOrSrcReferenceRemoved = false;

            // Decided by reference, as in MergeOrAddTabToWorkspace.
            bool fromPartialCUI = (ReferenceEquals(tabSrcToRemove.CustomizationSection, this.customizationSection)) ? false : true;

            // try to find if a single WSRibbonTabSourceReference references tabSrc already
            WSRibbonTabSourceReference wsTabSrcToRemove = this.FindWSTab(ws, tabSrcToRemove, tabSrcToRemove.CustomizationSection.MenuGroup.Name);

            // A direct tab reference is removed whole; merged panels are searched only when none
            // exists.
            if (wsTabSrcToRemove != null)
            {
                RemoveWSTab(ws, wsTabSrcToRemove);
                tabOrSrcReferenceRemoved = true;
            }
            else if (fromPartialCUI && ws.WorkspaceRibbonRoot.WorkspaceTabs.Count > 0)
            {
                // but remove all panel source references for this source for all workspace tabs
                // that have a matching alias
                for (int j = ws.WorkspaceRibbonRoot.WorkspaceTabs.Count - 1; j >= 0; j--)
                {
                    WSRibbonTabSourceReference wsTab = ws.WorkspaceRibbonRoot.WorkspaceTabs[j];
                    RibbonTabSource wsTabSrc = this.customizationSection.MenuGroup.RibbonRoot.FindTab(wsTab.TabId);

                    //Let's just not worry about any tab that is missing.
                    if (null != wsTabSrc)
                    {
                        bool differentAlias = true;
                        // only remove from tabs with matching aliases
                        foreach (string alias in tabSrcToRemove.Aliases)
                        {
                            // Any shared alias marks the tab as a merge target.
                            if (wsTabSrc.Aliases.Contains(alias))
                            {
                                differentAlias = false;
                            }
                        }
                        if (!differentAlias && wsTab.Panels.Count > 0)
                        {
                            foreach (RibbonPanelSourceReference psr in tabSrcToRemove.Items)
                            {
                                for (int i = wsTab.Panels.Count - 1; i >= 0; i--)
                                {
                                    WSRibbonPanelSourceReference wsPsr = wsTab.Panels[i];
                                    // extract menu group name and id
                                    string menuGroupName, panelId;
                                    // SplitId takes apart an ID built by FormatId into its group
                                    // and panel parts.
                                    RibbonUtil.SplitId(wsPsr.PanelId, out menuGroupName, out panelId);

                                    // A panel goes only when its group part matches the tab's
                                    // group ignoring case and its panel part equals the source
                                    // panel ID exactly.
                                    if (!string.IsNullOrEmpty(menuGroupName) && string.Compare(menuGroupName, tabSrcToRemove.CustomizationSection.MenuGroup.Name, StringComparison.OrdinalIgnoreCase) == 0 && string.Compare(panelId, psr.PanelId, StringComparison.Ordinal) == 0)
                                    {
                                        wsTab.Panels.Remove(wsPsr);
                                        tabOrSrcReferenceRemoved = true;
                                    }
                                }
                            }
                        }// end of "different alias" test
                    }// end of null wsTabSrc test
                }// end of loop through each wsTab in this workspace
            }


            if (tabOrSrcReferenceRemoved)
            {
                ws.WorkspaceRibbonRoot.SetIsModified();
            }
            return tabOrSrcReferenceRemoved;
        }



        /// <summary>
        /// Removes the reference and marks the ribbon root modified even when the reference was not
        /// in the list.
        /// </summary>
        public void RemoveWSTab(Workspace ws, WSRibbonTabSourceReference wsTab)
        {
            ws.WorkspaceRibbonRoot.WorkspaceTabs.Remove(wsTab);
            ws.WorkspaceRibbonRoot.SetIsModified();
        }

        /// <summary>
        /// Adds a section's content to every workspace here: toolbars set to show, pop menus with
        /// an alias, and ribbon tabs marked AddToWorkspace, each according to its workspace
        /// behavior.
        /// </summary>
        public void addToolbarsMenusAndPanelsToWorkspace(CustWrap cui)
        {
            if (cui == null)
            {
                return;
            }
            MenuGroup mg = cui.customizationSection.MenuGroup;
            if (mg == null)
            {
                return;
            }

            if (mg.Toolbars != null)
            {
                foreach (Toolbar tb in mg.Toolbars)
                {
                    if (tb.ToolbarVisible == ToolbarVisible.show)
                    {
                        this.AddWSToolbarToAllWorkspaces(tb, cui);
                    }
                }
            }
            if (mg.PopMenus != null)
            {
                foreach (PopMenu pop in mg.PopMenus)
                {
                    if (pop.PopAlias != null)
                    {
                        this.AddWSPopToAllWorkspaces(pop, cui);
                    }
                }
            }
            if (mg.RibbonRoot != null)
            {
                foreach (RibbonTabSource tabSrc in mg.RibbonRoot.RibbonTabSources)
                {
                    if (tabSrc.DefaultDisplay == DefaultDisplay.AddToWorkspace)
                    {
                        foreach (Workspace ws in this.customizationSection.HeaderSection.Workspaces)
                        {
                            // depending on behavior, either add or merge panels
                            switch (tabSrc.WorkspaceBehavior)
                            {
                                case TabWorkspaceBehavior.AddTabOnly:
                                    // Tabs are added under the group name as stored, while
                                    // toolbars and pop menus above use the upper-cased form.
                                    this.CreateWSTab(ws, tabSrc, mg.Name, null);
                                    break;
                                case TabWorkspaceBehavior.MergeOrAddTab:
                                    // MergeOrAddTab adds a new tab when no alias matched.
                                    var result = this.MergeWSTab(ws, tabSrc);
                                    // If we do not add then we add
                                    if (result == null || result.Count == 0)
                                    {
                                        this.CreateWSTab(ws, tabSrc, mg.Name, null);
                                    }
                                    break;
                                case TabWorkspaceBehavior.MergeTabOnly:
                                    // only try to merge...
                                    this.MergeWSTab(ws, tabSrc);
                                    break;
                                // Other behaviors add the tab only when the workspace already has
                                // tabs and none of them has an equal alias set.
                                default:
                                    {   // check for an existing matching tab or add it 
                                        bool matchExists = false;
                                        foreach (WSRibbonTabSourceReference otherTabRefs in ws.WorkspaceRibbonRoot.WorkspaceTabs)
                                        {
                                            RibbonTabSource otherTabSource = this.customizationSection.MenuGroup.RibbonRoot.FindTab(otherTabRefs.TabId);
                                            if (otherTabSource != null && RibbonUtil.IsEqual(otherTabSource.Aliases, tabSrc.Aliases))
                                            {
                                                matchExists = true;
                                                break;
                                            }
                                        }

                                        // do not include if ws is empty -- indicates a desire to shut off any and all tabs.
                                        if (ws.WorkspaceRibbonRoot.WorkspaceTabs.Count != 0)
                                        {
                                            if (!matchExists)
                                            {
                                                this.CreateWSTab(ws, tabSrc, mg.Name, null);
                                            }
                                        }
                                        break;
                                    }
                            }
                        } // end for each Ws
                    }
                }
            }
        }

        /// <summary>
        /// Collects matching entries per workspace, then removes them, so the list being enumerated
        /// is not changed. Group names compare ignoring case; no modified flag is set.
        /// </summary>
        internal void removePartialMenuToolbarsFromAllWorkspaces(string partialMenuGroupName)
        {
            if (string.IsNullOrEmpty(partialMenuGroupName))
            {
                return;
            }
            ArrayList deleteMe = new ArrayList();
            foreach (Workspace ws in this.customizationSection.Workspaces)
            {
                foreach (WorkspaceToolbar wStb in ws.WorkspaceToolbars)
                {
                    if (string.Compare(wStb.MenuGroup, partialMenuGroupName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        deleteMe.Add(wStb);
                    }
                }
                for (int i = deleteMe.Count - 1; i >= 0; i--)
                {
                    ws.WorkspaceToolbars.Remove(deleteMe[i] as WorkspaceToolbar);
                }
                deleteMe.Clear();
            }
        }

        /// <summary>
        /// Same collect-then-remove pass for workspace pop menu entries.
        /// </summary>
        internal void removePartialMenuPopMenusFromAllWorkspaces(string partialMenuGroupName)
        {
            if (string.IsNullOrEmpty(partialMenuGroupName))
            {
                return;
            }
            ArrayList deleteMe = new ArrayList();
            foreach (Workspace ws in this.customizationSection.Workspaces)
            {
                foreach (WorkspacePopMenu wsPop in ws.WorkspacePopMenus)
                {
                    if (string.Compare(wsPop.MenuGroup, partialMenuGroupName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        deleteMe.Add(wsPop);
                    }
                }
                for (int i = deleteMe.Count - 1; i >= 0; i--)
                {
                    ws.WorkspacePopMenus.Remove(deleteMe[i] as WorkspacePopMenu);
                }
                deleteMe.Clear();
            }
        }


        /// <summary>
        /// Removes tab references owned by the partial group and, from tabs of this group, panels
        /// whose ID carries the partial group; both tests ignore case.
        /// </summary>
        internal void removePartialRibbonContentsFromAllWorkspaces(string partialMenuGroupName)
        {
            if (string.IsNullOrEmpty(partialMenuGroupName))
            {
                return;
            }

            string thisMenuGroupName = this.customizationSection.MenuGroupName;

            bool hasModification = false;

            foreach (Workspace ws in this.customizationSection.Workspaces)
            {
                if (ws.WorkspaceRibbonRoot.WorkspaceTabs.Count > 0)
                {
                    for (int i = ws.WorkspaceRibbonRoot.WorkspaceTabs.Count - 1; i >= 0; i--)
                    {
                        WSRibbonTabSourceReference wsTabRef = ws.WorkspaceRibbonRoot.WorkspaceTabs[i];

                        // if the menu group matches then remove the Tab Reference
                        if (string.Compare(wsTabRef.MenuGroup, partialMenuGroupName, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            ws.WorkspaceRibbonRoot.WorkspaceTabs.Remove(wsTabRef);
                            hasModification = true;
                        }
                        // otherwise if the primary menu group matches, then check the panel Id's
                        else if (string.Compare(wsTabRef.MenuGroup, thisMenuGroupName, StringComparison.OrdinalIgnoreCase) == 0
                            && wsTabRef.Panels.Count > 0)
                        {
                            for (int k = wsTabRef.Panels.Count - 1; k >= 0; k--)
                            {
                                WSRibbonPanelSourceReference wsPanelSrcRef = wsTabRef.Panels[k];
                                if (string.Compare(RibbonUtil.ExtractMenuGroupName(wsPanelSrcRef.PanelId), partialMenuGroupName, StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    // this panel id is referenced from the remove partial cui group, so remove it
                                    wsTabRef.Panels.Remove(wsPanelSrcRef);
                                    hasModification = true;
                                }
                            }
                        }
                    }
                }
            }



            // Workspaces are marked modified only when something was removed.
            if (hasModification)
            {
                this.customizationSection.SetWorkspacesAreModified();
            }
        }



        /// <summary>
        /// Clears every workspace of the group's toolbars, pop menus and ribbon content.
        /// </summary>
        internal void removeMenuGroupItemsFromAllWorkspaces(string menuGroupName)
        {
            this.removePartialMenuToolbarsFromAllWorkspaces(menuGroupName);
            this.removePartialMenuPopMenusFromAllWorkspaces(menuGroupName);
            this.removePartialRibbonContentsFromAllWorkspaces(menuGroupName);
        }

        /// <summary>
        /// Records the partial's file in the header, puts its top-level menus with an alias on the
        /// host menu bar, optionally merges its content into every workspace, registers it in the
        /// table and marks header and workspaces modified. Always returns true.
        /// </summary>
        internal bool AddPartialMenu(CustWrap partialFile, bool mergeToWorkspaces)
        {
            customizationSection.HeaderSection.CommonConfiguration.CommonItems.AddPartialMenuToCollection(partialFile.customizationSection.CUIFileName, null);
            // here we should update the menus
            foreach (PopMenu pop in partialFile.customizationSection.MenuGroup.PopMenus)
            {
                if (pop.TopLevelMenu)
                {
                    string label = pop.PopAlias;
                    if (label != null && label.Length > 0 && CustomizationSection.HostServices != null)
                    {
                        CustomizationSection.HostServices.InsertMenuOnMenuBar(partialFile.getMenuGroupName(), label);
                    }
                }
            }

            if (mergeToWorkspaces)
            {
                this.addToolbarsMenusAndPanelsToWorkspace(partialFile);
            }

            this.addPartialCustWrapToHashtable(partialFile);
            customizationSection.SetHeaderSectionIsModified();
            customizationSection.SetWorkspacesAreModified();
            return true;
        }

        /// <summary>
        /// Undoes AddPartialMenu's bookkeeping: table entry, workspace items under the group, and
        /// the header's file entry.
        /// </summary>
        internal bool RemovePartialMenu(CustWrap cuiFile)
        {
            if (cuiFile == null || cuiFile.customizationSection == null)
            {
                return false;
            }
            this.removePartialCustWrapFromHashtable(cuiFile);
            this.removeMenuGroupItemsFromAllWorkspaces(cuiFile.customizationSection.MenuGroupName);
            customizationSection.HeaderSection.CommonConfiguration.CommonItems.RemovePartialMenuFromCollection(cuiFile.customizationSection.CUIFileName);
            return true;
        }

        /// <summary>
        /// Accepts only the package extension, adding it when none is given. A missing file is
        /// looked up through the host only inside a host session.
        /// </summary>
        internal bool AddPartialMenu(string fileIn)
        {
            if (string.IsNullOrEmpty(fileIn))
            {
                return false;
            }

            string ext = Path.GetExtension(fileIn);
            string cuiPath = fileIn;
            if (string.IsNullOrEmpty(ext))
            {
                //we could in theory be cAsE senstive here.
                cuiPath = Path.ChangeExtension(cuiPath, CustomizationSection.EXTENSION_OPC);
            }
            else if (!Util.IsEqualNoCase(ext, CustomizationSection.EXTENSION_OPC))
            {
                return false;
            }
            if (!File.Exists(cuiPath))
            {
                if (!CustomizationSection.InAcadSession || CustomizationSection.HostServices == null)
                {
                    return false;
                }
                // try to resolve as symbol (this will update "cuiPath"
                {
                    string resolvedName = CustomizationSection.HostServices.FindFile(cuiPath);
                    if (string.IsNullOrEmpty(resolvedName))
                    {
                        return false;
                    }

                    cuiPath = resolvedName;
                }
            }

            // The primary's own base name is rejected whatever the folder.
            if (Util.IsEqualNoCase(Path.GetFileNameWithoutExtension(cuiPath), customizationSection.CUIFileBaseName))
            {
                // this is our primary cui -- no op
                return false;
            }

            // Equal counts mean the loaded partials match the header's list, so duplicates are
            // found by file name among loaded partials; otherwise the exact path is checked
            // against the header's list.
            if (mPartialCUIs.Count == customizationSection.PartialCuiFiles.Count)
            {
                // refresh condition
                if (this.findPartialCUI(cuiPath) != null)
                {
                    // this is already included, so fail.
                    return false;
                }
            }
            else
            {
                // we don't do the refresh check, just look to see that it is defined.
                if (customizationSection.PartialCuiFiles.Contains(cuiPath))
                {
                    return false;
                }
            }

            // try to create a new customization section that is a partial load.
            CustomizationSection cs = null;
            try
            {
                // Load failures are swallowed and the add returns false.
                cs = new CustomizationSection(cuiPath, true, false); 
            }
            catch (Exception)
            {
            }
            if (cs == null)
            {
                return false;
            }
            // make sure it doesn't have the same menugroup as that defined by the parent
            if (this.customizationSection.MenuGroupName == cs.MenuGroupName)
            {
                return false;
            }

            // inside acad make sure that we don't already have it defined within acad
            if (CustomizationSection.InAcadSession)
            {
                // Inside a host session any group already loaded in the host is refused; outside,
                // any group already in the partial table.
                if (CustomizationSection.HostServices.GetLoadedMenuGroupNames().Contains(cs.MenuGroupName))
                {
                    //we have the name already... no reason to add it.
                    return false;
                }
            }
            else
            {
                // make sure we don't already have the name defined in our UI
                if (this.getPartialCUI(cs.MenuGroupName) != null)
                {
                    return false;
                }
            }

            // now that our partial has passed checks, begin adding it
            // this is done from the CustWrap
            return this.AddPartialMenu(cs.CUI, true);
        }

        /// <summary>
        /// Same name normalization as AddPartialMenu. The partial is found among loaded ones by
        /// file name, or loaded from disk to learn its contents; if neither works, only the header
        /// entry and workspace items under menuGroupName are removed, and the result is still true.
        /// </summary>
        internal bool RemovePartialMenu(string fileIn, string menuGroupName)
        {
            if (string.IsNullOrEmpty(fileIn))
            {
                return false;
            }
            string ext = Path.GetExtension(fileIn);
            string cuiPath = fileIn;
            if (string.IsNullOrEmpty(ext))
            {
                cuiPath = Path.ChangeExtension(cuiPath, CustomizationSection.EXTENSION_OPC);
            }
            else if (!Util.IsEqualNoCase(ext, CustomizationSection.EXTENSION_OPC))
            {

                return false;
            }


            if (Util.IsEqualNoCase(Path.GetFileNameWithoutExtension(cuiPath), customizationSection.CUIFileBaseName))
            {
                // this is our primary cui -- no op
                return false;
            }
            CustWrap cuiFile = this.findPartialCUI(cuiPath);
            if (cuiFile == null)
            {
                // try to look inside the file to find the name and panel/menu references
                try
                {
                    if (File.Exists(cuiPath))
                    {                        
                        CustomizationSection cs = new CustomizationSection(cuiPath);
                        if (cs != null)
                        {
                            cuiFile = cs.CUI;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            if (cuiFile != null)
            {
                return this.RemovePartialMenu(cuiFile);
            }
            // otherwise just update the collection directly
            customizationSection.HeaderSection.CommonConfiguration.CommonItems.RemovePartialMenuFromCollection(cuiPath);
            if (!string.IsNullOrEmpty(menuGroupName))
            {
                this.removeMenuGroupItemsFromAllWorkspaces(menuGroupName);
            }
            return true;
        }

        /// <summary>
        /// Replaces the header's file entry and marks the header modified; always returns true.
        /// </summary>
        public bool ReplacePartialMenuName(string newFile, string oldFile)
        {
            customizationSection.HeaderSection.CommonConfiguration.CommonItems.ReplacePartialMenu(newFile, oldFile);
            customizationSection.SetHeaderSectionIsModified();
            return true;
        }

        /// <summary>
        /// Rebuild step after UpdateWorkspace: finds the current workspace's entry by pop menu ID
        /// and group, or creates one with the given UID, then overwrites display and group.
        /// </summary>
        public WorkspacePopMenu UpdateWSPop(string UID, string menuGroup, string pUID, int display)
        {
            if (this.currWorkspace == null || menuGroup == null || (pUID == null && UID == null))
            {
                return null;
            }

            WorkspacePopMenu wsPop = this.currWorkspace.WorkspacePopMenus.FindWorkspacePopMenu(pUID, menuGroup);
            if (wsPop == null)
            {
                wsPop = new WorkspacePopMenu(this.currWorkspace, pUID);

                wsPop.ElementID = UID;
            }

            if (wsPop == null)
            {
                return null; // mostlikely we are referencing
            }
            wsPop.Display = display;
            wsPop.MenuGroup = menuGroup;

            wsPop.SetIsModified();

            return wsPop;
        }
        #endregion

        #region Workspace Toolbars

        /// <summary>
        /// Null when the workspace already lists this toolbar under tbFile's upper-cased group
        /// name.
        /// </summary>
        public WorkspaceToolbar CreateWSToolbar(Workspace ws, Toolbar tb, CustWrap tbFile)
        {
            if (ws.WorkspaceToolbars.FindWorkspaceToolbar(tb.ElementID, tbFile.getMenuGroupName()) != null)
            {
                // already existing
                return null;
            }
            WorkspaceToolbar wsTB = new WorkspaceToolbar(ws, tb);
            ws.SetIsModified();
            return wsTB;
        }


        public WorkspaceQuickAccessToolbar CreateWSQuickAccessToolbar(Workspace ws, QuickAccessToolbar tb, CustWrap tbFile)
        {
            // The workspace holds a single quick access toolbar; only the same group and ID count
            // as already present.
            if (ws.WorkspaceQuickAccessToolbar != null && ws.WorkspaceQuickAccessToolbar.MenuGroup == tbFile.getMenuGroupName() && ws.WorkspaceQuickAccessToolbar.ToolbarId == tb.ElementID)
            {
                // already existing
                return null;
            }
            WorkspaceQuickAccessToolbar wsTB = new WorkspaceQuickAccessToolbar(ws, tb);
            ws.SetIsModified();
            return wsTB;
        }

        public void AddWSToolbarToAllWorkspaces(Toolbar tb, CustWrap cui)
        {
            if (this.customizationSection.HeaderSection == null || this.customizationSection.HeaderSection.Workspaces == null)
            {
                return;
            }

            foreach (Workspace ws in this.customizationSection.HeaderSection.Workspaces)
            {
                WorkspaceToolbar wsTB = this.CreateWSToolbar(ws, tb, cui);
                if (wsTB != null)
                {
                    // Only entries created just now are shown; an existing entry keeps its display
                    // setting.
                    wsTB.Display = 1;
                }
            }
        }


        public void AddWSQuickAccessToolbarToAllWorkspaces(QuickAccessToolbar tb, CustWrap cui)
        {
            if (this.customizationSection.HeaderSection == null || this.customizationSection.HeaderSection.Workspaces == null)
            {
                return;
            }

            foreach (Workspace ws in this.customizationSection.HeaderSection.Workspaces)
            {
                // CreateWSQuickAccessToolbar's result is not kept.
                this.CreateWSQuickAccessToolbar(ws, tb, cui);
            }
        }

        public void RemoveWSToolbarFromAllWorkspaces(Toolbar tb, CustWrap cui)
        {
            if (this.customizationSection.HeaderSection == null || this.customizationSection.HeaderSection.Workspaces == null)
            {
                return;
            }

            foreach (Workspace ws in this.customizationSection.HeaderSection.Workspaces)
            {
                // Found under cui's upper-cased group name.
                WorkspaceToolbar wsTB = this.FindWSToolbar(ws, tb, cui.getMenuGroupName());
                if (wsTB != null)
                {
                    ws.WorkspaceToolbars.Remove(wsTB);
                    ws.SetIsModified();
                }
            }
        }


        /// <summary>
        /// Exact, case-sensitive match on toolbar ID and group name.
        /// </summary>
        public WorkspaceToolbar FindWSToolbar(Workspace ws, Toolbar toolbar, string menuGroup)
        {
            if (ws == null || toolbar == null)
            {
                throw new ArgumentNullException();
            }
            foreach (WorkspaceToolbar wstoolbar in ws.WorkspaceToolbars)
            {
                if (wstoolbar.ToolbarId == toolbar.ElementID && wstoolbar.MenuGroup == menuGroup)
                {
                    return wstoolbar;
                }
            }
            return null;
        }


        /// <summary>
        /// Rebuild step for toolbars; the orientation integer is cast straight to ToolbarOrient,
        /// and every position field is overwritten.
        /// </summary>
        public WorkspaceToolbar UpdateWSToolbar(string UID, string menuGroup, string pUID, int display, int toolbarOrient, int float_x, int float_y, int rows, int dock_row, int dock_column)
        {
            if (this.currWorkspace == null || menuGroup == null || (pUID == null && UID == null))
            {
                return null;
            }

            WorkspaceToolbar wsTB = null;
            wsTB = this.currWorkspace.WorkspaceToolbars.FindWorkspaceToolbar(pUID, menuGroup);
            if (wsTB == null)
            {
                // The tb can be NULL if not in uidtable and is not yet  in workspace.
                wsTB = new WorkspaceToolbar(this.currWorkspace, pUID);
                wsTB.ElementID = UID;
            }

            if (wsTB == null)
            {
                return null; // mostlikely we are referencing
            }

            wsTB.Display = display;
            wsTB.MenuGroup = menuGroup;
            wsTB.ToolbarOrient = (ToolbarOrient)toolbarOrient;
            wsTB.XCoordinate = float_x;
            wsTB.YCoordinate = float_y;

            wsTB.Rows = rows;
            wsTB.DockRow = dock_row;
            wsTB.DockColumn = dock_column;

            wsTB.SetIsModified();

            return wsTB;
        }

        /// <summary>
        /// Checks only the workspace's single quick access toolbar.
        /// </summary>
        public WorkspaceQuickAccessToolbar FindWSQuickAccessToolbar(Workspace ws, QuickAccessToolbar toolbar, string menuGroup)
        {
            if (ws == null || toolbar == null)
            {
                throw new ArgumentNullException();
            }
            WorkspaceQuickAccessToolbar wsQat = ws.WorkspaceQuickAccessToolbar;
            if (wsQat != null && wsQat.ToolbarId == toolbar.ElementID && wsQat.MenuGroup == menuGroup)
            {
                return wsQat;
            }
            return null;
        }


        /// <summary>
        /// Removes a known entry and marks the workspace modified.
        /// </summary>
        public void RemoveWSPop(Workspace ws, WorkspacePopMenu wspop)
        {
            ws.WorkspacePopMenus.Remove(wspop);
            ws.SetIsModified();
        }

        /// <summary>
        /// Looks up the entry first; nothing changes when it is absent.
        /// </summary>
        public void RemoveWSPop(Workspace ws, PopMenu popmenu, string frmMenugrp)
        {
            WorkspacePopMenu wspop = this.FindWSPop(ws, popmenu, frmMenugrp);
            if (wspop != null)
            {
                ws.WorkspacePopMenus.Remove(wspop);
                ws.SetIsModified();
            }
        }

        public void RemoveWSToolbar(Workspace ws, WorkspaceToolbar wstb)
        {
            ws.WorkspaceToolbars.Remove(wstb);
            ws.SetIsModified();
        }

        public void RemoveWSToolbar(Workspace ws, Toolbar toolbar, string frmMenugrp)
        {
            WorkspaceToolbar wstb = this.FindWSToolbar(ws, toolbar, frmMenugrp);
            if (wstb != null)
            {
                ws.WorkspaceToolbars.Remove(wstb);
                ws.SetIsModified();
            }
        }

        #endregion

        #region macro group / macro

        /// <summary>
        /// Returns an existing group with exactly this name, else constructs one tied to this menu
        /// group.
        /// </summary>
        private MacroGroup CreateMacroGroup(string grpName)
        {
            MacroGroup grp = null;
            grp = this.GetMacroGrpByName(grpName);
            if (grp != null)
            {
                return grp;
            }

            grp = new MacroGroup(grpName, CustomizationSection.IsBldEnv(), this.customizationSection.MenuGroup);
            return grp;            
        }


        /// <summary>
        /// Exact, case-sensitive name match. A missing "User" group is constructed on each such
        /// call; with no macro group collection at all the result is null, even for "User".
        /// </summary>
        public MacroGroup GetMacroGrpByName(string grpName)
        {
            if (customizationSection.MenuGroup.MacroGroups != null)
            {
                foreach (MacroGroup g in customizationSection.MenuGroup.MacroGroups)
                {
                    if (g.Name == grpName)
                    {
                        return g;
                    }
                }
                // special case for the UserMacroGrp because it can be implicitly created
                if (grpName == UserMacroGrp)
                {
                    return new MacroGroup(UserMacroGrp, CustomizationSection.IsBldEnv(), this.customizationSection.MenuGroup);
                }
            }
            return null;
        }

        /// <summary>
        /// In the build environment the first class-A group is the default; otherwise, or when none
        /// exists, the first non-class-A group; failing both, the User group.
        /// </summary>
        public MacroGroup GetMacroGrp()
        {
            if (customizationSection.MenuGroup.MacroGroups != null)
            {
                if (CustomizationSection.IsBldEnv()) //have to find default grp for bld
                {
                    foreach (MacroGroup g in customizationSection.MenuGroup.MacroGroups)
                    {
                        if (g.IsClassA())//this is default grp for bld
                        {
                            return g;
                        }
                    }
                }

                //return first user grp
                foreach (MacroGroup g in customizationSection.MenuGroup.MacroGroups)
                {
                    if (!g.IsClassA())//this is user grp
                    {
                        return g;
                    }
                }

            }
            // we don't have any matches, so we'll create one, unless there was a problem.
            return GetMacroGrpByName(UserMacroGrp);
        }

        /// <summary>
        /// Picks the first free name by trying the prefix with 1, 2, ... in order: with "Command1"
        /// and "Command2" taken, the new macro gets "Command3". Names compare ordinally.
        /// </summary>
        public MenuMacro CreateNewMenuMacro()
        {
            MacroGroup grp = GetMacroGrp();
            string origName = LocalAPIResources.GetString("CSTW_DefaultMacroName");

            string newName = origName;
            bool found = true;
            MenuMacroCollection grpColl = grp.MenuMacros;
            int count = grpColl.Count;
            int i = 0;
            while (found)
            {
                i++;
                newName = origName + i.ToString();
                found = false;
                for (int j = 0; j < count; j++)
                {
                    if (string.CompareOrdinal(grpColl[j].macro.Name, newName) == 0)
                    {
                        found = true;
                        break;
                    }
                }
            }

            // name, command, tag, class
            return new MenuMacro(grp, newName, "^C^C", null);
        }


        /// <summary>
        /// Short forms all forward to the full overload with Lenient matching.
        /// </summary>
        private MenuMacro CreateMenuMacro(MacroGroup grp, string name, string command, string tag)
        {
            return this.CreateMenuMacro(grp, name, command, tag, null, MacroType.Any, null, null, null, MatchHeuristics.Lenient);
        }

        private MenuMacro CreateMenuMacro(MacroGroup grp, string name, string command, string tag, string labelID)
        {
            return this.CreateMenuMacro(grp, name, command, tag, null, MacroType.Any, null, null, labelID, MatchHeuristics.Lenient);
        }

        private MenuMacro CreateMenuMacro(MacroGroup grp, string name, string command, string tag, MacroType mType, string labelID)
        {
            return this.CreateMenuMacro(grp, name, command, tag, null, mType, null, null, labelID, MatchHeuristics.Lenient);
        }

        private MenuMacro CreateMenuMacro(MacroGroup grp, string name, string command, string tag, string helpStr, string smlImage, string lgImage, string labelID)
        {
            return this.CreateMenuMacro(grp, name, command, tag, helpStr, MacroType.Any, smlImage, lgImage, labelID, MatchHeuristics.Lenient);
        }

        /// <summary>
        /// Example: name "Line" and command "^C^C_line" give "line^c^c_line". There is no
        /// separator, so name "ab" with command "c" collides with name "a" and command "bc".
        /// </summary>
        private string getNameCommand(string name, string command)
        {
            return (name != null ? name.ToLower() : string.Empty) + command.ToLower();
        }

        private string getNameCommand(MenuMacro menuMac)
        {
            return (menuMac.macro.Name != null ? menuMac.macro.Name.ToLower() : string.Empty) + menuMac.macro.Command.ToLower();
        }

        /// <summary>
        /// A null command gives null. A missing group falls back to User. An existing similar macro
        /// absorbs the new name, help, type and images and is returned, so no new macro and no
        /// migrate entry result.
        /// </summary>
        private MenuMacro CreateMenuMacro(MacroGroup grp, string name, string command, string tag, string helpStr, MacroType mType, string smlImage, string lgImage, string labelID, MatchHeuristics action)
        {
            if (command == null)
            {
                return null;
            }

            if (grp == null) //use user's group. If missing, build group
            {
                grp = this.GetMacroGrpByName(CustWrap.UserMacroGrp);
                if (grp == null)
                {
                    grp = this.CreateMacroGroup(CustWrap.UserMacroGrp);
                }
            }

            MenuMacro menuMac;
            menuMac = this.customizationSection.findSimilarMacro(name, command, mType);

            // If we can't find a macro that exactly matches both the name and command, then try to find a macro with just a matching command.
            // We don't do this when the incoming command is empty because we don't want to match an empty command with a different name,
            // because there could be many macros loaded into CUI without a command that have differing names.
            // Only do this if we're in Lenient mode
            if (menuMac == null && action == CustWrap.MatchHeuristics.Lenient && !Util.IsEmpty(command))
            {
                menuMac = this.customizationSection.findSimilarMacro(null, command, mType);
            }

            if (menuMac != null)
            {
                menuMac.Merge(name, helpStr, mType, smlImage, lgImage);
                return menuMac;
            }

            // A new macro's tag goes into the migrate map so help strings can find it by UID
            // later.
            menuMac = new MenuMacro(grp, name, command, tag, helpStr, mType, smlImage, lgImage, labelID);

            this.AddToMigrateMap(menuMac.ElementID, tag);

            if (menuMac.macro.Command != null && menuMac.macro.Command.Length > 0 && !this.nameAndCommandTable.Contains(this.getNameCommand(menuMac)))
            {
                this.nameAndCommandTable.Add(this.getNameCommand(menuMac), menuMac);
            }

            return menuMac;
        }

        /// <summary>
        /// This version of CreateMenuMacro calls another version of CreateMenuMacro which searches both command and name as opposed to just command.
        /// Only for legacy creatations do we use it.
        /// </summary>
        private MenuMacro LegacyCreateMenuMacro(MacroGroup grp, string name, string command, string tag, MacroType mType, string labelID)
        {
            // Strict skips the command-only match, so a legacy item with a familiar command but a
            // new name still gets its own macro.
            return CreateMenuMacro(grp, name, command, tag, null, mType, null, null, labelID, MatchHeuristics.Strict);
        }

        #endregion

        #region callbacks

        /// <summary>
        /// What is called by the LSP parser when it finds a valid menu item in the MNU file.
        /// </summary>
        /// <param name="mcurrent"></param>
        /// <returns></returns>
        public int BuildMenu(ManItemData mcurrent)
        {
            // Errors found for this token only; the count goes back to the parser, which compares
            // totals against its limit.
            int errs = 0;

            // Trimmed in place on the shared token data, so later branches see the trimmed
            // strings.
            mcurrent.pLabel_string = mcurrent.pLabel_string.Trim();
            mcurrent.pTag_string = mcurrent.pTag_string.Trim();

            // The first callback makes this wrapper the section's CUI.
            if (this.customizationSection.CUI == null)
            {
                this.customizationSection.CUI = this;
            }
            switch ((MenuSection)mcurrent.nNewToken)
            {
                case MenuSection.MENUGROUP_SECTION:
                    //New MenuGroup creation
                    if (mcurrent.pLabel_string == null)
                    {
                        // report an error because we need a valid menu group
                        string warn = string.Format(LocalAPIResources.GetString("CSTW_Conv_Warning"), mcurrent.nFileLine, LocalAPIResources.GetString("CSTW_Conv_Warning_NoMenuGroupName"));

                        if (bShowMsgBox)
                            this.messages.Show(warn, LocalAPIResources.GetString("CSTW_Conv_Warning_Title"));
                        else
                            this.messages.WriteMessage(warn);
                        errs++;
                    }
                    else if (!Util.IsEmpty(this.customizationSection.MenuGroup.Name))
                    {
                        // report failure -- too many menu groups
                        string warn = string.Format(LocalAPIResources.GetString("CSTW_Conv_Warning"), mcurrent.nFileLine, LocalAPIResources.GetString("CSTW_Conv_Warning_TooManyMenuGroups"));

                        if (bShowMsgBox)
                            this.messages.Show(warn, LocalAPIResources.GetString("CSTW_Conv_Warning_Title"));
                        else
                            this.messages.WriteMessage(warn);
                        // A second menu group sets the error count to the parser's limit so the
                        // check at the end reports too many errors.
                        errs = Parser.nMaxErrs;
                    }
                    else
                    {
                        // Set menu group name equal to menu group label
                        this.customizationSection.MenuGroup.Name = mcurrent.pLabel_string;

                        // Get Macro name string
                        string grpName = mcurrent.pLabel_string + "Macros";
                        this.currMacroGrp = this.CreateMacroGroup(grpName);
                    }
                    break;

                case MenuSection.BUTTON_SECTION:
                case MenuSection.AUX_SECTION:
                case MenuSection.POP_SECTION:
                case MenuSection.IMAGE_SECTION:
                case MenuSection.SCREEN_SECTION:
                case MenuSection.TABLET_SECTION:
                case MenuSection.ACCELERATORS_SECTION:
                case MenuSection.HELPSTRINGS_SECTION:
                case MenuSection.TOOLBARS_SECTION:
                    // If menu group is not CUI, create new menu group
                    if (this.customizationSection.MenuGroup == null || this.customizationSection.MenuGroup.Name == null)
                    {
                        // A section before any menugroup names the group after the source file,
                        // e.g. "base.mnu" gives "base", or "GROUP" when that is empty.
                        string grpName = null;
                        // set the cui file base name to be the menu group name
                        grpName = Path.GetFileNameWithoutExtension(this._CustomizationSection.CUIFileName);
                        if (grpName == null || grpName.Length == 0)
                        {
                            grpName = "GROUP";
                        }
                        this.customizationSection.MenuGroup.Name = grpName;
                    }
                    // make sure that we don't have any open Pop Menus
                    if (this.currPopMenu != null)
                    {
                        this.TerminateAllOpenSubMenus();
                    }

                    // Start reading a new section than the current one
                    this.section = (MenuSection)mcurrent.nNewToken;
                    // The toolbars section label is not kept as an alias
                    this.aliasList.Clear();
                    // The toolbars header label is left out; each toolbar adds its own alias from
                    // its definition line.
                    if (mcurrent.nNewToken != (int)MenuSection.TOOLBARS_SECTION)
                    {
                        this.aliasList.Add(mcurrent.pLabel_string);
                    }
                    this.bNewSection = true;
                    break;

                // If this is a Subsection then increment there subsection indicator by one
                case MenuSection.SUB_SECTION:
                    // Subsection labels join the pending aliases of the container the next item
                    // line will build.
                    if (this.customizationSection.MenuGroup == null)
                    {
                        // report an error because we need a valid menu group
                        string warn = string.Format(LocalAPIResources.GetString("CSTW_Conv_Warning"), mcurrent.nFileLine, LocalAPIResources.GetString("CSTW_Conv_Warning_MenuGroupFirst"));

                        if (bShowMsgBox)
                            this.messages.Show(warn, LocalAPIResources.GetString("CSTW_Conv_Warning_Title"));
                        else
                            this.messages.WriteMessage(warn);
                        errs++;
                    }
                    else
                    {
                        this.aliasList.Add(mcurrent.pLabel_string);
                        this.bNewSection = true;
                    }
                    break;

                case MenuSection.SUB_SECTION_LINE:
                    if (this.customizationSection.MenuGroup == null)
                    {
                        // report an error because we need a valid menu group
                        string warn = string.Format(LocalAPIResources.GetString("CSTW_Conv_Warning"), mcurrent.nFileLine, LocalAPIResources.GetString("CSTW_Conv_Warning_MenuGroupFirst"));

                        if (bShowMsgBox)
                            this.messages.Show(warn, LocalAPIResources.GetString("CSTW_Conv_Warning_Title"));
                        else
                            this.messages.WriteMessage(warn);
                        errs++;
                    }
                    else
                    {
                        this.aliasList.Add(mcurrent.pLabel_string);
                        this.startLine = mcurrent.nStartLine;
                        this.bNewSection = true;
                    }
                    break;

                case MenuSection.BLANK_LINE:
                    switch (section)
                    {
                        // Only screen menus keep blank lines; a pending screen menu is built from
                        // the aliases (the first is its name) before the blank line is added.
                        case MenuSection.SCREEN_SECTION:
                            if (bNewSection && aliasList.Count > 0)
                            {
                                currScreenMenu = new ScreenMenu(customizationSection.MenuGroup, aliasList[0], aliasList, startLine, false);
                                aliasList.Clear();
                                bNewSection = false; 
                            }
                            if (currScreenMenu != null)
                            {
                                currScreenMenu.AddBlankLine();
                            }
                            break;
                        default:
                            break;
                    }
                    break;


                case MenuSection.ITEM_STRING:
                    string uid = null;   // what we will end up using
                    string myLabelID;   // used to extract what is found in the handling of the alias list inside each section
                    // Strips every XMX_..._XMX marker from the label; the last one found becomes
                    // the item's UID.
                    do
                    {
                        myLabelID = this.GetLabelID(ref mcurrent.pLabel_string);
                        if (myLabelID != null)
                        {
                            uid = myLabelID;
                        }
                    } while (myLabelID != null);

                    switch (this.section)
                    {
                        case MenuSection.TOOLBARS_SECTION:
                            if (this.bNewSection)
                            {
                                // The first line after a header must be a toolbar definition (tool
                                // type 0); anything else is reported.
                                if (mcurrent.kToolType != 0)
                                {
                                    string warn = string.Format(LocalAPIResources.GetString("CSTW_Conv_Warning"), mcurrent.nFileLine, LocalAPIResources.GetString("CSTW_Conv_Warning_ToolbarDef"));

                                    if (bShowMsgBox)
                                        this.messages.Show(warn, LocalAPIResources.GetString("CSTW_Conv_Warning_Title"));
                                    else
                                        this.messages.WriteMessage(warn);
                                    errs++;
                                }
                                else
                                {
                                    if (null != mcurrent.pLabel_string && mcurrent.pLabel_string.Length > 0)
                                    {
                                        string tbAlias = mcurrent.pLabel_string;
                                        tbAlias.Trim();
                                        // Spaces become underscores, e.g. "Draw Tools" gives alias
                                        // "Draw_Tools", added unless an equal alias exists
                                        // ignoring case.
                                        tbAlias = tbAlias.Replace(" ", "_");
                                        if (Util.CaseInsensitiveIndexOf(aliasList, tbAlias) == -1)
                                        {
                                           aliasList.Add(tbAlias);
                                        }

                                        this.currToolbar = new Toolbar
                                        (
                                                mcurrent.pLabel_string,
                                                null,
                                                mcurrent.pTag_string,
                                                this.aliasList,
                                                mcurrent.bToolbarOn,
                                                (ToolbarOrient)mcurrent.kOrientation,
                                                mcurrent.nXCoordinate,
                                                mcurrent.nYCoordinate,
                                                mcurrent.nRow,
                                                this.customizationSection.MenuGroup
                                                );

                                        // The toolbar's tag is recorded so help strings can be
                                        // found by its UID.
                                        this.AddToMigrateMap(this.currToolbar.ElementID, mcurrent.pTag_string);

                                        this.aliasList.Clear();
                                        this.bNewSection = false;
                                    }
                                    else
                                    {
                                        // A definition with no label counts as an error and no
                                        // toolbar is made.
                                        errs++;
                                    }

                                }
                            }
                            else
                            {
                                // Later lines are dispatched on kToolType; another definition line
                                // without a new header is reported, and values not handled here
                                // add nothing.
                                if (mcurrent.kToolType == 0)
                                {
                                    string warn = string.Format(LocalAPIResources.GetString("CSTW_Conv_Warning"), mcurrent.nFileLine, LocalAPIResources.GetString("CSTW_Conv_Warning_NoToolbarAlias"));

                                    if (bShowMsgBox)
                                        this.messages.Show(warn, LocalAPIResources.GetString("CSTW_Conv_Warning_Title"));
                                    else
                                        this.messages.WriteMessage(warn);
                                    errs++;
                                }
                                else if (mcurrent.kToolType == 4)
                                {
                                    // This branch appends a ToolbarButton given no macro.
                                    new ToolbarButton(this.currToolbar, -1);
                                }
                                else if (mcurrent.kToolType == 1)
                                {
                                    // This branch builds the macro from label, command, tag,
                                    // images and the marker UID, then appends a button using it.
                                    new ToolbarButton(
                                        CreateMenuMacro(currMacroGrp, mcurrent.pLabel_string, mcurrent.pExec_string, mcurrent.pTag_string, null, mcurrent.pSmlImage, mcurrent.pLgImage, uid).ElementID,
                                                                                        mcurrent.pLabel_string,
                                                                                        this.currToolbar,
                                                                                        -1);
                                }
                                else if (mcurrent.kToolType == 3)
                                {
                                   new ToolbarControl((ControlType)mcurrent.kControlType, this.currToolbar);
                                }
                                else if (mcurrent.kToolType == 2) // flyout
                                {
                                    // A flyout keeps the tool alias naming the toolbar it opens;
                                    // its tag goes into the migrate map.
                                    ToolbarFlyout tbf = new ToolbarFlyout(mcurrent.pLabel_string,
                                                                        mcurrent.pTag_string,
                                                                        mcurrent.pToolAlias,
                                                                        mcurrent.pSmlImage,
                                                                        mcurrent.pLgImage,
                                                                        mcurrent.bToolbarOwnIcon,
                                                                        this.currToolbar,
                                                                        -1);
                                    this.AddToMigrateMap(tbf.ElementID, mcurrent.pTag_string);
                                }
                            }
                            break;

                        case MenuSection.HELPSTRINGS_SECTION:
                            {
                                if (null == m_migrateHelpStringsTable)
                                {
                                    m_migrateHelpStringsTable = new Hashtable(initArraySize);
                                }

                                XlateString str = new XlateString();

                                // since migrate help strings doesn't core around helping us merge from one file to another, but is specific to a single file it works
                                // okay to issue a GUID...note that in the future, want to ensure that PortableHelpStrings are migrated by good UID.
                                if (uid == null || uid.Length == 0)
                                {
                                    uid = this._CustomizationSection.UIDTable.IssueStringID(str);
                                }
                                str.Text = mcurrent.pLabel_string;
                                str.UID = uid;

                                // Keys are upper-cased tags; the first help string for a tag stays
                                // and later ones are dropped.
                                if (m_migrateHelpStringsTable[mcurrent.pTag_string.ToUpper()] is XlateString)
                                {
                                    // we found a duplicate...do nothing until we write a warning message
                                }
                                else
                                {
                                    m_migrateHelpStringsTable.Add(mcurrent.pTag_string.ToUpper(), str);
                                }
                            }
                            break;

                        // Change accelerators so that they point to macros instead of directly containing
                        // command macros
                        case MenuSection.ACCELERATORS_SECTION:
                            {
                                MenuMacro menuMac;
                                // A line with no key is reported and skipped.
                                if (mcurrent.pKey == null || mcurrent.pKey.Length == 0)
                                {
                                    string warn = string.Format(LocalAPIResources.GetString("CSTW_Conv_Warning"), mcurrent.nFileLine, LocalAPIResources.GetString("CSTW_Conv_Warning_NoAccel"));

                                    if (bShowMsgBox)
                                        this.messages.Show(warn, LocalAPIResources.GetString("CSTW_Conv_Warning_Title"));
                                    else
                                        this.messages.WriteMessage(warn);
                                    errs++;
                                }
                                else if (mcurrent.pAccelKeys == null || mcurrent.pAccelKeys.Length == 0)
                                {
                                    // With no modifier keys only a virtual key is accepted; the
                                    // macro is then named after the key alone.
                                    if (!mcurrent.bUseVirtual)
                                    {
                                        string warn = string.Format(LocalAPIResources.GetString("CSTW_Conv_Warning"), mcurrent.nFileLine, LocalAPIResources.GetString("CSTW_Conv_Warning_NoModifier"));

                                        if (bShowMsgBox)
                                            this.messages.Show(warn, LocalAPIResources.GetString("CSTW_Conv_Warning_Title"));
                                        else
                                            this.messages.WriteMessage(warn);
                                        errs++;
                                    }
                                    else // should be handled correctly
                                    {
                                        string macName = mcurrent.pKey;

                                        // Create macro during read
                                        if (!mcurrent.bUseTag)
                                        {
                                            menuMac = this.CreateMenuMacro(this.currMacroGrp, macName, mcurrent.pExec_string, mcurrent.pTag_string); // no longer bother to reuse macros ... there is enough complexity to do.
                                            new MenuAccelerator(menuMac, mcurrent.pAccelKeys, mcurrent.pKey, mcurrent.bUseVirtual, this.customizationSection.MenuGroup);
                                        }
                                        else
                                        {
                                            // look up macro via tag
                                            menuMac = (MenuMacro)this._CustomizationSection.UIDTable[mcurrent.pTag_string];
                                            if (menuMac == null)
                                            {
                                                // no match, keep going through -- things will break too, but we will only report this once
                                                // also this could be the case that we still haven't parsed the macro that needs to be linked.
                                            }
                                            else
                                            {
                                                new MenuAccelerator(menuMac, mcurrent.pAccelKeys, mcurrent.pKey, mcurrent.bUseVirtual, this.customizationSection.MenuGroup);
                                            }
                                        }
                                    }
                                }
                                else if (mcurrent.pAccelKeys != null && mcurrent.pAccelKeys.Length > 0)
                                {
                                    // Example: modifiers "CONTROL" and key "S" give macro name
                                    // "CONTROL+S".
                                    string macName = mcurrent.pAccelKeys + "+" + mcurrent.pKey;

                                    // update reference to menu macro
                                    if (!mcurrent.bUseTag)
                                    {
                                        menuMac = this.CreateMenuMacro(this.currMacroGrp, macName, mcurrent.pExec_string, mcurrent.pTag_string);
                                        new MenuAccelerator(menuMac, mcurrent.pAccelKeys, mcurrent.pKey, mcurrent.bUseVirtual, this.customizationSection.MenuGroup);
                                    }
                                    else
                                    {
                                        // lookup macro item
                                        menuMac = (MenuMacro)this._CustomizationSection.UIDTable[mcurrent.pTag_string];

                                        if (menuMac == null)
                                        {
                                            // no match, keep going through -- things will break too
                                        }
                                        else
                                        {
                                            new MenuAccelerator(menuMac, mcurrent.pAccelKeys, mcurrent.pKey, mcurrent.bUseVirtual, this.customizationSection.MenuGroup);
                                        }
                                    }
                                }
                                break;
                            }
                        case MenuSection.BUTTON_SECTION:
                            {
                                if (this.bNewSection)
                                {
                                    // The first button line builds the group from the pending
                                    // aliases.
                                    this.currBtnGroup = new ButtonGroup(customizationSection.MenuGroup, aliasList, BUTTONPREFIX.BUTTONS);
                                    this.currBtnNamePrefix = LocalAPIResources.GetString("CSTW_Conv_ButtonMacro");
                                    this.bNewSection = false;
                                    this.aliasList.Clear();
                                }
                                if (this.currBtnGroup != null)
                                {
                                    // Example: with a prefix resource of "Button {0}" and btnCnt
                                    // 5, the macro is named "Button 5".
                                    string buttonName = string.Format(this.currBtnNamePrefix, this.btnCnt);
                                    // Button section macros use Strict matching and the Legacy
                                    // type.
                                    MenuMacro buttonMenuMac = this.LegacyCreateMenuMacro(currMacroGrp, buttonName, mcurrent.pExec_string, mcurrent.pTag_string, MacroType.Legacy, null);
                                    new ButtonItem(this.currBtnGroup, buttonMenuMac);
                                    this.btnCnt++;
                                }
                                break;
                            }
                        case MenuSection.AUX_SECTION:
                            {
                                if (this.bNewSection)
                                {
                                    this.currBtnGroup = new ButtonGroup(customizationSection.MenuGroup, aliasList, BUTTONPREFIX.AUX);
                                    this.currBtnNamePrefix = LocalAPIResources.GetString("CSTW_Conv_ButtonMacro");
                                    this.bNewSection = false;
                                    this.aliasList.Clear();
                                }
                                if (this.currBtnGroup != null)
                                {
                                    string buttonName = string.Format(this.currBtnNamePrefix, this.btnCnt);

                                    // Create macro named name with the menu group from the menu macro
                                    MenuMacro buttonMenuMacro = this.CreateMenuMacro(currMacroGrp, buttonName, mcurrent.pExec_string, mcurrent.pTag_string);
                                    new ButtonItem(this.currBtnGroup, buttonMenuMacro);

                                    this.btnCnt++;
                                }
                                break;
                            }
                        case MenuSection.IMAGE_SECTION:
                            {
                                // An empty label takes the slide name.
                                if (mcurrent.pLabel_string == null || mcurrent.pLabel_string.Length == 0)
                                {
                                    mcurrent.pLabel_string = mcurrent.pSldname;
                                }
                                // The first line only builds the image menu, named by its label,
                                // and adds no item.
                                if (bNewSection)
                                {
                                    currIconMenu = new ImageMenu(customizationSection.MenuGroup, mcurrent.pLabel_string, aliasList);
                                    aliasList.Clear();
                                    bNewSection = false;
                                    break;
                                }
                                // Each later line becomes a slide item backed by a Strict, Legacy
                                // macro.
                                MenuMacro itemMacro = LegacyCreateMenuMacro(currMacroGrp, mcurrent.pLabel_string, mcurrent.pExec_string, mcurrent.pTag_string, MacroType.Legacy, uid);
                                new ImageMenuItem(currIconMenu, itemMacro, mcurrent.pSldname, mcurrent.pSldlib);                                
                            }
                            break;
                        case MenuSection.TABLET_SECTION:
                            {
                                // aliasList is not cleared here; the next section header does
                                // that.
                                if (this.bNewSection)
                                {
                                    this.currTabletMenu = new TabletMenu(customizationSection.MenuGroup, this.aliasList);
                                    bNewSection = false;
                                }
                                // A lone backslash command adds a blank line instead of an item.
                                if (mcurrent.pExec_string.Trim() == "\\")
                                {
                                    this.currTabletMenu.AddBlankLine(); // this will implicity copy the last one if we are entering horizontal mode
                                    break;
                                }
                                // got to handle label also if  mcurrent.pLabel_string is null
                                string itemString;
                                if (mcurrent.pLabel_string != null && mcurrent.pLabel_string.Length > 0)
                                {
                                    itemString = mcurrent.pLabel_string;
                                }
                                else
                                {
                                    // Example: alias "TABLET1" and command "^C^CLINE" give macro
                                    // name "TABLET1^C^CLINE".
                                    itemString = this.aliasList[0] + mcurrent.pExec_string;
                                }
                                // Create macro named name with the menu group from the menu macro
                                MenuMacro itemMacro = this.LegacyCreateMenuMacro(currMacroGrp, itemString, mcurrent.pExec_string, mcurrent.pTag_string, MacroType.Legacy, null);
                                new TabletMenuItem(this.currTabletMenu, itemMacro);
                                break;
                            }
                        case MenuSection.SCREEN_SECTION:
                            {
                                if (this.bNewSection)
                                {
                                    // Built with the first pending alias as its name and the start
                                    // line of the last subsection line.
                                    this.currScreenMenu = new ScreenMenu(customizationSection.MenuGroup, this.aliasList[0], this.aliasList, this.startLine, false);
                                    aliasList.Clear(); 
                                    this.bNewSection = false;
                                }
                                // A line with neither label nor command is a blank line.
                                if (Util.IsEmpty(mcurrent.pLabel_string) && Util.IsEmpty(mcurrent.pExec_string))
                                {
                                    // if both parts of the line are empty then we have a blank line. Remember that blank lines in a cui so not equal zero length strings.
                                    currScreenMenu.AddBlankLine();
                                    break;
                                }

                                // Create macro named name with the menu group from the menu macro
                                MenuMacro itemMacro = LegacyCreateMenuMacro(currMacroGrp, mcurrent.pLabel_string, mcurrent.pExec_string, mcurrent.pTag_string, MacroType.Legacy, uid);
                                new ScreenMenuItem(this.currScreenMenu, itemMacro);
                                break;
                            }
                        case MenuSection.POP_SECTION:
                            // Check to see if we have a valid label
                            if (!mcurrent.bSeparator && !mcurrent.bEndHeir && (mcurrent.pLabel_string == null || mcurrent.pLabel_string.Length == 0))
                            {
                                string warn = string.Format(LocalAPIResources.GetString("CSTW_Conv_Warning"), mcurrent.nFileLine, LocalAPIResources.GetString("CSTW_Conv_Warning_NoMenuLabel"));

                                if (bShowMsgBox)
                                    this.messages.Show(warn, LocalAPIResources.GetString("CSTW_Conv_Warning_Title"));
                                else
                                    this.messages.WriteMessage(warn);
                                errs++;
                            }
                            else
                            {
                                // adjust for ‘/’ convention. 
                                // This code moves any mnemonic character and makes it be in second position in the label with the & sign.
                                // If the designated mnemonic character does not exist in the label, our & denoting a mnemonic is not
                                // placed.

                                if (mcurrent.pLabel_string.StartsWith("/", StringComparison.Ordinal))
                                {
                                    // search for nth character
                                    string mnemonic = mcurrent.pLabel_string[1].ToString();
                                    // remove two characters
                                    mcurrent.pLabel_string = mcurrent.pLabel_string.Remove(0, 2);

                                    // look for match -- search for match starting at 3rd character in string, which is index 2 b/c the 'remove' shortens the string by two
                                    int indexMnemonic = mcurrent.pLabel_string.ToUpper().IndexOf(mnemonic.ToUpper(), 2, StringComparison.Ordinal);
                                    if (indexMnemonic >= 0)
                                    {
                                        mcurrent.pLabel_string = mcurrent.pLabel_string.Insert(indexMnemonic, "&");
                                    }
                                }
                                else if (mcurrent.bMnemonic)
                                {
                                    // for the non-labeled setting  adding a '&' inside the string

                                    // search to see if designated mnemonic exists
                                    int indexMnemonic = mcurrent.pLabel_string.ToUpper().IndexOf(Char.ToUpper(mcurrent.Mnemonic));
                                    if (indexMnemonic >= 0)
                                    {
                                        mcurrent.pLabel_string = mcurrent.pLabel_string.Insert(indexMnemonic, "&");
                                    }
                                }
                                if (this.bNewSection)
                                {
                                    // The first line of a section builds the menu, named by its
                                    // label, with the pending aliases.
                                    this.currPopMenu = new PopMenu(
                                                            mcurrent.pLabel_string,
                                                            this.aliasList,
                                                            mcurrent.pTag_string,
                                                            customizationSection.MenuGroup
                                                            );

                                    EnumDescConverter.GetEnumValue(typeof(MacroType), mcurrent.pLabel_string, MacroType.Any);
                                    this.aliasList.Clear();
                                    this.bNewSection = false;
                                }
                                else if (mcurrent.bPopup)
                                {
                                    // A popup item pushes the current menu; the new submenu
                                    // becomes current and is linked only when its end is reached.
                                    this.popStack.Push(this.currPopMenu);

                                    if (mcurrent.bGrayed)
                                    {
                                        mcurrent.pLabel_string = mcurrent.pLabel_string.Insert(0, "~");
                                    }
                                    if (mcurrent.bChecked)
                                    {
                                        // Checked is applied after grayed, so both give "!
                                        // ~Label".
                                        mcurrent.pLabel_string = mcurrent.pLabel_string.Insert(0, "! ");
                                    }

                                    this.currPopMenu = new PopMenu(mcurrent.pLabel_string, null, mcurrent.pTag_string, customizationSection.MenuGroup);
                                }
                                else
                                {
                                    // Separator
                                    if (mcurrent.bSeparator)
                                    {
                                        // A separator is an item with no macro.
                                        new PopMenuItem(this.currPopMenu);
                                    }
                                    else if (!Util.IsEmpty(mcurrent.pLabel_string))
                                    {
                                        // only if we have a label so we can create our macros
                                        string macName = mcurrent.pLabel_string;

                                        // bug fix when we remove spaces, it would lead to the exact same name, which we don't want
                                        macName = XlateStringRef.GetDisplayName(macName);

                                        if (mcurrent.bGrayed)
                                        {
                                            mcurrent.pLabel_string = mcurrent.pLabel_string.Insert(0, "~");
                                        }
                                        if (mcurrent.bChecked)
                                        {
                                            mcurrent.pLabel_string = mcurrent.pLabel_string.Insert(0, "! ");
                                        }

                                        new PopMenuItem(this.CreateMenuMacro(currMacroGrp, macName, mcurrent.pExec_string, mcurrent.pTag_string, this.currType, uid), mcurrent.pLabel_string, this.currPopMenu, -1);
                                    }
                                    if (mcurrent.bEndHeir)
                                    {
                                        // Each of nEnd_count levels pops one enclosing menu, links
                                        // the finished submenu with it through a PopMenuRef and
                                        // continues in the enclosing menu; an empty stack stops
                                        // further linking.
                                        for (int i = 0; i < mcurrent.nEnd_count; i++)
                                        {
                                            if (this.popStack.Count > 0)
                                            {
                                                PopMenu oldMenu = (PopMenu)this.popStack.Pop();
                                                if (oldMenu != null)
                                                {
                                                    new PopMenuRef(currPopMenu, oldMenu, -1); // add it too
                                                    currPopMenu = oldMenu;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    break;
            }

            // check against the number of errors that we've seen
            if (Parser.ErrorCount() + errs >= Parser.nMaxErrs)
            {
                string warn = LocalAPIResources.GetString("CSTW_Conv_Failure_TooManyErrors");

                if (bShowMsgBox)
                    this.messages.Show(warn, LocalAPIResources.GetString("CSTW_Conv_FailureTitle"));
                else
                    this.messages.WriteMessage(warn);
            }

            return errs;
        }

        /// <summary>
        /// Terminates all the open sub menus when BeginPop is found in the meny section
        /// </summary>
        private void TerminateAllOpenSubMenus()
        {
            // With no submenu open, currPopMenu is left as is.
            if (this.currPopMenu == null || this.popStack == null || this.popStack.Count == 0)
            {
                return;
            }

            // Pops every enclosing menu, linking each finished level to its parent, then clears
            // currPopMenu so the next section starts without a current menu.
            PopMenu oldMenu = (PopMenu)this.popStack.Pop();
            while (oldMenu != null)
            {
                new PopMenuRef(currPopMenu, oldMenu, -1);
                currPopMenu = oldMenu;
                if (popStack.Count > 0)
                {
                    oldMenu = (PopMenu)this.popStack.Pop();
                }
                else
                {
                    break;
                }
            }
            this.currPopMenu = null;
        }

        /// <summary>
        /// Example: "XMX_ID42_XMX Open" gives "ID42", and the label becomes " Open" (leading space
        /// kept). An opening marker with no closer returns null and leaves the label as is, which
        /// ends the caller's loop.
        /// </summary>
        private string GetLabelID(ref string label)
        {
            string labelID = null;
            int XMXind = label.IndexOf("XMX_", 0, StringComparison.Ordinal);
            if (XMXind != -1)
            {
                int XMXfind = label.IndexOf("_XMX", 0, StringComparison.Ordinal);
                if (XMXfind == -1)
                {
                    return null;
                }
                labelID = label.Substring(XMXind + 4, (XMXfind - (XMXind + 4)));
                label = label.Remove(XMXind, (XMXfind + 4) - XMXind);
            }
            return labelID;
        }

        #endregion

        #region Build a new menu

        /// <summary>
        /// Creates a new pop menu with the first free default name
        /// </summary>
        /// <param name="topLevelPop">true to give the menu an alias and put it on the menu bar</param>
        /// <returns></returns>
        public PopMenu CreatePopMenu(bool topLevelPop)
        {
            bool nameFree = false;
            string menuName = null;
            string namePrefix = LocalAPIResources.GetString("CSTW_DefaultPMName");
            int counter = 1;
            // Takes the first free name: with prefix1 and prefix2 taken, the menu becomes prefix3.
            while (!nameFree)
            {
                menuName = namePrefix + counter.ToString();
                nameFree = this.customizationSection.MenuGroup.PopMenus.IsNameFree(menuName);
                counter++;
            }

            StringCollection aliases = new StringCollection();
            // Only a top-level menu gets an alias and is put on the host's menu bar.
            if (topLevelPop)
            {
                aliases.Add(this.customizationSection.MenuGroup.PopMenus.NextAlias(false));
            }

            PopMenu menu = new PopMenu(menuName, aliases, null, this.customizationSection.MenuGroup);
            if (menu != null && topLevelPop && CustomizationSection.HostServices != null)
            {
                CustomizationSection.HostServices.InsertMenuOnMenuBar(this.getMenuGroupName(), aliases[0]);
            }
            // PopMenus is flagged so the next save writes its part.
            this.customizationSection.MenuGroup.SetModifiedItems(MenuGroup.ItemsCollection.PopMenus);
            return menu;
        }

        /// <summary>
        /// Creates a new shortcut menu with the first free default name
        /// </summary>
        /// <returns></returns>
        public PopMenu CreateShortcutMenu()
        {
            bool nameFree = false;
            string menuName = null;
            string namePrefix = LocalAPIResources.GetString("CSTW_DefaultSMName");
            int counter = 1;
            while (!nameFree)
            {
                menuName = namePrefix + counter.ToString();
                nameFree = this.customizationSection.MenuGroup.PopMenus.IsNameFree(menuName);
                counter++;
            }

            StringCollection aliases = new StringCollection();
            // Shortcut menus always get an alias from NextAlias(true) and are never placed on the
            // menu bar.
            aliases.Add(this.customizationSection.MenuGroup.PopMenus.NextAlias(true));

            PopMenu menu = new PopMenu(menuName, aliases, null, this.customizationSection.MenuGroup);
            this.customizationSection.MenuGroup.SetModifiedItems(MenuGroup.ItemsCollection.PopMenus);
            return menu;
        }

        /// <summary>
        /// Clears the macro but keeps the button in its slot, so later slots keep their positions.
        /// </summary>
        public void BlankButtonItem(ButtonItem btn)
        {
            btn.MacroID = null;
            btn.SetIsModified();
        }

        public void BlankScreenMenuItem(ScreenMenuItem smi)
        {
            smi.MacroID = null;
            smi.SetIsModified();
        }

        public void BlankTabletMenuItem(TabletMenuItem tbi)
        {
            tbi.MacroID = null;
            tbi.SetIsModified();
        }

        public void BlankImageMenuItem(ImageMenuItem imi)
        {
            imi.MacroID = null;
            imi.SetIsModified();
        }

        /// <summary>
        /// Copies the macro into the default group from GetMacroGrp and marks that group modified.
        /// </summary>
        public MenuMacro CloneMenuMacro(MenuMacro sourceMenuMacro)
        {
            MacroGroup grp = this.GetMacroGrp();
            MenuMacro newMacro = new MenuMacro(sourceMenuMacro, grp, false);
            grp.SetIsModified();
            return newMacro;
        }

        internal void updateMenuMacroUid(string oldUid, string newUid)
        {
            // Moves every element registered under oldUid to newUid; null entries are skipped.
            ArrayList refList = this.getListRefMacro(oldUid);
            if (refList != null)
            {
                // copy first, since updating the macro id changes the reference list
                IReference[] refs = new IReference[refList.Count];
                refList.CopyTo(refs);
                foreach (IReference r in refs)
                {
                    if (r != null)
                    {
                        r.MacroID = newUid;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Replaces one menu group name for the reference that already exists.
        /// </summary>
        /// <param name="oldName"> Menu group which should be replaced.</param>
        /// <param name="newName"> Menu group name which would replace the oldMenuType.</param>
        /// <param name="recursiveCall">Indicate whether in the context of a recursive method call</param>
        internal void UpdateMenuGroupName(string oldName, string newName, bool recursiveCall)
        {
            // Renames the group in flyouts, macros, image slide libraries and ribbon tab
            // references of this section first.
            if (this.customizationSection.MenuGroup == null)
            {
                return;
            }

            // remove all references to old menu group name replace with the new one
            this.RenameMenuGroupInFlyouts(oldName, newName);
            this.RenameMenuGroupInMacros(oldName, newName);
            this.RenameMenuGroupInImageMenuItem(oldName, newName);
            this.RenameMenuGroupInWSRibbonTabSourceRef(oldName, newName);

            // A recursive call stops after this section's own items.
            if (recursiveCall)
            {
                return;
            }

            if (this.ParentCUI == null)  // for the parent cui, when there is no partial cuis then only update our workspace references, otherwise update ws ref for all cuis
            {
                foreach (Workspace ws in this.customizationSection.HeaderSection.Workspaces)
                {
                    // WSPops
                    foreach (WorkspacePopMenu wspop in ws.WorkspacePopMenus)
                    {
                        // Workspace pop menu and toolbar groups compare with ==, so only exact,
                        // case-sensitive matches are renamed.
                        if (wspop.MenuGroup == oldName)
                        {
                            wspop.MenuGroup = newName;
                            wspop.SetIsModified();
                        }
                    }
                    // WSToolbar
                    foreach (WorkspaceToolbar wstb in ws.WorkspaceToolbars)
                    {
                        if (wstb.MenuGroup == oldName)
                        {
                            wstb.MenuGroup = newName;
                            wstb.SetIsModified();
                        }
                    }

                    WorkspaceQuickAccessToolbar wsQat = ws.WorkspaceQuickAccessToolbar;
                    if (wsQat != null && wsQat.MenuGroup == oldName)
                    {
                        wsQat.MenuGroup = newName;
                    }
                }


                // Starting at the primary, each partial's own items are renamed too.
                foreach (CustWrap partialCUI in this.getPartialCUIs())
                {
                    partialCUI.UpdateMenuGroupName(oldName, newName, true);
                }
            }
            else // if there is a parent cui, call back to parent cui to handle the ws updates, and update the mapping
            {
                // A partial passes the rename to its parent, then re-keys the parent's table under
                // the upper-cased new name and marks its header modified.
                this.ParentCUI.UpdateMenuGroupName(oldName, newName, true);
                // The parent's table is re-keyed here under the upper-cased new name.
                this.ParentCUI.mPartialCUIs.Remove(oldName.ToUpper());
                this.ParentCUI.mPartialCUIs[newName.ToUpper()] = this;
                this.customizationSection.SetHeaderSectionIsModified();
            }
        }

        /// <summary>
        /// Each macro renames its own references to the group.
        /// </summary>
        private void RenameMenuGroupInMacros(string oldName, string newName)
        {
            foreach (MacroGroup mg in this.customizationSection.MenuGroup.MacroGroups)
            {
                foreach (MenuMacro mm in mg.MenuMacros)
                {
                    mm.RenameMenuGroup(oldName, newName);
                }
            }
        }
        /// <summary>
        /// Flyouts match exactly and are marked modified when renamed.
        /// </summary>
        private void RenameMenuGroupInFlyouts(string oldName, string newName)
        {
            foreach (Toolbar tb in this.customizationSection.MenuGroup.Toolbars)
            {
                foreach (ToolbarItemBase item in tb.ToolbarItems)
                {
                    ToolbarFlyout flyout = item as ToolbarFlyout;
                    if (flyout != null && flyout.MenuGroup == oldName)
                    {
                        flyout.MenuGroup = newName;
                        flyout.SetIsModified();
                    }
                }
            }
        }

        /// <summary>
        /// Slide libraries match ignoring case; the items are not marked modified here.
        /// </summary>
        private void RenameMenuGroupInImageMenuItem(string oldName, string newName)
        {
            foreach (ImageMenu im in this.customizationSection.MenuGroup.ImageMenus)
            {
                foreach (ImageMenuItem imItem in im.ImageMenuItems)
                {
                    if (string.Compare(imItem.SlideLibrary, oldName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        imItem.SlideLibrary = newName;
                    }
                }
            }
        }

        /// <summary>
        /// Tab references in every workspace match ignoring case and are not marked modified here.
        /// </summary>
        private void RenameMenuGroupInWSRibbonTabSourceRef(string oldName, string newName)
        {
            foreach (Workspace ws in this.customizationSection.Workspaces)
            {
                foreach (WSRibbonTabSourceReference tr in ws.WorkspaceRibbonRoot.WorkspaceTabs)
                {
                    if (string.Compare(tr.MenuGroup, oldName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        tr.MenuGroup = newName;
                    }
                }
            }
        }
    }
}
