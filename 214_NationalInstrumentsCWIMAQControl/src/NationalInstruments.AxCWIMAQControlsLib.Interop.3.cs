/*
 * Declares managed COM interop definitions for a CWIMAQ imaging component: dispatch-based
 * interfaces, coclass wrappers and plain integer enumerations. No member has a body, so each
 * property or method call is handed by the runtime to the underlying COM object and identified
 * there by its DispId. The enums supply the numeric codes that flow through those members, for
 * example CWIMAQImageTypes as the value of CWIMAQImageClass.Type and CWIMAQKernelFamilies as an
 * argument to LoadKernel. Warnings CS0108 and CS0114, which report members hiding inherited ones,
 * are suppressed here and restored after the last declaration.
 */
#pragma warning disable 108, 114

namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;

    /// <summary>
    /// InterfaceType value 2 is InterfaceIsIDispatch, so property accesses on this histogram report
    /// entry are resolved through IDispatch by DispId rather than by vtable slot; TypeLibType 4096
    /// is the FDispatchable flag.
    /// </summary>
    [ComImport()]
    [Guid("249442F6-F437-4F98-DBAB-012F3FC7012F")]
    [TypeLibType(((short)(4096)))]
    [InterfaceType(((short)(2)))]
    public interface CWIMAQHistogramReportItem
    {
        [DispId(1)]
        int Area
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            set;
        }

        [DispId(2)]
        float Interval
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            set;
        }

        [DispId(3)]
        float Mean
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            set;
        }

        [DispId(4)]
        float StartValue
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(4)]
            set;
        }

        [DispId(5)]
        float StandardDeviation
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(5)]
            set;
        }

        /// <summary>
        /// Histogram carries DispId 7 yet is declared before PixelRange with DispId 6; because
        /// dispatch goes by DispId, declaration order does not change which property is reached.
        /// The value is an untyped object, so callers must cast whatever the COM side returns.
        /// </summary>
        [DispId(7)]
        object Histogram
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(7)]
            set;
        }

        /// <summary>
        /// PixelRange is read-only here and comes back as a COM interface pointer, so callers
        /// change the range through the returned CWIMAQRange rather than by assigning a new one.
        /// </summary>
        [DispId(6)]
        CWIMAQRange PixelRange
        {
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Integer codes for left, center and right horizontal text alignment, numbered consecutively
    /// from 0.
    /// </summary>
    public enum CWIMAQHorizontalTextAlignments
    {

        cwimaqHorizontalTextAlignmentLeft = 0,

        cwimaqHorizontalTextAlignmentCenter = 1,

        cwimaqHorizontalTextAlignmentRight = 2,
    }

    /// <summary>
    /// The codes work as bits: cwimaqIgnoreBlackAndWhite (3) equals cwimaqIgnoreBlack (1) OR
    /// cwimaqIgnoreWhite (2), and cwimaqDoNotIgnore (0) has neither bit set.
    /// </summary>
    public enum CWIMAQIgnoreBlackAndWhiteOptions
    {

        cwimaqDoNotIgnore = 0,

        cwimaqIgnoreBlack = 1,

        cwimaqIgnoreWhite = 2,

        cwimaqIgnoreBlackAndWhite = 3,
    }

    /// <summary>
    /// Dispatch interface with two methods, one that takes color information and one named Empty;
    /// neither returns a value.
    /// </summary>
    [ComImport()]
    [Guid("2938C4E9-A565-41DD-B2B0-5277D20A0B8D")]
    [InterfaceType(((short)(2)))]
    [TypeLibType(((short)(4096)))]
    public interface CWIMAQIgnoreColorSpectra
    {

        /// <summary>
        /// The argument is marshaled as a COM interface pointer, so it must be an object that
        /// implements CWIMAQColorInformation on the COM side.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void AddColorInformation([MarshalAs(UnmanagedType.Interface)] CWIMAQColorInformation ColorInformation);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Empty();
    }

    [ComImport()]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    [Guid("14D72A71-ED6F-11D0-B559-00A024D63828")]
    public partial class CWIMAQImageClass : _CWIMAQImage, CWIMAQImage
    {

        /// <summary>
        /// Members of this coclass wrapper are extern and marked InternalCall, so the runtime
        /// forwards each one to the COM object created for the class Guid. ClassInterface 0 is
        /// ClassInterfaceType.None, so only the interfaces listed in the declaration are exposed.
        /// TypeLibType 2 is the FCanCreate flag. Type takes its values from CWIMAQImageTypes.
        /// </summary>
        [DispId(1)]
        public virtual extern CWIMAQImageTypes Type
        {
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
          [DispId(1)]
          get;
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
          [DispId(1)]
          set;
        }

        [DispId(2)]
        public virtual extern int BorderWidth
        {
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
          [DispId(2)]
          get;
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
          [DispId(2)]
          set;
        }

        [DispId(3)]
        public virtual extern int SkipCount
        {
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
          [DispId(3)]
          get;
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
          [DispId(3)]
          set;
        }

        [DispId(4)]
        public virtual extern int MaskOffsetX
        {
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
          [DispId(4)]
          get;
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
          [DispId(4)]
          set;
        }

        [DispId(5)]
        public virtual extern int MaskOffsetY
        {
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
          [DispId(5)]
          get;
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
          [DispId(5)]
          set;
        }

        /// <summary>
        /// Channel and BitDepth use DispIds 18 and 19 even though they are declared before Height
        /// (6); the DispId, not the position, selects the COM member.
        /// </summary>
        [DispId(18)]
        public virtual extern int Channel
        {
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
          [DispId(18)]
          get;
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
          [DispId(18)]
          set;
        }

        [DispId(19)]
        public virtual extern int BitDepth
        {
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
          [DispId(19)]
          get;
          [MethodImplAttribute(MethodImplOptions.InternalCall)]
          [DispId(19)]
          set;
        }

        /// <summary>
        /// Height and Width have only getters; SetSize is the sizing method in this class, and it
        /// takes width first, then height.
        /// </summary>
        [DispId(6)]
        public virtual extern int Height
        {
          [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
          [DispId(6)]
          get;
        }

        [DispId(7)]
        public virtual extern int Width
        {
          [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
          [DispId(7)]
          get;
        }

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void SetSize(int Width, int Height);

        /// <summary>
        /// An object parameter marked UnmanagedType.Struct is marshaled as a VARIANT, so the array
        /// is handed to COM as a VARIANT holding whatever array the caller supplies.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void ArrayToImage([MarshalAs(UnmanagedType.Struct)] object Array);

        /// <summary>
        /// All four bounds are optional VARIANT arguments that callers may leave out; the pixel
        /// data comes back as an untyped object wrapped from a VARIANT and must be cast by the
        /// caller.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object ImageToArray([MarshalAs(UnmanagedType.Struct)] [Optional] object Left, [MarshalAs(UnmanagedType.Struct)] [Optional] object Top, [MarshalAs(UnmanagedType.Struct)] [Optional] object Width, [MarshalAs(UnmanagedType.Struct)] [Optional] object Height);

        [DispId(11)]
        public virtual extern bool IsClear
        {
          [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
          [DispId(11)]
          get;
        }

        /// <summary>
        /// Overlays is returned as a COM interface pointer and has no setter, so overlay changes go
        /// through the returned CWIMAQOverlays object.
        /// </summary>
        [DispId(12)]
        public virtual extern CWIMAQOverlays Overlays
        {
          [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
          [DispId(12)]
          [return: MarshalAs(UnmanagedType.Interface)]
          get;
        }

        /// <summary>
        /// The Has* and Is* properties from here to the end of the class are read-only booleans,
        /// each reached through its own DispId.
        /// </summary>
        [DispId(13)]
        public virtual extern bool HasAnyVisionInfo
        {
          [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
          [DispId(13)]
          get;
        }

        [DispId(14)]
        public virtual extern bool IsTemplate
        {
          [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
          [DispId(14)]
          get;
        }

        [DispId(15)]
        public virtual extern bool IsCalibrated
        {
          [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
          [DispId(15)]
          get;
        }

        [DispId(16)]
        public virtual extern bool HasOverlay
        {
          [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
          [DispId(16)]
          get;
        }

        [DispId(17)]
        public virtual extern CWIMAQPoint MaskOffset
        {
          [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
          [DispId(17)]
          [return: MarshalAs(UnmanagedType.Interface)]
          get;
        }

        [DispId(20)]
        public virtual extern bool IsGrayscaleTemplate
        {
          [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
          [DispId(20)]
          get;
        }

        [DispId(21)]
        public virtual extern bool IsColorTemplate
        {
          [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
          [DispId(21)]
          get;
        }

        /// <summary>
        /// infoTypes is a bare int; no enumeration in this file names its values.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern void RemoveVisionInfo(int infoTypes);

        [DispId(23)]
        public virtual extern bool HasCustomData
        {
          [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
          [DispId(23)]
          get;
        }

        [DispId(24)]
        public virtual extern bool IsGeometricTemplate
        {
          [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
          [DispId(24)]
          get;
        }

        [DispId(25)]
        public virtual extern bool IsGoldenTemplate
        {
          [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
          [DispId(25)]
          get;
        }
    }

    [ComImport()]
    [ClassInterface(((short)(0)))]
    [TypeLibType(((short)(16)))]
    [Guid("7CCFC65C-5DFF-4043-8BF8-ABE62E306771")]
    public partial class CWIMAQImageClassifierClass : _CWIMAQImageClassifier, CWIMAQImageClassifier
    {

        /// <summary>
        /// TypeLibType 16 is the FHidden flag. Classify receives the source image and a
        /// caller-supplied CWIMAQClassifierReport as interface pointers; Regions is an optional
        /// VARIANT.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(514)]
        public virtual extern void Classify([MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [MarshalAs(UnmanagedType.Interface)] CWIMAQClassifierReport ClassifierReport, [MarshalAs(UnmanagedType.Struct)] [Optional] object Regions);

        /// <summary>
        /// Options is passed as an interface pointer; Report is an optional VARIANT that callers
        /// may omit.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(519)]
        public virtual extern void TrainNearestNeighbor([MarshalAs(UnmanagedType.Interface)] CWIMAQNearestNeighborEngineOptions Options, [MarshalAs(UnmanagedType.Struct)] [Optional] object Report);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(528)]
        public virtual extern void GetAccuracy([MarshalAs(UnmanagedType.Interface)] CWIMAQClassifierAccuracyReport AccuracyReport);
    }

    [ComImport()]
    [Guid("F093DB4C-F0C0-4E63-B90F-70FB9D906CFB")]
    [ClassInterface(((short)(0)))]
    [TypeLibType(((short)(2)))]
    public partial class CWIMAQImageDialogClass : _CWIMAQImageDialog, CWIMAQImageDialog
    {

        /// <summary>
        /// The dialog wrapper declares a single member here, ShowOpen, which takes no arguments and
        /// returns nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void ShowOpen();
    }

    /// <summary>
    /// The two values are separate bits (8 and 512), so OR-ing them gives 520, which has no named
    /// member of its own.
    /// </summary>
    public enum CWIMAQImageDialogFlags
    {
        cwimaqNoChangeDir = 8,
        cwimaqAllowMultiselect = 512,
    }

    /// <summary>
    /// Codes 12, 13 and 14 are unassigned; casting one of them to this enum gives an unnamed value.
    /// cwimaqRepNone is 17, not 0.
    /// </summary>
    public enum CWIMAQImageReps
    {

        cwimaqRepRGB32 = 0,

        cwimaqRepRed8 = 1,

        cwimaqRepGreen8 = 2,

        cwimaqRepBlue8 = 3,

        cwimaqRepLum8 = 4,

        cwimaqRepHue8 = 5,

        cwimaqRepSat8 = 6,

        cwimaqRepInt8 = 7,

        cwimaqRepLum16 = 8,

        cwimaqRepHue16 = 9,

        cwimaqRepSat16 = 10,

        cwimaqRepInt16 = 11,

        cwimaqRepHSL32 = 15,

        cwimaqRepHSI32 = 16,

        cwimaqRepNone = 17,

        cwimaqRepMono10 = 18,
    }

    /// <summary>
    /// Pixel type codes numbered 0 to 7; cwimaqImageTypeU8 (0) is the default value of a
    /// CWIMAQImageTypes variable.
    /// </summary>
    public enum CWIMAQImageTypes
    {

        cwimaqImageTypeU8 = 0,

        cwimaqImageTypeI16 = 1,

        cwimaqImageTypeSGL = 2,

        cwimaqImageTypeComplex = 3,

        cwimaqImageTypeRGB32 = 4,

        cwimaqImageTypeHSL32 = 5,

        cwimaqImageTypeRGBU64 = 6,

        cwimaqImageTypeU16 = 7,
    }

    /// <summary>
    /// DefaultMember("Item") together with Item at DispId 0 (DISPID_VALUE) makes Item the
    /// collection's default member for COM clients.
    /// </summary>
    [ComImport()]
    [Guid("14D72A74-ED6F-11D0-B559-00A024D63828")]
    [DefaultMember("Item")]
    [TypeLibType(((short)(4096)))]
    [InterfaceType(((short)(2)))]
    public interface CWIMAQImages
    {
        /// <summary>
        /// Count is a 16-bit short with both getter and setter, unlike the int counts and sizes
        /// used elsewhere in this file.
        /// </summary>
        [DispId(256)]
        short Count
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(256)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(256)]
            set;
        }

        /// <summary>
        /// The index is passed as a VARIANT, so callers can supply any value type the COM side
        /// accepts for Item.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQImage Item([MarshalAs(UnmanagedType.Struct)] object Item);

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM; EnumeratorToEnumVariantMarshaler wraps the COM IEnumVARIANT
        /// as a .NET IEnumerator. The interface does not implement IEnumerable, but foreach still
        /// works because it binds to any public GetEnumerator that returns an IEnumerator.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(257)]
        void Remove([MarshalAs(UnmanagedType.Struct)] object Element);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(259)]
        void RemoveAll();

        /// <summary>
        /// ImageCount is an optional VARIANT; the method returns a CWIMAQImage interface pointer.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQImage Add([MarshalAs(UnmanagedType.Struct)] [Optional] object ImageCount);
    }

    /// <summary>
    /// Interpolation method codes numbered consecutively from 0 to 4.
    /// </summary>
    public enum CWIMAQInterpolateMethods
    {

        cwimaqInterpolateZeroOrder = 0,

        cwimaqInterpolateBiLinear = 1,

        cwimaqInterpolateQuadratic = 2,

        cwimaqInterpolateCubic = 3,

        cwimaqInterpolateBiLinearFixed = 4,
    }

    [ComImport()]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    [Guid("E8EAC710-4952-11D1-B606-00A024D63828")]
    public partial class CWIMAQKernelClass : _CWIMAQKernel, CWIMAQKernel
    {

        /// <summary>
        /// Kernel coclass wrapper; as with the image class, each call is forwarded by DispId to the
        /// COM object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void SetSize(int Width, int Height);

        /// <summary>
        /// Family is passed as the integer code of CWIMAQKernelFamilies; the int result is handed
        /// back from COM unchanged.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern int LoadKernel(CWIMAQKernelFamilies Family, int Size, int KernelNumber);
    }

    /// <summary>
    /// Kernel family codes 0 to 3 accepted by LoadKernel.
    /// </summary>
    public enum CWIMAQKernelFamilies
    {

        cwimaqKernelGradient = 0,

        cwimaqKernelLaplacian = 1,

        cwimaqKernelSmoothing = 2,

        cwimaqKernelGaussian = 3,
    }

    [ComImport()]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    [Guid("5C626B90-B718-11D3-B04D-00A024D8324D")]
    [DefaultMember("Item")]
    public partial class CWIMAQLCDSegmentsReportClass : _CWIMAQLCDSegmentsReport, CWIMAQLCDSegmentsReport, IEnumerable
    {

        /// <summary>
        /// This wrapper also implements IEnumerable, and its extern GetEnumerator at DispId -4
        /// satisfies that interface, so the report can be passed where an IEnumerable is expected.
        /// Item at DispId 0 is the default member named by DefaultMember("Item").
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQLCDSegmentsReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        /// <summary>
        /// Element is a VARIANT; the file does not constrain whether it holds an index or an item.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(257)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Struct)] object Element);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(259)]
        public virtual extern void RemoveAll();

        /// <summary>
        /// Add uses DispId 512 here, while CWIMAQImages.Add uses 1; each interface numbers its own
        /// members, so DispIds are not shared between collections.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(512)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQLCDSegmentsReportItem Add([MarshalAs(UnmanagedType.Struct)] [Optional] object NumItems);
    }
}
#pragma warning restore 108, 114
