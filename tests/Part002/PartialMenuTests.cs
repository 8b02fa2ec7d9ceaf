/*
 * Covers attaching a partial package to a primary one. The constructor, which xUnit runs for every
 * test, saves sample.cui as main.cuix and partial.cui as part.cuix, so each test starts from fresh
 * packages. AddPartialMenu loads the partial and links it to its parent. It lists the file in
 * PartialCuiFiles and merges some of the partial's toolbars, pop menus and tabs into the Main
 * workspace. RemovePartialMenu undoes each of those.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Customization;
using Xunit;

namespace Tests.Part002
{
    /// <summary>
    /// Partial customization files: a second package with another menu group attached to the
    /// primary file, its items merged into and taken out of the workspaces.
    /// </summary>
    public class PartialMenuTests : FolderTest
    {
        private readonly string mMainFile;
        private readonly string mPartFile;

        public PartialMenuTests()
        {
            mMainFile = Path.Combine(Dir, "main.cuix");
            mPartFile = Path.Combine(Dir, "part.cuix");
            Assert.True(new CustomizationSection(DataFile("sample.cui")).SaveAs(mMainFile));
            Assert.True(new CustomizationSection(DataFile("partial.cui")).SaveAs(mPartFile));
        }

        private static Workspace MainWorkspace(CustomizationSection cs)
        {
            return cs.getWorkspace("Main");
        }

        [Fact]
        public void AddPartialMenuJoinsWorkspacesAndRemoveTakesItOut()
        {
            CustomizationSection main = new CustomizationSection(mMainFile);

            Assert.True(main.AddPartialMenu(mPartFile));

            // PART is the menu group name of partial.cui and is the key the partial is looked up
            // by.
            CustomizationSection part = main.getPartialCUI("PART");
            Assert.NotNull(part);
            Assert.Same(part, main.getPartialCUIs().Cast<CustomizationSection>().Single());
            Assert.Same(main, part.ParentCUI);
            Assert.True(main.PartialCuiFiles.Contains(mPartFile));

            Workspace ws = MainWorkspace(main);
            // visible toolbars, aliased top-level menus and tabs marked AddToWorkspace join
            Assert.Contains(ws.WorkspaceToolbars.Cast<WorkspaceToolbar>(), t => t.ToolbarId == "TB_PDraw" && t.MenuGroup == "PART");
            // The toolbar TB_PHidden, the pop menu ID_PContext and the tab ID_PTabHidden are left
            // out of the workspace.
            Assert.DoesNotContain(ws.WorkspaceToolbars.Cast<WorkspaceToolbar>(), t => t.ToolbarId == "TB_PHidden");
            Assert.Contains(ws.WorkspacePopMenus.Cast<WorkspacePopMenu>(), p => p.PopMenuID == "ID_PMenu" && p.MenuGroup == "PART");
            Assert.DoesNotContain(ws.WorkspacePopMenus.Cast<WorkspacePopMenu>(), p => p.PopMenuID == "ID_PContext");
            // FindWSTab returns the workspace's reference to that tab of the named group, or null
            // when there is none.
            Assert.NotNull(main.FindWSTab(ws, part.MenuGroup.RibbonRoot.FindTab("ID_PTabAdd"), "PART"));
            Assert.Null(main.FindWSTab(ws, part.MenuGroup.RibbonRoot.FindTab("ID_PTabHidden"), "PART"));
            // MergeTabOnly with no primary tab of that alias adds nothing
            Assert.Null(main.FindWSTab(ws, part.MenuGroup.RibbonRoot.FindTab("ID_PTabMerge"), "PART"));

            // Removal names both the file and the menu group.
            Assert.True(main.RemovePartialMenu(mPartFile, "PART"));

            Assert.Null(main.getPartialCUI("PART"));
            Assert.Empty(main.getPartialCUIs());
            Assert.Null(part.ParentCUI);
            Assert.False(main.PartialCuiFiles.Contains(mPartFile));
            // ws was fetched before the removal, so these checks show the same Workspace object is
            // edited in place.
            Assert.DoesNotContain(ws.WorkspaceToolbars.Cast<WorkspaceToolbar>(), t => t.MenuGroup == "PART");
            Assert.DoesNotContain(ws.WorkspacePopMenus.Cast<WorkspacePopMenu>(), p => p.MenuGroup == "PART");
            Assert.DoesNotContain(ws.WorkspaceRibbonRoot.WorkspaceTabs.Cast<WSRibbonTabSourceReference>(), t => t.MenuGroup == "PART");
        }

        [Fact]
        public void PartialMenuEntrySurvivesSaveAndIsRenamed()
        {
            CustomizationSection main = new CustomizationSection(mMainFile);
            Assert.True(main.AddPartialMenu(mPartFile));
            // Saving the primary stores the partial's file entry in it, so a reopened section
            // lists the partial again.
            Assert.True(main.Save());

            CustomizationSection reopened = new CustomizationSection(mMainFile);
            Assert.True(reopened.PartialCuiFiles.Contains(mPartFile));

            string renamed = Path.Combine(Dir, "renamed.cuix");
            // The new file name comes first and the old one second; renamed.cuix does not exist
            // yet, and the change marks the header section modified.
            Assert.True(reopened.ReplacePartialMenuName(renamed, mPartFile));
            Assert.False(reopened.PartialCuiFiles.Contains(mPartFile));
            Assert.True(reopened.PartialCuiFiles.Contains(renamed));
            Assert.True(reopened.HeaderSectionIsModified);
        }

        [Fact]
        public void APartialFoundAndRemovedUnderItsNewMenuGroupName()
        {
            CustomizationSection main = new CustomizationSection(mMainFile);
            Assert.True(main.AddPartialMenu(mPartFile));
            CustomizationSection part = main.getPartialCUI("PART");

            // After the partial's group is renamed, lookup and removal work under the new name
            // only.
            part.MenuGroupName = "PIECE";
            Assert.Same(part, main.getPartialCUI("PIECE"));
            Assert.Null(main.getPartialCUI("PART"));
            Assert.True(main.RemovePartialMenu(mPartFile, "PIECE"));
            Assert.Empty(main.getPartialCUIs());
        }

        [Fact]
        public void AddPartialMenuRefusesSameGroupPrimaryFileOtherExtensionAndRepeats()
        {
            CustomizationSection main = new CustomizationSection(mMainFile);
            string sameGroup = Path.Combine(Dir, "samegroup.cuix");
            File.Copy(mMainFile, sameGroup);

            // samegroup.cuix is a copy of the primary and so carries the same menu group; it is
            // refused, as are the primary itself, a .cui file and a missing path, and none of
            // these leaves a partial or a file entry behind.
            Assert.False(main.AddPartialMenu(sameGroup));
            Assert.False(main.AddPartialMenu(mMainFile));
            Assert.False(main.AddPartialMenu(DataFile("partial.cui")));
            Assert.False(main.AddPartialMenu(Path.Combine(Dir, "missing.cuix")));
            Assert.Empty(main.getPartialCUIs());
            Assert.Empty(main.PartialCuiFiles);

            // A path without an extension is accepted; the next call with part.cuix is then
            // refused as a repeat, so both name the same package.
            Assert.True(main.AddPartialMenu(Path.Combine(Dir, "part")));
            Assert.False(main.AddPartialMenu(mPartFile));
            Assert.Single(main.getPartialCUIs());
        }
    }
}
