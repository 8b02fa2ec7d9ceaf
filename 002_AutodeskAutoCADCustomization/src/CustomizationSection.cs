using System;
using System.ComponentModel;
using System.IO;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Diagnostics;
using Autodesk.AutoCAD.Runtime;
using System.Resources;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Text;

namespace Autodesk.AutoCAD.Customization
{
  ////////////////////////////////////////////////////////////////////////////
  /// <summary>
  /// This class is the root class to enable the object model of the
  /// AutoCAD customization file.  It is both the common base class as well
  /// as the representation of the overall container.
  /// ElemetBase contains all of the common information for a given CUI element.
  /// </summary>
  /// <remarks>
  /// The CustomizationSection class is the top managed customization object, 
  /// and the convenient place for app to perform global operations, such as
  /// assemble the whole tree, or save the changed.
  /// </remarks>
  [XmlType, XmlRoot(IsNullable = false)]
  public class CustomizationSection : ElementBase
  {
    [XmlIgnore]
    internal static int CUIFileMajorVersion = 0;
    [XmlIgnore]
    internal static int CUIFileMinorVersion = 6;
    [XmlIgnore]
    internal static int CUIFileIncrementalVersion = 1;

    public static string EXTENSION_TEMPLATE = ".mnu";
    public static string EXTENSION_SOURCE = ".mns";
    public static string EXTENSION_COMPILED = ".mnc";
    public static string EXTENSION_RESOURCE = ".mnr";
    public static string EXTENSION_XML = ".cui";
    public static string EXTENSION_OPC = ".cuix";
    public static string EXTENSION_BACKUP = ".bak.cuix";
    public static string EXTENSION_BAK = ".bak";

    [XmlIgnore]
    static private IHostServices _hostServices = null;
    static private bool _versionSet = false;
    static private int _currentMajorVersion = -1;
    static private int _currentMinorVersion = -1;

    // To avoid unnessesary modified flag being set by ui servies
    static private bool _parsingFile = false;
    static private bool _populatingQuickProperties = false;

    /// <summary>
    /// Fires when menu group is modified
    /// </summary>
    public event EventHandler Modified;

    /// <summary>
    /// Fires the modified event, done mainly so that derived
    /// classes can use this behavior without implementing their
    /// own events.
    /// </summary>
    public void FireModifiedEvent()
    {
      if ( Modified != null )
        Modified( this, EventArgs.Empty );
    }

    /// <summary>
    /// Detects if AutoCAD is running as the host application.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
    public static extern UIntPtr GetProcAddress( IntPtr hModule, string proName );

    /// <summary>
    /// Detects if AutoCAD is running as the host application.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetModuleHandle")]
    public static extern IntPtr GetModuleHandle( string lpModuleName );

    /// <summary>
    /// This internal method returns a bool indicating whether an AutoCAD Application.exe
    /// is running as the host application.
    /// Note: The check is used for init AcCuiUiServices.dll.
    /// </summary>
    /// <returns>True if AutoCAD Application is running, else false</returns>
    internal static bool InAcadSession
    {
      get
      {
        IntPtr libModule = CustomizationSection.GetModuleHandle( "accore.dll" );
        // The host is recognised only when accore.dll is loaded and exports both thisProgram and
        // thisProduct.
        if ( ( CustomizationSection.GetProcAddress( libModule, "thisProgram" ) != UIntPtr.Zero ) && ( CustomizationSection.GetProcAddress( libModule, "thisProduct" ) != UIntPtr.Zero ) )
          return true;
        return false;
      }
    }

    /// <summary>
    /// This internal method loads the AcCustomize.dll if AutoCAD is running as the host 
    /// and if the app is an AutoCAD derivative, else loads the AcCustomize.dll.
    /// </summary>
    /// <param name="inAcadDerivativeOnly">bool indicating whether to load AcCustomize.dll for AutoCAD derivative</param>
    internal static Assembly TryLoadAcCustomize( bool inAcadDerivativeOnly )
    {
      // With inAcadDerivativeOnly false the assembly is loaded whenever the file exists beside the
      // application, without checking the host.
      if ( !inAcadDerivativeOnly || InAcadSession == true )
      {
        String assemblyDir = Path.GetDirectoryName( AppDomain.CurrentDomain.BaseDirectory );
        string dllPath = assemblyDir + "\\" + "AcCustomize.dll";

        if ( File.Exists( dllPath ) )
          return Assembly.Load( "AcCustomize" );
      }

      return null;
    }

    /// <summary>
    /// Return the host services implementation.
    /// The HostService functionality is delivered in AcCustomize.dll by calling
    /// the TryLoadAcCustomize.
    /// </summary>
    static public IHostServices HostServices
    {
      get
      {
        // The host services are created lazily and cached; if AcCustomize cannot be loaded, null
        // is returned and the load is retried on the next access.
        if ( _hostServices == null )
        {
          // On success, TryLoadAcCustomize will load the AcCustomize.dll assembly, else return a null.
          Assembly assembly = TryLoadAcCustomize( true );
          if ( assembly != null )
          {
            _hostServices = Activator.CreateInstance( assembly.GetType( "Autodesk.AutoCAD.Customization.CustomizationHostServices" ) ) as IHostServices;
          }
        }
        return _hostServices;
      }
      set
      {
        _hostServices = value;
      }
    }

    private void SetVersion()
    {
      // The assembly version is read once per process and shared by all instances through static
      // fields.
      if ( _versionSet )
        return;

      _currentMajorVersion = Assembly.GetExecutingAssembly().GetName().Version.Major;
      _currentMinorVersion = Assembly.GetExecutingAssembly().GetName().Version.Minor;
      _versionSet = true;
    }

    private void ConstructorGuts( string fileName, string menuGroupName, string[] partsToLoad, string[] itemsToSkip, bool readOnly, bool showMessageBox, bool bCreate )
    {
      string parts = string.Empty;
      if ( PERF_PROVIDER_AUTOCAD.IsEventEnabledStartCustomizationSectionConstructorGuts() )
      {
        if ( partsToLoad != null )
        {
          parts = string.Concat( partsToLoad );
        }
        PERF_PROVIDER_AUTOCAD.EventWriteStartCustomizationSectionConstructorGuts( fileName ?? "null", parts );
      }

      SetVersion();

      _header = new HeaderSection( this );
      _menuGroup = new MenuGroup( this );
      // The last version field is 0 inside a build environment and 1 otherwise.
      _fileVersion = new FileVersion( CustomizationSection.CUIFileMajorVersion, CustomizationSection.CUIFileMinorVersion, CustomizationSection.CUIFileIncrementalVersion, ( IsBldEnv() == true ) ? 0 : 1 );

      if ( fileName != null )
      {
        // With no extension the .cuix file is preferred; the .cui name is used when no .cuix
        // exists, even if that .cui file does not exist either.
        if ( Util.IsEmpty( Path.GetExtension( fileName ) ) )
        {
          // No extension was given, we should find the cuix
          // if it exists.
          string cfgName = fileName + CustomizationSection.EXTENSION_OPC;
          if ( !System.IO.File.Exists( cfgName ) )
          {
            cfgName = fileName + CustomizationSection.EXTENSION_XML;
          }
          fileName = cfgName;
        }

        try
        {
          // Only the constructors that pass bCreate as true create an empty file when the name
          // does not exist; the others hand a missing path straight to CustWrap.
          if ( bCreate && !System.IO.File.Exists( fileName ) )
          {
            FileStream fs = File.Create( fileName );
            if ( fs != null )
              fs.Close();
          }
        }
        catch ( System.Exception ex )
        {
          // Rethrowing with "throw ex" resets the stack trace to this line.
          throw ex;
        }

        _fileName = fileName;
        mImpl = new CustWrap( fileName, showMessageBox, this, partsToLoad, itemsToSkip );
      }
      else
      {
        mImpl = new CustWrap( this );
      }

      // The menu group name read from the file wins; otherwise the given name is used, or the
      // upper-cased file name without extension, with spaces replaced by underscores, e.g. "my
      // menu.cuix" gives "MY_MENU".
      if ( _menuGroup.Name == null || _menuGroup.Name == string.Empty )
      {
        if ( menuGroupName == null || menuGroupName == string.Empty )
        {
          // fileName is null when the file-less path was taken, so this line needs a menuGroupName
          // or a name already set on the menu group.
          menuGroupName = Path.GetFileNameWithoutExtension( fileName ).ToUpper();
        }
        _menuGroup.Name = menuGroupName.Replace( " ", "_" );
      }

      // PostProcess runs after CustWrap has loaded the file and before the read-only flag is
      // applied, so its schema check can force read-only first.
      PostProcess( null );

      // Duplicate ribbon tab UIDs are repaired only for files loaded with the .cui extension, not
      // for .cuix.
      if ( System.String.Compare( Path.GetExtension( fileName ), EXTENSION_XML, StringComparison.OrdinalIgnoreCase ) == 0 )
      {
        FixDuplicatedRibbonTabUIDs();
      }

      _originalFilename = fileName;

      ReadOnly_Internal = readOnly;

      // Special modification configuration To AutoCAD build only.
      if ( IsAcadBldEnv() && this.MenuGroup.MacroGroups.Count > 0 )
      {
        LoadModifications();
      }

      PERF_PROVIDER_AUTOCAD.EventWriteEndCustomizationSectionConstructorGuts( fileName ?? "null", parts );
    }

    /// <summary>
    /// Parameterless constructor
    /// </summary>
    public CustomizationSection()
      : base( null )
    {
      SetVersion();

      mImpl = new CustWrap( this );

      // Initialize the headers, nothing else is required to
      // instantiate the defaults since they use the default
      // constructors.
      _header = new HeaderSection( this );
      _menuGroup = new MenuGroup( this );
      _fileVersion = new FileVersion( CustomizationSection.CUIFileMajorVersion, CustomizationSection.CUIFileMinorVersion, CustomizationSection.CUIFileIncrementalVersion, ( IsBldEnv() == true ) ? 0 : 1 );
    }
    /// <summary>
    /// Constructor that loads a specified customization file for editing.
    /// </summary>
    public CustomizationSection( string fileName )
      : this( fileName, false, false ) { }

    /// <summary>
    /// Constructor that loads a specified customization file.
    /// </summary>
    public CustomizationSection( string fileName, bool readOnly )
      : this( fileName, readOnly, false ) { }

    /// <summary>
    /// Constructor that loads a specified customization file.
    /// </summary>
    public CustomizationSection( string fileName, bool readOnly, bool showMessageBox )
      : base( null )
    {
      ConstructorGuts( fileName, null, null, null, readOnly, showMessageBox, false );
    }

    /// <summary>
    /// Constructor that loads a specified customization file for partial customization.
    /// </summary>
    public CustomizationSection( string fileName, string menuGroupName ) : this( fileName, menuGroupName, false, false, (string[])null ) { }

    /// <summary>
    /// Constructor that loads a specified customization file.
    /// </summary>
    public CustomizationSection( string fileName, string[] partsToLoad ) : this( fileName, null, false, false, partsToLoad ) { }

    /// <summary>
    /// Constructor that loads a specified customization file.
    /// </summary>
    public CustomizationSection( string fileName, string menuGroupName, bool readOnly, bool showMessageBox, string[] partsToLoad )
      : base( null )
    {
      ConstructorGuts( fileName, menuGroupName, partsToLoad, null, readOnly, showMessageBox, true );
    }

    /// <summary>
    /// Constructor that loads a specified customization file.
    /// </summary>
    public CustomizationSection( string fileName, string menuGroupName, bool readOnly, bool showMessageBox, string[] partsToLoad, string[] itemsToSkip )
      : base( null )
    {
      ConstructorGuts( fileName, menuGroupName, partsToLoad, itemsToSkip, readOnly, showMessageBox, true );
    }

    /// <summary>
    /// Gets the collection of AcadPartialMenus based on the customization file
    /// </summary>
    public PartialCuiFileCollection PartialCuiFiles
    {
      get
      {
        return this.HeaderSection.CommonConfiguration.CommonItems.PartialMenuCollection;
      }
    }

    /// <summary>
    /// Gets the collection of Workspaces based on the customization file
    /// </summary>
    public WorkspaceCollection Workspaces
    {
      get
      {
        if ( this.HeaderSection != null && this.HeaderSection.Workspaces != null )
          return this.HeaderSection.Workspaces;
        return null;
      }
    }

    /// <summary>
    /// Gets the name of the menu group based on the customization file.
    /// </summary>
    public virtual string MenuGroupName
    {
      get
      {
        return _menuGroup.Name.ToUpper();
      }
      set
      {
        if ( _menuGroup.Name != value )
        {
          _menuGroup.Name = value;
        }
      }
    }

    /// <summary>
    /// Gets the DisplayName of the menu group based on the customization file.
    /// </summary>
    public virtual string MenuGroupDisplayName
    {
      get
      {
        return this.MenuGroup.DisplayName;
      }
      set
      {
        if ( _menuGroup.DisplayName != value )
        {
          _menuGroup.DisplayName = value;
        }
      }
    }

    /// <summary>
    /// Gets the menu group of the customization file
    /// </summary>
    public MenuGroup MenuGroup
    {
      get
      {
        return _menuGroup;
      }
    }

    internal FileVersion FileVersionInternal
    {
      get { return _fileVersion; }
      set
      {
        if ( _fileVersion != value )
        {
          _fileVersion = value;
        }
      }
    }

    /// <summary>
    /// Gets the file version of the customization file
    /// </summary>
    public FileVersion CuiFileVersion
    {
      get
      {
        return _fileVersion;
      }
    }

    //////////////////////////////////////////////////////////////////////////
    //  instance methods that CustomizationTree functions
    //////////////////////////////////////////////////////////////////////////

    internal HeaderSection HeaderSection
    {
      get
      {
        return _header;
      }
    }

    //////////////////////////////////////////////////////////////////////////

    static public int CurrMajorVer
    {
      get
      {
        return _currentMajorVersion;
      }
    }
    static public int CurrMinorVer
    {
      get
      {
        return _currentMinorVersion;
      }
    }
    internal static Revision GetRev()
    {
      return new Revision( CurrMajorVer, CurrMinorVer, IsBldEnv() ? 0 : 1 );
    }

    internal static bool IsSeamlessUpdatesMerge()
    {
      // Once host services exist, their QueryMode decides the build mode; before that the shared
      // build environment setting is used. Mode 3 is a seamless update merge, 2 the AutoCAD build,
      // and any value above 0 a build environment.
      if ( _hostServices != null )
        return _hostServices.QueryMode() == 3;
      return ( CUISharedUtil.BuildEnvironment() == 3 );
    }

    internal static bool IsAcadBldEnv()
    {
      if ( _hostServices != null )
        return _hostServices.QueryMode() == 2;
      return ( CUISharedUtil.BuildEnvironment() == 2 );
    }

    internal static bool IsBldEnv()
    {
      if ( _hostServices != null )
        return _hostServices.QueryMode() > 0;
      return ( CUISharedUtil.BuildEnvironment() > 0 );
    }

    internal CustWrap CUI
    {
      get
      {
        return mImpl;
      }
      set
      {
        // The wrapper can be assigned once: null and a second assignment both throw.
        if ( value == null )
          throw new ArgumentNullException( "CustomizationSection.CUI cannot be set to null." );

        if ( mImpl != null )
          throw new ArgumentNullException( "CustomizationSection.CUI cannot be reset." );

        mImpl = value;
      }
    }

    internal UIDTable UIDTable
    {
      get { return uidTable; }
    }
    //-------------------------------------------------------------------------

    public CustomizationElement LookupElement( string id )
    {
      return this.UIDTable[id];
    }

    //-------------------------------------------------------------------------

    internal static bool IsParsing
    {
      get { return CustomizationSection._parsingFile; }
      set
      {
        if ( CustomizationSection._parsingFile != value )
        {
          CustomizationSection._parsingFile = value;
        }
      }
    }
    // This function saves the file back to the original file name.
    //
    public bool Save()
    {
      return Save( false );
    }

    public bool Save( bool createBackup )
    {
      if ( createBackup )
      {
        // The backup replaces the extension with ".bak.cuix", e.g. "acad.cuix" becomes
        // "acad.bak.cuix"; the attributes are reset first so a read-only backup can still be
        // deleted.
        string backupFileName = Path.ChangeExtension( CUIFileName, EXTENSION_BACKUP );
        try
        {
          if ( File.Exists( backupFileName ) )
          {
            File.SetAttributes( backupFileName, FileAttributes.Normal );
            File.Delete( backupFileName );
          }

          // No backup is made when the target file does not exist yet; that case is not an error.
          if ( System.IO.File.Exists( CUIFileName ) )
            File.Copy( CUIFileName, backupFileName, true );
        }
        catch ( IOException e )
        {
          throw new FileSaveException( string.Format( LocalAPIResources.GetString( "MSG_UnableToSaveFileIOError" ),
            Path.GetFileName( CUIFileName ) ), e );
        }
        catch ( UnauthorizedAccessException ex )
        {
          string st = string.Empty;
          try
          {
            // An existing backup means the access failure came from the write-protected file;
            // otherwise the directory itself could not be written.
            if ( System.IO.File.Exists( backupFileName ) )
            {
              st = LocalAPIResources.GetString( "MSG_UnableToSaveFileWriteProtected" );
              st = string.Format( st, Path.GetFileName( CUIFileName ) );
            }
            else
            {
              st = LocalAPIResources.GetString( "MSG_UnableToCreateFileDirAccess" );
              st = string.Format( st, CUIFileName );
            }
          }
          finally
          {
            // Throwing from finally guarantees a FileSaveException even if building the message
            // failed.
            throw new FileSaveException( st, ex );
          }
        }
      }

      // Build-only modification files are written before the main file, and regardless of whether
      // that save succeeds.
      SaveModifications();

      try
      {
        if ( mImpl.Save() )
        {
          // The original name is updated only on a successful save, so it tracks the last file
          // actually written.
          _originalFilename = CUIFileName;
          return true;
        }
      }
      catch ( FileSaveException ) { return false; }

      return false;
    }

    // This function saves the file to a given file name (the new name
    // becomes the new .cui file name)
    //
    public bool SaveAs( string fileName )
    {
      if ( mImpl.SaveAs( fileName ) )
      {
        _originalFilename = CUIFileName;
        return true;
      }
      return false;
    }

    internal void SetHeaderSectionIsModified()
    {
      _headerSectionIsModified = true;
      FireModifiedEvent();
    }


    internal void SetWorkspacesAreModified()
    {
      _workspacesAreModified = true;
      FireModifiedEvent();
    }


    internal void SetMNRRebuildRequired()
    {
      _mnrRebuildRequired = true;
    }

    internal void makeClean()
    {
      // Clears every modified flag, including those of the menu group items; the Modified event is
      // not raised.
      _headerSectionIsModified = _workspacesAreModified = _mnrRebuildRequired = false;
      this.MenuGroup.ClearModifiedItems();
    }

    internal void MarkAllPartsModified()
    {
      _headerSectionIsModified = true;
      _workspacesAreModified = true;
      _mnrRebuildRequired = true;
      // Every item collection of the menu group is flagged so that a later save rewrites all
      // parts.
      MenuGroup.ItemsCollection[] vals = (MenuGroup.ItemsCollection[])Enum.GetValues( typeof( MenuGroup.ItemsCollection ) );
      foreach ( MenuGroup.ItemsCollection it in vals )
      {
        this.MenuGroup.SetModifiedItems( it );
      }
    }

    /// <summary>
    /// Gets a value indicating the modified state of the header section
    /// </summary>
    public bool HeaderSectionIsModified
    {
      get
      {
        return _headerSectionIsModified;
      }
    }

    /// <summary>
    /// Gets a value indicating the modified state of the workspaces
    /// </summary>
    public bool WorkspacesAreModified
    {
      get
      {
        return _workspacesAreModified;
      }
    }

    /// <summary>
    /// Gets a value indicating the modified state of the MNR file
    /// </summary>
    public bool MNRRebuildRequired
    {
      get
      {
        return _mnrRebuildRequired;
      }
    }

    /// <summary>
    /// Gets a value indicating the modified state of the customization file
    /// </summary>
    public bool IsModified
    {
      get
      {
        // The file counts as modified if any section flag is set or any menu group item collection
        // is modified.
        return _headerSectionIsModified || _workspacesAreModified || _mnrRebuildRequired || this.MenuGroup.AnyModified;
      }
    }

    internal bool ReadOnly_Internal
    {
      get
      {
        return _readOnly;
      }
      set
      {
        // Read-only is sticky: once set it is never cleared here, so a file that PostProcess
        // marked read-only for a newer schema stays read-only even if the caller passed false.
        if ( !_readOnly )
        {
          _readOnly = value;
        }
      }
    }

    /// <summary>
    /// Gets a value indicating the read-only state of the customization file
    /// </summary>
    public bool ReadOnly
    {
      get
      {
        return _readOnly;
      }
    }

    /// <summary>
    /// Gets or sets the name of the customization file to be set to the specified value
    /// </summary>
    public string CUIFileName
    {
      get
      {
        return _fileName;
      }
      set
      {
        _fileName = value;
        _basefileName = Path.GetFileNameWithoutExtension( _fileName );
      }
    }

    internal string CUIOriginalFileName
    {
      get
      {
        return _originalFilename;
      }
    }

    /// <summary>
    /// Gets the file name without path and extension of the .cui file.
    /// </summary>
    public string CUIFileBaseName
    {
      get
      {
        // The base name is cached; the CUIFileName setter refreshes it.
        if ( _basefileName == null && _fileName != null )
        {
          _basefileName = Path.GetFileNameWithoutExtension( _fileName );
        }

        return _basefileName;
      }
    }

    /// <summary>
    /// Gets a list of parse errors (Called by hostServices during parsing)
    /// </summary>
    public List<string> CUIParseError
    {
      get
      {
        return _parseErrors;
      }
    }

    internal void CUIParseLogError( string errorMsg )
    {
      // The error list stays null until the first error is logged, so readers must handle null.
      if ( _parseErrors == null )
      {
        _parseErrors = new List<string>();
      }

      _parseErrors.Add( errorMsg );
    }

    internal static bool IsPopulatingQuickProperties
    {
      get { return CustomizationSection._populatingQuickProperties; }
      set
      {
        if ( CustomizationSection._populatingQuickProperties != value )
        {
          CustomizationSection._populatingQuickProperties = value;
        }
      }
    }

    /// <summary>
    /// Clone a menu macro.
    /// </summary>
    /// <param name="sourceMenuMacro">The MenuMacro to be cloned</param>
    /// <param name="useSimilarMacro">whether to use similar macro or not</param>
    /// <returns>A Menu macro</returns>
    public MenuMacro CloneMenuMacro( MenuMacro sourceMenuMacro, bool useSimilarMacro )
    {
      MenuMacro newMenuMacro = null;

      if ( sourceMenuMacro != null )
      {
        Macro srcMacro = sourceMenuMacro.macro;

        // Find if we have a match
        Macro currMacro = null;
        newMenuMacro = this.FindMenuMacro( sourceMenuMacro.ElementID );
        if ( newMenuMacro != null )
        {
          currMacro = newMenuMacro.macro;
        }

        // Need to create a new macro
        if ( ( null == currMacro )
          || ( currMacro.type == MacroType.Overrides )
          || ( currMacro.Name == null && srcMacro.Name != null )
          || ( currMacro.Name != null && srcMacro.Name == null )
          || ( currMacro.Command == null && srcMacro.Command != null )
          || ( currMacro.Command != null && srcMacro.Command == null )
          || ( 0 != String.Compare( srcMacro.Name, currMacro.Name, StringComparison.OrdinalIgnoreCase ) )
          || ( 0 != String.Compare( srcMacro.Command, currMacro.Command, StringComparison.OrdinalIgnoreCase ) )
          )
        {
          // Reset so a mismatched macro found by ID is never returned.
          newMenuMacro = null;

          if ( useSimilarMacro )
          {
            // check to see if there's an existing similar macro
            newMenuMacro = findSimilarMacro( srcMacro.Name, srcMacro.Command, srcMacro.type );
          }

          if ( newMenuMacro == null )
          {
            newMenuMacro = mImpl.CloneMenuMacro( sourceMenuMacro );

            // When the source menu group is not loaded in the host, references to it in the clone
            // are renamed to this file's menu group.
            if ( ( HostServices != null ) &&
              !HostServices.GetLoadedMenuGroupNames().Contains( srcMacro.CustomizationSection.MenuGroup.Name ) )
            {
              newMenuMacro.RenameMenuGroup( srcMacro.CustomizationSection.MenuGroup.Name, this.MenuGroup.Name );
            }
          }
        }
      }
      return newMenuMacro;
    }

    /// <summary>
    /// Finds a menu macro based on the macroID.
    /// </summary>
    /// <param name="macroId">The ID of the MenuMacro object.</param>
    /// <returns>An AcadMenuMacro</returns>
    public MenuMacro FindMenuMacro( string macroId )
    {
      return this.MenuGroup.MacroGroups.FindMenuMacro( macroId );
    }

    internal MenuMacro findSimilarMacro( string srcName, string srcCommand, MacroType srcType )
    {
      // Overrides are never matched by similarity.
      if ( srcType == MacroType.Overrides )
        return null;

      if ( this.MenuGroup.MacroGroups != null )
      {
        foreach ( MacroGroup mg in this.MenuGroup.MacroGroups )
        {
          foreach ( MenuMacro cm in mg.MenuMacros )
          {
            Macro cMacro = cm.macro;
            if ( cMacro.type == MacroType.Overrides )
              continue;

            // A legacy source may match any non-override macro; a non-legacy source only matches
            // non-legacy macros.
            if ( ( ( srcType != MacroType.Legacy ) && ( cMacro.type != MacroType.Legacy ) ) ||
              ( srcType == MacroType.Legacy ) )
            {
              // A null name or command on the source acts as a wildcard; the first matching macro
              // in group order is returned.
              if ( srcName == null || String.Compare( srcName, cMacro.Name, StringComparison.OrdinalIgnoreCase ) == 0 )
              {
                if ( srcCommand == null || String.Compare( srcCommand, cMacro.Command, StringComparison.OrdinalIgnoreCase ) == 0 )
                {
                  return cm;
                }
              }
            }
          } // end of inner foreach loop
        } // end of outer foreach loop
      }

      return null;
    }

    internal MenuMacro findSimilarMacro( MenuMacro srcMacro )
    {
      Macro sourceMacro = srcMacro.macro;
      return findSimilarMacro( sourceMacro.Name, sourceMacro.Command, sourceMacro.type );
    }

    internal void UpdateFileVersion()
    {
      FileVersionInternal.SerializedMajorVersion = CustomizationSection.CUIFileMajorVersion;
      FileVersionInternal.SerializedMinorVersion = CustomizationSection.CUIFileMinorVersion;
      FileVersionInternal.SerializedIncrementalVersion = CustomizationSection.CUIFileIncrementalVersion;
    }

    internal bool IsFileVersionCompatible
    {
      get
      {
        // Only the minor version is compared, and equal or older minor versions count as
        // compatible.
        return ( CuiFileVersion.MinorVersion <= CustomizationSection.CUIFileMinorVersion );
      }
    }

    internal override void PostProcess( ElementBase par )
    {
      // If the current schema has a lower version than the major version of CUI,
      // Then the file is not compatible and the CUI should open as readonly
      if ( CuiFileVersion.MinorVersion > CUIFileMinorVersion )
      {
        _readOnly = true;
      }

      this.MenuGroup.PostProcess( this );
      if ( _header != null )
      {
        this.HeaderSection.PostProcess( this );
      }
    }

    private void FixDuplicatedRibbonTabUIDs()
    {
      if ( this.MenuGroup == null || this.MenuGroup.RibbonRoot == null || this.MenuGroup.RibbonRoot.RibbonTabSources == null )
        return;

      foreach ( RibbonTabSource rts in this.MenuGroup.RibbonRoot.RibbonTabSources )
      {
        string id = rts.ElementID;
        RibbonTabSource rtsFound = UIDTable[id] as RibbonTabSource;
        // When the table holds another object under this ID, or none, the tab gets a freshly
        // issued UID, so every ribbon tab source ends up owning a distinct entry.
        if ( rtsFound == null || !object.ReferenceEquals( rtsFound, rts ) )
          rts.ElementID = UIDTable.IssueUID( id, rts.GetUIDPrefix(), rts );
      }
    }

    //-------------------------------------------------------------------------

    internal void addPartialCUIToHashtable( CustomizationSection cui )
    {
      mImpl.addPartialCustWrapToHashtable( cui.mImpl );
    }

    /// <summary>
    /// Gets the object relative to the customization file.
    /// </summary>
    /// <param name="menuGroup">MenuGroup to be fetched</param>
    /// <returns> Object of type CustomizationSection</returns>
    public CustomizationSection getPartialCUI( string menuGroup )
    {
      CustWrap partialCui = mImpl.getPartialCUI( menuGroup );
      if ( partialCui == null )
        return null;
      else
        return partialCui.customizationSection;
    }
    //-------------------------------------------------------------
    // Add a new partial CUI file. 
    //-------------------------------------------------------------

    internal bool AddPartialMenu( CustomizationSection partialFile )
    {
      return mImpl.AddPartialMenu( partialFile.mImpl, true );
    }

    internal bool AddPartialMenu_NoWorkspaceMerge( CustomizationSection partialFile )
    {
      return mImpl.AddPartialMenu( partialFile.mImpl, false );
    }

    /// <summary>
    /// Add a new partial cui file
    /// </summary>
    /// <param name="fileName">.cuix file</param>
    /// <returns>true or false, indicating the partial menu was successfully added or a problem occurred.</returns>
    public bool AddPartialMenu( string fileName )
    {
      return mImpl.AddPartialMenu( fileName );
    }

    /// <summary>
    /// Attempts to map the toolbars, menus, and panels from the loaded partial cui file
    /// to already existing names in the workspace with the same name.
    /// </summary>
    /// <param name="cui">A partial customization file.</param>
    public void addToolbarsMenusAndPanelsToWorkspace( CustomizationSection cui )
    {
      mImpl.addToolbarsMenusAndPanelsToWorkspace( cui.mImpl );
    }

    //-------------------------------------------------------------------------

    public void AddWSPopToAllWorkspaces( PopMenu pop, CustomizationSection cui )
    {
      mImpl.AddWSPopToAllWorkspaces( pop, cui.mImpl );
    }

    public void AddWSToolbarToAllWorkspaces( Toolbar tb, CustomizationSection cui )
    {
      mImpl.AddWSToolbarToAllWorkspaces( tb, cui.mImpl );
    }

    //------------------------
    public void AddWSQuickAccessToolbarToAllWorkspaces( QuickAccessToolbar tb, CustomizationSection cui )
    {
      mImpl.AddWSQuickAccessToolbarToAllWorkspaces( tb, cui.mImpl );
    }
    //------------------------

    public void RemoveWSPopFromAllWorkspaces( PopMenu pop, CustomizationSection cui )
    {
      mImpl.RemoveWSPopFromAllWorkspaces( pop, cui.mImpl );
    }

    public void RemoveWSToolbarFromAllWorkspaces( Toolbar tb, CustomizationSection cui )
    {
      mImpl.RemoveWSToolbarFromAllWorkspaces( tb, cui.mImpl );
    }

    //-------------------------------------------------------------------------

    //
    // USER INTERFACE Menu functions
    //------------------

    //------------------------------------------------------------------------
    public void BlankButtonItem( ButtonItem btn )
    {
      mImpl.BlankButtonItem( btn );
    }

    public void BlankScreenMenuItem( ScreenMenuItem smi )
    {
      mImpl.BlankScreenMenuItem( smi );
    }

    public void BlankTabletMenuItem( TabletMenuItem tbi )
    {
      mImpl.BlankTabletMenuItem( tbi );
    }

    /// <summary>
    /// Create a new menu macro.
    /// </summary>
    /// <returns>An AcadMenuMacro</returns>
    public MenuMacro CreateNewMenuMacro()
    {
      return mImpl.CreateNewMenuMacro();
    }

    /// <summary>
    /// Create a Pop Menu. This method allows you to create a new unparented Pop menu
    /// </summary>
    /// <param name="topLevelPop">true or false. Create a non-context menu PopMenu or not.</param>
    /// <returns>An AcadPopMenu.</returns>
    public PopMenu CreatePopMenu( bool topLevelPop )
    {
      return mImpl.CreatePopMenu( topLevelPop );
    }

    /// <summary>
    /// Create a Pop Menu. This method allows you to create a new unparented Pop menu
    /// with TopLevelPop set to true.
    /// </summary>
    /// <returns>An AcadPopMenu</returns>
    public PopMenu CreateShortcutMenu()
    {
      return mImpl.CreateShortcutMenu();
    }

    /// <summary>
    /// Create a workspace Pop Menu.
    /// </summary>
    /// <param name="ws">Workspace</param>
    /// <param name="pop">Pop Menu</param>
    /// <param name="frmMenugrp">The ID of the menu group where the item is found or created.</param>
    /// <returns>An AcadWSPopMenu</returns>
    public WorkspacePopMenu CreateWSPop( Workspace ws, PopMenu pop, string frmMenugrp )
    {
      return mImpl.CreateWSPop( ws, pop, frmMenugrp );
    }

    public WorkspaceToolbar CreateWSToolbar( Workspace ws, Toolbar tb, CustomizationSection tbFile )
    {
      return mImpl.CreateWSToolbar( ws, tb, tbFile.mImpl );
    }

    //-------------------------

    public WorkspaceQuickAccessToolbar CreateWSQuickAccessToolbar( Workspace ws, QuickAccessToolbar tb, CustomizationSection tbFile )
    {
      return mImpl.CreateWSQuickAccessToolbar( ws, tb, tbFile.mImpl );
    }


    //-----------------------

    public WSRibbonTabSourceReference CreateWSTab( Workspace ws, RibbonTabSource tab, String frmMenugrp, WSRibbonTabSourceReference insertBefore )
    {
      return mImpl.CreateWSTab( ws, tab, frmMenugrp, insertBefore );
    }

    public System.Collections.ICollection MergeWSTab( Workspace ws, RibbonTabSource tabSrcToMerge )
    {
      return mImpl.MergeWSTab( ws, tabSrcToMerge );
    }

    public System.Collections.ICollection MergeOrAddTabToWorkspace( Workspace ws, RibbonTabSource tabSrcToAddOrMerge )
    {
      return mImpl.MergeOrAddTabToWorkspace( ws, tabSrcToAddOrMerge );
    }

    public bool RemoveTabFromWorkspace( Workspace ws, RibbonTabSource tabSrcToRemove )
    {
      return mImpl.RemoveTabFromWorkspace( ws, tabSrcToRemove );
    }


    //-------------------------

    public virtual MenuMacro getMenuMacro( string uid )
    {
      return mImpl.getMenuMacro( uid );
    }

    public object getMenuObj( string uid )
    {
      return mImpl.getMenuObj( uid );
    }

    public virtual PopMenu getPopMenu( string uid )
    {
      return mImpl.getPopMenu( uid );
    }

    public virtual PopMenuItemBase getPopMenuItemBase( string uid )
    {
      return mImpl.getPopMenuItemBase( uid );
    }

    public virtual Toolbar getToolbar( string uid )
    {
      return mImpl.getToolbar( uid );
    }

    public virtual QuickAccessToolbar getQuickAccessToolbar( string uid )
    {
      return mImpl.getQuickAccessToolbar( uid );
    }

    //--------------------

    public ToolbarButton getToolbarButton( string uid )
    {
      return mImpl.getToolbarButton( uid );
    }

    public ToolbarFlyout getToolbarFlyout( string uid )
    {
      return mImpl.getToolbarFlyout( uid );
    }

    public virtual Panel getPanel( string uid )
    {
      return mImpl.getPanel( uid );
    }

    public Macro getMacroForToolbarButton( ToolbarButton toolbarButton )
    {
      return mImpl.getMacroForToolbarButton( toolbarButton );
    }

    public void deleteWorkspaceConfig( string name )
    {
      mImpl.deleteWorkspaceConfig( name );
    }

    public void deleteWorkspace( String wsName )
    {
      mImpl.deleteWorkspace( wsName );
    }
    //--------------------------------

    public void EnsureMenuHasDefaults()
    {
      mImpl.EnsureMenuHasDefaults();
    }


    //--------------------

    public WorkspacePopMenu FindWSPop( Workspace ws, PopMenu popmenu, String menuGroup )
    {
      return mImpl.FindWSPop( ws, popmenu, menuGroup );
    }

    public WorkspaceToolbar FindWSToolbar( Workspace ws, Toolbar toolbar, String menuGroup )
    {
      return mImpl.FindWSToolbar( ws, toolbar, menuGroup );
    }

    //------------------------

    public WorkspaceQuickAccessToolbar FindWSQuickAccessToolbar( Workspace ws, QuickAccessToolbar toolbar, String menuGroup )
    {
      return mImpl.FindWSQuickAccessToolbar( ws, toolbar, menuGroup );
    }
    //------------------------

    public WSRibbonTabSourceReference FindWSTab( Workspace ws, RibbonTabSource tab, String menuGroup )
    {
      return mImpl.FindWSTab( ws, tab, menuGroup );
    }

    public void RemoveWSTab( Workspace ws, WSRibbonTabSourceReference wsTab )
    {
      mImpl.RemoveWSTab( ws, wsTab );
    }

    public ArrayList getListRefMacro( String macUID )
    {
      return mImpl.getListRefMacro( macUID );
    }

    /// <summary>
    /// Gets the workspace that matches the specified workspace
    /// </summary>
    /// <param name="wsName">Name of the workspace to be searched</param>
    /// <returns>An AcadWorkspace</returns>
    public Workspace getWorkspace( String wsName )
    {
      return mImpl.getWorkspace( wsName );
    }

    /// <summary>
    /// Gets the a collection of customization files.
    /// </summary>
    /// <returns> CustomizationSection</returns>
    public ICollection getPartialCUIs()
    {
      ArrayList list = new ArrayList();

      IEnumerable arrayCUIs = mImpl.getPartialCUIs();

      // The wrappers are mapped back to their sections so callers only see CustomizationSection
      // objects.
      foreach ( CustWrap cItem in arrayCUIs )
        list.Add( cItem.customizationSection );

      return list;
    }

    //-------------------

    /// <summary>
    /// Gets the parent of the customization file.
    /// </summary>
    public CustomizationSection ParentCUI
    {
      get
      {
        if ( mImpl.ParentCUI != null )
          return mImpl.ParentCUI.customizationSection;

        return null;
      }
      set
      {
        // Only the wrapper is stored; the getter maps it back to its CustomizationSection.
        mImpl.ParentCUI = ( value == null ) ? null : value.mImpl;
      }
    }

    //--------------------------

    internal Boolean RemovePartialMenu( CustomizationSection cuiFile )
    {
      return mImpl.RemovePartialMenu( cuiFile.mImpl );
    }

    /// <summary>
    /// Removes a partial cui file
    /// </summary>
    /// <param name="fileName">.cuix file</param>
    /// <param name="menuGroupName">The name of the menu group in the target .cuix file</param>
    /// <returns>true or false</returns>
    public bool RemovePartialMenu( string fileName, string menuGroupName )
    {
      return mImpl.RemovePartialMenu( fileName, menuGroupName );
    }


    //-------------------------

    public void renameWorkspaceConfig( String oldName, String newName )
    {
      mImpl.renameWorkspaceConfig( oldName, newName );
    }

    public void renameWorkspace( String wsName, String newName )
    {
      mImpl.renameWorkspace( wsName, newName );
    }

    /// <summary>
    /// Replaces the partial menu file name of a CUI.
    /// </summary>
    /// <param name="newFile">New file name</param>
    /// <param name="oldFile">Old file name(with complete location, if it's a path)</param>
    /// <returns></returns>
    public bool ReplacePartialMenuName( string newFile, string oldFile )
    {
      return mImpl.ReplacePartialMenuName( newFile, oldFile );
    }
    //----------------------

    public WorkspacePopMenu UpdateWSPop( String UID, String menuGroup, String pUID, int display )
    {
      return mImpl.UpdateWSPop( UID, menuGroup, pUID, display );
    }

    public WorkspaceToolbar UpdateWSToolbar( String UID, String menuGroup, String pUID, int display,
      int toolbarOrient,
      int float_x, int float_y, int rows,
      int dock_row, int dock_column )
    {
      return mImpl.UpdateWSToolbar( UID, menuGroup, pUID, display, toolbarOrient,
        float_x, float_y, rows, dock_row, dock_column );
    }

    public WorkspaceDockableWindow UpdateESW( String Name, String UID, int display,
      String dockFloat, String allowDock, String autoHide, String useTransparency,
      int transparencyAmount, String orientation,
      int float_x, int float_y, int float_dx, int float_dy, int dock_x, int dock_y,
      int dock_dx, int dock_dy, String defaultGroup,
      String className, String commandName, int commandPosition )
    {
      // transparencyAmount packs two values: the remainder mod 1000 is the transparency amount and
      // the quotient is the enable ratio, e.g. 2045 gives amount 45 and enableRatio 2.
      int amount = transparencyAmount % 1000;
      int enableRatio = transparencyAmount / 1000; // we need it only in this context for clarity.
      return mImpl.UpdateESW( Name, UID, display,
        dockFloat, allowDock, autoHide, useTransparency, amount, orientation,
        float_x, float_y, float_dx, float_dy, dock_x, dock_y,
        dock_dx, dock_dy, defaultGroup,
        className, commandName, commandPosition, enableRatio );
    }

    public bool UpdateWorkspaceConfig( String name, bool display, bool myWSFlag )
    {
      return mImpl.UpdateWorkspaceConfig( name, display, myWSFlag );
    }

    public bool startWorkspaceConfigRoot()
    {
      return mImpl.startWorkspaceConfigRoot();
    }

    public Workspace UpdateWorkspace( String Name, String UID, String scrollBars, String screenMenus,
      String layoutModelTabs, String startOn, String statusBar, String navigationBar,
      String menuBar, String script )
    {
      return mImpl.UpdateWorkspace( Name, UID, scrollBars, screenMenus,
        layoutModelTabs, startOn, statusBar, navigationBar,
        menuBar, script );

    }

    public bool UpdateWorkspaceComplete()
    {
      return mImpl.UpdateWorkspaceComplete();
    }

    /// <summary>
    /// Move items from one container to the collection of the customization file
    /// </summary>
    /// <param name="sourceContainer">Collection of item/s to be moved</param>
    /// <param name="container">target container</param>
    /// <param name="insertBefore">Move items before 'insertBefore' item </param>
    /// <param name="movedItems">Collection of objects to be moved.</param>
    public void MoveItems( System.Collections.CollectionBase sourceContainer, System.Collections.CollectionBase container, object insertBefore, System.Collections.ArrayList movedItems )
    {
      System.Collections.IList iList = container;
      System.Collections.IList sourceContainerIList = sourceContainer;
      if ( insertBefore != null )
      {
        // If insertBefore is given but not in the target container, nothing is moved and both
        // containers are left untouched.
        if ( iList.IndexOf( insertBefore ) < 0 )
          return;
        // An anchor that is itself being moved is replaced by the next item that stays in place.
        while ( insertBefore != null && movedItems.Contains( insertBefore ) )
        {
          int next = iList.IndexOf( insertBefore ) + 1;
          insertBefore = ( next < iList.Count ) ? iList[next] : null;
        }
      }
      foreach ( Object o in movedItems )
      {
        if ( o != null )
        {
          if ( sourceContainerIList.IndexOf( o ) != -1 )
            sourceContainerIList.Remove( o );
        }
      }
      // The insert index is taken after the moved items were removed from the source, so when
      // source and target are the same collection the position of insertBefore already reflects
      // the removals.
      int insertAt = ( insertBefore == null ) ? container.Count : iList.IndexOf( insertBefore );
      foreach ( Object o in movedItems )
      {
        if ( o != null )
          iList.Insert( insertAt++, o );
      }
    }

    public override void SetIsModified()
    {
      this.MenuGroup.SetIsModified();
    }

    public void FillPropertyBag( IPropertyBag bag )
    {
      bag.AddProperty( this, "MenuGroupName", LocalAPIResources.GetString( "PROP_Name_Name" ),
        typeof( String ), Util.PROP_CAT_General, LocalAPIResources.GetString( "PROP_Description_MenuGroup_Name" ), MenuGroupName, this.ReadOnly );
      bag.AddProperty( this, "MenuGroupDisplayName", LocalAPIResources.GetString( "PROP_Name_DisplayName" ),
        typeof( String ), Util.PROP_CAT_General, LocalAPIResources.GetString( "PROP_Description_MenuGroup_DisplayName" ), MenuGroupDisplayName, this.ReadOnly );
      // The file name is always shown read-only in the property bag, whatever the file's own
      // read-only state.
      bag.AddProperty( this, "CUIFileName", LocalAPIResources.GetString( "PROP_Name_Filename" ),
        typeof( String ), Util.PROP_CAT_General, LocalAPIResources.GetString( "PROP_Description_Filename" ), CUIFileName, true );
    }

    public System.Collections.Specialized.StringCollection FindImages()
    {
      System.Collections.Specialized.StringCollection returnValue = new StringCollection();
      foreach ( MacroGroup cm in this.MenuGroup.MacroGroups )
      {
        foreach ( MenuMacro menuMacro in cm.MenuMacros )
        {
          menuMacro.FindImages( returnValue );
        }
      }

      foreach ( Toolbar toolbar in this.MenuGroup.Toolbars )
      {
        toolbar.FindImages( returnValue );
      }

      return returnValue;
    }

    // Modification support for Customization Editor
    //
    internal void LoadModifications()
    {
      string proj = Environment.GetEnvironmentVariable( "LRC" );
      if ( string.IsNullOrEmpty( proj ) )
        proj = "U:\\develop\\local\\current\\rc";

      string suppPath = proj + "\\support";
      string machRegProdKey;

      if ( HostApplicationServices.Current == null )
      {
        machRegProdKey = "Software\\Autodesk\\AutoCAD\\R26.0\\ACAD-24242424:24242424";
      }
      else
      {
        machRegProdKey = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.Current.MachineRegistryProductRootKey;
      }

      using ( Autodesk.AutoCAD.Runtime.RegistryKey cuiRoot = Autodesk.AutoCAD.Runtime.Registry.LocalMachine.OpenSubKey( machRegProdKey + "\\Customization", true ) )
      {
        if ( cuiRoot != null )
        {
          int valueCount = cuiRoot.ValueCount;
          // The array is sized from ValueCount before enumeration, so the slot count matches the
          // value names read from the same key.
          this.mDiffs = new CustomizationModification[valueCount];
          int cuiIndex = 0;
          // Each registry value name is a menu group name whose value holds the display name; its
          // .cuid file is looked for in the support folder under the LRC root.
          foreach ( string valueName in cuiRoot.GetValueNames() )
          {
            string filePath = suppPath + "\\" + valueName + ".cuid";
            this.mDiffs[cuiIndex] = new CustomizationModification( filePath, this );
            this.mDiffs[cuiIndex].MenuGroupDisplayName = (string)cuiRoot.GetValue( valueName );
            this.mDiffs[cuiIndex].MenuGroupName = valueName;
            cuiIndex++;
          }
        }
      }
    }

    internal void SaveModifications()
    {
      // mDiffs is only set by LoadModifications, so outside the build mode there is nothing to
      // save.
      if ( this.mDiffs == null )
        return;

      foreach ( CustomizationModification cm in this.mDiffs )
      {
        if ( cm.isModified )
          cm.Save();
      }
    }

    private MenuGroup _menuGroup;
    private FileVersion _fileVersion;
    private HeaderSection _header;
    private bool _headerSectionIsModified;
    private bool _workspacesAreModified;
    private bool _mnrRebuildRequired;
    private bool _readOnly;
    private string _fileName;
    internal CustomizationModification[] mDiffs;
    private string _originalFilename;
    private string _basefileName;

    private List<string> _parseErrors;
    private CustWrap mImpl;
    private UIDTable uidTable = new UIDTable();

  } // end class CustomizationSection
}
