using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Windows.Media.Imaging;
using System.Xml;
using System.Linq;

namespace Autodesk.AutoCAD.Customization
{
   /// <summary>
   ///  This class manages the package part for the parent cui file.  It provides methods to access the
   /// existing zip package and to serialize/deserialize zip package parts.
   /// </summary>
   public sealed class MenuPackage : IDisposable
   {
      #region Static Class Methods

      /// <summary>
      /// Relationship type strings attached to package-level relationships by CreatePartStream;
      /// GetPartListByType filters on these exact values, so renaming one hides parts already
      /// stored under the old name.
      /// </summary>
      internal const string RelationshipCUI = "CUI";
      internal const string RelationshipImage = "Image";

      /// <summary>
      /// These are the packageparts names
      /// </summary>
      /// 
      public const string Header = "Header.cui";
      /// <summary>
      /// Part names are relative to the package root and are turned into part URIs by
      /// CreateMenuPartUri, so each must be a valid relative URI.
      /// </summary>
      public const string WorkspaceRoot = "WorkspaceRoot.cui";
      internal const string MenuGroup = "MenuGroup.cui";
      internal const string AcceleratorRoot = "AcceleratorRoot.cui";
      internal const string OverrideRoot = "OverrideRoot.cui";
      internal const string MouseButtonRoot = "MouseButtonRoot.cui";
      internal const string PopMenuRoot = "PopMenuRoot.cui";
      internal const string ToolbarRoot = "ToolbarRoot.cui";
      internal const string DoubleClickRoot = "DoubleClickRoot.cui";
      internal const string QuickPropertiesRoot = "QuickPropertiesRoot.cui";
      internal const string RolloverTooltipRoot = "RolloverTooltipRoot.cui";
      internal const string LSPFiles = "LSPFiles.cui";
      public const string RibbonRoot = "RibbonRoot.cui";
      public const string QuickAccessToolbarRoot = "QuickAccessToolbarRoot.cui";
      internal const string ToolPanelRoot = "ToolPanelRoot.cui";
      internal const string PanelSetRoot = "PanelSetRoot.cui";

      internal const string ScreenMenuRoot = "ScreenMenuRoot.cui";
      internal const string ImageMenuRoot = "ImageMenuRoot.cui";
      internal const string TabletMenuRoot = "TabletMenuRoot.cui";
      internal const string DigitizerButtonRoot = "DigitizerButtonRoot.cui";

      /// <summary>
      /// Has no extension and is never created as a part; it is used only as a key in the
      /// modified-date table, stamped whenever an existing image part is opened for writing.
      /// </summary>
      internal const string VirtualMNRRoot = "VirtualMNRRoot";

      /// <summary>
      /// Hidden part that persists the modified-date table; ClosePackage rewrites it on every close
      /// of a writable package.
      /// </summary>
      private const string ModifiedDatesPart = "Menu_Package_Info.xml";
      private const string MenuPackageParts = "MenuPackageParts";
      private const string PartData = "PartData";

      private const string PartData_NameAttribute = "PartData_Name";
      private const string PartData_ModifiedAttribute = "PartData_Modified";

      #endregion

      #region Managed Class Definition

      /// <summary>
      /// Null whenever no package is open; IsOpen and every public entry point rely on this.
      /// </summary>
      private ZipPackage _package;
      /// <summary>
      /// Keyed by normalized part URI so that names differing only in a leading slash map to the
      /// same entry.
      /// </summary>
      private IDictionary<Uri, DateTime> _modificationDates;

      /// <summary>
      /// Constructor for the MenuPackage. 
      /// </summary>
      public MenuPackage()
      {
         _package = null;
      }

      /// <summary>
      /// Dispose method for the MenuPackage.  If the package is open it will close
      /// allowing for a consistent zipfile state.
      /// </summary>
      public void Dispose()
      {
         ClosePackage();
      }

      /// <summary>
      /// FileMode.Create truncates any existing file, so earlier modification dates are dropped and
      /// the table starts empty.
      /// </summary>
      internal bool CreatePackage(string zipfile)
      {
         // Closing first flushes the dates of a previously writable package before the field is
         // replaced.
         if (IsOpen)
         {
            ClosePackage();
         }

         try
         {
            Package fsPackage = Package.Open(zipfile, FileMode.Create, FileAccess.ReadWrite);
            // If the factory returns a non-zip package, the cast yields null and the method
            // reports failure without throwing, though the file handle is not closed.
            _package = fsPackage as ZipPackage;
            PackageFileName = zipfile;
            CreateModificationDateDict();
         }
         catch (Exception)
         {
            // Any open failure leaves the object in the closed state rather than half-initialized.
            _package = null;
            PackageFileName = null;
         }

         return IsOpen;
      }

      /// <summary>
      /// Opens the zipfile for read access.
      /// </summary>
      public bool OpenPackageForRead(string zipfile)
      {
         if (IsOpen)
         {
            ClosePackage();
         }

         try
         {
            // FileShare.Read lets other readers open the same file at the same time; no writers
            // are allowed while it is open.
            Package fsPackage = Package.Open(zipfile, FileMode.Open, FileAccess.Read, FileShare.Read);
            _package = fsPackage as ZipPackage;
            PackageFileName = zipfile;
            CreateModificationDateDict();
            // The table must be created before it is populated; PopulateModificationDates adds to
            // it and expects it empty.
            PopulateModificationDates();
         }
         catch (Exception)
         {
            _package = null;
            PackageFileName = null;
         }

         return IsOpen;
      }

      internal bool OpenPackageForWrite(string zipfile)
      {
         if (IsOpen)
         {
            ClosePackage();
         }

         try
         {
            Package fsPackage = Package.Open(zipfile, FileMode.Open, FileAccess.ReadWrite);
            _package = fsPackage as ZipPackage;
            PackageFileName = zipfile;
            CreateModificationDateDict();
            // Dates are loaded so that parts not touched in this session keep their stored
            // timestamps when the table is rewritten on close.
            PopulateModificationDates();
         }
         catch (Exception)
         {
            _package = null;
            PackageFileName = null;
         }

         return IsOpen;
      }

      internal bool IsOpen
      {
         get
         {
            return _package != null;
         }
      }

      /// <summary>
      /// Method which determines whether a given package part is available 
      /// in the package.
      /// </summary>
      /// <returns></returns>
      public bool HasPart(string partname)
      {
         if (partname == null)
         {
            throw new ArgumentNullException("partname", "MenuPackage.HasPart()");
         }

         if (!IsOpen)
         {
            return false;
         }

         bool found = false;

         // Malformed part names make CreateMenuPartUri throw; that is reported as "not found"
         // instead of as an exception.
         try
         {
            Uri uri = CreateMenuPartUri(partname);
            found = _package.PartExists(uri);
         }
         catch (Exception)
         {
         }

         return found;
      }

      internal void DeletePart(string partname)
      {
         if (partname == null)
         {
            throw new ArgumentNullException("partname", "MenuPackage.DeletePart()");
         }

         if (!IsOpen)
         {
            return;
         }

         try
         {
            // IMPORTANT: If DeletePart() is added to the public interface, it is essential
            // that it deletes the associated part modified date automatically to prevent
            // the modified date dictionary from acquiring stale keys.

            Uri uri = CreateMenuPartUri(partname);
            // The matching entry in _modificationDates is not removed here, so it is written back
            // on close.
            _package.DeletePart(uri);
            Uri rootUri = new Uri("/", UriKind.Relative);
            foreach (PackageRelationship relship in _package.GetRelationships()
               .Where(r => r.TargetMode == TargetMode.Internal &&
                  PackUriHelper.ComparePartUri(PackUriHelper.ResolvePartUri(rootUri, r.TargetUri), uri) == 0)
               .ToList())
            {
               _package.DeleteRelationship(relship.Id);
            }
         }
         catch (Exception)
         {
         }
      }

      /// <summary>
      /// This method will return the total list of package part
      /// names in the MenuPackage.
      /// </summary>
      /// <returns>StringCollection of package part names</returns>
      internal StringCollection GetPartList()
      {
         if (!IsOpen)
         {
            return null;
         }

         StringCollection partlist = new StringCollection();

         foreach (PackagePart part in _package.GetParts())
         {

            string uristring = part.Uri.OriginalString;
            // Filters relationship parts by substring, so any part name containing ".rels"
            // anywhere is also left out.
            if (!uristring.Contains(".rels"))
            {
               partlist.Add(uristring);
            }
         }

         return partlist;
      }

      /// <summary>
      /// This method will return the total list of package part
      /// names in the MenuPackage of a specific relationship type.
      /// </summary>
      /// <returns>StringCollection of package part names</returns>
      internal StringCollection GetPartListByType(string rel)
      {
         if (!IsOpen)
         {
            return null;
         }

         StringCollection partlist = new StringCollection();

         // Only package-level relationships are listed, which are the ones CreatePartStream adds;
         // the returned strings are the target URIs, with a leading slash.
         foreach (PackageRelationship relship in _package.GetRelationshipsByType(rel))
         {

            if (relship != null)
            {
               partlist.Add(relship.TargetUri.OriginalString);
            }
         }

         return partlist;
      }

      /// <summary>
      /// Attempts to get the modification time of the given part. Returns false
      /// if the part has no modification time, and true otherwise.
      /// </summary>
      /// <returns>True if a modification time is available, false otherwise.</returns>
      public bool TryGetPartModifiedDate(string partname, out DateTime modDate)
      {
         if (partname == null)
         {
            throw new ArgumentNullException("partname", "MenuPackage.TryGetPartModifiedDate()");
         }

         if (!IsOpen)
         {
            // Unlike HasPart, a closed package is an error here because the out value would be
            // meaningless.
            throw new IOException("MenuPackage.TryGetPartModifiedDate(), package not open");
         }

         Uri partUri = CreateMenuPartUri(partname);
         return _modificationDates.TryGetValue(partUri, out modDate);
      }

      /// <summary>
      /// Returns the modified date of the given part.
      /// </summary>
      /// <throws cref="IOException">If the date stamp does not exist.</throws>
      /// <returns>The modified date of the given part.</returns>
      internal DateTime PartModifiedDate(string partname)
      {
         // The initial value is discarded; TryGetPartModifiedDate always assigns the out
         // parameter.
         DateTime modifiedDate = DateTime.Now;
         if (!TryGetPartModifiedDate(partname, out modifiedDate))
         {
            throw new IOException("MenuPackage.PartModifiedDate(), date stamp does not exist");
         }

         return modifiedDate;
      }

      /// <summary>
      /// Mark the specified part modified.
      /// </summary>
      /// <param name="partName"></param>
      /// <throws cref="IOException">If the package is not open.</throws>
      internal void UpdatePartModifiedDate(string partname)
      {
         if (partname == null)
         {
            throw new ArgumentNullException("partname", "MenuPackage.UpdatePartModifiedDate()");
         }

         if (!IsOpen)
         {
            throw new IOException("MenuPackage.UpdatePartModifiedDate(), package not open");
         }

         Uri partUri = CreateMenuPartUri(partname);
         // Times are local DateTime.Now and are later written in round-trip "o" format, which
         // keeps the offset.
         if (_modificationDates.ContainsKey(partUri))
         {
            _modificationDates[partUri] = DateTime.Now;
         }
         else
         {
            _modificationDates.Add(partUri, DateTime.Now);
         }
      }

      /// <summary>
      /// Returns the stream for a package part for reading.
      /// </summary>
      /// <param name="partname">name of the package part</param>
      /// <returns>Stream to package part</returns>
      public Stream GetPartStreamForRead(string partname)
      {
         if (partname == null)
         {
            throw new ArgumentNullException("partname", "MenuPackage.GetPartStreamForRead()");
         }

         if (!IsOpen)
         {
            throw new IOException("MenuPackage.GetPartStreamForRead(), package not open");
         }

         Stream s = null;
         try
         {
            Uri partUri = CreateMenuPartUri(partname);
            // Checking first avoids GetPart throwing for a missing part; a missing part returns
            // null, not an exception.
            if (!_package.PartExists(partUri))
            {
               return null;
            }

            PackagePart part = _package.GetPart(partUri);
            // The caller owns the returned stream and must close it; the package itself stays
            // open.
            s = part == null ? null : part.GetStream(FileMode.Open, FileAccess.Read);
         }
         catch (Exception)
         {
            s = null;
         }

         return s;
      }

      /// <summary>
      /// Returns the stream for a package part for writing.
      /// </summary>
      /// <param name="partname">name of the package part</param>
      /// <returns>Stream to package part</returns>
      internal Stream GetPartStreamForWrite(string partname, bool createIfNotFound)
      {
         if (partname == null)
         {
            throw new ArgumentNullException("partname", "MenuPackage.GetPartStreamForWrite()");
         }

         if (!IsOpen)
         {
            throw new IOException("MenuPackage.GetPartStreamForWrite(), package not open");
         }

         Stream s = null;
         try
         {
            Uri partUri = CreateMenuPartUri(partname);
            // With createIfNotFound false, a missing part yields null instead of an exception.
            if (!_package.PartExists(partUri))
            {
               if (createIfNotFound)
               {
                  return CreatePartStream(partname);
               }
               return null;
            }

            PackagePart part = _package.GetPart(partUri);
            if (part == null) return null;
            // Writing into any existing image part also bumps the VirtualMNRRoot timestamp, so a
            // single date reflects changes to all images. The part's own date is not updated on
            // this path.
            if (part.ContentType.IndexOf("image", StringComparison.Ordinal) >= 0)
            {
               UpdatePartModifiedDate(VirtualMNRRoot);
            }
            // Truncation is needed because FileMode.Open keeps old bytes; a shorter new payload
            // would otherwise leave stale data at the end. Example: rewriting a 10 KB image with 6
            // KB would keep 4 KB of old data.
            s = part.GetStream(FileMode.Open, FileAccess.Write);
            s.SetLength(0);
         }
         catch (Exception)
         {
            s = null;
         }

         return s;
      }

      /// <summary>
      /// Returns the stream for a new package part for writing.
      /// </summary>
      /// <param name="partName">Name of part to be created</param>
      /// <returns>Writeable Stream of specified part</returns>
      internal Stream CreatePartStream(string partname)
      {
         if (partname == null)
         {
            throw new ArgumentNullException("partname", "MenuPackage.CreatePartStream()");
         }

         if (!IsOpen)
         {
            throw new IOException("MenuPackage.CreatePartStream(), package not open");
         }

         Stream s = null;
         try
         {
            Uri partUri = CreateMenuPartUri(partname);
            // This throw is caught below, so the caller sees a null stream and not an IOException.
            if (_package.PartExists(partUri))
            {
               throw new IOException("MenuPackage.CreatePartStream(), package part already exists");
            }

            string partType = null;
            string rel = null;

            // The content type and relationship are chosen only from the extension,
            // case-insensitively. Image parts get the "Image" relationship, .cui parts get "CUI",
            // and .xml and unknown extensions get no relationship, so GetPartListByType never
            // lists them.
            if (partname.EndsWith(".bmp", StringComparison.OrdinalIgnoreCase))
            {
               partType = "image/bmp";
               rel = RelationshipImage;
            }
            else if (partname.EndsWith(".png", StringComparison.OrdinalIgnoreCase))
            {
               partType = "image/png";
               rel = RelationshipImage;
            }
            else if (partname.EndsWith(".ico", StringComparison.OrdinalIgnoreCase))
            {
               partType = "image/vnd.microsoft.icon";
               rel = RelationshipImage;
            }
            else if (partname.EndsWith(".dib", StringComparison.OrdinalIgnoreCase))
            {
               partType = "image/x-dib";
               rel = RelationshipImage;
            }
            else if (partname.EndsWith(".rle", StringComparison.OrdinalIgnoreCase))
            {
               partType = "image/rle";
               rel = RelationshipImage;
            }
            else if (partname.EndsWith(".cui", StringComparison.OrdinalIgnoreCase))
            {
               partType = "text/xml";
               rel = RelationshipCUI;
            }
            else if (partname.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
            {
               partType = "text/xml";
            }
            else
            {
               partType = "text/plain";
            }

            // Maximum compression applies to every part, including already-compressed formats such
            // as PNG.
            PackagePart part = _package.CreatePart(partUri, partType, CompressionOption.Maximum);
            if (rel != null)
            {
               _package.CreateRelationship(partUri, TargetMode.Internal, rel);
            }
            s = part.GetStream(FileMode.OpenOrCreate, FileAccess.Write);

            // The indexer is used so a leftover stale entry for a deleted part is overwritten
            // instead of throwing.
            _modificationDates[partUri] = DateTime.Now;
         }
         catch (Exception)
         {
            s = null;
         }

         return s;
      }

      /// <summary>
      /// Returns the type of image indicated by imgMoniker.
      /// </summary>
      public static ImageType GetImageType(string imgMoniker)
      {
         return GetImageType(imgMoniker, null);
      }

      /// <summary>
      /// Returns the type of image indicated by imgMoniker resolving non-qualified paths to resolver.
      /// </summary>
      internal static ImageType GetImageType(string imgMoniker, string resolver)
      {
         if (string.IsNullOrEmpty(imgMoniker))
         {
            return ImageType.eUnknown;
         }

         // Only backslash counts as a directory separator; forward slashes are treated as part of
         // the name.
         int lastDir = imgMoniker.LastIndexOf('\\');
         // The substring keeps the backslash, which does not affect the dot test below.
         string nameOnly = lastDir >= 0 ? imgMoniker.Substring(lastDir) : imgMoniker;

         // A name with no dot, such as a plain identifier, is treated as a resource image.
         if (nameOnly.IndexOf('.') < 0)
         {
            return ImageType.eResourceImage;
         }

         // A moniker containing the package extension refers to an image inside a package. An
         // empty remainder after the last occurrence, for example a moniker ending in the
         // extension, is unknown.
         if (imgMoniker.Contains(CustomizationSection.EXTENSION_OPC))
         {
            int extensionIndex = imgMoniker.LastIndexOf(CustomizationSection.EXTENSION_OPC, StringComparison.Ordinal);
            nameOnly = imgMoniker.Substring(extensionIndex + CustomizationSection.EXTENSION_OPC.Length);
            if (string.IsNullOrEmpty(nameOnly))
            {
               return ImageType.eUnknown;
            }

            // The trimmed name is not returned; only the classification comes out of this branch.
            nameOnly = nameOnly.TrimStart('\\');
            return ImageType.ePackageLooseFile;
         }

         // Uses > 0, so a moniker whose only backslash is at index 0 falls through to the resolver
         // path.
         if (lastDir > 0)
         {
            return ImageType.eFSLooseFile;
         }

         if (!string.IsNullOrEmpty(resolver))
         {
            // The recursive call passes a null resolver, so it cannot recurse again. A combined
            // path containing a backslash classifies as a file-system loose file.
            return GetImageType(Path.Combine(resolver, imgMoniker), null);
         }

         return ImageType.eFSLooseFile;
      }

      public enum ImageType
      {
         eUnknown,
         eResourceImage,
         ePackageLooseFile,
         eFSLooseFile
      }

      /// <summary>
      /// Attempt to fetch the specified bitmap from the given cui package.
      /// </summary>
      /// <param name="packageName"></param>
      /// <param name="imageName"></param>
      /// <returns></returns>
      internal static System.Drawing.Bitmap GetBitmapFromPackage(string packageName, string imageName)
      {
         MenuPackage package = new MenuPackage();
         // A failed open leaves nothing to dispose because _package stayed null.
         if (!package.OpenPackageForRead(packageName))
         {
            // The package does not exist.
            return null;
         }

         if (!package.HasPart(imageName))
         {
            package.Dispose();
            return null;
         }

         System.Drawing.Bitmap bm = null;
         Stream imageStream = package.GetPartStreamForRead(imageName);
         if (imageStream != null)
         {
            // System.Drawing.Bitmap requires its source stream to stay open for the bitmap's
            // lifetime, so the part data is copied into a memory stream that the bitmap keeps.
            MemoryStream memStream = new MemoryStream();
            imageStream.CopyTo(memStream);
            imageStream.Close();
            memStream.Seek(0, SeekOrigin.Begin);
            bm = new System.Drawing.Bitmap(memStream);
         }
         package.Dispose();
         return bm;
      }

      internal static BitmapImage GetBitmapImageFromPackage(string packageName, string imageName)
      {
         MenuPackage package = new MenuPackage();
         if (!package.OpenPackageForRead(packageName))
         {
            // The package does not exist.
            return null;
         }

         if (!package.HasPart(imageName))
         {
            package.Dispose();
            return null;
         }

         BitmapImage bmi = null;
         Stream imageStream = package.GetPartStreamForRead(imageName);
         if (imageStream != null)
         {
            bmi = new BitmapImage();
            bmi.BeginInit();
            bmi.CacheOption = BitmapCacheOption.OnLoad;
            // Rewinding ensures decoding starts at the first byte.
            imageStream.Seek(0, SeekOrigin.Begin);
            bmi.StreamSource = imageStream;
            bmi.EndInit();
         }
         package.Dispose();
         return bmi;
      }

      /// <summary>
      /// Copy given image resources between packages. Entire method fails if either of the packages
      /// can not be opened.
      /// </summary>
      internal static bool CopyPartsBetweenPackages(string fromPackage, string toPackage, string[] partNames, bool overwrite)
      {
         // A null partNames array throws here instead of returning false.
         if (string.IsNullOrEmpty(fromPackage) || string.IsNullOrEmpty(toPackage) || partNames.Length == 0)
         {
            return false;
         }

         MenuPackage fromMenuPackage = new MenuPackage();
         if (!fromMenuPackage.OpenPackageForRead(fromPackage))
         {
            return false;
         }

         MenuPackage toMenuPackage = new MenuPackage();
         if (!toMenuPackage.OpenPackageForWrite(toPackage))
         {
            fromMenuPackage.Dispose();
            return false;
         }

         foreach (string partName in partNames)
         {
            // With overwrite false, parts already in the target are kept unchanged; parts missing
            // from the source are skipped silently.
            if (overwrite || !toMenuPackage.HasPart(partName))
            {
               Stream fromStream = fromMenuPackage.GetPartStreamForRead(partName);
               if (fromStream != null)
               {
                  Stream toStream = toMenuPackage.GetPartStreamForWrite(partName, true);
                  if (toStream == null)
                  {
                     fromStream.Close();
                  }
                  else
                  {
                     // Reads the whole part into memory first; requires a seekable source stream
                     // whose Length is known. The loop covers Read returning fewer bytes than
                     // requested.
                     byte[] data = new byte[fromStream.Length];
                     int total = 0;
                     int read;
                     while (total < data.Length && (read = fromStream.Read(data, total, data.Length - total)) > 0)
                     {
                        total += read;
                     }
                     toStream.Write(data, 0, total);

                     fromStream.Close();
                     toStream.Close();
                  }
               }
            }
         }

         fromMenuPackage.Dispose();
         toMenuPackage.Dispose();

         // True means both packages opened, not that every part was copied; individual copy
         // failures are not reported.
         return true;
      }

      /// <summary>
      /// This method will close the zip file and make the file
      /// accessible to other processes.
      /// </summary>
      private void ClosePackage()
      {
         if (_package != null)
         {
            // The dates part is written only when the package was opened with write access;
            // writing to a read-only package would fail.
            if (_package.FileOpenAccess == FileAccess.ReadWrite ||
               _package.FileOpenAccess == FileAccess.Write)
            {
               WriteModificationDates();
            }
            // Close flushes the zip central directory; without it, the file is left inconsistent
            // and stays locked.
            _package.Close();
            _package = null;
            PackageFileName = null;
         }
      }

      private Uri CreateMenuPartUri(string partname)
      {
         Uri uri = new Uri(partname, UriKind.Relative);
         // CreatePartUri adds the leading slash and normalizes the name; "Header.cui" becomes
         // "/Header.cui".
         return PackUriHelper.CreatePartUri(uri);
      }

      private void CreateModificationDateDict()
      {
         _modificationDates = new Dictionary<Uri, DateTime>();
      }

      /// <summary>
      /// Read part modified dates from the cui package.
      /// </summary>
      private void PopulateModificationDates()
      {
         using (Stream partStream = GetPartStreamForRead(ModifiedDatesPart))
         {
            if (partStream == null)
            {
               return;
            }

            using (XmlReader reader = XmlReader.Create(partStream))
            {
               // The layout expected is MenuPackageParts holding PartData elements with name and
               // date attributes, the same layout that WriteModificationDates produces.
               reader.ReadToFollowing(MenuPackageParts);
               reader.ReadToDescendant(PartData);

               // With an empty MenuPackageParts, ReadToDescendant fails and the reader sits on the
               // end element, so the attributes come back null. CreateMenuPartUri then throws, and
               // nothing catches it inside the open methods except their general handler, so the
               // open fails.
               while (!reader.EOF)
               {
                  string partName = reader.GetAttribute(PartData_NameAttribute);
                  string lastModified = reader.GetAttribute(PartData_ModifiedAttribute);
                  Uri partUri = CreateMenuPartUri(partName);
                  DateTime modifiedDate = DateTime.Parse(lastModified, DateTimeFormatInfo.InvariantInfo);
                  // Add throws on a duplicate name, which makes the whole open fail.
                  _modificationDates.Add(partUri, modifiedDate);

                  reader.ReadToNextSibling(PartData);

                  // After the last sibling, the reader stops on the parent's end tag; either check
                  // ends the loop.
                  if (reader.Name == MenuPackageParts)
                  {
                     break;
                  }

                  if (reader.NodeType == XmlNodeType.EndElement)
                  {
                     break;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Writes the part modified dates into a special hidden part inside the package.
      /// </summary>
      private void WriteModificationDates()
      {
         Stream datesStream = null;
         try
         {
            // Goes through GetPartStreamForWrite, so an existing dates part is truncated before it
            // is rewritten, and a new one is created if missing.
            datesStream = GetPartStreamForWrite(ModifiedDatesPart, true);
            if (datesStream == null)
            {
               return;
            }

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;

            using (XmlWriter writer = XmlWriter.Create(datesStream, settings))
            {
               writer.WriteStartDocument();
               writer.WriteStartElement(MenuPackageParts);

               foreach (KeyValuePair<Uri, DateTime> kvp in _modificationDates)
               {
                  writer.WriteStartElement(PartData);
                  writer.WriteAttributeString(PartData_NameAttribute, kvp.Key.OriginalString);
                  // "o" is the round-trip format that DateTime.Parse reads back in
                  // PopulateModificationDates.
                  writer.WriteAttributeString(PartData_ModifiedAttribute, kvp.Value.ToString("o", DateTimeFormatInfo.InvariantInfo));
                  writer.WriteEndElement(); // PartData
               }

               writer.WriteEndElement(); // MenuPackageParts
               writer.WriteEndDocument();
            }
         }
         finally
         {
            // Closed in finally so that a serializer exception does not leave the part stream open
            // before the package closes.
            if (datesStream != null)
            {
               datesStream.Close();
            }
         }
      }

      /// <summary>
      /// The package file name.
      /// </summary>
      public string PackageFileName { get; private set; }

      /// <summary>
      /// Holds display data for an image. When the stream is null or the bitmap is null, the
      /// properties stay at their defaults, with Name null and Size 0.
      /// </summary>
      internal class ImageInfo
      {
         public ImageInfo(string n, Stream s)
         {
            if (s != null)
            {
               Name = NormalizeUri(n);
               try
               {
                  // Undecodable data leaves Bitmap null but still records Name and Size.
                  Bitmap = new System.Drawing.Bitmap(s);
               }
               catch (Exception)
               {
               }
               // s.Length requires a seekable stream.
               Size = s.Length;
               if (Bitmap != null)
               {
                  // Example: a 16 by 16 image gives "16x16".
                  Dimension = string.Format("{0}x{1}", Bitmap.Width.ToString(), Bitmap.Height.ToString());
               }
            }
         }

         public ImageInfo(string n, Bitmap b)
         {
            if (b != null)
            {
               // Need to create a copy of the bitmap or hovering the mouse over the image
               // will cause an empty rectangle to be drawn.
               Bitmap = new System.Drawing.Bitmap(b);

               // We do not have a name assigned for bitmaps used as default images in the icon image list control
               Name = NormalizeUri(n);

               // Not in file so no size will leave this at 0
               Size = 0;
               Dimension = string.Format("{0}x{1}", Bitmap.Width.ToString(), Bitmap.Height.ToString());
            }
         }

         private string NormalizeUri(string s)
         {
            // Turns part URIs such as "/My%20Icon.png" into "My Icon.png". A null n throws here.
            s = s.TrimStart('/');
            s = Uri.UnescapeDataString(s);
            return s;
         }

         public string Name { get; private set; }
         public Bitmap Bitmap { get; private set; }
         public long Size { get; private set; }
         public string Dimension { get; private set; }
      }
      #endregion
   }
}
