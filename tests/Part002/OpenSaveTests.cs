/*
 * Most tests first build a .cuix by saving the sample .cui with MakeCuix, so the package under
 * test is one the library wrote itself. AssertSampleContent checks the same macros, pop menu,
 * toolbar and workspace on the .cui, the saved .cuix and a SaveAs copy. Any difference in how the
 * two formats are read shows up there. Save checks reopen the file in a new section to see what
 * reached disk. Failure checks use a missing file and a text file that is not a zip.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.Customization;
using Xunit;

namespace Tests.Part002
{
  /// <summary>
  /// Opening .cuix and .cui files, saving them, and direct part access through MenuPackage.
  /// </summary>
  public class OpenSaveTests : FolderTest
  {
    /// <summary>
    /// Source file for the tests; it is only read, and every save goes to the test's own folder.
    /// </summary>
    private static readonly string SampleCui = DataFile( "sample.cui" );

    /// <summary>The sample .cui saved by the library as a package in the test's folder.</summary>
    private string MakeCuix()
    {
      string cuix = Path.Combine( Dir, "sample.cuix" );
      Assert.True( new CustomizationSection( SampleCui ).SaveAs( cuix ) );
      return cuix;
    }

    private static void AssertSampleContent( CustomizationSection cs )
    {
      Assert.Equal( "SAMPLE", cs.MenuGroupName );
      MenuMacro line = cs.FindMenuMacro( "ID_Line" );
      Assert.Equal( "^C^C_line", line.macro.Command );
      Assert.Equal( "Creates straight line segments", line.macro.HelpString );
      // Equal compares the sequences in order, so the group's macro order must be kept.
      Assert.Equal( new[] { "ID_Line", "ID_Circle", "ID_U" }, cs.MenuGroup.MacroGroups[0].MenuMacros.Cast<MenuMacro>().Select( m => m.ElementID ) );

      PopMenu draw = cs.MenuGroup.PopMenus.Cast<PopMenu>().Single();
      Assert.Equal( "Draw", draw.Name );
      Assert.Equal( 3, draw.PopMenuItems.Count );
      // Index 1 must be a separator and index 2 must refer to the Circle macro by its id.
      Assert.True( ( (PopMenuItem)draw.PopMenuItems[1] ).IsSeparator );
      Assert.Equal( "ID_Circle", ( (PopMenuItem)draw.PopMenuItems[2] ).MacroID );

      Toolbar tb = cs.MenuGroup.Toolbars.Cast<Toolbar>().Single();
      Assert.Equal( "TB_Draw", tb.ElementID );
      Assert.Equal( new[] { "ID_Line", "ID_Circle" }, tb.ToolbarItems.Cast<ToolbarButton>().Select( b => b.MacroID ) );

      Workspace ws = cs.Workspaces.Cast<Workspace>().Single();
      Assert.Equal( "Main", ws.Name );
      Assert.Equal( "ID_MnDraw", ws.WorkspacePopMenus.Cast<WorkspacePopMenu>().Single().PopMenuID );
      Assert.Equal( "TB_Draw", ws.WorkspaceToolbars.Cast<WorkspaceToolbar>().Single().ToolbarId );
      Assert.Equal( "QAT_WS_Main", ws.WorkspaceQuickAccessToolbar.ToolbarId );
    }

    [Fact]
    public void OpenCui_ConvertsOldStyleQuickAccessToolbar()
    {
      CustomizationSection cs = new CustomizationSection( SampleCui );

      AssertSampleContent( cs );
      QuickAccessToolbar qat = cs.MenuGroup.QuickAccessToolbars.Cast<QuickAccessToolbar>().Single();
      Assert.Equal( "QAT_WS_Main", qat.ElementID );
      Assert.Equal( 2, qat.RibbonItems.Count );
      // The undo button has a standard counterpart; the line button becomes a command button on the same macro.
      Assert.Equal( "AcQATUndo", qat.RibbonItems[0].Id );
      RibbonCommandButton button = (RibbonCommandButton)qat.RibbonItems[1];
      Assert.Equal( "ID_QATQATLine", button.ElementID );
      Assert.Equal( "ID_Line", button.MacroID );
      Assert.Equal( "Line", button.Text );
    }

    [Fact]
    public void OpenCuix_ReturnsContent()
    {
      string cuix = MakeCuix();
      CustomizationSection cs = new CustomizationSection( cuix );

      AssertSampleContent( cs );
      Assert.Equal( "QAT_WS_Main", cs.MenuGroup.QuickAccessToolbars.Cast<QuickAccessToolbar>().Single().ElementID );
      Assert.False( cs.ReadOnly );
      Assert.False( cs.IsModified );

      // The second argument opens the file read only; its content can still be read.
      cs = new CustomizationSection( cuix, true );
      Assert.True( cs.ReadOnly );
      Assert.NotNull( cs.FindMenuMacro( "ID_U" ) );

      // partsToLoad reads only those parts
      cs = new CustomizationSection( cuix, new[] { MenuPackage.Header, "MenuGroup.cui", "ToolbarRoot.cui" } );
      // With just these three parts, the group name, macros and toolbar are loaded, while the
      // parts left out leave pop menus and workspaces empty.
      Assert.Equal( "SAMPLE", cs.MenuGroupName );
      Assert.NotNull( cs.FindMenuMacro( "ID_Circle" ) );
      Assert.Single( cs.MenuGroup.Toolbars );
      Assert.Empty( cs.MenuGroup.PopMenus );
      Assert.Empty( cs.Workspaces );
    }

    [Fact]
    public void Open_MissingOrUnreadableFile_Fails()
    {
      // A missing file raises FileNotFoundException itself, not wrapped.
      Assert.Throws<FileNotFoundException>( () => new CustomizationSection( Path.Combine( Dir, "missing.cuix" ) ) );

      string bad = Path.Combine( Dir, "bad.cuix" );
      File.WriteAllText( bad, "not a zip package" );
      // A file that is not a package is reported as FileOpenException, with
      // UnauthorizedAccessException as its inner exception.
      FileOpenException e = Assert.Throws<FileOpenException>( () => new CustomizationSection( bad ) );
      Assert.IsType<UnauthorizedAccessException>( e.InnerException );
    }

    [Fact]
    public void Save_WritesPackageClearsModifiedAndKeepsBackupWhenAsked()
    {
      string cuix = MakeCuix();
      string backup = Path.ChangeExtension( cuix, CustomizationSection.EXTENSION_BACKUP );
      CustomizationSection cs = new CustomizationSection( cuix );
      cs.FindMenuMacro( "ID_Circle" ).macro.Command = "^C^C_circle;2P";
      Assert.True( cs.IsModified );

      Assert.True( cs.Save() );

      Assert.False( cs.IsModified );
      // Plain Save clears the modified flag and leaves no backup file.
      Assert.False( File.Exists( backup ) );
      Assert.Equal( "^C^C_circle;2P", new CustomizationSection( cuix ).FindMenuMacro( "ID_Circle" ).macro.Command );

      cs.FindMenuMacro( "ID_Circle" ).macro.Name = "Circle 2P";
      // Save(true) keeps a backup of the file as it stood before this save, so the backup still
      // has the name Circle while the package has Circle 2P.
      Assert.True( cs.Save( true ) );

      Assert.Equal( "Circle", new CustomizationSection( backup ).FindMenuMacro( "ID_Circle" ).macro.Name );
      Assert.Equal( "Circle 2P", new CustomizationSection( cuix ).FindMenuMacro( "ID_Circle" ).macro.Name );
    }

    [Fact]
    public void SaveAs_WritesPackageUnderNewName()
    {
      CustomizationSection cs = new CustomizationSection( SampleCui );
      string copy = Path.Combine( Dir, "copy.cui" );

      Assert.True( cs.SaveAs( copy ) );

      // A .cui target is written as a package.
      Assert.Equal( Path.ChangeExtension( copy, ".cuix" ), cs.CUIFileName );
      // The requested .cui path itself is not created; CUIFileName now points at the .cuix and the
      // section counts as saved.
      Assert.False( File.Exists( copy ) );
      Assert.False( cs.IsModified );
      AssertSampleContent( new CustomizationSection( cs.CUIFileName ) );
    }

    [Fact]
    public void MenuPackage_ReadsPartsAndRefusesANonPackage()
    {
      string cuix = MakeCuix();
      using ( MenuPackage mp = new MenuPackage() )
      {
        Assert.True( mp.OpenPackageForRead( cuix ) );
        Assert.True( mp.HasPart( MenuPackage.ToolbarRoot ) );
        Assert.False( mp.HasPart( "Missing.cui" ) );
        // On an opened package a missing part gives null rather than an exception.
        Assert.Null( mp.GetPartStreamForRead( "Missing.cui" ) );

        using ( Stream s = mp.GetPartStreamForRead( "MenuGroup.cui" ) )
          Assert.Equal( "SAMPLE", XDocument.Load( s ).Root.Attribute( "Name" ).Value );

        DateTime modified;
        Assert.True( mp.TryGetPartModifiedDate( "PopMenuRoot.cui", out modified ) );
        // MakeCuix wrote the package moments earlier, so the part's date must fall between five
        // minutes ago and one minute ahead.
        Assert.InRange( modified, DateTime.Now.AddMinutes( -5 ), DateTime.Now.AddMinutes( 1 ) );
        Assert.False( mp.TryGetPartModifiedDate( "Missing.cui", out modified ) );
      }

      string bad = Path.Combine( Dir, "bad.cuix" );
      File.WriteAllText( bad, "not a zip package" );
      using ( MenuPackage mp = new MenuPackage() )
      {
        // On a file that is not a package, opening fails and no part is found, and asking for a
        // part stream throws IOException instead of returning null.
        Assert.False( mp.OpenPackageForRead( bad ) );
        Assert.False( mp.HasPart( MenuPackage.Header ) );
        Assert.Throws<IOException>( () => mp.GetPartStreamForRead( MenuPackage.Header ) );
      }
    }

    [Fact]
    public void MenuPackage_GetImageType()
    {
      // An empty name is unknown, and a name like RCDATA_16_LINE is a resource image.
      Assert.Equal( MenuPackage.ImageType.eUnknown, MenuPackage.GetImageType( "" ) );
      Assert.Equal( MenuPackage.ImageType.eResourceImage, MenuPackage.GetImageType( "RCDATA_16_LINE" ) );
      // A path running through a .cuix segment names a file inside that package, while the .cuix
      // path alone is unknown; other paths, bare file names included, are loose files on disk.
      Assert.Equal( MenuPackage.ImageType.ePackageLooseFile, MenuPackage.GetImageType( "C:\\menus\\menus.cuix\\line.bmp" ) );
      Assert.Equal( MenuPackage.ImageType.eUnknown, MenuPackage.GetImageType( "C:\\menus\\menus.cuix" ) );
      Assert.Equal( MenuPackage.ImageType.eFSLooseFile, MenuPackage.GetImageType( "C:\\icons\\line.bmp" ) );
      Assert.Equal( MenuPackage.ImageType.eFSLooseFile, MenuPackage.GetImageType( "line.bmp" ) );
    }
  }
}
