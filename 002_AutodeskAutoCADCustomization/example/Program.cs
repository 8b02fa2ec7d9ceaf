/*
 * Loads the customization file named by the first argument into a CustomizationSection and prints
 * its contents to the console. It prints the menu group name, the macros, the pop menus with their
 * items, the toolbars with their buttons, the workspaces and the ribbon tabs. If a second argument
 * is given, it then saves the section under that name. The exit code is 2 for missing arguments, 1
 * when the save fails and 0 otherwise.
 */
using System;
using Autodesk.AutoCAD.Customization;

namespace CuiExample
{
  /// <summary>
  /// Opens the customization file (.cuix, .cui or .mnu) named on the command line, prints its content and,
  /// given a second name, saves the section under that name.
  /// </summary>
  internal static class Program
  {
    private static int Main( string[] args )
    {
      if ( args.Length < 1 )
      {
        Console.Error.WriteLine( "usage: CuiExample <file.cuix|file.cui|file.mnu> [saveas.cuix]" );
        // Code 2 is kept apart from 1, which only a failed save returns.
        return 2;
      }

      CustomizationSection cs = new CustomizationSection( args[0] );
      Console.WriteLine( "Menu group: " + cs.MenuGroupName );

      foreach ( MacroGroup group in cs.MenuGroup.MacroGroups )
        foreach ( MenuMacro macro in group.MenuMacros )
          Console.WriteLine( "Macro {0}: {1} = {2}", macro.ElementID, macro.macro.Name, macro.macro.Command );

      foreach ( PopMenu pop in cs.MenuGroup.PopMenus )
      {
        Console.WriteLine( "Pop menu {0}: {1}", pop.ElementID, pop.Name );
        foreach ( PopMenuItemBase item in pop.PopMenuItems )
        {
          // A pop menu entry is either a plain item or a reference to another menu; entries of any
          // other kind print nothing.
          PopMenuItem menuItem = item as PopMenuItem;
          if ( menuItem != null )
            Console.WriteLine( "  " + ( menuItem.IsSeparator ? "--" : menuItem.Name ) );
          else if ( item is PopMenuRef )
            Console.WriteLine( "  -> " + ( (PopMenuRef)item ).MenuReference );
        }
      }

      foreach ( Toolbar tb in cs.MenuGroup.Toolbars )
      {
        Console.WriteLine( "Toolbar {0}: {1}", tb.ElementID, tb.Name );
        foreach ( ToolbarItemBase item in tb.ToolbarItems )
        {
          // Only toolbar buttons are printed; other toolbar item kinds are passed over.
          ToolbarButton button = item as ToolbarButton;
          if ( button != null )
            Console.WriteLine( "  " + ( button.IsSeparator ? "--" : button.Name ) );
        }
      }

      foreach ( Workspace ws in cs.Workspaces )
        Console.WriteLine( "Workspace {0}: {1}", ws.ElementID, ws.Name );

      foreach ( RibbonTabSource tab in cs.MenuGroup.RibbonRoot.RibbonTabSources )
        Console.WriteLine( "Ribbon tab {0}: {1}", tab.ElementID, tab.Name );

      if ( args.Length > 1 )
      {
        // SaveAs reports failure by returning false rather than throwing, and that ends the run
        // with code 1.
        if ( !cs.SaveAs( args[1] ) )
        {
          Console.Error.WriteLine( "Could not save " + args[1] );
          return 1;
        }
        Console.WriteLine( "Saved " + cs.CUIFileName );
      }
      return 0;
    }
  }
}
