/*
 * Runs xUnit facts over the ribbon part of a customization package, each starting from a shipped
 * data file copied into the test's own temporary folder, so saves never touch the shipped data.
 * One fact reads tabs and panels and saves a change. Another adds a workspace tab, then merges,
 * adds and removes partial tabs according to each tab's workspace behaviour while tracking the tab
 * count. A third checks that workspace tabs survive a save and reload, and the last two cover the
 * id helpers and the quick access toolbar XML round trip.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Customization;
using Xunit;

namespace Tests.Part002
{
    /// <summary>
    /// Ribbon tabs and panels in the RibbonRoot part, workspace tabs added, merged and removed
    /// after each tab's workspace behaviour, the id helpers and the quick access toolbar data.
    /// </summary>
    public class RibbonTests : FolderTest
    {
        /// <summary>
        /// Loads the shipped data file, saves it under packageName in the test folder and reopens
        /// that copy. The SaveAs result is asserted, so a failed copy stops the test here rather
        /// than at a later lookup.
        /// </summary>
        private CustomizationSection OpenPackage(string dataFile, string packageName)
        {
            string file = Path.Combine(Dir, packageName);
            Assert.True(new CustomizationSection(DataFile(dataFile)).SaveAs(file));
            return new CustomizationSection(file);
        }

        [Fact]
        public void TabsAndPanelsAreReadAndWritten()
        {
            CustomizationSection cs = OpenPackage("partial.cui", "part.cuix");
            RibbonRoot root = cs.MenuGroup.RibbonRoot;

            // partial.cui holds three tabs (merge, add-only and hidden) and a single panel, which
            // the checks after reload rely on.
            Assert.Equal(3, root.RibbonTabSources.Count);
            RibbonTabSource merge = root.FindTab("ID_PTabMerge");
            Assert.Equal("PartHome", merge.Name);
            Assert.Equal(TabWorkspaceBehavior.MergeTabOnly, merge.WorkspaceBehavior);
            Assert.Equal(DefaultDisplay.AddToWorkspace, merge.DefaultDisplay);
            Assert.Equal("ID_PPanel", merge.Find("ID_PPanel").PanelId);
            Assert.Equal(TabWorkspaceBehavior.AddTabOnly, root.FindTab("ID_PTabAdd").WorkspaceBehavior);
            Assert.Equal(DefaultDisplay.DoNotAddToWorkspace, root.FindTab("ID_PTabHidden").DefaultDisplay);
            // The alias lookup must return the very object the id lookup returns, not an equal
            // copy.
            Assert.Same(root.FindTab("ID_PTabMerge"), root.FindTabWithAlias("Home"));
            Assert.Equal("PartPanel", root.FindPanel("ID_PPanel").Name);

            // a tab changed and saved is read back from the package's RibbonRoot part alone
            root.FindTab("ID_PTabHidden").WorkspaceBehavior = TabWorkspaceBehavior.MergeTabOnly;
            // The modified flag for the RibbonRoot collection is checked before saving, showing
            // that setting the behaviour marks the group as changed.
            Assert.True(cs.MenuGroup.IsModified(MenuGroup.ItemsCollection.RibbonRoot));
            Assert.True(cs.Save());
            // Opening with only "RibbonRoot.cui" in the part list shows the change was written
            // into that part; the tab and panel counts confirm nothing else in it was lost.
            CustomizationSection back = new CustomizationSection(cs.CUIFileName, new[] { "RibbonRoot.cui" });
            Assert.Equal(TabWorkspaceBehavior.MergeTabOnly, back.MenuGroup.RibbonRoot.FindTab("ID_PTabHidden").WorkspaceBehavior);
            Assert.Equal(3, back.MenuGroup.RibbonRoot.RibbonTabSources.Count);
            Assert.Single(back.MenuGroup.RibbonRoot.RibbonPanelSources);
        }

        [Fact]
        public void WorkspaceTabsFollowTheTabWorkspaceBehavior()
        {
            CustomizationSection main = OpenPackage("sample.cui", "main.cuix");
            CustomizationSection part = OpenPackage("partial.cui", "part.cuix");
            Workspace ws = main.getWorkspace("Main");
            RibbonRoot partRoot = part.MenuGroup.RibbonRoot;

            RibbonTabSource home = new RibbonTabSource(main.MenuGroup.RibbonRoot);
            home.ElementID = "ID_Home";
            home.Aliases.Add("Home");
            main.MenuGroup.RibbonRoot.RibbonTabSources.Add(home);
            // The same tab and "SAMPLE" name must yield one reference: FindWSTab returns it, and a
            // second CreateWSTab returns null instead of a duplicate.
            WSRibbonTabSourceReference wsHome = main.CreateWSTab(ws, home, "SAMPLE", null);
            Assert.NotNull(wsHome);
            Assert.Same(wsHome, main.FindWSTab(ws, home, "SAMPLE"));
            Assert.Null(main.CreateWSTab(ws, home, "SAMPLE", null));

            // MergeTabOnly: the partial tab's panels join the primary tab of the same alias
            RibbonTabSource merge = partRoot.FindTab("ID_PTabMerge");
            // The merge tab carries the alias "Home", matching home's alias, so its panel goes
            // into wsHome. The returned collection holds that existing reference, and the panel id
            // is qualified with the partial's group, giving "PART.ID_PPanel".
            System.Collections.ICollection merged = main.MergeOrAddTabToWorkspace(ws, merge);
            Assert.Same(wsHome, merged.Cast<object>().Single());
            Assert.Equal("PART.ID_PPanel", wsHome.Panels.Cast<WSRibbonPanelSourceReference>().Single().PanelId);
            // A merged tab gets no workspace tab of its own.
            Assert.Null(main.FindWSTab(ws, merge, "PART"));

            // AddTabOnly adds a tab even where one of the same alias exists
            RibbonTabSource add = partRoot.FindTab("ID_PTabAdd");
            // Giving the add-only tab the same alias shows the alias is ignored under AddTabOnly:
            // a new tab appears and wsHome still has one panel.
            add.Aliases.Add("Home");
            WSRibbonTabSourceReference wsAdd = (WSRibbonTabSourceReference)main.MergeOrAddTabToWorkspace(ws, add).Cast<object>().Single();
            Assert.Same(wsAdd, main.FindWSTab(ws, add, "PART"));
            Assert.Single(wsHome.Panels);

            // MergeOrAddTab adds the tab when no alias matches; MergeTabOnly then adds nothing
            RibbonTabSource other = partRoot.FindTab("ID_PTabHidden");
            // ID_PTabHidden shares no alias with home, so under MergeTabOnly both calls find no
            // target and return empty collections.
            other.WorkspaceBehavior = TabWorkspaceBehavior.MergeTabOnly;
            Assert.Empty(main.MergeOrAddTabToWorkspace(ws, other));
            Assert.Empty(main.MergeWSTab(ws, other));
            other.WorkspaceBehavior = TabWorkspaceBehavior.MergeOrAddTab;
            Assert.NotNull(main.MergeOrAddTabToWorkspace(ws, other).Cast<object>().Single());
            Assert.NotNull(main.FindWSTab(ws, other, "PART"));
            // Three workspace tabs now exist: home, the add-only tab and this one.
            Assert.Equal(3, ws.WorkspaceRibbonRoot.WorkspaceTabs.Count);

            // a merged tab is removed by taking its panels out of the primary tab
            Assert.True(main.RemoveTabFromWorkspace(ws, merge));
            Assert.Empty(wsHome.Panels);
            Assert.Same(wsHome, main.FindWSTab(ws, home, "SAMPLE"));
            Assert.False(main.RemoveTabFromWorkspace(ws, merge));
            Assert.True(main.RemoveTabFromWorkspace(ws, add));
            Assert.Null(main.FindWSTab(ws, add, "PART"));
            // The count drops from 3 to 2 once the add-only tab is removed.
            Assert.Equal(2, ws.WorkspaceRibbonRoot.WorkspaceTabs.Count);
        }

        [Fact]
        public void WorkspaceTabsAddedOrRemovedAreSaved()
        {
            CustomizationSection cs = OpenPackage("sample.cui", "main.cuix");
            RibbonTabSource home = new RibbonTabSource(cs.MenuGroup.RibbonRoot);
            home.ElementID = "ID_Home";
            cs.MenuGroup.RibbonRoot.RibbonTabSources.Add(home);
            WSRibbonTabSourceReference wsHome = cs.CreateWSTab(cs.getWorkspace("Main"), home, "SAMPLE", null);
            Assert.True(cs.Save());
            CustomizationSection back = new CustomizationSection(cs.CUIFileName);
            WSRibbonRoot root = back.getWorkspace("Main").WorkspaceRibbonRoot;
            Assert.NotNull(root.FindTabReference("SAMPLE", "ID_Home"));

            // Replace takes the other root's settings and empties this root's tabs, not the other's
            WSRibbonRoot copy = root.Clone();
            // The clone gets root's settings but ends with no tabs, while root keeps its one tab.
            copy.Replace(root);
            Assert.Empty(copy.WorkspaceTabs);
            Assert.Single(root.WorkspaceTabs);

            // Removing through cs, the section that created wsHome, and saving leaves the reloaded
            // workspace with no tabs.
            cs.RemoveWSTab(cs.getWorkspace("Main"), wsHome);
            Assert.True(cs.Save());
            back = new CustomizationSection(cs.CUIFileName);
            Assert.Empty(back.getWorkspace("Main").WorkspaceRibbonRoot.WorkspaceTabs);
        }

        [Fact]
        public void RibbonUtilSplitsAndFormatsQualifiedIdsAndComparesAliasesWithoutCase()
        {
            // Group and id are joined with a dot; a null group yields the bare id.
            Assert.Equal("MAIN.Home", RibbonUtil.FormatId("MAIN", "Home"));
            Assert.Equal("Home", RibbonUtil.FormatId(null, "Home"));
            // The split is at the first dot, so "MAIN.Home.Draw" gives group "MAIN" and id
            // "Home.Draw". A leading dot counts as no group, so ".Home" comes back whole.
            Assert.Equal("MAIN", RibbonUtil.ExtractMenuGroupName("MAIN.Home.Draw"));
            Assert.Equal("Home.Draw", RibbonUtil.ExtractId("MAIN.Home.Draw"));
            Assert.Equal(".Home", RibbonUtil.ExtractId(".Home"));
            Assert.False(RibbonUtil.HasMenuGroup(".Home"));
            Assert.True(RibbonUtil.HasMenuGroup("MAIN.Home"));
            Assert.Null(RibbonUtil.ExtractId(null));

            RibbonTabSource a = new RibbonTabSource(new CustomizationSection().MenuGroup.RibbonRoot);
            RibbonTabSource b = new RibbonTabSource(new CustomizationSection().MenuGroup.RibbonRoot);
            // Two empty alias lists compare unequal. "Home" and "HOME" match, and an extra alias
            // on one side breaks the match.
            Assert.False(RibbonUtil.IsEqual(a.Aliases, b.Aliases));
            a.Aliases.Add("Home");
            b.Aliases.Add("HOME");
            Assert.True(RibbonUtil.IsEqual(a.Aliases, b.Aliases));
            b.Aliases.Add("Extra");
            Assert.False(RibbonUtil.IsEqual(a.Aliases, b.Aliases));
        }

        [Fact]
        public void QuickAccessToolbarItemsAreWrittenAndReadBack()
        {
            QuickAccessToolbarData data = new QuickAccessToolbarData();
            data.Id = "ID_QAT";
            data.Orientation = QuickAccessToolbarOrientation.Below;

            // The written XML carries the toolbar id as a ToolbarId attribute.
            string xml = QuickAccessToolbarUtil.WriteQuickAccessToolbarItems(data);
            Assert.Contains("ToolbarId=\"ID_QAT\"", xml);

            QuickAccessToolbarData back = QuickAccessToolbarUtil.ReadQuickAccessToolbarItems(xml);
            Assert.Equal("ID_QAT", back.Id);
            Assert.Equal(QuickAccessToolbarOrientation.Below, back.Orientation);
            // Truncated XML yields null rather than an exception.
            Assert.Null(QuickAccessToolbarUtil.ReadQuickAccessToolbarItems("<QuickAccessToolbarItems"));
        }
    }
}
