/*
 * Tests CustomizationModification, which keeps Add, Remove, Modify and Reserve lists of element
 * IDs for a menu group and reads and writes them as a file. Constructing it with a path creates
 * the file. AddItem sets isModified and raises Modified, Save clears the flag, and a new instance
 * on the same path reads the lists back. Other tests cover duplicate IDs, case-insensitive
 * deletion, file items without an action, and a path whose folder does not exist.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Customization;
using Xunit;

namespace Tests.Part002
{
    public class ModificationTests : FolderTest
    {
        [Fact]
        public void ModificationsAreSavedAndOpenedAgain()
        {
            // The constructor creates this file at once, before anything is added.
            string file = Path.Combine(Dir, "MAIN.cuid");
            var section = new CustomizationSection();
            var cm = new CustomizationModification(file, section);
            Assert.True(File.Exists(file));
            int raised = 0;
            // Counts Modified events to show that the first AddItem raises exactly one.
            cm.Modified += (s, e) => raised++;
            Assert.False(cm.isModified);
            Assert.True(cm.AddItem(new ModificationItem(MODIFICATIONACTION.Remove, "ID_Old")));
            Assert.True(cm.isModified);
            Assert.Equal(1, raised);
            cm.MenuGroupName = "MAIN";
            // An Add item names its container and the element it follows.
            Assert.True(cm.AddItem(new ModificationItem(MODIFICATIONACTION.Add, "ID_New", "ID_MnDraw", "ID_Line")));
            Assert.True(cm.AddItem(new ModificationItem(MODIFICATIONACTION.Add, "ID_First", "ID_MnDraw", "")));   // written as an empty element
            Assert.True(cm.AddItem(new ModificationItem(MODIFICATIONACTION.Modify, "ID_Changed")));
            Assert.True(cm.AddItem(new ModificationItem(MODIFICATIONACTION.Reserve, "ID_Kept")));
            Assert.True(cm.Save());
            Assert.False(cm.isModified);

            var back = new CustomizationModification(file, section);
            Assert.Equal("MAIN", back.MenuGroupName);
            Assert.Equal("ID_Old", Assert.Single(back.Removes.Cast<ModificationItem>()).ElementID);
            ModificationItem[] adds = back.Adds.Cast<ModificationItem>().ToArray();
            Assert.Equal(new[] { "ID_New", "ID_First" }, adds.Select(a => a.ElementID));
            // The empty InsertAfter reads back as an empty string.
            Assert.Equal("", adds[1].InsertAfter);
            ModificationItem add = adds[0];
            Assert.Equal(MODIFICATIONACTION.Add, add.ModAction);
            Assert.Equal("ID_MnDraw", add.ContainerID);
            Assert.Equal("ID_Line", add.InsertAfter);
            Assert.Equal("ID_Changed", Assert.Single(back.Modifications.Cast<ModificationItem>()).ElementID);
            Assert.Equal("ID_Kept", Assert.Single(back.Reserves.Cast<ModificationItem>()).ElementID);
            Assert.False(back.isModified);
        }

        [Fact]
        public void AnIdIsRefusedTwiceInOneListButNotAcrossLists()
        {
            var cm = new CustomizationModification(Path.Combine(Dir, "x.cuid"), new CustomizationSection());
            Assert.True(cm.AddItem(new ModificationItem(MODIFICATIONACTION.Remove, "ID_A")));
            // A second Remove with the same ID is refused, yet the same ID is accepted in the
            // Modify list. An item with the Unknown action is refused.
            Assert.False(cm.AddItem(new ModificationItem(MODIFICATIONACTION.Remove, "ID_A")));
            Assert.True(cm.AddItem(new ModificationItem(MODIFICATIONACTION.Modify, "ID_A")));
            Assert.False(cm.AddItem(new ModificationItem(MODIFICATIONACTION.Unknown, "ID_B")));
            Assert.Single(cm.Removes.Cast<ModificationItem>());
        }

        [Fact]
        public void DeleteIgnoresCaseAndDefaultsToRemoves()
        {
            var cm = new CustomizationModification(Path.Combine(Dir, "x.cuid"), new CustomizationSection());
            cm.AddItem(new ModificationItem(MODIFICATIONACTION.Reserve, "ID_A"));
            cm.AddItem(new ModificationItem(MODIFICATIONACTION.Remove, "ID_B"));
            // Without an action, DeleteItem looks only in Removes, so the Reserve item ID_A is not
            // found. IDs are compared ignoring case.
            Assert.False(cm.DeleteItem("ID_A"));
            Assert.True(cm.DeleteItem("id_b"));
            Assert.True(cm.DeleteItem(MODIFICATIONACTION.Reserve, "id_a"));
            Assert.Empty(cm.Removes);
            Assert.Empty(cm.Reserves);
        }

        [Fact]
        public void ItemsWithoutActionAreDroppedAndUnknownActionFailsTheOpen()
        {
            string file = Path.Combine(Dir, "x.cuid");
            // The first modification has no Action element; it is dropped without failing the
            // open.
            File.WriteAllText(file,
                "<CustModification MenuGroupName=\"G\"><Modification><Item>ID_NoAction</Item></Modification>" +
                "<Modification><Action>Reserve</Action><Item>ID_R</Item></Modification></CustModification>");
            var cm = new CustomizationModification(file, new CustomizationSection());
            Assert.Equal("ID_R", Assert.Single(cm.Reserves.Cast<ModificationItem>()).ElementID);
            Assert.Empty(cm.Removes);
            Assert.Empty(cm.Adds);
            Assert.Empty(cm.Modifications);

            File.WriteAllText(file,
                "<CustModification><Modification><Action>Rename</Action><Item>ID_X</Item></Modification></CustModification>");
            // Rename is not an action this class accepts, so Open returns false.
            Assert.False(new CustomizationModification(new CustomizationSection()).Open(file));
        }

        [Fact]
        public void AFileThatCannotBeCreatedFailsWithFileSaveException()
        {
            // The missing folder keeps the file from being created, and the constructor reports
            // this as FileSaveException.
            Assert.Throws<FileSaveException>(() => new CustomizationModification(Path.Combine(Dir, "missing", "x.cuid"), new CustomizationSection()));
        }
    }
}
