/*
 * Declares managed bindings for a COM imaging library. Enums carry the numeric codes the library
 * expects for QR rotation and stream modes, rake scan directions and classifier file reads.
 * ComImport classes and dispatch interfaces declare members with no managed body, and each call is
 * routed to the COM object. For the dispatch interfaces the DispId on a member, not its name,
 * picks the operation. The collection classes share one shape (Item, enumerator, Remove,
 * RemoveAll, Add), so C# foreach can walk them, and new on a class creates the COM object
 * registered under its Guid.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

namespace NationalInstruments.CWIMAQControls {
    
    /// <summary>
    /// CWIMAQQRRotationModes
    /// </summary>
    public enum CWIMAQQRRotationModes
    {
        
        /// <summary>
        /// Zero is the only rotation value without a fixed angle, and the fixed angles follow at 1
        /// to 4, so an int cast to this enum has a named member only from 0 to 4.
        /// </summary>
        cwimaqQRRotationModeUnlimited = 0,
        
        /// <summary>
        /// The QR code was not rotated.
        /// </summary>
        cwimaqQRRotationMode0Degrees = 1,
        
        /// <summary>
        /// The QR code has been rotated 90 degrees.
        /// </summary>
        cwimaqQRRotationMode90Degrees = 2,
        
        /// <summary>
        /// The QR code has been rotated 180 degrees.
        /// </summary>
        cwimaqQRRotationMode180Degrees = 3,
        
        /// <summary>
        /// The QR code has been rotated 270 degrees.
        /// </summary>
        cwimaqQRRotationMode270Degrees = 4,
    }
    
    /// <summary>
    /// CWIMAQQRStreamModes
    /// </summary>
    public enum CWIMAQQRStreamModes
    {
        
        /// <summary>
        /// Numeric. Numbers from 0 to 9 are encoded in this mode.
        /// </summary>
        cwimaqQRModeNumeric = 0,
        
        /// <summary>
        /// Alphanumeric.
        /// </summary>
        cwimaqQRModeAlphanumeric = 1,
        
        /// <summary>
        /// Bytes. All characters in the symbol are values from 0 to 255.
        /// </summary>
        cwimaqQRModeBytes = 2,
        
        /// <summary>
        /// EAN128 First Token.
        /// </summary>
        cwimaqQRModeEAN128Token = 3,
        
        /// <summary>
        /// EAN128 Data.
        /// </summary>
        cwimaqQRModeEAN128Data = 4,
        
        /// <summary>
        /// Extended Channel Interpretation.
        /// </summary>
        cwimaqQRModeECI = 5,
        
        /// <summary>
        /// Kanji.
        /// </summary>
        cwimaqQRModeKanji = 6,
    }

    /// <summary>
    /// The Guid is the class id COM uses to create the object, FCanCreate marks it as creatable,
    /// and ClassInterfaceType.None stops the runtime from generating a class interface, so callers
    /// reach the members through the implemented interfaces.
    /// </summary>
    [Guid("8300B180-4BA9-11D1-B608-00A024D63828")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CWIMAQQuantifyReportClass : _CWIMAQQuantifyReport, CWIMAQQuantifyReport, IEnumerable {

        /// <summary>
        /// DispId 0 is the COM default member; the key is sent as a VARIANT, so it can be given as
        /// any object, and the result comes back as an interface pointer wrapped as a report item.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQQuantifyReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);

        /// <summary>
        /// DispId -4 is the standard new-enum id; the custom marshaler wraps the COM enumerator as
        /// a .NET IEnumerator, which is what lets foreach iterate the report.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        public virtual extern IEnumerator GetEnumerator();

        /// <summary>
        /// The element to remove is passed as a VARIANT, so the compiler does not check what kind
        /// of value is given.
        /// </summary>
        [DispId(257)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Struct)] object Element);

        [DispId(259)]
        public virtual extern void RemoveAll();

        /// <summary>
        /// The argument is marked optional, so callers may omit it; the added item is returned as
        /// an interface.
        /// </summary>
        [DispId(512)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQQuantifyReportItem Add([MarshalAs(UnmanagedType.Struct), Optional] object NumItems);



        /// <summary>
        /// Each set_ and get_ pair shares one DispId, as the put and get accessors of one indexed
        /// COM property do, and Index selects the entry; FHidden keeps these accessors out of type
        /// browsers.
        /// </summary>
        [DispId(3)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void set_MaxValue(int Index, float A_2);

        [DispId(3)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern float get_MaxValue(int Index);

        [DispId(4)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void set_Mean(int Index, float A_2);

        [DispId(4)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern float get_Mean(int Index);

        [DispId(5)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void set_MinValue(int Index, float A_2);

        [DispId(5)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern float get_MinValue(int Index);

        /// <summary>
        /// The Percent pair follows the same pattern at DispId 6: the setter takes the index first
        /// and the new value second.
        /// </summary>
        [DispId(6)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void set_Percent(int Index, float A_2);

        [DispId(6)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern float get_Percent(int Index);

        [DispId(7)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void set_StdDeviation(int Index, float A_2);

        [DispId(7)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern float get_StdDeviation(int Index);

        [DispId(8)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void set_Surface(int Index, float A_2);

        [DispId(8)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern float get_Surface(int Index);
    }

    /// <summary>
    /// InterfaceIsIDispatch means every member is reached through IDispatch by its DispId, so the
    /// DispIds must match the library's while the order of declaration does not matter.
    /// </summary>
    [Guid("AD5E488E-B434-46C8-56B6-61C545AE61C5")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface CWIMAQQuantifyReportItem {
        /// <summary>
        /// Area is an int while the other statistics on this item are floats.
        /// </summary>
        [DispId(1)]
        int Area { [DispId(1)] get; [DispId(1)] set; }

        [DispId(2)]
        float Mean { [DispId(2)] get; [DispId(2)] set; }

        [DispId(3)]
        float Percent { [DispId(3)] get; [DispId(3)] set; }

        [DispId(4)]
        float StandardDeviation { [DispId(4)] get; [DispId(4)] set; }

        [DispId(5)]
        float Surface { [DispId(5)] get; [DispId(5)] set; }

        /// <summary>
        /// PixelRange has only a getter; the range object is returned as an interface.
        /// </summary>
        [DispId(6)]
        CWIMAQRange PixelRange { [DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// CWIMAQRakeScanDirections
    /// </summary>
    public enum CWIMAQRakeScanDirections
    {
        
        /// <summary>
        /// Find edges by beginning at the left and scanning to the right
        /// </summary>
        cwimaqScanLeftToRight = 0,
        
        /// <summary>
        /// Find edges by beginning at the right and scanning to the left
        /// </summary>
        cwimaqScanRightToLeft = 1,
        
        /// <summary>
        /// Find edges by beginning at the top and scanning toward the bottom
        /// </summary>
        cwimaqScanTopToBottom = 2,
        
        /// <summary>
        /// Find edges by beginning at the bottom and scanning toward the top
        /// </summary>
        cwimaqScanBottomToTop = 3,
    }

    [Guid("59ED6302-BD6E-4F06-8B51-893AD31B8BE5")]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    public class CWIMAQRangeClass : _CWIMAQRange, CWIMAQRange {

        /// <summary>
        /// Sets both bounds of the range in one call, minimum first.
        /// </summary>
        [DispId(3)]
        public virtual extern void Initialize(float Min, float Max);
    }

    /// <summary>
    /// DefaultMember names Item as the member that reflection and late-bound callers use when no
    /// member name is given.
    /// </summary>
    [Guid("B6060185-1783-42B9-88DF-6D02875A7249")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [DefaultMember("Item")]
    public class CWIMAQRangesClass : _CWIMAQRanges, CWIMAQRanges, IEnumerable {

        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQRange Item([MarshalAs(UnmanagedType.Struct)] object Item);

        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        public virtual extern IEnumerator GetEnumerator();

        [DispId(257)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Struct)] object Element);

        [DispId(259)]
        public virtual extern void RemoveAll();

        [DispId(512)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQRange Add([MarshalAs(UnmanagedType.Struct), Optional] object NumItems);

        /// <summary>
        /// Both arrays travel as VARIANTs, so their element types and lengths are checked by the
        /// COM side, not by the compiler.
        /// </summary>
        [DispId(1)]
        public virtual extern void Initialize([MarshalAs(UnmanagedType.Struct)] object MinValueArray, [MarshalAs(UnmanagedType.Struct)] object MaxValueArray);
    }

    /// <summary>
    /// CWIMAQReadClassifierFileModes
    /// </summary>
    public enum CWIMAQReadClassifierFileModes
    {
        
        /// <summary>
        /// Read all information from the classifier file
        /// </summary>
        cwimaqClassifierReadAll = 0,
        
        /// <summary>
        /// Read the samples from the classifier file
        /// </summary>
        cwimaqClassifierReadSamples = 1,
        
        /// <summary>
        /// Read the properties from the classifier file
        /// </summary>
        cwimaqClassifierReadProperties = 2,
    }

    [Guid("C900211D-B1FD-4D0C-8CA0-5B59CA8A038C")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class CWIMAQRectangleClass : _CWIMAQRectangle, CWIMAQRectangle {

        /// <summary>
        /// Copies into a rectangle the caller already holds instead of returning a new one, so the
        /// destination must be created first.
        /// </summary>
        [DispId(256)]
        public virtual extern void CopyTo([MarshalAs(UnmanagedType.Interface)] CWIMAQRectangle DestRectangle);

        /// <summary>
        /// The rectangle is given by its left and top edges plus width and height, not by its right
        /// and bottom edges.
        /// </summary>
        [DispId(5)]
        public virtual extern void Initialize(float Left, float Top, float Width, float Height);

        /// <summary>
        /// Returns the rectangle's data as a rotated-rectangle interface.
        /// </summary>
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQRotatedRectangle MakeRotatedRectangle();
    }

    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E0BCF69F-08A0-4F96-AA63-F6F6F0F7100C")]
    [DefaultMember("Item")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class CWIMAQRectangleMatchReportClass : _CWIMAQRectangleMatchReport, CWIMAQRectangleMatchReport, IEnumerable {

        /// <summary>
        /// Same collection shape as the quantify report: DispId 0 default Item taking a VARIANT
        /// key.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQRectangleMatchReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);

        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        public virtual extern IEnumerator GetEnumerator();

        [DispId(257)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Struct)] object Element);

        [DispId(259)]
        public virtual extern void RemoveAll();

        /// <summary>
        /// Add sits at DispId 512 here as in the other collections, with the same optional VARIANT
        /// argument.
        /// </summary>
        [DispId(512)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQRectangleMatchReportItem Add([MarshalAs(UnmanagedType.Struct), Optional] object NumItems);
    }

    [Guid("B9786FF6-C69F-484D-8AB3-C5019102E22D")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface CWIMAQRectangleMatchReportItem {
        /// <summary>
        /// Corners has only a getter and yields a points collection as an interface.
        /// </summary>
        [DispId(1)]
        CWIMAQPoints Corners { [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The match values are doubles, while the quantify statistics are floats.
        /// </summary>
        [DispId(2)]
        double Orientation { [DispId(2)] get; [DispId(2)] set; }

        [DispId(3)]
        double Width { [DispId(3)] get; [DispId(3)] set; }

        [DispId(4)]
        double Height { [DispId(4)] get; [DispId(4)] set; }

        [DispId(5)]
        double Score { [DispId(5)] get; [DispId(5)] set; }
    }

    [Guid("AE426940-0D9B-11D1-B58F-00A024D63828")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface CWIMAQRegion {
        /// <summary>
        /// X and Y coordinates are exposed separately as VARIANTs, so the array type inside them is
        /// not fixed by this declaration.
        /// </summary>
        [DispId(1)]
        object XData { [DispId(1)] get; [DispId(1)] set; }

        [DispId(2)]
        object YData { [DispId(2)] get; [DispId(2)] set; }

        [DispId(3)]
        CWIMAQRegionShapes Shape { [DispId(3)] get; [DispId(3)] set; }

        [DispId(4)]
        bool External { [DispId(4)] get; [DispId(4)] set; }

        /// <summary>
        /// OLE_COLOR packs a color into a uint with red in the lowest byte, then green, then blue.
        /// </summary>
        [DispId(5)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint PenColor { [DispId(5)] get; [DispId(5)] set; }

        [DispId(6)]
        bool Visible { [DispId(6)] get; [DispId(6)] set; }

        [DispId(7)]
        bool Active { [DispId(7)] get; [DispId(7)] set; }

        /// <summary>
        /// Hidden from browsers; sets the shape and both coordinate arrays in one call, and
        /// External may be omitted.
        /// </summary>
        [DispId(8)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void SetRegion(CWIMAQRegionShapes Shape, [MarshalAs(UnmanagedType.Struct)] object XPointArray, [MarshalAs(UnmanagedType.Struct)] object YPointArray, [MarshalAs(UnmanagedType.Struct), Optional] object External);

        /// <summary>
        /// Shifts the region by whole-pixel offsets given as ints.
        /// </summary>
        [DispId(9)]
        void Move(int dx, int dy);

        /// <summary>
        /// Hidden form that returns the bounds through four ref ints instead of an object.
        /// </summary>
        [DispId(10)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void GetBoundingRect(ref int Left, ref int Top, ref int Width, ref int Height);

        /// <summary>
        /// Fills a caller-supplied rectangle with the region's bounds rather than returning one.
        /// </summary>
        [DispId(11)]
        void GetBoundingRectangle([MarshalAs(UnmanagedType.Interface)] CWIMAQRectangle Rectangle);
    }
}
