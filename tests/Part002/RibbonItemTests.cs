/*
 * CheckItems checks the type, order and key settings of every item in panel ID_P1. It runs both on
 * ribbonitems.cui as read and on the .cuix written from it, so each item type must read back as it
 * was written. The save runs under a culture whose decimal separator is a comma. A second test
 * checks that the legacy ribbon element in the same data file becomes a panel, a tab and a single
 * workspace tab.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Autodesk.AutoCAD.Customization;
using Xunit;

namespace Tests.Part002
{
    /// <summary>
    /// The items of a ribbon panel, each read as the writer writes it, and the legacy Ribbon
    /// element converted to panels, tabs and workspace tabs.
    /// </summary>
    public class RibbonItemTests : FolderTest
    {
        private static void CheckItems(RibbonRoot root)
        {
            RibbonPanelSource p = root.FindPanel("ID_P1");
            // GetType gives the exact runtime type, so a subclass in any slot fails the check.
            Assert.Equal(new[] { typeof(RibbonCommandButton), typeof(RibbonButton), typeof(RibbonToggleButton), typeof(RibbonSeparator),
                                 typeof(RibbonGalleryControl), typeof(RibbonControl), typeof(RibbonRow), typeof(RibbonRowPanel),
                                 typeof(RibbonFoldPanel), typeof(RibbonSplitButton), typeof(RibbonDataBoundDropDown), typeof(RibbonPanelBreak) },
                         p.Items.Cast<RibbonItem>().Select(i => i.GetType()));
            RibbonCommandButton cb = (RibbonCommandButton)p.Items[0];
            Assert.Equal(new[] { "Line", "ID_PLine", "L", "G", "TT" }, new[] { cb.Text, cb.MacroID, cb.KeyTip, cb.GroupName, cb.TooltipTitle });
            Assert.Equal(RibbonButtonStyle.SmallWithText, cb.ButtonStyle);
            Assert.Equal("G2", ((RibbonButton)p.Items[1]).GroupName);
            Assert.Equal(RibbonSeparatorStyle.Spacer, ((RibbonSeparator)p.Items[3]).SeparatorStyle);
            RibbonGalleryControl gallery = (RibbonGalleryControl)p.Items[4];
            Assert.Equal(20, gallery.MaxWidth);
            Assert.Equal(GalleryDisplayMode.ComboBox, gallery.DisplayMode);
            // Item 5's MaxWidth reads as NaN and must stay NaN after the round trip.
            Assert.True(double.IsNaN(((RibbonControl)p.Items[5]).MaxWidth));
            // IsType is exact, so the fold panel's first child must be the base control type
            // itself.
            Assert.IsType<RibbonControlBase>(((RibbonFoldPanel)p.Items[8]).Items[0]);
            RibbonSplitButton split = (RibbonSplitButton)p.Items[9];
            Assert.Equal("ID_PLine", split.Command.CommandID);
            Assert.Equal("D", split.Description);
            // the macros of the buttons, nested ones included, and of the split button's command
            Assert.Equal(4, p.GetMenuMacros().Count);
            Assert.NotNull(p.FindItem("RCB2"));
        }

        [Fact]
        public void PanelItemsAreReadAndWrittenAgain()
        {
            CustomizationSection cs = new CustomizationSection(DataFile("ribbonitems.cui"));
            CheckItems(cs.MenuGroup.RibbonRoot);

            // workspace panels are written through WPF types that Mono lacks
            cs.getWorkspace("Main").WorkspaceRibbonRoot.WorkspaceTabs.Clear();
            ((RibbonControl)cs.MenuGroup.RibbonRoot.FindPanel("ID_P1").Items[5]).MinWidth = 5.5;
            // The thread's culture is kept and restored in finally, so later code on this thread
            // is not left with de-DE.
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                // a comma is this culture's decimal separator; the file keeps the invariant form
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Assert.True(cs.SaveAs(Path.Combine(Dir, "items.cuix")));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            RibbonRoot back = new CustomizationSection(Path.Combine(Dir, "items.cuix")).MenuGroup.RibbonRoot;
            CheckItems(back);
            // Reading 5.5 back shows the number was written with a point rather than a comma.
            Assert.Equal(5.5, ((RibbonControl)back.FindPanel("ID_P1").Items[5]).MinWidth);
        }

        [Fact]
        public void LegacyRibbonBecomesPanelsTabsAndWorkspaceTabs()
        {
            CustomizationSection cs = new CustomizationSection(DataFile("ribbonitems.cui"));
            RibbonRoot root = cs.MenuGroup.RibbonRoot;

            // the legacy panel gets a new id and a panel break after its rows
            RibbonPanelSource draw = root.FindPanel("ID_PanelDraw");
            Assert.IsType<RibbonRow>(draw.Items[0]);
            Assert.IsType<RibbonPanelBreak>(draw.Items[1]);
            // Tab ID_TabL refers to the converted panel by that id.
            Assert.Equal("ID_PanelDraw", root.FindTab("ID_TabL").Items[0].PanelId);

            WSRibbonTabSourceReference wsTab = cs.getWorkspace("Main").WorkspaceRibbonRoot.WorkspaceTabs.Cast<WSRibbonTabSourceReference>().Single();
            // RIB is the menu group of ribbonitems.cui; the converted tab is the only workspace
            // tab, is active and holds the one panel.
            Assert.Equal(new[] { "RIB", "ID_TabL" }, new[] { wsTab.MenuGroup, wsTab.TabId });
            Assert.True(wsTab.IsActive);
            Assert.Equal("ID_PanelDraw", wsTab.Panels.Cast<WSRibbonPanelSourceReference>().Single().PanelId);
        }
    }
}
