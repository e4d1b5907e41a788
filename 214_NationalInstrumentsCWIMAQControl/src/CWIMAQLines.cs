/*
 * Declares two late-bound COM dispatch interfaces that managed code calls through IDispatch. The
 * first is a collection of CWIMAQLine objects: items are looked up by a VARIANT key, enumerated,
 * added, removed and copied into another CWIMAQLines. The second is a set of readable and writable
 * numeric and boolean settings for geometric pattern matching. Neither interface holds state of
 * its own; the runtime forwards each call to the COM object behind the wrapper by the member's
 * DispId, so those ids decide which native member runs, not the names or their order.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Each DispId must match the native dispatch table, because changing one sends calls to
    /// whatever native member owns the new id. DefaultMember names Item, so languages with
    /// default-member syntax can index the collection directly.
    /// </summary>
    [ComImport, Guid("091C717B-0F35-491B-A1AD-95E222F28C10"), TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable))), DefaultMember("Item"), InterfaceType(((short)(ComInterfaceType.InterfaceIsIDispatch)))]
    public interface _CWIMAQLines
    {
        /// <summary>
        /// Item takes a VARIANT, so the key can be any value the COM object accepts. DispId 0 is
        /// the standard default-value id, which IDispatch clients use when they index the object
        /// without naming a member.
        /// </summary>
        [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQLine Item([MarshalAs(UnmanagedType.Struct)] object Item);
        /// <summary>
        /// DispId -4 is the standard new-enum id. The custom marshaler wraps the IEnumVARIANT that
        /// the COM object returns in a managed IEnumerator, which lets foreach walk the collection.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [DispId(0x101), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        [DispId(0x103), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAll();
        /// <summary>
        /// NumItems is marked optional and is marshaled as a VARIANT. Whatever count is passed,
        /// this signature returns only one CWIMAQLine reference.
        /// </summary>
        [DispId(0x200), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQLine Add([Optional, MarshalAs(UnmanagedType.Struct)] object NumItems);
        /// <summary>
        /// The caller supplies the destination collection as an interface pointer; this call does
        /// not create it.
        /// </summary>
        [DispId(0x201), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CopyTo([MarshalAs(UnmanagedType.Interface)] CWIMAQLines DestLines);
    }

    /// <summary>
    /// Every property is a get/set pair that shares one DispId, numbered 1 through 14 in
    /// declaration order. IDispatch tells the getter from the setter by the invoke kind, not by the
    /// id.
    /// </summary>
    [ComImport, InterfaceType(((short)(ComInterfaceType.InterfaceIsIDispatch))), Guid("1A1CAA16-CC2E-408B-BFF4-2ED23C8C114F"), TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)))]
    public interface _CWIMAQMatchGeometricPatternAdvancedOptions
    {
        /// <summary>
        /// This interface enforces no relation between MinimumFeaturesUsed and MaximumFeaturesUsed;
        /// each one is set on its own.
        /// </summary>
        [DispId(1)]
        int MinimumFeaturesUsed
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            set;
        }
        [DispId(2)]
        int MaximumFeaturesUsed
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            set;
        }
        [DispId(3)]
        bool CorrelationScore
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            set;
        }
        [DispId(4)]
        int SubPixelIterations
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            set;
        }
        [DispId(5)]
        double SubPixelTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            set;
        }
        [DispId(6)]
        int InitialMatchListLength
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            set;
        }
        [DispId(7)]
        bool MatchTemplateCurveScore
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            set;
        }
        [DispId(8)]
        double MinimumMatchSeparationDistance
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            set;
        }
        [DispId(9)]
        double MinimumMatchSeparationAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            set;
        }
        [DispId(10)]
        double MinimumMatchSeparationScale
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            set;
        }
        [DispId(11)]
        double MaximumMatchOverlap
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            set;
        }
        [DispId(12)]
        bool CoarseResult
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            set;
        }
        [DispId(13)]
        bool SmoothContours
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            set;
        }
        [DispId(14)]
        bool EnableCalibrationSupport
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            set;
        }
    }
}
