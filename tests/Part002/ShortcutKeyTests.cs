/*
 * Tests keyboard shortcuts and temporary overrides in the partial package, which the constructor
 * saves as part.cuix for each test. Setting a key property turns text such as CTRL+SHIFT+F5 into
 * the stored form. It throws ArgumentOutOfRangeException for keys the rules forbid and keeps the
 * previous value in that case. KeyClassifier is also called directly to check the shown text, the
 * scan code passed back by reference and the parsed key code.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Customization;
using Xunit;

namespace Tests.Part002
{
    /// <summary>
    /// Keyboard shortcuts and temporary overrides, read, set, shown and written. Key names come
    /// from the user32 stand-in (a US layout); the modifier names are the resource keys, since no
    /// resource assembly is present outside the host.
    /// </summary>
    public class ShortcutKeyTests : FolderTest
    {
        private readonly string mFile;

        public ShortcutKeyTests()
        {
            mFile = Path.Combine(Dir, "part.cuix");
            Assert.True(new CustomizationSection(DataFile("partial.cui")).SaveAs(mFile));
        }

        [Fact]
        public void AcceleratorsAndOverridesAreReadSetAndWritten()
        {
            CustomizationSection cs = new CustomizationSection(mFile);
            // Index 0 is the first accelerator and the first override of partial.cui.
            MenuAccelerator acc = (MenuAccelerator)cs.MenuGroup.Accelerators[0];
            TemporaryOverride ovr = (TemporaryOverride)cs.MenuGroup.TemporaryOverrides[0];
            Assert.Equal("JT_Key_Ctrl+L", acc.AcceleratorShortcutKey);
            Assert.Equal("F2", ovr.OverrideShortcutKey);
            Assert.Equal("ArcOverride", ovr.Name);

            acc.AcceleratorShortcutKey = "CTRL+SHIFT+F5";
            ovr.OverrideShortcutKey = "SHIFT+A";
            // Modifiers are joined by underscores after the JT_Key prefix and the key follows a
            // plus, so CTRL+SHIFT+F5 becomes JT_Key_Ctrl_Shift+F5.
            Assert.Equal("JT_Key_Ctrl_Shift+F5", acc.AcceleratorShortcutKey);
            Assert.Equal("JT_Key_Shift+A", ovr.OverrideShortcutKey);
            Assert.True(cs.Save());

            CustomizationSection back = new CustomizationSection(mFile);
            Assert.Equal("JT_Key_Ctrl_Shift+F5", ((MenuAccelerator)back.MenuGroup.Accelerators[0]).AcceleratorShortcutKey);
            TemporaryOverride backOvr = (TemporaryOverride)back.MenuGroup.TemporaryOverrides[0];
            Assert.Equal("JT_Key_Shift+A", backOvr.OverrideShortcutKey);
            // The override still runs macro ID_PArc after the round trip.
            Assert.Equal("ID_PArc", backOvr.DownOverride.MacroID);
        }

        [Fact]
        public void AcceleratorKeysFollowTheClassifierRules()
        {
            CustomizationSection cs = new CustomizationSection(mFile);
            MenuAccelerator acc = (MenuAccelerator)cs.MenuGroup.Accelerators[0];

            acc.AcceleratorShortcutKey = "CTRL+HOME";
            // Ctrl with a navigation key is allowed and keeps the key name in capitals; NUMPAD7
            // alone needs no modifier.
            Assert.Equal("JT_Key_Ctrl+HOME", acc.AcceleratorShortcutKey);
            acc.AcceleratorShortcutKey = "NUMPAD7";
            Assert.Equal("NUMPAD7", acc.AcceleratorShortcutKey);

            // reserved, navigation without Ctrl, Alt with a letter, unknown key names
            Assert.Throws<ArgumentOutOfRangeException>(() => acc.AcceleratorShortcutKey = "CTRL+F4");
            Assert.Throws<ArgumentOutOfRangeException>(() => acc.AcceleratorShortcutKey = "SHIFT+HOME");
            Assert.Throws<ArgumentOutOfRangeException>(() => acc.AcceleratorShortcutKey = "ALT+A");
            Assert.Throws<ArgumentOutOfRangeException>(() => acc.AcceleratorShortcutKey = "CTRL+NOSUCHKEY");
            // Each refused value leaves the last accepted one in place.
            Assert.Equal("NUMPAD7", acc.AcceleratorShortcutKey);

            // An empty string clears the shortcut.
            acc.AcceleratorShortcutKey = "";
            Assert.Equal("", acc.AcceleratorShortcutKey);
        }

        [Fact]
        public void OverrideKeysFollowTheClassifierRulesAndPairTheShiftKeys()
        {
            CustomizationSection cs = new CustomizationSection(mFile);
            TemporaryOverride ovr = (TemporaryOverride)cs.MenuGroup.TemporaryOverrides[0];

            ovr.OverrideShortcutKey = "F5";
            Assert.Equal("F5", ovr.OverrideShortcutKey);
            // An override refuses a Ctrl combination with an exception, unlike a string that names
            // no key.
            Assert.Throws<ArgumentOutOfRangeException>(() => ovr.OverrideShortcutKey = "CTRL+A");
            // a string that names no key is ignored
            ovr.OverrideShortcutKey = "SHIFT+??";
            Assert.Equal("F5", ovr.OverrideShortcutKey);

            // Shift alone: the left shift key, paired with a right shift override of the same name
            ovr.OverrideShortcutKey = "JT_Key_Shift";
            Assert.True(ovr.IsLeftShiftKey());
            Assert.Equal("JT_Key_Shift", ovr.OverrideShortcutKey);
            // The collection now holds exactly two overrides, ovr and the one other that Single
            // finds.
            TemporaryOverride partner = cs.MenuGroup.TemporaryOverrides.Cast<TemporaryOverride>().Single(t => !ReferenceEquals(t, ovr));
            Assert.True(partner.IsRightShiftKey());
            Assert.Equal("ArcOverride", partner.Name);
            Assert.Equal(ovr.DownOverride.MacroID, partner.DownOverride.MacroID);

            // Moving off Shift removes the partner, leaving ovr as the only override.
            ovr.OverrideShortcutKey = "F6";
            Assert.Same(ovr, cs.MenuGroup.TemporaryOverrides.Cast<TemporaryOverride>().Single());
        }

        [Fact]
        public void KeyClassifierShowsKeyTextAndScanCodes()
        {
            uint scancode = 0;
            // The boolean picks one of two rule sets: with true, Ctrl+Home and NumPad7 pass; with
            // false, Ctrl+A and NumPad7 give empty text.
            Assert.Equal("JT_Key_Ctrl+HOME", KeyClassifier.GetValidKeyText(new KeyEventArgs(Keys.Control | Keys.Home), true, ref scancode));
            // The scan code of the accepted key is written back through the ref parameter.
            Assert.Equal(0x147u, scancode);
            Assert.Equal("JT_Key_Shift+A", KeyClassifier.GetValidKeyText(new KeyEventArgs(Keys.Shift | Keys.A), false, ref scancode));
            Assert.Equal(0x1Eu, scancode);
            Assert.Equal("NUMPAD7", KeyClassifier.GetValidKeyText(new KeyEventArgs(Keys.NumPad7), true, ref scancode));
            Assert.Equal("ESCAPE", KeyClassifier.GetValidKeyText(new KeyEventArgs(Keys.Escape), true, ref scancode));

            scancode = 5;
            Assert.Equal("", KeyClassifier.GetValidKeyText(new KeyEventArgs(Keys.Home), true, ref scancode));
            Assert.Equal("", KeyClassifier.GetValidKeyText(new KeyEventArgs(Keys.Control | Keys.F1), true, ref scancode));
            Assert.Equal("", KeyClassifier.GetValidKeyText(new KeyEventArgs(Keys.Control | Keys.A), false, ref scancode));
            Assert.Equal("", KeyClassifier.GetValidKeyText(new KeyEventArgs(Keys.NumPad7), false, ref scancode));
            // For the refused keys above, the scan code keeps the 5 set before them.
            Assert.Equal(5u, scancode);
            Assert.Equal("", KeyClassifier.GetValidKeyText(new KeyEventArgs(Keys.Back), true, ref scancode));
            // Backspace also gives empty text but resets the scan code to 0, so an empty result
            // does not always leave it alone.
            Assert.Equal(0u, scancode);

            // The parsed value is the Keys flags as an unsigned number: modifier bits OR'd with
            // the key code, with Shift alone giving the Shift modifier plus ShiftKey.
            Assert.Equal((uint)(Keys.Shift | Keys.ShiftKey), KeyClassifier.ParseOverrideKeyString("JT_Key_Shift"));
            Assert.Equal((uint)(Keys.Control | Keys.Shift | Keys.F5), KeyClassifier.ParseOverrideKeyString("CTRL+SHIFT+F5"));
            // A modifier with no key after it parses to 0.
            Assert.Equal(0u, KeyClassifier.ParseOverrideKeyString("CTRL+"));
        }
    }
}
