/*
 * Exercises editing of a CustomizationSection built in memory. Each test starts from a fresh
 * section made by NewSection, adds macros, menus, toolbars and items to it, and then checks three
 * things: look-ups by ElementID, the names and aliases the section hands out, and the IsModified
 * flag. Tests share no state, because every section and its MenuGroup live for one test only. The
 * last tests rename the menu group and fill property bags, and RecordingBag captures each property
 * the library reports, in the order it reports them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Autodesk.AutoCAD.Customization;
using Xunit;

namespace Tests.Part002
{
    /// <summary>Creating and editing elements of a section, look-ups by UID, menu group rename, property bags.</summary>
    public class EditTests
    {
        /// <summary>
        /// Every test starts here: a new empty section whose menu group name is set at once, before
        /// any element is created in it.
        /// </summary>
        internal static CustomizationSection NewSection(string menuGroup)
        {
            CustomizationSection cs = new CustomizationSection();
            cs.MenuGroupName = menuGroup;
            return cs;
        }

        /// <summary>
        /// Wraps names into the StringCollection that the menu and button group constructors take
        /// as aliases. With no arguments it yields an empty collection, which the ScreenMenu in
        /// BlankItemsDropTheirMacro relies on.
        /// </summary>
        static StringCollection Aliases(params string[] names)
        {
            StringCollection sc = new StringCollection();
            sc.AddRange(names);
            return sc;
        }

        [Fact]
        public void NewMacrosTakeTheFirstFreeNameAndAreFoundByUid()
        {
            CustomizationSection cs = NewSection("EDIT");
            // Two macros made in a row get names that differ only in a trailing counter: a shared
            // base followed by 1, then the same base followed by 2.
            MenuMacro first = cs.CreateNewMenuMacro();
            MenuMacro second = cs.CreateNewMenuMacro();

            // TrimEnd strips the trailing 1 to recover the shared base name, and appending 2 must
            // give the second macro's name.
            Assert.EndsWith("1", first.macro.Name);
            Assert.Equal(first.macro.Name.TrimEnd('1') + "2", second.macro.Name);
            // A newly created macro starts with the command ^C^C.
            Assert.Equal("^C^C", first.macro.Command);
            Assert.NotEqual(first.ElementID, second.ElementID);
            // The same object comes back through three different look-ups by UID. A pop menu
            // look-up with a macro's ID yields null, and so does a macro look-up with a null ID.
            Assert.Same(first, cs.getMenuMacro(first.ElementID));
            Assert.Same(second, cs.LookupElement(second.ElementID));
            Assert.Same(first, cs.FindMenuMacro(first.ElementID));
            Assert.Null(cs.getPopMenu(first.ElementID));
            Assert.Null(cs.getMenuMacro(null));
        }

        [Fact]
        public void CloneMenuMacroReusesAMatchOrCopiesIntoThisFile()
        {
            CustomizationSection src = NewSection("SRC");
            // The macro is built with the parent of a freshly created macro, so it lives in the
            // source section's macro group.
            MenuMacro line = new MenuMacro(src.CreateNewMenuMacro().Parent, "Line", "^C^C_line", null);
            CustomizationSection dst = NewSection("DST");
            // The destination holds a macro whose name and command differ from the source macro
            // only in letter case.
            MenuMacro similar = new MenuMacro(dst.CreateNewMenuMacro().Parent, "LINE", "^C^C_LINE", null);
            // The count is taken before cloning, so the assertions can show that the copy adds
            // exactly one macro.
            int count = similar.Parent.MenuMacros.Count;

            Assert.Same(line, src.CloneMenuMacro(line, false));       // same UID, same macro: itself
            Assert.Same(similar, dst.CloneMenuMacro(line, true));      // similar name and command
            // With the second argument false, the case-insensitive match is not reused. A new
            // macro is added to the destination group, keeping the source's name and command
            // unchanged, and it can then be found by its UID there.
            MenuMacro copy = dst.CloneMenuMacro(line, false);
            Assert.NotSame(line, copy);
            Assert.Equal(count + 1, similar.Parent.MenuMacros.Count);
            Assert.Equal("Line", copy.macro.Name);
            Assert.Equal("^C^C_line", copy.macro.Command);
            Assert.Same(copy, dst.getMenuMacro(copy.ElementID));
            // A null source gives null instead of throwing.
            Assert.Null(dst.CloneMenuMacro(null, true));

            // The nine-argument constructor is the one that marks a macro as MacroType.Overrides.
            MenuMacro ov = new MenuMacro(line.Parent, "Ov", "^C^C_ov", null, null, MacroType.Overrides, null, null, null);
            Assert.NotSame(ov, src.CloneMenuMacro(ov, true));   // overrides are never reused
        }

        [Fact]
        public void PopAndShortcutMenusTakeFreeNamesAndAliases()
        {
            CustomizationSection cs = NewSection("EDIT");
            // Passing true makes a top-level pop menu that receives a POP alias; passing false
            // makes a menu with no aliases.
            PopMenu top = cs.CreatePopMenu(true);
            PopMenu inner = cs.CreatePopMenu(false);
            PopMenu shortcut = cs.CreateShortcutMenu();

            Assert.Equal(new[] { "POP1" }, top.Aliases.Cast<string>());
            Assert.Empty(inner.Aliases);
            Assert.NotEqual(top.Name, inner.Name);
            // The shortcut menu is expected to carry exactly the alias POP504.
            Assert.Equal(new[] { "POP504" }, shortcut.Aliases.Cast<string>());
            // All three menus, the shortcut menu included, land in the same PopMenus collection.
            Assert.Equal(3, cs.MenuGroup.PopMenus.Count);
            Assert.Same(shortcut, cs.getPopMenu(shortcut.ElementID));
            // Index -1 appends the item to the top menu. The item is then found both by the item
            // look-up and by the general menu-object look-up.
            PopMenuItem item = new PopMenuItem(cs.CreateNewMenuMacro(), "Item", top, -1);
            Assert.Same(item, cs.getPopMenuItemBase(item.ElementID));
            Assert.Same(item, cs.getMenuObj(item.ElementID));
            // Creating elements marks the section as modified.
            Assert.True(cs.IsModified);
        }

        [Fact]
        public void ToolbarButtonsFlyoutsAndSeparatorsAreFoundByUid()
        {
            CustomizationSection cs = NewSection("EDIT");
            MenuMacro mm = cs.CreateNewMenuMacro();
            Toolbar tb = new Toolbar("Draw", cs.MenuGroup);
            // The button refers to its macro by ElementID rather than by object;
            // getMacroForToolbarButton resolves that ID back to the macro.
            ToolbarButton btn = new ToolbarButton(mm.ElementID, "Line", tb, -1);
            // The constructor that takes only a toolbar makes a separator, which has no macro.
            ToolbarButton sep = new ToolbarButton(tb);
            // Index 1 inserts the flyout between the button (appended first) and the separator
            // (appended second), giving btn, fly, sep.
            ToolbarFlyout fly = new ToolbarFlyout("More", null, "Draw", null, null, true, tb, 1);

            Assert.Equal(new ToolbarItemBase[] { btn, fly, sep }, tb.ToolbarItems.Cast<ToolbarItemBase>());
            Assert.Same(tb, cs.getToolbar(tb.ElementID));
            // A quick access toolbar has its own look-up, and getToolbar returns null for its ID.
            QuickAccessToolbar qat = new QuickAccessToolbar(cs.MenuGroup);
            Assert.Same(qat, cs.getQuickAccessToolbar(qat.ElementID));
            Assert.Null(cs.getToolbar(qat.ElementID));
            Assert.Same(btn, cs.getToolbarButton(btn.ElementID));
            Assert.Same(fly, cs.getToolbarFlyout(fly.ElementID));
            // getToolbarButton does not return a flyout, even though both sit in the same toolbar.
            Assert.Null(cs.getToolbarButton(fly.ElementID));
            Assert.Same(mm.macro, cs.getMacroForToolbarButton(btn));
            Assert.Null(cs.getMacroForToolbarButton(sep));
        }

        [Fact]
        public void BlankItemsDropTheirMacro()
        {
            CustomizationSection cs = NewSection("EDIT");
            MenuMacro mm = cs.CreateNewMenuMacro();
            // Each item starts out pointing at the same macro, inside a group built just for that
            // item.
            ButtonItem bi = new ButtonItem(new ButtonGroup(cs.MenuGroup, Aliases("BUTTONS1"), BUTTONPREFIX.BUTTONS), mm);
            ScreenMenuItem si = new ScreenMenuItem(new ScreenMenu(cs.MenuGroup, "S", Aliases(), 1, true), mm);
            TabletMenuItem ti = new TabletMenuItem(new TabletMenu(cs.MenuGroup, Aliases("TABLET1")), mm);

            // Blanking removes the macro link. The button item loses its MacroID and its
            // reference, while the screen and tablet items are flagged as blank lines instead.
            cs.BlankButtonItem(bi);
            cs.BlankScreenMenuItem(si);
            cs.BlankTabletMenuItem(ti);

            Assert.Null(bi.MacroID);
            Assert.True(si.BlankLine);
            Assert.True(ti.BlankLine);
            Assert.Null(bi.MenuMacroReference);
            Assert.True(cs.IsModified);
        }

        [Fact]
        public void EnsureMenuHasDefaultsAddsButtonsAuxAndTabletsWithoutModifying()
        {
            CustomizationSection cs = NewSection("EDIT");
            // Called on an empty section, this adds the default groups and menus.
            cs.EnsureMenuHasDefaults();
            MenuGroup mg = cs.MenuGroup;

            // A macro group named after the menu group is among the groups added.
            Assert.Contains(mg.MacroGroups.Cast<MacroGroup>(), g => g.Name == "EDIT");
            // Mouse groups are listed first, then digitizer groups. The counts below expect eight
            // groups in that order: four with seven items each, then four with one.
            ButtonGroup[] groups = mg.MouseButtons.Cast<ButtonGroup>().Concat(mg.DigitizerButtons.Cast<ButtonGroup>()).ToArray();
            Assert.Equal(new[] { 7, 7, 7, 7, 1, 1, 1, 1 }, groups.Select(g => g.ButtonItems.Count));
            Assert.Equal("ALTERNATE AUX1", groups[0].Aliases[0]);
            Assert.Equal("ALTERNATE BUTTONS4", groups[7].Aliases[0]);
            Assert.Equal(4, mg.TabletMenus.Count);
            Assert.All(mg.TabletMenus.Cast<TabletMenu>(), t => Assert.Equal(9, t.TabletMenuItems.Count));
            // Unlike the other editing calls, adding the defaults leaves IsModified false.
            Assert.False(cs.IsModified);
        }

        [Fact]
        public void LispFilesInsertedAtTheEndSkipOnesAlreadyListed()
        {
            LspFileCollection files = NewSection("EDIT").MenuGroup.LspFiles;
            files.Add("a.lsp");
            // InsertRange at Count appends, but a.lsp is already listed and is skipped, so the
            // list ends with three names, not four.
            files.InsertRange(files.Count, new ArrayList { "a.lsp", "b.lsp", "c.lsp" });
            Assert.Equal(new[] { "a.lsp", "b.lsp", "c.lsp" }, files.Cast<string>());
        }

        [Fact]
        public void MoveItemsInsertsBeforeTheTargetOrNotAtAll()
        {
            CustomizationSection cs = NewSection("EDIT");
            MenuMacro mm = cs.CreateNewMenuMacro();
            PopMenu a = cs.CreatePopMenu(false), b = cs.CreatePopMenu(false);
            PopMenuItem a1 = new PopMenuItem(mm, "a1", a, -1), a2 = new PopMenuItem(mm, "a2", a, -1);
            PopMenuItem a3 = new PopMenuItem(mm, "a3", a, -1), b1 = new PopMenuItem(mm, "b1", b, -1);

            // Source and target are the same collection: a3 is taken out and put back in front of
            // a1.
            cs.MoveItems(a.PopMenuItems, a.PopMenuItems, a1, new ArrayList { a3 });
            Assert.Equal(new[] { a3, a1, a2 }, a.PopMenuItems.Cast<PopMenuItem>());

            // A null target appends the moved items to the end of b, after b1, and removes them
            // from a.
            cs.MoveItems(a.PopMenuItems, b.PopMenuItems, null, new ArrayList { a1, a2 });
            Assert.Equal(new[] { a3 }, a.PopMenuItems.Cast<PopMenuItem>());
            Assert.Equal(new[] { b1, a1, a2 }, b.PopMenuItems.Cast<PopMenuItem>());

            cs.MoveItems(b.PopMenuItems, a.PopMenuItems, b1, new ArrayList { a1 }); // b1 is not in a
            // The target b1 is not in the destination collection a, so nothing moves and b keeps
            // its order.
            Assert.Equal(new[] { b1, a1, a2 }, b.PopMenuItems.Cast<PopMenuItem>());

            cs.MoveItems(b.PopMenuItems, b.PopMenuItems, b1, new ArrayList { a2, b1 }); // b1 moves too: before a1
            // Trace: b holds b1, a1, a2. Removing a2 and b1 leaves a1, and reinserting them before
            // a1 in list order gives a2, b1, a1.
            Assert.Equal(new[] { a2, b1, a1 }, b.PopMenuItems.Cast<PopMenuItem>());
        }

        [Fact]
        public void RenamingTheMenuGroupRenamesMacrosFlyoutsAndWorkspaceEntries()
        {
            CustomizationSection cs = NewSection("OLD");
            MenuMacro mm = cs.CreateNewMenuMacro();
            // The command holds three spellings of the group name: inside $(OLD.x), inside the
            // word myOLD, and in lowercase as old.z.
            mm.macro.Command = "^C^C$M=$(OLD.x) myOLD.y old.z";
            Toolbar tb = new Toolbar("Draw", cs.MenuGroup);
            // One flyout points at a toolbar in this group; the other points at a group named
            // OTHER.
            ToolbarFlyout own = new ToolbarFlyout("F1", null, "OLD.Draw", null, null, true, tb, -1);
            ToolbarFlyout foreign = new ToolbarFlyout("F2", null, "OTHER.Tools", null, null, true, tb, -1);
            PopMenu pop = cs.CreatePopMenu(true);
            Workspace ws = new Workspace(cs, "Main");
            // The workspace entries store the group name as text, so the rename has to rewrite
            // them too.
            WorkspacePopMenu wsPop = cs.CreateWSPop(ws, pop, "OLD");
            WorkspaceToolbar wsTb = cs.CreateWSToolbar(ws, tb, cs);
            WorkspaceQuickAccessToolbar wsQat = cs.CreateWSQuickAccessToolbar(ws, new QuickAccessToolbar(cs.MenuGroup), cs);
            // The slide library name old matches the group name only when case is ignored.
            ImageMenuItem slide = new ImageMenuItem(new ImageMenu(cs.MenuGroup, "Pick", Aliases("image_1")), mm, "s1", "old");

            // A name containing a space is rejected with ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => cs.MenuGroupName = "NEW NAME");
            cs.MenuGroupName = "NEW";

            Assert.Equal("NEW", cs.MenuGroupName);
            // The $( ) reference and the standalone old.z both become NEW, matched without regard
            // to case. OLD inside myOLD is not a group reference and stays as it is.
            Assert.Equal("^C^C$M=$(NEW.x) myOLD.y NEW.z", mm.macro.Command);
            Assert.Equal("NEW.Draw", own.ToolbarReference);
            Assert.Equal("OTHER.Tools", foreign.ToolbarReference);
            Assert.Equal("NEW", wsPop.MenuGroup);
            Assert.Equal("NEW", wsTb.MenuGroup);
            Assert.Equal("NEW", wsQat.MenuGroup);
            Assert.Equal("NEW", slide.SlideLibrary);
        }

        /// <summary>
        /// Records the member name, default value and read-only flag from every AddProperty
        /// overload, in call order. Overloads without a readOnly argument record false.
        /// </summary>
        class RecordingBag : IPropertyBag
        {
            public readonly List<(string Member, object Value, bool ReadOnly)> Added = new List<(string, object, bool)>();
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue)
            { Added.Add((memberName, defaultValue, false)); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, bool readOnly)
            { Added.Add((memberName, defaultValue, readOnly)); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter)
            { Added.Add((memberName, defaultValue, false)); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter, bool readOnly)
            { Added.Add((memberName, defaultValue, readOnly)); }
            public void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter, string validator)
            { Added.Add((memberName, defaultValue, false)); }
        }

        [Fact]
        public void PropertyBagsListTheSectionAndElementProperties()
        {
            CustomizationSection cs = NewSection("EDIT");
            // A display name is set so its value can be seen in the second recorded property.
            cs.MenuGroupDisplayName = "Edit group";
            RecordingBag bag = new RecordingBag();
            cs.FillPropertyBag(bag);
            Assert.Equal(new[] { "MenuGroupName", "MenuGroupDisplayName", "CUIFileName" }, bag.Added.Select(p => p.Member));
            Assert.Equal("EDIT", bag.Added[0].Value);
            Assert.Equal("Edit group", bag.Added[1].Value);
            Assert.False(bag.Added[0].ReadOnly);
            // The file name property is reported read-only, while MenuGroupName is writable.
            Assert.True(bag.Added[2].ReadOnly);

            Toolbar tb = new Toolbar("Draw", cs.MenuGroup);
            bag = new RecordingBag();
            tb.FillPropertyBag(bag);
            // A toolbar reports nine properties in a fixed order, ending with its ElementID, which
            // is read-only.
            Assert.Equal(new[] { "Name", "Description", "ToolbarVisible", "ToolbarOrient", "XCoordinate", "YCoordinate", "Rows", "Aliases", "ElementID" },
                bag.Added.Select(p => p.Member));
            Assert.Equal("Draw", bag.Added[0].Value);
            Assert.Equal(tb.ElementID, bag.Added.Last().Value);
            Assert.True(bag.Added.Last().ReadOnly);

            MenuMacro mm = cs.CreateNewMenuMacro();
            ButtonGroup bg = new ButtonGroup(cs.MenuGroup, Aliases("AUX1"), BUTTONPREFIX.AUX);
            // bi carries the macro, while blank is built with only its group.
            ButtonItem bi = new ButtonItem(bg, mm), blank = new ButtonItem(bg);
            bag = new RecordingBag();
            bi.FillPropertyBag(bag);
            Assert.Equal(new[] { "Name", "HelpString", "Command", "Tags", "MacroID" }, bag.Added.Select(p => p.Member));
            // Command holds the new macro's ^C^C, so a button item reports the properties of the
            // macro it uses.
            Assert.Equal("^C^C", bag.Added[2].Value);
            bag = new RecordingBag();
            blank.FillPropertyBag(bag);
            // A button item with no macro adds no properties at all.
            Assert.Empty(bag.Added);

            // Setting ReadOnly_Internal turns every section property read-only, including
            // MenuGroupName, which was writable before.
            cs.ReadOnly_Internal = true;
            bag = new RecordingBag();
            cs.FillPropertyBag(bag);
            Assert.All(bag.Added, p => Assert.True(p.ReadOnly));
        }
    }
}
