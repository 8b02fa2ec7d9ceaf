using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Autodesk.AutoCAD.Customization.Interop
{
    /// <summary>
    /// A menu package (.cuix) as native callers see it: handed out as a COM interface, so the
    /// members keep their order.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAcMenuPackage
    {
        /// <summary>
        /// Opens the package for reading; throws IOException when it cannot be opened.
        /// </summary>
        void OpenForRead([In, MarshalAs(UnmanagedType.BStr)] string filename);

        /// <summary>
        /// Opens the package for writing; throws IOException when it cannot be opened.
        /// </summary>
        void OpenForWrite([In, MarshalAs(UnmanagedType.BStr)] string filename);

        /// <summary>
        /// Closes the package, if one is open.
        /// </summary>
        void Close();

        /// <summary>
        /// The file name of the open package, or null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPackageFileName();

        /// <summary>
        /// Whether the open package holds the part.
        /// </summary>
        bool HasPart([In, MarshalAs(UnmanagedType.BStr)] string partname);

        /// <summary>
        /// The part's modified date, when the package records one.
        /// </summary>
        bool TryGetPartModifiedDate([In, MarshalAs(UnmanagedType.BStr)] string partname, out long ldate);

        /// <summary>
        /// The part's modified date.
        /// </summary>
        long PartModifiedDate([In, MarshalAs(UnmanagedType.BStr)] string partname);

        /// <summary>
        /// Stamps the part as modified now.
        /// </summary>
        void UpdatePartModifiedDate([In, MarshalAs(UnmanagedType.BStr)] string partname);

        /// <summary>
        /// A stream to read the part.
        /// </summary>
        IStream GetPartStreamForRead([In, MarshalAs(UnmanagedType.BStr)] string partname);

        /// <summary>
        /// A stream to write the part, created when asked and missing.
        /// </summary>
        IStream GetPartStreamForWrite([In, MarshalAs(UnmanagedType.BStr)] string partname, bool bCreateIfNotFound);

        /// <summary>
        /// The image type of an image moniker.
        /// </summary>
        ushort GetImageType([In, MarshalAs(UnmanagedType.BStr)] string imgMoniker);

        /// <summary>
        /// A new, unopened package object.
        /// </summary>
        IAcMenuPackage CreateInstance();
    }
}
