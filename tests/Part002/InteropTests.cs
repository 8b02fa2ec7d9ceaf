/*
 * Drives a menu package through the IAcMenuPackage interface. MakePackage saves an empty section
 * as a .cuix file, and the tests then open that file for reading or writing, read and write parts
 * as COM IStream objects, and check part dates and image types. They also check how a missing file
 * or part is reported. Each test closes the package before opening it again.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using Autodesk.AutoCAD.Customization;
using Autodesk.AutoCAD.Customization.Interop;
using Autodesk.AutoCAD.Runtime;
using Xunit;

namespace Tests.Part002
{
    public class InteropTests : FolderTest
    {
        /// <summary>
        /// Saves a section named PKG, so the package has a MenuGroup.cui part whose text contains
        /// that name.
        /// </summary>
        private string MakePackage()
        {
            string file = Path.Combine(Dir, "pkg.cuix");
            CustomizationSection cs = new CustomizationSection();
            cs.MenuGroupName = "PKG";
            Assert.True(cs.SaveAs(file));
            return file;
        }

        /// <summary>
        /// Reads a whole stream: Stat gives the size, one Read fills a buffer of that size, and the
        /// byte count that Read writes back must equal the size.
        /// </summary>
        private static byte[] ReadAll(IStream stream)
        {
            System.Runtime.InteropServices.ComTypes.STATSTG stat;
            stream.Stat(out stat, 0);
            byte[] buffer = new byte[stat.cbSize];
            // Four bytes of unmanaged memory receive the count, which Read writes as a 32-bit
            // integer.
            IntPtr count = Marshal.AllocHGlobal(4);
            try
            {
                stream.Read(buffer, buffer.Length, count);
                Assert.Equal(buffer.Length, Marshal.ReadInt32(count));
            }
            finally
            {
                Marshal.FreeHGlobal(count);
            }
            return buffer;
        }

        [Fact]
        public void PackagePartsAreReadAndWrittenThroughTheInterface()
        {
            string file = MakePackage();
            IAcMenuPackage package = new MenuPackageInterop();

            package.OpenForRead(file);
            Assert.Equal(file, package.GetPackageFileName());
            Assert.True(package.HasPart("MenuGroup.cui"));
            string menuGroup = Encoding.UTF8.GetString(ReadAll(package.GetPartStreamForRead("MenuGroup.cui")));
            Assert.Contains("PKG", menuGroup);
            Assert.False(package.HasPart("Notes.txt"));
            package.Close();

            // One minute of slack before now, as UTC file time, so the dates set by the writes
            // below compare later.
            long before = DateTime.Now.AddMinutes(-1).ToFileTimeUtc();
            package.OpenForWrite(file);
            IStream notes = package.GetPartStreamForWrite("Notes.txt", true);
            byte[] text = Encoding.UTF8.GetBytes("hello");
            // IntPtr.Zero passes no place for the written byte count.
            notes.Write(text, text.Length, IntPtr.Zero);
            package.UpdatePartModifiedDate("MenuGroup.cui");
            package.Close();

            // CreateInstance gives a second package object, which reads back what the first one
            // wrote.
            IAcMenuPackage reader = package.CreateInstance();
            reader.OpenForRead(file);
            Assert.Equal("hello", Encoding.UTF8.GetString(ReadAll(reader.GetPartStreamForRead("Notes.txt"))));
            long date;
            Assert.True(reader.TryGetPartModifiedDate("Notes.txt", out date));
            Assert.True(date > before);
            Assert.True(reader.PartModifiedDate("MenuGroup.cui") > before);
            reader.Close();

            // A resource name is classified as a resource image.
            Assert.Equal((ushort)MenuPackage.ImageType.eResourceImage, package.GetImageType("RCDATA_16_LINE"));
        }

        [Fact]
        public void RewritingAPartReplacesItsBytesAndAnImageMarksTheImages()
        {
            string file = MakePackage();
            IAcMenuPackage package = new MenuPackageInterop();
            package.OpenForWrite(file);
            byte[] first = Encoding.ASCII.GetBytes("BM-long-image-bytes");
            package.GetPartStreamForWrite("line.bmp", true).Write(first, first.Length, IntPtr.Zero);
            package.Close();

            package.OpenForWrite(file);
            // The VirtualMNRRoot date is taken first to show that writing an image part updates
            // it.
            long before = package.PartModifiedDate("VirtualMNRRoot");
            byte[] second = Encoding.ASCII.GetBytes("BM-short");
            package.GetPartStreamForWrite("line.bmp", false).Write(second, second.Length, IntPtr.Zero);
            Assert.True(package.PartModifiedDate("VirtualMNRRoot") > before);
            package.Close();

            package.OpenForRead(file);
            Assert.Equal("BM-short", Encoding.ASCII.GetString(ReadAll(package.GetPartStreamForRead("line.bmp"))));
            package.Close();
        }

        [Fact]
        public void AReadStreamSeeks()
        {
            string file = MakePackage();
            IAcMenuPackage package = new MenuPackageInterop();
            package.OpenForRead(file);
            IStream stream = package.GetPartStreamForRead("MenuGroup.cui");
            byte[] all = ReadAll(stream);
            IntPtr pos = Marshal.AllocHGlobal(8);
            try
            {
                // Origin 2 is STREAM_SEEK_END, so -4 lands four bytes before the end, and the new
                // position is written into the 8-byte buffer.
                stream.Seek(-4, 2, pos);
                Assert.Equal(all.Length - 4, Marshal.ReadInt64(pos));
                byte[] tail = new byte[4];
                stream.Read(tail, 4, IntPtr.Zero);
                Assert.Equal(all.Skip(all.Length - 4), tail);
            }
            finally
            {
                Marshal.FreeHGlobal(pos);
            }
            package.Close();
        }

        [Fact]
        public void AMissingPackageIsNotOpenedAndAMissingPartHasNoDate()
        {
            IAcMenuPackage package = new MenuPackageInterop();
            Assert.Throws<IOException>(() => package.OpenForRead(Path.Combine(Dir, "none.cuix")));
            // After a failed open no file name is kept. HasPart then throws, while asking for a
            // read stream returns null.
            Assert.Null(package.GetPackageFileName());
            Assert.Throws<IOException>(() => package.HasPart("MenuGroup.cui"));
            Assert.Null(package.GetPartStreamForRead("MenuGroup.cui"));

            package.OpenForRead(MakePackage());
            long date;
            // For a missing part the Try form returns false with a date of 0, PartModifiedDate
            // throws IOException, and a write stream comes back null.
            Assert.False(package.TryGetPartModifiedDate("Nothing.cui", out date));
            Assert.Equal(0, date);
            Assert.Throws<IOException>(() => package.PartModifiedDate("Nothing.cui"));
            Assert.Null(package.GetPartStreamForWrite("Nothing.cui", false));
            package.Close();
        }

        [Fact]
        public void InitializeOutsideAHostFindsNoEntryPoint()
        {
            // Outside its host the native entry point cannot be found, so Initialize throws a
            // plain System.Exception.
            IExtensionApplication app = new MenuPackageIOApplication();
            System.Exception e = Assert.Throws<System.Exception>(() => app.Initialize());
            Assert.Contains("unable to obtain proc address", e.Message);
        }
    }
}
