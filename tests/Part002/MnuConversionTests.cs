/*
 * Loads menu source files through CustomizationSection and checks what the conversion builds.
 * CheckSample walks the resulting menu group, pop menus, toolbars, image, screen and tablet menus,
 * and accelerators. It runs both on the converted file and on a package saved from it, which shows
 * that saving keeps the converted structure. Data files are copied into the test folder before
 * they are loaded.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Customization;
using Autodesk.AutoCAD.MNUParser;
using Xunit;

namespace Tests.Part002
{
    public class MnuConversionTests : FolderTest
    {
        /// <summary>
        /// Copies a shipped data file into this test's folder and returns the path of the copy.
        /// </summary>
        private string Copy(string name)
        {
            string path = Path.Combine(Dir, name);
            File.Copy(DataFile(name), path);
            return path;
        }

        /// <summary>
        /// Single throws unless exactly one pop menu has the given ID.
        /// </summary>
        private static PopMenu Pop(CustomizationSection cs, string id)
        {
            return cs.MenuGroup.PopMenus.Cast<PopMenu>().Single(p => p.ElementID == id);
        }

        /// <summary>
        /// Renders each item as text: a submenu reference as -&gt; plus its target ID, a separator
        /// as --, and anything else as its name. A whole menu can then be compared as one string
        /// array.
        /// </summary>
        private static string[] Items(PopMenu pop)
        {
            return pop.PopMenuItems.Cast<PopMenuItemBase>().Select(i => i is PopMenuRef ? "->" + ((PopMenuRef)i).MenuReference
                : ((PopMenuItem)i).IsSeparator ? "--" : ((PopMenuItem)i).Name).ToArray();
        }

        private static void CheckSample(CustomizationSection cs)
        {
            MenuGroup g = cs.MenuGroup;
            Assert.Equal("SAMPLE", g.Name);
            MacroGroup macros = g.MacroGroups.Cast<MacroGroup>().Single(m => m.Name == "SAMPLEMacros");
            Assert.Contains(macros.MenuMacros.Cast<MenuMacro>(), m => m.ElementID == "ID_LineLbl" && m.macro.Command == "^C^C_line");
            Assert.Equal(3, g.DigitizerButtons.Cast<ButtonGroup>().Single().ButtonItems.Count);
            Assert.Equal(2, g.MouseButtons.Cast<ButtonGroup>().Single().ButtonItems.Count);

            // Label prefixes such as ~ and ! stay part of the item names, and the submenu appears
            // as a reference to ID_MnDraw.
            Assert.Equal(new[] { "&New...", "~&Open...", "--", "! &Units", "->ID_MnDraw", "E&xit" }, Items(Pop(cs, "ID_MnFile")));
            Assert.Equal(new[] { "&Line", "->ID_MnCircle" }, Items(Pop(cs, "ID_MnDraw")));
            Assert.Equal(new[] { "Center, &Radius", "&2 Points" }, Items(Pop(cs, "ID_MnCircle")));

            Toolbar sample = g.Toolbars.Cast<Toolbar>().Single(t => t.Name == "Sample");
            Assert.Equal(ToolbarOrient.left, sample.ToolbarOrient);
            Assert.Equal("Sample drawing tools", sample.Description);
            object[] items = sample.ToolbarItems.Cast<object>().ToArray();
            Assert.Equal("Line", ((ToolbarButton)items[0]).Name);
            Assert.True(((ToolbarButton)items[1]).IsSeparator);
            // The flyout's toolbar reference is qualified with the group name.
            Assert.Equal("SAMPLE.TB_ZOOM", ((ToolbarFlyout)items[2]).ToolbarReference);
            Assert.Equal(ControlType.LayerControl, ((ToolbarControl)items[3]).ControlType);
            Toolbar zoom = g.Toolbars.Cast<Toolbar>().Single(t => t.Name == "Zoom");
            Assert.Equal(ToolbarVisible.hide, zoom.ToolbarVisible);
            Assert.Equal(200, zoom.YCoordinate);

            ImageMenu image = g.ImageMenus.Cast<ImageMenu>().Single();
            Assert.Equal("Select Polygon", image.DialogTitle);
            ImageMenuItem quad = image.ImageMenuItems.Cast<ImageMenuItem>().First();
            Assert.Equal("slides", quad.SlideLibrary);
            Assert.Equal("pm-quad", quad.SlideName);

            ScreenMenu[] screens = g.ScreenMenus.Cast<ScreenMenu>().ToArray();
            Assert.Equal(4, screens[0].ScreenMenuItems.Count);
            // The third item of the first screen menu is a blank line.
            Assert.True(screens[0].ScreenMenuItems.Cast<ScreenMenuItem>().ElementAt(2).BlankLine);
            Assert.Equal(3, screens[1].StartLine);
            Assert.Equal(3, g.TabletMenus.Cast<TabletMenu>().Single().TabletMenuItems.Count);

            MenuAccelerator[] keys = g.Accelerators.Cast<MenuAccelerator>().ToArray();
            // There are three accelerators: Ctrl+N, Shift+Ctrl+S, and F1 with no modifier. The
            // function key sets VirtualCharacter and leaves AcceleratorCharacter null.
            Assert.Equal(new[] { AcceleratorKey.CTRL, AcceleratorKey.SHIFTCTRL, AcceleratorKey.NONE }, keys.Select(a => a.KeyCombo.ModifierKey).ToArray());
            Assert.Equal(new[] { "N", "S", null }, keys.Select(a => a.KeyCombo.AcceleratorCharacter).ToArray());
            Assert.Equal("F1", keys[2].KeyCombo.VirtualCharacter);
            Assert.Equal("ID_New", keys[0].MenuMacroReference.ElementID);
            // The accelerator resolves to its macro, which carries the help text.
            Assert.Equal("Creates a new drawing:  NEW", keys[0].MenuMacroReference.macro.HelpString);
        }

        [Fact]
        public void MnuFileConvertsAndSavesAsPackage()
        {
            CustomizationSection cs = new CustomizationSection(Copy("sample.mnu"));
            CheckSample(cs);

            string cuix = Path.Combine(Dir, "converted.cuix");
            // Saving as .cuix and reopening must give the same structure, which is why CheckSample
            // runs twice.
            Assert.True(cs.SaveAs(cuix));
            CheckSample(new CustomizationSection(cuix));
        }

        [Fact]
        public void SyntaxErrorDropsOnlyItsLine()
        {
            CustomizationSection cs = new CustomizationSection(Copy("syntaxerror.mnu"));
            // ErrorCount is read from Parser right after the load. It reports one error, and the
            // menu keeps only the line that parsed.
            Assert.Equal(1, Parser.ErrorCount());
            Assert.Equal(new[] { "&Open..." }, Items(Pop(cs, "ID_MnFile")));
        }

        [Fact]
        public void SecondMenuGroupEndsConversion()
        {
            string path = Path.Combine(Dir, "twogroups.mnu");
            // The file holds two menu groups. Only the first is converted, so group TWO and its
            // POP2 menu are absent.
            File.WriteAllLines(path, new[] { "***MENUGROUP=ONE", "***POP1", "**P1", "ID_P1 [&One]", "ID_A [&A]^C^C_a",
                                             "***MENUGROUP=TWO", "***POP2", "**P2", "ID_P2 [&Two]", "ID_B [&B]^C^C_b" });
            CustomizationSection cs = new CustomizationSection(path);
            Assert.Equal("ONE", cs.MenuGroup.Name);
            Assert.Equal(new[] { "ID_P1" }, cs.MenuGroup.PopMenus.Cast<PopMenu>().Select(p => p.ElementID).ToArray());
        }
    }
}
