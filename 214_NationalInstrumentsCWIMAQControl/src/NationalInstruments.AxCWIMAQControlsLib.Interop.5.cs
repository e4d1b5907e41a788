/*
 * Declares dispatch-only COM interfaces that .NET code uses to reach image-analysis objects: curve
 * options and reports, a custom classifier and its samples, discrimination data, edge and
 * ellipse-match reports, and an encoder. None of the members has a managed body. InternalCall with
 * MethodCodeType.Runtime leaves each call to the runtime, which routes it through IDispatch using
 * the member's DispId. The collection interfaces share one pattern: Item at DispId 0,
 * GetEnumerator at DispId -4, and Remove, RemoveAll and Add at 0x101, 0x103 and 0x200. Indexed
 * values appear as get_/set_ method pairs that share one DispId.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Holds curve-search settings as nine read/write properties. Each getter and setter carries
    /// the same DispId as its property, so a read becomes a property-get and a write a property-put
    /// on that ID, and the two stay paired.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), Guid("51E00AD0-0A79-467C-A056-276F34DF3FDB"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _CWIMAQCurveOptions
    {
        /// <summary>
        /// The attribute on the property and on each accessor must match; if an accessor's DispId
        /// differed, its get or set would reach a different member of the object.
        /// </summary>
        [DispId(1)]
        int Threshold { [DispId(1)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(1)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        [DispId(2)]
        CWIMAQEdgeFilterSizes FilterSize { [DispId(2)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(2)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        [DispId(3)]
        int MinLength { [DispId(3)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(3)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        [DispId(4)]
        int RowStepSize { [DispId(4)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(4)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        [DispId(5)]
        int ColumnStepSize { [DispId(5)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(5)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        [DispId(6)]
        int MaxEndPointGap { [DispId(6)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(6)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        [DispId(7)]
        bool OnlyClosed { [DispId(7)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(7)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        [DispId(8)]
        bool SubPixelAccuracy { [DispId(8)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(8)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// The value is marshaled as the CWIMAQExtractionModes enum type, so only its underlying
        /// integer crosses the COM boundary.
        /// </summary>
        [DispId(9)]
        CWIMAQExtractionModes ExtractionMode { [DispId(9)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(9)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }

    /// <summary>
    /// A collection of CWIMAQCurveReportItem objects. DefaultMember("Item") and DispId 0 make Item
    /// the default value, so late-bound callers can index the report directly.
    /// </summary>
    [ComImport, Guid("146E1FDE-8252-49E6-B444-8BAE33BC0A00"), DefaultMember("Item"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _CWIMAQCurveReport
    {
        /// <summary>
        /// The key is sent as a VARIANT (UnmanagedType.Struct on an object), so its type is left
        /// for the COM object to interpret.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)][return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQCurveReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
        /// <summary>
        /// DispId -4 is the standard new-enumerator ID, and the custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, so foreach works over the report.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Element travels as a VARIANT, like the key passed to Item.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101)]
        void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x103)]
        void RemoveAll();
        /// <summary>
        /// NumItems is an optional VARIANT, and the call returns a CWIMAQCurveReportItem interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x200)][return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQCurveReportItem Add([MarshalAs(UnmanagedType.Struct), Optional] object NumItems);
    }

    /// <summary>
    /// Groups classification, nearest-neighbor training and accuracy queries. In each method the
    /// caller passes in the report object that receives results, so a report must already exist
    /// before the call.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), Guid("DA46A77A-9C97-41DF-B219-2087A15E3AB4")]
    public interface _CWIMAQCustomClassifier
    {
        /// <summary>
        /// Hidden from type-library browsers by TypeLibFunc FHidden, but still callable through
        /// DispId 0x202. Regions is an optional VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x202), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void Classify([MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [MarshalAs(UnmanagedType.Interface)] CWIMAQClassifierReport ClassifierReport, [MarshalAs(UnmanagedType.Struct), Optional] object Regions);

        /// <summary>
        /// Options arrive as a CWIMAQNearestNeighborEngineOptions interface, and Report is an
        /// optional VARIANT.
        /// </summary>
        [DispId(0x207), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void TrainNearestNeighbor([MarshalAs(UnmanagedType.Interface)] CWIMAQNearestNeighborEngineOptions Options, [MarshalAs(UnmanagedType.Struct), Optional] object Report);

        /// <summary>
        /// Returns nothing itself; the caller-supplied CWIMAQClassifierAccuracyReport is the only
        /// output channel.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x210)]
        void GetAccuracy([MarshalAs(UnmanagedType.Interface)] CWIMAQClassifierAccuracyReport AccuracyReport);

        /// <summary>
        /// The feature vector is passed as a VARIANT rather than a typed array, and results go into
        /// the supplied CWIMAQClassifierReport.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CustomClassify([MarshalAs(UnmanagedType.Struct)] object FeatureVector, [MarshalAs(UnmanagedType.Interface)] CWIMAQClassifierReport ClassifierReport);
    }

    /// <summary>
    /// A single classifier sample that exposes only a thumbnail call.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), Guid("FAD3DEE2-C43B-4F2A-9C91-5D59A92FCF99")]
    public interface _CWIMAQCustomClassifierSample
    {
        /// <summary>
        /// The caller provides DestImage as the destination, so no image is returned.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetThumbnail([MarshalAs(UnmanagedType.Interface)] CWIMAQImage DestImage);
    }

    /// <summary>
    /// A collection of CWIMAQCustomClassifierSample objects, with the same Item, enumerator, Remove
    /// and RemoveAll layout as the report collections.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), DefaultMember("Item"), Guid("CB93BCB3-EBCF-405C-B670-08023F66A9B1"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _CWIMAQCustomClassifierSamples
    {
        /// <summary>
        /// Item is the default member at DispId 0 and takes its key as a VARIANT.
        /// </summary>
        [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQCustomClassifierSample Item([MarshalAs(UnmanagedType.Struct)] object Item);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101)]
        void Remove([MarshalAs(UnmanagedType.Struct)] object Element);

        [DispId(0x103), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveAll();

        /// <summary>
        /// Unlike the report collections' Add, this returns void and takes the sample data
        /// directly: a VARIANT feature vector, a class name marshaled as a BSTR, and an optional
        /// VARIANT source image.
        /// </summary>
        [DispId(0x200), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([MarshalAs(UnmanagedType.Struct)] object FeatureVector, [MarshalAs(UnmanagedType.BStr)] string SampleClass, [MarshalAs(UnmanagedType.Struct), Optional] object SourceImage);
    }

    /// <summary>
    /// Exposes two indexed float values as explicit getter and setter methods, because each takes
    /// an Index argument and cannot be declared as a plain property here.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), Guid("8300B183-4BA9-11D1-B608-00A024D63828"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _CWIMAQDiscriminationData
    {
        /// <summary>
        /// get_MinValue and set_MinValue share DispId 3, so together they form one indexed property
        /// on the COM side. The return is marshaled as a 4-byte float (R4).
        /// </summary>
        [DispId(3)][return: MarshalAs(UnmanagedType.R4)][TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        float get_MinValue(int Index);
        /// <summary>
        /// A_2 is the value to store at Index.
        /// </summary>
        [DispId(3), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_MinValue(int Index, float A_2);

        /// <summary>
        /// Shares DispId 4 with set_MaxValue. For example, get_MaxValue(2) reads the entry that
        /// set_MaxValue(2, v) writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4), TypeLibFunc(TypeLibFuncFlags.FHidden)][return: MarshalAs(UnmanagedType.R4)]
        float get_MaxValue(int Index);
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_MaxValue(int Index, float A_2);
    }

    /// <summary>
    /// An edge collection that combines the standard collection members with indexed Polarity,
    /// Position and Score accessors, each addressed by an integer Index.
    /// </summary>
    [ComImport, Guid("80202B91-AC70-11D1-B66B-00A024D63828"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _CWIMAQEdgeReport
    {
        /// <summary>
        /// Item sits at DispId 0, the dispatch default-value ID, and takes its key as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)][return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQEdgeReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")][DispId(-4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        System.Collections.IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101)]
        void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        [DispId(0x103), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveAll();
        /// <summary>
        /// Returns a CWIMAQEdgeReportItem interface, and NumItems may be omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x200)][return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQEdgeReportItem Add([Optional, MarshalAs(UnmanagedType.Struct)] object NumItems);

        /// <summary>
        /// set_Polarity and get_Polarity share DispId 3 and pass an int both ways; A_2 is the value
        /// written at Index.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void set_Polarity(int Index, int A_2);
        [DispId(3), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_Polarity(int Index);

        /// <summary>
        /// Position pairs with get_Position on DispId 4, and the getter's return is marshaled as
        /// R4.
        /// </summary>
        [DispId(4), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Position(int Index, float A_2);
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.R4)]
        float get_Position(int Index);

        /// <summary>
        /// Score pairs with get_Score on DispId 5, using the same Index and A_2 layout as Position.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_Score(int Index, float A_2);
        [return: MarshalAs(UnmanagedType.R4)][DispId(5), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        float get_Score(int Index);
    }

    /// <summary>
    /// A collection of CWIMAQEllipseMatchReportItem objects that follows the same DispId layout as
    /// the curve report, with Item as the default member.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), Guid("7409323D-668A-4877-A1B4-58F3343FB978"), DefaultMember("Item"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _CWIMAQEllipseMatchReport
    {
        [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQEllipseMatchReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")][DispId(-4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        System.Collections.IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101)]
        void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x103)]
        void RemoveAll();
        /// <summary>
        /// Mirrors the curve report's Add, with NumItems as an optional VARIANT.
        /// </summary>
        [DispId(0x200), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQEllipseMatchReportItem Add([Optional, MarshalAs(UnmanagedType.Struct)] object NumItems);
    }

    /// <summary>
    /// The encoder interface declares a single callable member.
    /// </summary>
    [ComImport, Guid("CD440E95-469E-47C7-8AFE-70DE3A47BA08"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _CWIMAQEncoder
    {
        /// <summary>
        /// Reached through DispId 6. The int result comes back from the COM object as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        int ResetPosition();
    }
}
