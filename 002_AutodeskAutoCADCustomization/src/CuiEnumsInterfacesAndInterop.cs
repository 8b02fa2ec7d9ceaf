/*
 * Defines the enumerations, event delegates and interfaces shared by the customization object
 * model, most of the enums marked for XmlSerializer, plus a COM bridge to package files.
 * MenuPackageInterop implements IAcMenuPackage over one MenuPackage held in a single field. An
 * open call first disposes any package already held. The part queries throw IOException when no
 * package is open, while the two stream getters return null instead and hand out parts wrapped in
 * ManagedIStream. ManagedIStream adapts a System.IO.Stream to COM IStream: reading, writing,
 * seeking, resizing and Stat work, and its other IStream methods throw NotSupportedException.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
namespace Autodesk.AutoCAD.Customization
{
	#region Enumerated Constants for serialization

    public enum BUTTONPREFIX
    {
        // ALTERNATE and DIGITIZER are other names of BUTTONS: ButtonGroup puts BUTTONS groups
        // among the digitizer buttons, and PrefixStr names them "ALTERNATE BUTTONSn".
        // GetGroupByNumber needs value 0 to print as BUTTONS. Which of equal values ToString
        // prints is left open by the documentation; .NET Framework and Mono binary-search the
        // values sorted in declaration order and land on the second of the three, so BUTTONS is
        // declared second.
        ALTERNATE = 0,
        BUTTONS = 0,
        /// <summary>
        /// AUX is the one member whose value no other member shares, so it is the only one that
        /// converts back to its own name.
        /// </summary>
        AUX = 1,
        DIGITIZER = 0
    }

	/// <summary>
	/// XmlType lets XmlSerializer handle the enum, and it writes and reads member names rather than
	/// numbers. Renaming a member therefore changes the stored text, while renumbering does not.
	/// Each Description attaches a fixed identifier string to its value.
	/// </summary>
	[XmlType]
	public enum MacroType
	{
        [Description("PROP_Value_Any")]
        Any = 0,
        [Description("PROP_Value_File")]
        File = 1,
        [Description("PROP_Value_Edit")]
        Edit = 2,
        [Description("PROP_Value_View")]
        View = 3,
        [Description("PROP_Value_Insert")]
        Insert = 4,
        [Description("PROP_Value_Format")]
        Format = 5,
        [Description("PROP_Value_Tools")]
        Tools = 6,
        [Description("PROP_Value_Draw")]
        Draw = 7,
        [Description("PROP_Value_Dimension")]
        Dimension = 8,
        [Description("PROP_Value_Modify")]
        Modify = 9,
        [Description("PROP_Value_Window")]
        Window = 10,
        [Description("PROP_Value_Help")]
        Help = 11,
        [Description("PROP_Value_Overrides")]
        Overrides = 12,
        [Description("PROP_Value_Legacy")]
        Legacy = 13
	}

	/// <summary>
	/// Member names are the serialized text, so these lower-case names are written exactly as
	/// spelled. With no explicit numbers, off is 0 and is therefore what an unset field holds.
	/// </summary>
	[XmlType]
	public enum MenuBarToggle
	{
        [Description("PROP_Value_MenuBar_Off")]
        off,
        [Description("PROP_Value_MenuBar_On")]
        on,
	}

    [XmlType]
    public enum DefaultDisplay
    {
        [Description("PROP_Value_Hide")]
        DoNotAddToWorkspace,
        [Description("PROP_Value_Show")]
        AddToWorkspace,
    }

    /// <summary>
    /// Values run 0 to 3 in sequence and are not bit flags: ApplicationOnly | DrawingStatusBarOnly
    /// is 1 | 3 = 3, which is DrawingStatusBarOnly, not AllOn.
    /// </summary>
    [XmlType]
    public enum ApplicationAndDrawingStatusBarsToggle
    {
        [Description("PROP_Value_AllOff")]
        AllOff,
        [Description("PROP_Value_ApplicationOnly")]
        ApplicationOnly,
        [Description("PROP_Value_AllOn")]
        AllOn,
        [Description("PROP_Value_DrawingStatusBarOnly")]
        DrawingStatusBarOnly
    }

    [XmlType]
    public enum QuickAccessToolbarOrientation
    {
        [Description("PROP_Value_Above")]
        Above = 0,
        [Description("PROP_Value_Below")]
        Below = 1
    }

    [XmlType]
    public enum Orientation
    {
        [Description("PROP_Value_Horizontal")]
        Horizontal = 0,
        [Description("PROP_Value_Vertical")]
        Vertical = 1
    }

    /// <summary>
    /// Numbering starts at 1, so an unset field holds 0, which names no member. XmlSerializer
    /// throws InvalidOperationException when asked to write such an undefined value.
    /// </summary>
    [XmlType]
    public enum OnOffIgnoreToggle
    {
        [Description("PROP_Value_On")]
        on = 1,
        [Description("PROP_Value_Off")]
        off = 2,
        [Description("PROP_Value_Ignore")]
        ignore = 3

    }

    /// <summary>
    /// Unlike OnOffIgnoreToggle, numbering starts at 0, so ignore is 2 here and 3 there. A value
    /// can't be cast between the two enums by number.
    /// </summary>
    [XmlType]
    public enum DockedFloatingIgnoreToggle
    {
        [Description("PROP_Value_Docked")]
        docked = 0,
        [Description("PROP_Value_Floating")]
        floating = 1,
        [Description("PROP_Value_Ignore")]
        ignore = 2
    }

    [XmlType]
    public enum ModelLayoutIgnoreToggle
    {
        [Description("PROP_Value_Model")]
        Model = 0,
        [Description("PROP_Value_Layout")]
        Layout = 1,
        [Description("PROP_Value_Ignore")]
        ignore = 2
    }

    /// <summary>
    /// As in OnOffIgnoreToggle, 0 names no member. floating shares its Description identifier with
    /// DockedFloatingIgnoreToggle.floating.
    /// </summary>
    [XmlType]
    public enum DockableWindowOrient
    {
        [Description("PROP_Value_Floating")]
        floating = 1,
        [Description("PROP_Value_Top")]
        top = 2,
        [Description("PROP_Value_Bottom")]
        bottom = 3,
        [Description("PROP_Value_Left")]
        left = 4,
        [Description("PROP_Value_Right")]
        right = 5,
        [Description("PROP_Value_Ignore")]
        ignore = 6
    }

    /// <summary>
    /// Implicit values follow declaration order, 0 to 3, so inserting a member renumbers those
    /// after it; the serialized names stay the same.
    /// </summary>
    [XmlType]
    public enum GalleryDisplayMode
    {
        [Description("PROP_Value_Window")]
        Window,
        [Description("PROP_Value_ComboBox")]
        ComboBox,
        [Description("PROP_Value_LargeButton")]
        LargeButton,
        [Description("PROP_Value_StandardButton")]
        StandardButton
    }

    /// <summary>
    /// Explicit values form two blocks, 1 to 20 and 5000 to 5027, so 0 names no member and either
    /// block can grow without renumbering the other.
    /// </summary>
    [XmlType]
    public enum ControlType
    {
        [Description("PROP_Value_LayerControl")]
        LayerControl = 1,
        [Description("PROP_Value_LineTypeControl")]
        LineTypeControl = 2,
        [Description("PROP_Value_OPTColorControl")]
        OPTColorControl = 3,
        [Description("PROP_Value_LineWeightControl")]
        LineWeightControl = 4,
        [Description("PROP_Value_RefblknameControl")]
        RefblknameControl = 5,
        [Description("PROP_Value_ArrayEditNameControl")]
        ArrayEditNameControl = 6, 
        [Description("PROP_Value_ViewportScaleControl")]
        ViewportScaleControl = 7,
        [Description("PROP_Value_ViewControl")]
        ViewControl = 8, 
        [Description("PROP_Value_PlotStyleControl")]
        PlotStyleControl = 9,
        [Description("PROP_Value_UCSControl")]
        UCSControl = 10, 
        [Description("PROP_Value_DimStyleControl")]
        DimStyleControl = 11,
        [Description("PROP_Value_UndoSkinnyButtonControl")]
        UndoSkinnyButtonControl = 12,
        [Description("PROP_Value_RedoSkinnyButtonControl")]
        RedoSkinnyButtonControl = 13,
        [Description("PROP_Value_TxtStyleControl")]
        TxtStyleControl = 14,
        [Description("PROP_Value_TblStyleControl")]
        TblStyleControl = 15,
        [Description("PROP_Value_NamedViewControl")]
        NamedViewControl = 16,
        [Description("PROP_Value_WorkspacesControl")]
        WorkspacesControl = 17,
        [Description("PROP_Value_MldStyleControl")]
        MldStyleControl = 18,
        [Description("PROP_Value_FindTextControl")]
        FindTextControl = 19,
        [Description("PROP_Value_CustomControl")]
        CustomControl = 20,
        /// <summary>
        /// The leading underscore is needed because a C# identifier cannot begin with a digit.
        /// </summary>
        [Description("PROP_Value__3DNavViewComboCtrl")]
        _3DNavViewComboCtrl = 5000,
        [Description("PROP_Value__3DNavZoomSliderControl")]
        _3DNavZoomSliderControl = 5001,
        [Description("PROP_Value__3DNavStepSizeSliderControl")]
        _3DNavStepSizeSliderControl = 5002,
        [Description("PROP_Value__3DNavStepsPerSecSliderControl")]
        _3DNavStepsPerSecSliderControl = 5003,
        [Description("PROP_Value__3DNavPointTriplet1")]
        _3DNavPointTriplet1 = 5004,
        [Description("PROP_Value__3DNavPointTriplet2")]
        _3DNavPointTriplet2 = 5005,
        [Description("PROP_Value_LightSliderControl1")]
        LightSliderControl1 = 5006,
        [Description("PROP_Value_LightSliderControl2")]
        LightSliderControl2 = 5007,
        [Description("PROP_Value_LightSliderControl3")]
        LightSliderControl3 = 5008,
        [Description("PROP_Value_LightSliderControl4")]
        LightSliderControl4 = 5009,
        [Description("PROP_Value_LightSliderControl5")]
        LightSliderControl5 = 5010,
        [Description("PROP_Value_LightColorCorrectCtrl")]
        LightColorCorrectCtrl = 5011,
        [Description("PROP_Value_RenderStyleControl")]
        RenderStyleControl = 5012,
        [Description("PROP_Value_RenderProgressControl")]
        RenderProgressControl = 5013,
        [Description("PROP_Value_RenderImageQualityControl")]
        RenderImageQualityControl = 5014,
        [Description("PROP_Value_RenderOutputFileControl")]
        RenderOutputFileControl = 5015,
        [Description("PROP_Value_RenderOutputSizeControl")]
        RenderOutputSizeControl = 5016,
        [Description("PROP_Value_VSStylesComboControl")]
        VSStylesComboControl = 5017,
        [Description("PROP_Value_VSEdgeColorControl")]
        VSEdgeColorControl = 5018,
        [Description("PROP_Value_VSEdgeOverhangSliderControl")]
        VSEdgeOverhangSliderControl = 5019,
        [Description("PROP_Value_VSJitterEdgeSliderControl")]
        VSJitterEdgeSliderControl = 5020,
        [Description("PROP_Value_VSSilhouetteEdgeWidthSliderControl")]
        VSSilhouetteEdgeWidthSliderControl = 5021,
        [Description("PROP_Value_VSObscuredEdgeColorControl")]
        VSObscuredEdgeColorControl = 5022,
        [Description("PROP_Value_VSIntersectionEdgeColorControl")]
        VSIntersectionEdgeColorControl = 5023,
        [Description("PROP_Value_LayerStateComboControl")]
        LayerStateComboControl = 5024,
        [Description("PROP_Value_LayerLockTransparencySliderControl")]
        LayerLockTransparencySliderControl = 5025,
        [Description("PROP_Value_LayerFilterComboControl")]
        LayerFilterComboControl = 5026,
        [Description("PROP_Value_TextHeightComboControl")]
        TextHeightComboControl = 5027,
    }

    /// <summary>
    /// Numbers 0 to 7 list combinations rather than bit flags: SHIFT | CTRL is 1 | 2 = 3, which is
    /// ALT, so each combination is picked by its own member.
    /// </summary>
    [XmlType]
    internal enum AcceleratorKey
    {
        NONE = 0,
        [Description("JT_Key_Shift")]
        SHIFT = 1,
        [Description("JT_Key_Ctrl")]
        CTRL = 2,
        [Description("JT_Key_Alt")]
        ALT = 3,
        [Description("JT_Key_Ctrl_Shift")]
        [XmlEnum("SHIFT+CTRL")]
        SHIFTCTRL = 4,
        [Description("JT_Key_Shift_Alt")]
        [XmlEnum("SHIFT+ALT")]
        SHIFTALT = 5,
        [Description("JT_Key_Ctrl_Alt")]
        [XmlEnum("CTRL+ALT")]
        CTRLALT = 6,
        [Description("JT_Key_Ctrl_Shift_Alt")]
        [XmlEnum("SHIFT+CTRL+ALT")]
        SHIFTCTRLALT = 7
    }
    /// <summary>
    /// Full is 0 and so is the value of an unset field; the semicolon after the closing brace is
    /// allowed by C# and has no effect.
    /// </summary>
    [XmlType]
    public enum ContextualTabDisplayType
    {
        [Description("PROP_Value_Full")]
        Full,
        [Description("PROP_Value_Merged")]
        Merged,
        [Description("PROP_Value_FullWithoutFocus")]
        FullWithoutFocus,
    };

    public enum ContainerCloneAction
    {
        Replace,
        Rename,
        Check
    }

    internal enum MODIFICATIONACTION
    {
        Unknown = 0,
        Remove = 1,
        Add = 2,
        Modify = 3,
        Reserve = 4
    }

    #endregion

    #region Event Handler Delegates

    /// <summary>
    /// Each delegate follows the (sender, args) event pattern, with its EventArgs subclass carrying
    /// the change. ImageUpdatedEventHandler types IImageContainer.ImageUpdated.
    /// </summary>
    public delegate void MacroUIDChangedEventHandler(object sender, MacroUIDChangedEventArgs e);

    public delegate void MacroNameChangedEventHandler(object sender, MacroNameChangedEventArgs e);

    public delegate void DoubleClickDxfNameChangedEventHandler(object sender, DoubleClickDxfNameChangedEventArgs e);

    public delegate void MenuGroupNameChangedEventHandler(object sender, MenuGroupNameChangedEventArgs e);

    public delegate void ImageUpdatedEventHandler(object sender,ImageUpdatedEventArgs e);

    #endregion

    #region Customization Object Model Interfaces

    public interface ICustomizationContainer
    {
        CustomizationCollection ContainerCollection { get; }
    }

    public interface IReference
    {
        string MacroID { get; set; }
        MenuMacro MenuMacroReference { get; }
    }

    /// <summary>
    /// Gathers, behind one interface, the host-side calls the customization code relies on. These
    /// cover expression evaluation, the registry root, messages, query mode, file search, the
    /// enterprise section, menu bar insertion, loaded group names, property collections and cached
    /// images.
    /// </summary>
    public interface IHostServices
    {
        string GetDieselEvalString(string dieselExpression);
        string RegistryProductRootKey();
        void DisplayMessage(string message, string title);
        void WriteMessage(string message);
        int QueryMode();
        bool IsOEM();
        string FindFile(string fileName);
        CustomizationSection EnterpriseCUIFile();
        void InsertMenuOnMenuBar(string menuGroupName, string alias);
        /// <summary>
        /// The non-generic ArrayList yields its items as object, so callers must cast each element.
        /// </summary>
        ArrayList GetLoadedMenuGroupNames();
        void GeneratePropertyCollection(ObjectType ot);
        Bitmap GetCachedImage(string imageId, bool return_null);
    }

    internal interface IInternalHostServices
    {
        bool LazyLoading();
    }

    public interface IShortcutKeyCombo
    {
        string ShortcutName();
        string ShortcutKey();
    }
    /// <summary>
    /// isValid receives the base EventArgs, so an implementer casts it to the argument type it
    /// expects.
    /// </summary>
    public interface IValidator
    {
        bool isValid(System.EventArgs e);
    }
     public interface IImageContainer
    {
        event ImageUpdatedEventHandler ImageUpdated;
    }

    public enum OverrideKeyState
    {
        Down,
        Up
    }

    public enum PanelPosition
    {
        Upper, Lower
    }

	#endregion

}

namespace Autodesk.AutoCAD.Customization.Interop
{
    /// <summary>
    /// Every IAcMenuPackage member here is implemented explicitly and is callable only through an
    /// interface reference, which is why the class casts itself before calling Close. All state is
    /// _menuPackage: null means closed, and IsOpen also requires the package to report itself open.
    /// </summary>
    internal sealed class MenuPackageInterop : Autodesk.AutoCAD.Customization.Interop.IAcMenuPackage
    {
        #region IAcMenuPackage members

        /// <summary>
        /// Opening on an already open instance disposes the earlier package first, so one instance
        /// never holds two. If the new package does not report open, Close disposes it and nulls
        /// the field before IOException is thrown, leaving the instance closed.
        /// </summary>
        void Autodesk.AutoCAD.Customization.Interop.IAcMenuPackage.OpenForRead(string filename)
        {
            if (IsOpen())
                ((IAcMenuPackage)this).Close();

            _menuPackage = new MenuPackage();
            _menuPackage.OpenPackageForRead(filename);

            if (!IsOpen())
            {
                ((IAcMenuPackage)this).Close();
                throw new System.IO.IOException("MenuPackageInterop.IAcMenuPackage.OpenForRead(), package not open");
            }
        }


        /// <summary>
        /// Same steps as OpenForRead through OpenPackageForWrite; a package that fails to open
        /// likewise leaves the instance closed.
        /// </summary>
        void Autodesk.AutoCAD.Customization.Interop.IAcMenuPackage.OpenForWrite(string filename)
        {
            if (IsOpen())
                ((IAcMenuPackage)this).Close();

            _menuPackage = new MenuPackage();
            _menuPackage.OpenPackageForWrite(filename);

            if (!IsOpen())
            {
                ((IAcMenuPackage)this).Close();
                throw new System.IO.IOException("MenuPackageInterop.IAcMenuPackage.OpenForWrite(), package not open");
            }
        }
       /// <summary>
       /// Calling Close again when nothing is held does nothing, because the field is already null.
       /// </summary>
       void Autodesk.AutoCAD.Customization.Interop.IAcMenuPackage.Close()
        {
            if (_menuPackage != null)
            {
                _menuPackage.Dispose();
                _menuPackage = null;
            }
        }


        /// <summary>
        /// Both checks matter: the field is null after Close, and a created MenuPackage may still
        /// not be open.
        /// </summary>
        public bool IsOpen()
        {
            return (_menuPackage != null && _menuPackage.IsOpen);
        }


        /// <summary>
        /// Returns null whenever no MenuPackage is held; the open state is not checked.
        /// </summary>
        string Autodesk.AutoCAD.Customization.Interop.IAcMenuPackage.GetPackageFileName()
        {
            if (_menuPackage != null)
                return _menuPackage.PackageFileName;
            else
                return null;
        }


        /// <summary>
        /// The null check runs before the open check, so a null name on a closed instance gives
        /// ArgumentNullException rather than IOException.
        /// </summary>
        bool Autodesk.AutoCAD.Customization.Interop.IAcMenuPackage.HasPart(string partname)
        {
            if (partname == null)
                throw new System.ArgumentNullException("partname", "MenuPackageInterop.IAcMenuPackage.HasPart()");

            if (!IsOpen())
                throw new System.IO.IOException("MenuPackageInterop.IAcMenuPackage.HasPart(), package not open");

            return _menuPackage.HasPart(partname);
        }


        /// <summary>
        /// ldate is set to 0 before the lookup so that the out value is defined when false is
        /// returned. The initial DateTime.Now in dt is always overwritten by the out argument.
        /// </summary>
        bool Autodesk.AutoCAD.Customization.Interop.IAcMenuPackage.TryGetPartModifiedDate(string partname, out long ldate)
        {
            if (partname == null)
                throw new System.ArgumentNullException("partname", "MenuPackageInterop.IAcMenuPackage.TryGetPartModifiedDate()");

            if (!IsOpen())
                throw new System.IO.IOException("MenuPackageInterop.IAcMenuPackage.TryGetPartModifiedDate(), package not open");

            ldate = 0;
            DateTime dt = DateTime.Now;

            if (!_menuPackage.TryGetPartModifiedDate(partname, out dt))
                return false;

            // ToFileTimeUtc counts 100-nanosecond intervals from the FILETIME epoch, converting a
            // Local value to UTC first. For example, one second past the epoch gives 10,000,000; a
            // time before the epoch throws ArgumentOutOfRangeException.
            ldate = dt.ToFileTimeUtc();

            return true;
        }


        /// <summary>
        /// Same conversion as TryGetPartModifiedDate, but with no success flag to report a missing
        /// part.
        /// </summary>
        long Autodesk.AutoCAD.Customization.Interop.IAcMenuPackage.PartModifiedDate(string partname)
        {
            if (partname == null)
                throw new System.ArgumentNullException("partname", "MenuPackageInterop.IAcMenuPackage.PartModifiedDate()");

            if (!IsOpen())
                throw new System.IO.IOException("MenuPackageInterop.IAcMenuPackage.PartModifiedDate(), package not open");

            DateTime dt = _menuPackage.PartModifiedDate(partname);

            return dt.ToFileTimeUtc();
        }


        /// <summary>
        /// The In and MarshalAs attributes declare that partname arrives from COM as an input BSTR.
        /// </summary>
        void Autodesk.AutoCAD.Customization.Interop.IAcMenuPackage.UpdatePartModifiedDate([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]string partname)
        {
            if (partname == null)
                throw new System.ArgumentNullException("partname", "MenuPackageInterop.IAcMenuPackage.UpdatePartModifiedDate()");
            if (!IsOpen())
                throw new System.IO.IOException("MenuPackageInterop.IAcMenuPackage.UpdatePartModifiedDate(), package not open");

            _menuPackage.UpdatePartModifiedDate(partname);
        }


        /// <summary>
        /// Unlike the part queries, a closed instance yields null rather than an exception. Any
        /// exception from opening or wrapping the part is also turned into null.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IStream Autodesk.AutoCAD.Customization.Interop.IAcMenuPackage.GetPartStreamForRead(string partname)
        {
			if (partname == null)
                throw new System.ArgumentNullException("partname", "MenuPackageInterop.IAcMenuPackage.GetPartStreamForRead()");

			if (!IsOpen())
				return null;

			System.IO.Stream stream = null;
			ManagedIStream iStream = null;
			try
			{
				stream = _menuPackage.GetPartStreamForRead(partname);
                iStream = new ManagedIStream(stream);
			}
			catch (System.Exception)
			{
				iStream = null;
				// This covers ManagedIStream's constructor throwing after the part stream was
				// opened, for example while copying it into memory. On success the stream stays
				// open inside the returned wrapper.
				if (stream != null)
					stream.Close();
				stream = null;
			}

			return iStream;
        }


        /// <summary>
        /// Same handling as GetPartStreamForRead; bCreateIfNotFound is passed through unchanged.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IStream Autodesk.AutoCAD.Customization.Interop.IAcMenuPackage.GetPartStreamForWrite(string partname, bool bCreateIfNotFound)
        {
			if (partname == null)
                throw new System.ArgumentNullException("partname", "MenuPackageInterop.IAcMenuPackage.GetPartStreamForWrite()");

			if (!IsOpen())
				return null;

			System.IO.Stream stream = null;
			ManagedIStream iStream = null;
			try
			{
				stream = _menuPackage.GetPartStreamForWrite(partname, bCreateIfNotFound);
                iStream = new ManagedIStream(stream);
			}
			catch (System.Exception)
			{
				iStream = null;
				if (stream != null)
					stream.Close();
				stream = null;
			}

			return iStream;
        }


        /// <summary>
        /// A static call, so it works whether or not a package is open; the result is narrowed to
        /// ushort for the interface.
        /// </summary>
        ushort Autodesk.AutoCAD.Customization.Interop.IAcMenuPackage.GetImageType(string imgMoniker)
        {
            return (ushort)MenuPackage.GetImageType(imgMoniker);
        }

        /// <summary>
        /// Returns a fresh, closed instance whose field is independent of this one.
        /// </summary>
        IAcMenuPackage Autodesk.AutoCAD.Customization.Interop.IAcMenuPackage.CreateInstance()
        {
            return new MenuPackageInterop();
        }

        #endregion IAcMenuPackage members


        #region initialization

        internal MenuPackageInterop()
        {
            _menuPackage = null;
        }


        #endregion initialization


        #region private members

        private MenuPackage _menuPackage;

        #endregion private members

    }




    /// <summary>
    /// Wraps a System.IO.Stream as a COM IStream. Clone, Commit, CopyTo, LockRegion, UnlockRegion
    /// and Revert throw NotSupportedException, which reaches a COM caller as a failure HRESULT.
    /// </summary>
    internal sealed class ManagedIStream : System.Runtime.InteropServices.ComTypes.IStream
    {
        #region IStream members

        void System.Runtime.InteropServices.ComTypes.IStream.Clone(out System.Runtime.InteropServices.ComTypes.IStream streamCopy)
        {
            streamCopy = null;
            throw new System.NotSupportedException();
        }


        void System.Runtime.InteropServices.ComTypes.IStream.Commit(int flags)
        {
            throw new System.NotSupportedException();
        }


        void System.Runtime.InteropServices.ComTypes.IStream.CopyTo(System.Runtime.InteropServices.ComTypes.IStream targetStream, long bufferSize, System.IntPtr buffer, System.IntPtr bytesWrittenPtr)
        {
            throw new System.NotSupportedException();
        }


        void System.Runtime.InteropServices.ComTypes.IStream.LockRegion(long offset, long byteCount, int lockType)
        {
            throw new System.NotSupportedException();
        }


		[System.Security.SecurityCritical]
        void System.Runtime.InteropServices.ComTypes.IStream.Read(byte[] buffer, int bufferSize, System.IntPtr bytesReadPtr)
        {
            // Reads at most bufferSize bytes into buffer from index 0. Stream.Read may return
            // fewer bytes, and 0 at end of stream, and that actual count goes to bytesReadPtr; a
            // zero pointer means the caller skips the count.
            int bytesRead = _ioStream.Read(buffer, 0, bufferSize);
            if (bytesReadPtr != System.IntPtr.Zero)
                System.Runtime.InteropServices.Marshal.WriteInt32(bytesReadPtr, bytesRead);
        }


        void System.Runtime.InteropServices.ComTypes.IStream.Revert()
        {
            throw new System.NotSupportedException();
        }


        [System.Security.SecurityCritical]
        void System.Runtime.InteropServices.ComTypes.IStream.Seek(long offset, int origin, System.IntPtr newPositionPtr)
        {
            System.IO.SeekOrigin seekOrigin;

            // A package part stream may not be seekable; a read-only one is
            // copied into memory so that it can be positioned.
            if (_ioStream.CanSeek == false)
            {
                // A non-seekable stream that can write cannot be buffered and repositioned, so
                // Seek refuses it.
                if (_ioStream.CanWrite)
                    throw new System.NotSupportedException();

                System.IO.MemoryStream memStream = new System.IO.MemoryStream();
                _ioStream.CopyTo(memStream);

                _ioStream = memStream;
                _ioStream.Position = 0;
            }

            // Origins 0, 1 and 2 are STREAM_SEEK_SET, STREAM_SEEK_CUR and STREAM_SEEK_END. For
            // example, offset -4 with origin 2 on a 100-byte stream moves to 96, and 96 is written
            // to newPositionPtr.
            switch (origin)
            {
                case 0:
                    seekOrigin = System.IO.SeekOrigin.Begin;
                    break;
                case 1:
                    seekOrigin = System.IO.SeekOrigin.Current;
                    break;
                case 2:
                    seekOrigin = System.IO.SeekOrigin.End;
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException("ManagedIStream.Seek, argument = origin");
            }

            long new_pos = _ioStream.Seek(offset, seekOrigin);

            if (newPositionPtr != System.IntPtr.Zero)
                System.Runtime.InteropServices.Marshal.WriteInt64(newPositionPtr, new_pos);
        }




        /// <summary>
        /// Stream.SetLength throws NotSupportedException on a stream that cannot both seek and
        /// write.
        /// </summary>
        void System.Runtime.InteropServices.ComTypes.IStream.SetSize(long libNewSize)
        {
            _ioStream.SetLength(libNewSize);
        }


        /// <summary>
        /// Only type, cbSize and grfMode are filled in. grfStatFlag is not consulted, and the name
        /// and time fields keep their default values.
        /// </summary>
        void System.Runtime.InteropServices.ComTypes.IStream.Stat(out System.Runtime.InteropServices.ComTypes.STATSTG streamStats, int grfStatFlag)
        {
            // Initialize 
            streamStats = new System.Runtime.InteropServices.ComTypes.STATSTG();

            streamStats.type = 2; // STGTY_STREAM : The object is a stream
            streamStats.cbSize = _ioStream.Length;

            // The access mode
            streamStats.grfMode = 0;
            if (_ioStream.CanRead && _ioStream.CanWrite)
                streamStats.grfMode |= 2; // STGM_READWRITE
            else if (_ioStream.CanRead) // it can't write
                streamStats.grfMode |= 0; // STGM_READ
            else if (_ioStream.CanWrite) // it can't read
                streamStats.grfMode |= 1; // STGM_WRITE
            else  // it can neither read nor write
                throw new System.IO.IOException("ManagedIStream.Stat, stream can neither read nor write");
        }


        void System.Runtime.InteropServices.ComTypes.IStream.UnlockRegion(long offset, long byteCount, int lockType)
        {
            throw new System.NotSupportedException();
        }


        [System.Security.SecurityCritical]
        void System.Runtime.InteropServices.ComTypes.IStream.Write(byte[] buffer, int bufferSize, System.IntPtr bytesWrittenPtr)
        {
            // Stream.Write writes every byte or throws, so bufferSize itself is reported as the
            // written count.
            _ioStream.Write(buffer, 0, bufferSize);

            if (bytesWrittenPtr != System.IntPtr.Zero)
                System.Runtime.InteropServices.Marshal.WriteInt32(bytesWrittenPtr, bufferSize);
        }

        #endregion IStream members


        #region initialization

        internal ManagedIStream(System.IO.Stream ioStream)
        {
            // The given stream becomes _ioStream unless the buffering below replaces it.
            if (ioStream == null)
                throw new System.ArgumentNullException("ManagedIStream constructor, argument = ioStream");

            _ioStream = ioStream;

            // A non-seekable read-only stream is copied into memory before any read, so that a
            // later seek can reach every byte from the start.
            if (!_ioStream.CanSeek && !_ioStream.CanWrite && _ioStream.CanRead)
            {
                System.IO.MemoryStream memStream = new System.IO.MemoryStream();
                _ioStream.CopyTo(memStream);
                // CopyTo leaves the copy positioned at its end, so without this rewind the first
                // Read would return 0.
                memStream.Position = 0;
                _ioStream = memStream;
            }
        }


        #endregion initialization

        /// <summary>
        /// Not readonly because the constructor and Seek may swap in a MemoryStream copy. After
        /// that swap, the wrapper no longer reads from or writes to the original stream.
        /// </summary>
        private System.IO.Stream _ioStream;
    }

}
