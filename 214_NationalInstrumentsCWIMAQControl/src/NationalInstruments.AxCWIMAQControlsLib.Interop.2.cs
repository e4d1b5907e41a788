#pragma warning disable 1591

namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// CoClass CWIMAQBasicParticleReportClass wrapper class
    [TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport, Guid("8300b184-4ba9-11d1-b608-00a024d63828"), ClassInterface(ClassInterfaceType.None)]
    public class CWIMAQBasicParticleReportClass : _CWIMAQBasicParticleReport, CWIMAQBasicParticleReport, System.Collections.IEnumerable
    {
        /// <summary>
        /// The argument is marshaled as a VARIANT. The result comes back as a COM interface pointer
        /// wrapped in a proxy typed as the item interface. DispId 0 makes Item the collection's
        /// default value member.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0)]
        public virtual extern CWIMAQBasicParticleReportItem Item([In, MarshalAs(UnmanagedType.Struct)] object Item);

        /// <summary>
        /// DispId -4 is the standard id COM uses for a collection's enumerator. The custom
        /// marshaler turns the returned COM enumerator into a .NET IEnumerator, which lets foreach
        /// work through IEnumerable.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        [DispId(-4)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Element is boxed and marshaled as a VARIANT, as in Item, so the argument's runtime type
        /// decides what the component receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x101)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Struct)] object Element);

        /// <summary>
        /// Takes no arguments and only forwards to DispId 0x103 on the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x103)]
        public virtual extern void RemoveAll();
        /// <summary>
        /// NumItems is marked Optional, so callers may leave it out and the component then sees an
        /// absent parameter. The returned item is wrapped in the same way as in Item.
        /// </summary>
        [DispId(0x200), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQBasicParticleReportItem Add([In, MarshalAs(UnmanagedType.Struct), Optional] object NumItems);
        /// <summary>
        /// Indexed property setter: Index picks the item and A_2 is the new value. The getter below
        /// shares DispId 3, and IDispatch tells the two apart by invoke kind (put versus get), so
        /// both halves must keep the same id.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), SpecialName]
        public virtual extern void set_RectHeight(int Index, int A_2);
        /// <summary>
        /// TypeLibFunc 0x40 is the hidden flag, and SpecialName marks the method as a property
        /// accessor. These ids belong to this class's interfaces only, so DispId 3 here is
        /// unrelated to DispId 3 (Surface) on the item interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3), TypeLibFunc((short) 0x40), SpecialName]
        public virtual extern int get_RectHeight(int Index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4), TypeLibFunc((short) 0x40), SpecialName]
        public virtual extern void set_RectLeft(int Index, int A_2);
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), SpecialName]
        public virtual extern int get_RectLeft(int Index);
        [SpecialName, DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40)]
        public virtual extern void set_RectTop(int Index, int A_2);
        [TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5), SpecialName]
        public virtual extern int get_RectTop(int Index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, TypeLibFunc((short) 0x40), DispId(6)]
        public virtual extern void set_RectWidth(int Index, int A_2);
        [TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(6)]
        public virtual extern int get_RectWidth(int Index);
        /// <summary>
        /// The per-index Surface accessors are float-valued, like the Surface property on the item
        /// interface, which holds the same data type under DispId 3 there.
        /// </summary>
        [SpecialName, DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40)]
        public virtual extern void set_Surface(int Index, float A_2);
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, TypeLibFunc((short) 0x40)]
        public virtual extern float get_Surface(int Index);
    }

    /// DispIntfaceProxy CWIMAQBasicParticleReportItem wrapper interface
    [ComImport, Guid("2b2efd0f-de48-45a2-b157-8ce1889cbeb0"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface CWIMAQBasicParticleReportItem
    {
        /// <summary>
        /// Read-only and dispatch-based, so only the DispId must match the component's. The order
        /// of members in this interface does not affect the calls.
        /// </summary>
        [DispId(1)]
        CWIMAQRectangle BoundingRectangle
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime),
            DispId(1)]
            get;
        }

        /// <summary>
        /// The getter and the setter both use DispId 2, and the invoke kind tells them apart.
        /// Unlike BoundingRectangle, these accessors leave out PreserveSig.
        /// </summary>
        [DispId(2)]
        int Area
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime),
            DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime),
            DispId(2)]
            set;
        }

        [DispId(3)]
        float Surface
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime),
            DispId(3)]
            get;
            [DispId(3),
            MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }
    }

    /// <summary>
    /// The values are implicit, counting up from 0 in declaration order, so Mirror is 0, Copy is 1
    /// and Clear is 2. The component receives these integers, so inserting or reordering members
    /// changes what it sees.
    /// </summary>
    public enum CWIMAQBorderMethods
    {
        cwimaqBorderMirror,
        cwimaqBorderCopy,
        cwimaqBorderClear
    }

    /// <summary>
    /// Implicit values again: Perspective is 0, Nonlinear 1, Simple 2 and Corrected 3.
    /// </summary>
    public enum CWIMAQCalibrationMethods
    {
        cwimaqPerspectiveCalibration,
        cwimaqNonlinearCalibration,
        cwimaqSimpleCalibration,
        cwimaqCorrected
    }

    /// <summary>
    /// Counting from Undefined as 0 gives Inch 8 and Step 12. Members may only be appended, because
    /// the integers are what cross into COM.
    /// </summary>
    public enum CWIMAQCalibrationUnits
    {
        cwimaqCalUnitUndefined,
        cwimaqCalUnitAngstrom,
        cwimaqCalUnitMicrometer,
        cwimaqCalUnitMillimeter,
        cwimaqCalUnitCentimeter,
        cwimaqCalUnitMeter,
        cwimaqCalUnitKilometer,
        cwimaqCalUnitMicroinch,
        cwimaqCalUnitInch,
        cwimaqCalUnitFoot,
        cwimaqCalUnitNauticmile,
        cwimaqCalUnitGroundmile,
        cwimaqCalUnitStep
    }

    /// CoClass CWIMAQCaliperReportClass wrapper class
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport, Guid("0bb1d0c0-af97-11d1-b66e-00a024d63828")]
    public class CWIMAQCaliperReportClass : _CWIMAQCaliperReport, CWIMAQCaliperReport, System.Collections.IEnumerable
    {
        /// <summary>
        /// This class follows the same collection pattern as the particle report: Item marshals its
        /// argument as a VARIANT and returns an item proxy under DispId 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0)]
        public virtual extern CWIMAQCaliperReportItem Item([In, MarshalAs(UnmanagedType.Struct)] object Item);

        /// <summary>
        /// As before, DispId -4 plus the custom marshaler let foreach walk the COM collection.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        [DispId(0x101), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Struct)] object Element);

        [DispId(0x103), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveAll();
        /// <summary>
        /// The optional NumItems argument may be omitted. The item proxy it returns exposes
        /// Edge1Contrast, Edge2Contrast and Separation through the caliper item interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x200)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQCaliperReportItem Add([In, MarshalAs(UnmanagedType.Struct), Optional] object NumItems);
        /// <summary>
        /// Indexed setter: Index selects the item and A_2 is the float to store. The getter that
        /// follows shares DispId 3.
        /// </summary>
        [DispId(3), TypeLibFunc((short) 0x40), SpecialName, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Edge1Contrast(int Index, float A_2);
        [TypeLibFunc((short) 0x40), DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern float get_Edge1Contrast(int Index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), SpecialName, DispId(4)]
        public virtual extern void set_Edge2Position(int Index, float A_2);
        [SpecialName, DispId(4), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern float get_Edge2Position(int Index);
        [SpecialName, DispId(5), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Edge2Contrast(int Index, float A_2);
        [TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(5)]
        public virtual extern float get_Edge2Contrast(int Index);
        /// <summary>
        /// DispIds 3 to 7 on this class run Edge1Contrast, Edge2Position, Edge2Contrast, Score and
        /// Separation. A getter and setter pair must always share one id.
        /// </summary>
        [TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(6)]
        public virtual extern void set_Score(int Index, float A_2);
        [SpecialName, DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40)]
        public virtual extern float get_Score(int Index);
        [TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(7)]
        public virtual extern void set_Separation(int Index, float A_2);
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, TypeLibFunc((short) 0x40)]
        public virtual extern float get_Separation(int Index);
    }

    /// DispIntfaceProxy CWIMAQCaliperReportItem wrapper interface
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("9a78f535-934a-4265-cdb5-b308477cb308"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQCaliperReportItem
    {
        /// <summary>
        /// In this dispatch interface Edge1Contrast is DispId 1, and both accessors use it.
        /// </summary>
        [DispId(1)]
        float Edge1Contrast
        {
            [DispId(1),
             MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;

            [DispId(1),
             MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(2)]
        float Edge2Contrast {[DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        [DispId(3)]
        float Separation {[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] set; }
        /// <summary>
        /// Read-only: the component returns a point object wrapped as a CWIMAQPoint proxy. Edge2
        /// below does the same under DispId 5.
        /// </summary>
        [DispId(4)]
        CWIMAQPoint Edge1 { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(5)]
        CWIMAQPoint Edge2 { [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// CoClass CWIMAQCircleMatchReportClass wrapper class
    [Guid("1e75ea95-6815-4e70-adf1-a8a084edeafd"), DefaultMember("Item"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class CWIMAQCircleMatchReportClass : _CWIMAQCircleMatchReport, CWIMAQCircleMatchReport, System.Collections.IEnumerable
    {
        /// <summary>
        /// Along with the DispId 0 on Item, DefaultMember("Item") names Item as the type's default
        /// member.
        /// </summary>
        [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQCircleMatchReportItem Item([In, MarshalAs(UnmanagedType.Struct)] object Item);

        /// <summary>
        /// Uses the same enumerator bridge as the other two collections.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        [DispId(0x101), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Struct)] object Element);

        [DispId(0x103), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveAll();
        /// <summary>
        /// Unlike the other two classes, this one has no indexed per-field accessors, so fields are
        /// reached only through the item proxies that Add, Item or enumeration return.
        /// </summary>
        [DispId(0x200), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQCircleMatchReportItem Add([In, MarshalAs(UnmanagedType.Struct), Optional] object NumItems);
    }

    /// DispIntfaceProxy CWIMAQCircleMatchReportItem wrapper interface
    [ComImport, Guid("6f7ea010-4d1a-4a82-9ca0-7f6736dd3950"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface CWIMAQCircleMatchReportItem
    {
        /// <summary>
        /// A double-valued read-write property under DispId 2, with a get and a put that share the
        /// id.
        /// </summary>
        [DispId(2)]
        double Radius
        {
            [DispId(2),
             MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;

            [DispId(2),
             MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(3)]
        double Score
        {
            [DispId(3),
             MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;

            [DispId(3),
             MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// Position is DispId 1 and read-only. It returns a point object wrapped as a CWIMAQPoint
        /// proxy, as Edge1 and Edge2 do.
        /// </summary>
        [DispId(1)]
        CWIMAQPoint Position { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
