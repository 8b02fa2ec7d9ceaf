/*
 * Tests the customization section's workspace API. They cover creating and finding the menu,
 * toolbar and quick access toolbar entries of a workspace by menu group name, and adding or
 * removing such entries across every workspace. They also check that renaming and deleting a
 * workspace keep the header's workspace configurations in step. The last test runs the refresh
 * sequence, which opens with startWorkspaceConfigRoot, continues through UpdateWorkspace and the
 * UpdateWS and UpdateESW calls, and ends with UpdateWorkspaceComplete, which writes the file the
 * section was saved to. Each test builds its section with EditTests.NewSection("WSG"), so "WSG" is
 * the menu group name used in every lookup.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Customization;
using Xunit;

namespace Tests.Part002
{
    /// <summary>Workspace entries, workspace rename/delete, and the refresh of a workspace from the host's layout.</summary>
    public class WorkspaceTests : FolderTest
    {
        /// <summary>
        /// Each entry kind can exist once per workspace: lookups only match the menu group name
        /// they were created under, and a second create returns null.
        /// </summary>
        [Fact]
        public void CreateAndFindWorkspaceEntriesOncePerMenuAndToolbar()
        {
            CustomizationSection cs = EditTests.NewSection("WSG");
            PopMenu pop = cs.CreatePopMenu(true);
            Toolbar tb = new Toolbar("Draw", cs.MenuGroup);
            QuickAccessToolbar qat = new QuickAccessToolbar(cs.MenuGroup);
            Workspace ws = new Workspace(cs, "Main");

            WorkspacePopMenu wsPop = cs.CreateWSPop(ws, pop, "WSG");
            WorkspaceToolbar wsTb = cs.CreateWSToolbar(ws, tb, cs);
            WorkspaceQuickAccessToolbar wsQat = cs.CreateWSQuickAccessToolbar(ws, qat, cs);

            Assert.Equal(pop.ElementID, wsPop.PopMenuID);
            Assert.Equal(1, wsPop.Display);
            Assert.Equal("WSG", wsTb.MenuGroup);
            Assert.Equal(tb.ElementID, wsTb.ToolbarId);
            Assert.Same(wsQat, ws.WorkspaceQuickAccessToolbar);
            Assert.Same(wsPop, cs.FindWSPop(ws, pop, "WSG"));
            Assert.Same(wsTb, cs.FindWSToolbar(ws, tb, "WSG"));
            Assert.Same(wsQat, cs.FindWSQuickAccessToolbar(ws, qat, "WSG"));
            Assert.Null(cs.FindWSPop(ws, pop, "OTHER"));

            // A repeated create adds nothing, which the Single checks below confirm.
            Assert.Null(cs.CreateWSPop(ws, pop, "WSG"));
            Assert.Null(cs.CreateWSToolbar(ws, tb, cs));
            Assert.Null(cs.CreateWSQuickAccessToolbar(ws, qat, cs));
            Assert.Single(ws.WorkspacePopMenus);
            Assert.Single(ws.WorkspaceToolbars);
            // A null workspace is rejected with ArgumentNullException rather than a null result.
            Assert.Throws<ArgumentNullException>(() => cs.FindWSToolbar(null, tb, "WSG"));
        }

        [Fact]
        public void AddAndRemoveInAllWorkspaces()
        {
            CustomizationSection cs = EditTests.NewSection("WSG");
            PopMenu pop = cs.CreatePopMenu(true);
            Toolbar tb = new Toolbar("Draw", cs.MenuGroup);
            QuickAccessToolbar qat = new QuickAccessToolbar(cs.MenuGroup);
            Workspace a = new Workspace(cs, "A"), b = new Workspace(cs, "B");
            cs.CreateWSPop(a, pop, "WSG");
            cs.CreateWSToolbar(a, tb, cs).Display = 0;   // an entry already there keeps its display

            // Workspace A already has both entries, so adding to all workspaces must leave exactly
            // one of each in A and B.
            cs.AddWSPopToAllWorkspaces(pop, cs);
            cs.AddWSToolbarToAllWorkspaces(tb, cs);
            cs.AddWSQuickAccessToolbarToAllWorkspaces(qat, cs);
            // Display 0 survives in A, while B's new entry gets the default of 1.
            Assert.Equal(0, cs.FindWSToolbar(a, tb, "WSG").Display);
            Assert.Equal(1, cs.FindWSToolbar(b, tb, "WSG").Display);
            foreach (Workspace ws in new[] { a, b })
            {
                Assert.Single(ws.WorkspacePopMenus);
                Assert.Single(ws.WorkspaceToolbars);
                Assert.NotNull(cs.FindWSQuickAccessToolbar(ws, qat, "WSG"));
            }

            cs.RemoveWSPopFromAllWorkspaces(pop, cs);
            cs.RemoveWSToolbarFromAllWorkspaces(tb, cs);
            Assert.All(new[] { a, b }, ws => { Assert.Empty(ws.WorkspacePopMenus); Assert.Empty(ws.WorkspaceToolbars); });
        }

        [Fact]
        public void RenameAndDeleteWorkspaceWithItsConfig()
        {
            CustomizationSection cs = EditTests.NewSection("WSG");
            new Workspace(cs, "Alpha");
            Workspace b = new Workspace(cs, "Beta");
            cs.UpdateWorkspaceConfig("Alpha", true, false);
            cs.UpdateWorkspaceConfig("Beta", true, true);

            cs.renameWorkspace("Beta", "Gamma");
            Assert.Equal("Gamma", b.Name);
            // Workspace lookup ignores case: "gamma" finds "Gamma".
            Assert.Same(b, cs.getWorkspace("gamma"));
            Assert.Null(cs.getWorkspace("Beta"));
            // Renaming a workspace also renames its configuration entry.
            Assert.Equal(new[] { "Alpha", "Gamma" }, ConfigNames(cs));

            // Renaming a name that is not present throws nothing, and the check below shows
            // nothing changed.
            cs.renameWorkspace("Missing", "Other");
            // Deleting a workspace also drops its configuration.
            cs.deleteWorkspace("Alpha");
            Assert.Equal(new[] { "Gamma" }, cs.Workspaces.Cast<Workspace>().Select(w => w.Name));
            Assert.Equal(new[] { "Gamma" }, ConfigNames(cs));

            cs.UpdateWorkspaceConfig("Beta", true, false);   // listed after Gamma
            // A configuration with no matching workspace can still be deleted by name.
            cs.deleteWorkspaceConfig("Beta");
            Assert.Equal(new[] { "Gamma" }, ConfigNames(cs));
        }

        /// <summary>
        /// Sorts ordinally, so the assertions do not depend on the order in which configurations
        /// are stored.
        /// </summary>
        static string[] ConfigNames(CustomizationSection cs)
        {
            return cs.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs
                .Cast<object>().Select(c => ((WorkspaceConfig)c).Name).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void RefreshFromTheHostLayoutReplacesTheWorkspaceAndSaves()
        {
            // Dir comes from FolderTest and gives each test its own folder for the saved file.
            string file = Path.Combine(Dir, "ws.cuix");
            CustomizationSection cs = EditTests.NewSection("WSG");
            PopMenu pop = cs.CreatePopMenu(true), other = cs.CreatePopMenu(true);
            Toolbar tb = new Toolbar("Draw", cs.MenuGroup);
            Workspace ws = new Workspace(cs, "Main");
            cs.CreateWSPop(ws, other, "WSG");
            // Saving first fixes the path that the completed refresh writes back to, which the
            // reopened section checks at the end.
            Assert.True(cs.SaveAs(file));

            Assert.Null(cs.UpdateWSPop(null, "WSG", pop.ElementID, 1));   // no workspace being refreshed
            // Completing fails when no refresh was started.
            Assert.False(cs.UpdateWorkspaceComplete());

            // The refresh must start here before UpdateWorkspace sets the workspace that the
            // following UpdateWS and UpdateESW calls fill.
            Assert.True(cs.startWorkspaceConfigRoot());
            cs.UpdateWorkspaceConfig("Main", true, false);
            // "MAIN" matches the existing "Main", so the same object is returned and renamed. The
            // string arguments are parsed into toggles: "off" for scroll bars, "on" for the menu
            // bar and "Layout" for the start view.
            Workspace refreshed = cs.UpdateWorkspace("MAIN", null, "off", "on", "ignore", "Layout", "AllOn", "off", "on", "go.scr");
            WorkspacePopMenu wsPop = cs.UpdateWSPop(null, "WSG", pop.ElementID, 1);
            // The orientation is passed as an int and read back as ToolbarOrient.left.
            WorkspaceToolbar wsTb = cs.UpdateWSToolbar(null, "WSG", tb.ElementID, 0, (int)ToolbarOrient.left, 5, 6, 2, 1, 3);
            WorkspaceDockableWindow esw = cs.UpdateESW("Properties", null, 1, "docked", "yes", "off", "no", 2045, "left",
                1, 2, 300, 400, 0, 0, 250, 600, null, "PropWin", "PROPERTIES", 1);

            Assert.Same(ws, refreshed);
            Assert.Equal("MAIN", ws.Name);
            Assert.Equal(OnOffIgnoreToggle.off, ws.ScrollBars);
            Assert.Equal(ModelLayoutIgnoreToggle.Layout, ws.StartOn);
            Assert.Equal(MenuBarToggle.on, ws.MenuBar);
            // The entry created before the refresh for the other menu is dropped, so the refresh
            // replaces the workspace's list rather than merging into it.
            Assert.Equal(new[] { wsPop }, ws.WorkspacePopMenus.Cast<WorkspacePopMenu>());   // the old entry is gone
            Assert.Equal(ToolbarOrient.left, wsTb.ToolbarOrient);
            Assert.Equal(45, esw.TransparencyAmount);
            Assert.Equal(DockableWindowOrient.left, esw.Orientation);
            // A second call with the same "PropWin" identifier updates the existing window instead
            // of adding one, and renames it to "Props".
            Assert.Same(esw, cs.UpdateESW("Props", null, 0, null, null, null, null, 0, "right", 0, 0, 0, 0, 0, 0, 250, 600, null, "PropWin", null, 0));
            Assert.Equal("Props", esw.Name);
            Assert.True(cs.UpdateWorkspaceComplete());
            cs.UpdateWorkspaceConfig("Main", false, true);
            // An unknown name creates a new workspace after the existing ones, and its ElementID
            // comes from the second argument.
            Workspace fresh = cs.UpdateWorkspace("Fresh", "WS_FRESH", null, null, null, null, null, null, null, null);
            Assert.Equal(new[] { "MAIN", "Fresh" }, cs.Workspaces.Cast<Workspace>().Select(w => w.Name));
            Assert.Equal("WS_FRESH", fresh.ElementID);
            // The configuration keeps its original "Main" spelling, so the workspace rename at 119
            // does not rename it.
            Assert.Equal(new[] { "Main" }, ConfigNames(cs));
            Assert.False(((WorkspaceConfig)cs.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs[0]).Display);
            Assert.True(cs.UpdateWorkspaceComplete());

            // Reading the file back shows that the completed refresh wrote everything to disk, not
            // only to memory.
            CustomizationSection reopened = new CustomizationSection(file);
            Workspace back = reopened.getWorkspace("MAIN");
            Assert.Equal("go.scr", back.Script);
            Assert.Equal(new[] { pop.ElementID }, back.WorkspacePopMenus.Cast<WorkspacePopMenu>().Select(p => p.PopMenuID));
            WorkspaceToolbar backTb = back.WorkspaceToolbars.Cast<WorkspaceToolbar>().Single();
            // Positional arguments from the toolbar update map as follows: display 0, X 5, Y 6,
            // rows 2, dock column 3.
            Assert.Equal(new[] { 0, 5, 6, 2, 3 }, new[] { backTb.Display, backTb.XCoordinate, backTb.YCoordinate, backTb.Rows, backTb.DockColumn });
            WorkspaceDockableWindow backEsw = back.DockableWindows.Cast<WorkspaceDockableWindow>().Single();
            Assert.Equal("Props", backEsw.Name);
            Assert.Equal(DockableWindowOrient.right, backEsw.Orientation);
            Assert.NotNull(reopened.getWorkspace("Fresh"));
            // DockWidth comes from the second window update's 250.
            Assert.Equal(250, backEsw.DockWidth);
        }
    }
}
