/*
 * These tests cover the double-click actions of a customization file's menu group, starting from
 * the sample file that ObjectTypeTests.OpenObjects gives. They read the actions, add and rename
 * them, replace them, give them default names and clone them into another file. The edited file is
 * saved under the Dir that FolderTest supplies and read back to check what was stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Customization;
using Xunit;

namespace Tests.Part002
{
    public class DoubleClickTests : FolderTest
    {
        [Fact]
        public void DoubleClickActionsAreReadAddedRenamedAndWritten()
        {
            CustomizationSection cs = ObjectTypeTests.OpenObjects();
            DoubleClickAction text = Assert.Single(cs.MenuGroup.DoubleClickActions.Cast<DoubleClickAction>());
            Assert.Equal("TEXT", text.DxfName);
            Assert.Equal("Edits text", text.Description);
            Assert.Equal("ID_EditText", text.DoubleClickCmd.MacroID);

            var renamed = new List<DoubleClickDxfNameChangedEventArgs>();
            cs.MenuGroup.DoubleClickDxfNameChanged += (s, e) => renamed.Add(e);
            // Building an action on the menu group adds it to the group's collection. This is why
            // two actions are read back, with the lower-case "line" stored as LINE.
            var added = new DoubleClickAction(cs.MenuGroup, "Line", "Edits lines", "line", cs.FindMenuMacro("ID_Properties"));
            text.DxfName = "mtext";
            // Only the assignment to DxfName raised the event, because building the new action
            // raised none. The event carries the old name in upper case.
            DoubleClickDxfNameChangedEventArgs change = Assert.Single(renamed);
            Assert.Equal("TEXT", change.OldDoubleClickDxfName);

            string saved = Path.Combine(Dir, "objects.cuix");
            Assert.True(cs.SaveAs(saved));
            CustomizationSection back = new CustomizationSection(saved);
            DoubleClickCollection actions = back.MenuGroup.DoubleClickActions;
            Assert.Equal(2, actions.Count);
            Assert.Equal("MTEXT", actions[0].DxfName);
            Assert.Equal("ID_EditText", actions[0].DoubleClickCmd.MacroID);
            Assert.Equal("LINE", actions[1].DxfName);
            Assert.Equal("Line", actions[1].Name);
            // The action keeps the ID_Properties macro, so after reloading its command can be
            // reached through the macro reference.
            Assert.Equal("^C^C_properties", actions[1].DoubleClickCmd.MenuMacroReference.macro.Command);
        }

        [Fact]
        public void BuildingAndReplacingAnActionRaiseNoRename()
        {
            CustomizationSection cs = ObjectTypeTests.OpenObjects();
            int raised = 0;
            cs.MenuGroup.DoubleClickDxfNameChanged += (s, e) => raised++;
            var circle = new DoubleClickAction(cs.MenuGroup, "Circle", null, "CIRCLE");
            // After Replace, the first entry has the DXF name CIRCLE, and neither building nor
            // replacing raised the rename event.
            cs.MenuGroup.DoubleClickActions[0].Replace(circle);
            Assert.Equal(0, raised);
            Assert.Equal("CIRCLE", cs.MenuGroup.DoubleClickActions[0].DxfName);
        }

        [Fact]
        public void UnnamedActionsTakeTheLowestFreeDefaultName()
        {
            CustomizationSection cs = new CustomizationSection();
            var first = new DoubleClickAction(cs.MenuGroup);
            var second = new DoubleClickAction(cs.MenuGroup);
            Assert.NotEqual(first.Name, second.Name);
            first.Name = "Renamed";
            var third = new DoubleClickAction(cs.MenuGroup);
            // Renaming the first action frees its default name, so the third takes the name ending
            // in 1. For example, with defaults ending in 1 and 2, the third gets the one ending in
            // 1.
            Assert.Equal(third.Name.Substring(0, third.Name.Length - 1) + "1", third.Name);
        }

        [Fact]
        public void CloneIntoAnotherFileBringsItsMacro()
        {
            CustomizationSection source = ObjectTypeTests.OpenObjects();
            CustomizationSection target = new CustomizationSection();
            // Cloning with a null second argument makes the copy the only action in the empty
            // target. The assertions below show that the target also gains the macro the action
            // refers to.
            DoubleClickAction copy = target.MenuGroup.DoubleClickActions.Clone(source.MenuGroup.DoubleClickActions[0], null);

            Assert.Same(copy, Assert.Single(target.MenuGroup.DoubleClickActions.Cast<DoubleClickAction>()));
            Assert.Equal("TEXT", copy.DxfName);
            MenuMacro macro = target.FindMenuMacro(copy.DoubleClickCmd.MacroID);
            Assert.NotNull(macro);
            Assert.Equal("^C^C_textedit", macro.macro.Command);
        }
    }
}
