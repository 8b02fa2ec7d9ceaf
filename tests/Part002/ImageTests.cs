/*
 * Checks how images named by a customization are found and how they are stored in a package file.
 * FindImages runs on a data file; then a package is saved from that file, an image part is written
 * into it through MenuPackage, and LooseImageCache entries are added that Save turns into added or
 * removed parts. Each test works in its own FolderTest folder, so the saved packages are deleted
 * afterwards.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Customization;
using Xunit;

namespace Tests.Part002
{
    /// <summary>
    /// Images named by macros and flyouts, and image parts stored in a package.
    /// </summary>
    public class ImageTests : FolderTest
    {

        /// <summary>
        /// Writes a blank square bitmap of the given side in BMP format. The side shows up later as
        /// the image's Dimension: 16 gives 16x16.
        /// </summary>
        private static void WriteBitmap(Stream s, int size)
        {
            using (Bitmap bm = new Bitmap(size, size))
            {
                bm.Save(s, ImageFormat.Bmp);
            }
        }

        [Fact]
        public void FindImagesListsMacroAndFlyoutImagesOnce()
        {
            CustomizationSection cs = new CustomizationSection(DataFile("partial.cui"));

            // resource names are no image paths; the flyout's large image repeats a macro image
            Assert.Equal(new[] { "pline16.bmp", "pline32.bmp", "fly16.bmp" }, cs.FindImages().Cast<string>().ToArray());
        }

        [Fact]
        public void PackagedImagesAreReadBackAndWrittenOnSave()
        {
            string file = Path.Combine(Dir, "part.cuix");
            // Saving the data file under a .cuix name creates the package that the image part is
            // then written into.
            Assert.True(new CustomizationSection(DataFile("partial.cui")).SaveAs(file));
            using (MenuPackage mp = new MenuPackage())
            {
                Assert.True(mp.OpenPackageForWrite(file));
                using (Stream s = mp.GetPartStreamForWrite("pline16.bmp", true))
                {
                    WriteBitmap(s, 16);
                }
            }

            CustomizationSection cs = new CustomizationSection(file);
            MenuPackage.ImageInfo info = (MenuPackage.ImageInfo)cs.CUI.PackagedImages["pline16.bmp"];
            Assert.Equal("16x16", info.Dimension);

            // a new image is written with the next save; the stored one stays
            string loose = Path.Combine(Dir, "fly16.bmp");
            using (FileStream fs = File.Create(loose))
            {
                WriteBitmap(fs, 32);
            }
            // A loose file entry marked Add is written into the package on the next save, next to
            // a macro edit; the reopened copy below shows both changes.
            cs.CUI.LooseImageCache["fly16.bmp"] = new CustWrap.CachedImage("fly16.bmp", loose, CustWrap.CachedImage.ActionType.Add);
            ((MenuMacro)cs.MenuGroup.MacroGroups[0].MenuMacros[0]).macro.Command = "^C^C_pline;";
            Assert.True(cs.Save());
            Assert.Equal("32x32", ((MenuPackage.ImageInfo)cs.CUI.PackagedImages["fly16.bmp"]).Dimension);

            CustomizationSection back = new CustomizationSection(file);
            Assert.Equal(new[] { "fly16.bmp", "pline16.bmp" }, back.CUI.PackagedImages.Keys.Cast<string>().OrderBy(n => n).ToArray());
            Assert.Equal("^C^C_pline;", ((MenuMacro)back.MenuGroup.MacroGroups[0].MenuMacros[0]).macro.Command);

            // an image marked for removal leaves the package on save
            back.CUI.LooseImageCache["pline16.bmp"] = new CustWrap.CachedImage("pline16.bmp", (string)null, CustWrap.CachedImage.ActionType.Remove);
            // The entry marked Remove, with no file path, makes this save drop pline16.bmp from
            // the package.
            Assert.True(back.Save());
            Assert.Equal(new[] { "fly16.bmp" }, new CustomizationSection(file).CUI.PackagedImages.Keys.Cast<string>().ToArray());
        }
    }
}
