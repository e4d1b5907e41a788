/*
 * Declares three dispatch-only COM interfaces that let managed code drive report collections held
 * by a COM component. Each collection exposes Item, GetEnumerator, Remove, RemoveAll and Add, and
 * each call is sent through IDispatch::Invoke under the DispId on the member, so the numbers must
 * match the component's type library while the order of the members in the source does not. The
 * first interface also carries indexed properties, written as get_/set_ method pairs, that read or
 * write one field of the entry chosen by Index. No state is kept on the managed side; every call
 * reaches the COM object the runtime wraps.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with MethodCodeType.Runtime means no managed bodies exist: the runtime builds the
    /// callable wrapper, and a cast of a COM object to this interface succeeds only if that object
    /// answers for this Guid. Changing the Guid breaks that cast. FHidden only hides the interface
    /// from type browsers. Unlike the two interfaces below, this one has no DefaultMember
    /// attribute.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [Guid("8300B187-4BA9-11D1-B608-00A024D63828")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _CWIMAQFullParticleReport
    {
        
        /// <summary>
        /// DispId 0 is DISPID_VALUE, the default member of the dispinterface. The key is sent as a
        /// VARIANT (UnmanagedType.Struct on object), so a number or another key type can be passed,
        /// and which ones work is up to the COM side. The item comes back as a COM interface
        /// pointer wrapped in the managed item type.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        NationalInstruments.CWIMAQControls.CWIMAQFullParticleReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler turns the IEnumVARIANT returned by COM
        /// into a System.Collections.IEnumerator, which lets foreach walk the collection. The
        /// marshaler is named by its full assembly identity, so that assembly must load at runtime
        /// for this call to work.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The element to drop is also a VARIANT, so it can be given the same way as the key to
        /// Item; what happens for a key that matches no entry is decided by the COM object.
        /// </summary>
        [DispId(257)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        
        /// <summary>
        /// Takes no arguments and works through DispId 259 alone; after it returns, Item calls
        /// should not expect any earlier entries.
        /// </summary>
        [DispId(259)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveAll();
        
        /// <summary>
        /// NumItems is optional. When a caller leaves it out, the runtime passes Type.Missing,
        /// which COM sees as a missing parameter, and the component picks its own count. One item
        /// interface comes back even when the request may add several.
        /// </summary>
        [DispId(512)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        NationalInstruments.CWIMAQControls.CWIMAQFullParticleReportItem Add([Optional()] [MarshalAs(UnmanagedType.Struct)] object NumItems);
        
        /// <summary>
        /// C# cannot declare COM indexed properties, so each one appears as a SpecialName get_/set_
        /// pair sharing a DispId; IDispatch tells them apart by the put or get flag on Invoke. Here
        /// Index picks the entry and A_2 is the new int value, sent as VT_I4.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_HoleArea(int Index, int A_2);
        
        /// <summary>
        /// Reads the same DispId 3 property as the setter above; only the invoke flag differs, so
        /// the two must keep the same DispId or reads and writes would reach different properties.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        int get_HoleArea(int Index);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_HoleNumber(int Index, int A_2);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        int get_HoleNumber(int Index);
        
        /// <summary>
        /// Perimeter-style fields use float, so A_2 goes over as VT_R4; passing a value outside
        /// single precision range is not possible through this signature, and fractional results
        /// are kept rather than rounded to int.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_HolePerimeter(int Index, float A_2);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        float get_HolePerimeter(int Index);
        
        /// <summary>
        /// The four IncludeRect properties (DispIds 6 to 9) split one rectangle into Height, Left,
        /// Top and Width, each read or written separately under its own DispId and the same Index.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_IncludeRectHeight(int Index, int A_2);
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        int get_IncludeRectHeight(int Index);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_IncludeRectLeft(int Index, int A_2);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        int get_IncludeRectLeft(int Index);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_IncludeRectTop(int Index, int A_2);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        int get_IncludeRectTop(int Index);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_IncludeRectWidth(int Index, int A_2);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        int get_IncludeRectWidth(int Index);
        
        /// <summary>
        /// Perimeter at DispId 10 follows the same float pattern as HolePerimeter at DispId 5, and
        /// each is a separate property under its own DispId.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_Perimeter(int Index, float A_2);
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        float get_Perimeter(int Index);
        
        /// <summary>
        /// ProjectionX and ProjectionY (DispIds 11 and 12) are int properties; each getter returns
        /// the value stored for the entry given by Index.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_ProjectionX(int Index, int A_2);
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        int get_ProjectionX(int Index);
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_ProjectionY(int Index, int A_2);
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        int get_ProjectionY(int Index);
        
        /// <summary>
        /// The SegmentMax group (DispIds 13 to 15) pairs one int length with an X and a Y
        /// coordinate; the three are separate properties, so a caller that updates one value of the
        /// group must write the other two itself.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_SegmentMax(int Index, int A_2);
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        int get_SegmentMax(int Index);
        
        [DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_SegmentMaxPointX(int Index, int A_2);
        
        [DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        int get_SegmentMaxPointX(int Index);
        
        [DispId(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_SegmentMaxPointY(int Index, int A_2);
        
        [DispId(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        int get_SegmentMaxPointY(int Index);
        
        /// <summary>
        /// The Sigma properties (DispIds 16 to 20) are all float. The same Index must be used
        /// across SigmaX, SigmaXX, SigmaXY, SigmaY and SigmaYY to read values that belong to one
        /// entry.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_SigmaX(int Index, float A_2);
        
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        float get_SigmaX(int Index);
        
        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_SigmaXX(int Index, float A_2);
        
        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        float get_SigmaXX(int Index);
        
        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_SigmaXY(int Index, float A_2);
        
        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        float get_SigmaXY(int Index);
        
        [DispId(19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_SigmaY(int Index, float A_2);
        
        [DispId(19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        float get_SigmaY(int Index);
        
        [DispId(20)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_SigmaYY(int Index, float A_2);
        
        [DispId(20)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        float get_SigmaYY(int Index);
        
        /// <summary>
        /// Surface at DispId 21 is the last and highest DispId of this interface; a new property
        /// added here needs a DispId the type library actually assigns, not simply the next free
        /// number.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_Surface(int Index, float A_2);
        
        /// <summary>
        /// As with every getter here, an Index the COM side rejects is reported by that side during
        /// Invoke; this declaration adds no range check of its own.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        float get_Surface(int Index);
    }
    
    /// <summary>
    /// DefaultMember("Item") marks Item as the default member, so languages such as Visual Basic
    /// can write report(i) in place of report.Item(i). This collection carries only the five
    /// collection members and no indexed properties of its own.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [DefaultMember("Item")]
    [Guid("5E1262DD-65BF-4F3F-880A-296CB5C0D60F")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _CWIMAQGeometricFeatureReport
    {
        
        /// <summary>
        /// Same DISPID_VALUE lookup as on the particle report, but the returned pointer is wrapped
        /// as the geometric feature item type.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        NationalInstruments.CWIMAQControls.CWIMAQGeometricFeatureReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
        
        /// <summary>
        /// Same enumeration path through DISPID_NEWENUM and the EnumeratorToEnumVariantMarshaler,
        /// which yields the entries of this collection.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Remove and RemoveAll keep DispIds 257 and 259 here too, so the three collections share
        /// one dispatch layout for these members.
        /// </summary>
        [DispId(257)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        
        [DispId(259)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveAll();
        
        /// <summary>
        /// NumItems behaves as on the particle report: when left out, the component chooses how
        /// many to add, and the first new item interface is returned.
        /// </summary>
        [DispId(512)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        NationalInstruments.CWIMAQControls.CWIMAQGeometricFeatureReportItem Add([Optional()] [MarshalAs(UnmanagedType.Struct)] object NumItems);
    }
    
    /// <summary>
    /// Third collection with the same five members, DispIds and DefaultMember setting as the one
    /// above; only the Guid and the item type differ, and the Guid alone decides which COM
    /// interface a cast asks for.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [DefaultMember("Item")]
    [Guid("C64E666E-2E5A-45DA-A857-4C1B16DF80D3")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _CWIMAQGeometricPatternMatchReport
    {
        
        /// <summary>
        /// Returns the geometric pattern match item for the given VARIANT key through DISPID_VALUE.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        NationalInstruments.CWIMAQControls.CWIMAQGeometricPatternMatchReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
        
        /// <summary>
        /// Enumeration again relies on DISPID_NEWENUM and the custom marshaler, so the same
        /// assembly load requirement applies.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        System.Collections.IEnumerator GetEnumerator();
        
        [DispId(257)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        
        [DispId(259)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveAll();
        
        /// <summary>
        /// Optional NumItems is passed as a VARIANT; a caller working through reflection or late
        /// binding must supply Type.Missing itself to leave it out.
        /// </summary>
        [DispId(512)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        NationalInstruments.CWIMAQControls.CWIMAQGeometricPatternMatchReportItem Add([Optional()] [MarshalAs(UnmanagedType.Struct)] object NumItems);
    }
}
