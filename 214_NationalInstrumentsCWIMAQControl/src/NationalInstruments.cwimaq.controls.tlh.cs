/*
 * Declares the COM interop surface for part of an imaging component: dispatch-only report-item
 * interfaces, creatable line, collection and option classes, and integer enumerations. Every class
 * member is extern with a runtime-supplied body, so each call goes straight through the runtime's
 * COM layer to the registered component, matched by its DispId rather than its name. None of the
 * classes holds managed state; values live in the COM object. Both collection classes share one
 * shape: Item at DispId 0 as the default member, an enumerator at DispId -4, and Remove, RemoveAll
 * and Add at 257, 259 and 512.
 */
namespace NationalInstruments.CWIMAQControls {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    using System.Reflection;


    /// <summary>
    /// Dispatch-only interface (InterfaceType 2), so callers reach each property through IDispatch
    /// by the DispIds 1 to 7, and the ids, not the names or their order, decide which value the
    /// component reads or writes.
    /// </summary>
    [TypeLibType(((short)(4096)))]
    [Guid("CF9B7899-ED9E-4ADE-8F0B-D80421CD0407")]
    [ComImport()]
    [InterfaceType(((short)(2)))]
    public interface CWIMAQLCDSegmentsReportItem {
        [DispId(1)]
        bool A {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(2)]
        bool B {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(3)]
        bool C {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(4)]
        bool D {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(5)]
        bool E {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(6)]
        bool F {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(7)]
        bool G {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
    }

    /// <summary>
    /// Enumeration values reach the component as plain integers, so renumbering a member changes
    /// what the component receives even though code using the names still compiles.
    /// </summary>
    public enum CWIMAQLearnModes {
        cwimaqLearnAll = 0,
        cwimaqLearnShiftInformation = 1,
        cwimaqLearnRotationInformation = 2,
    }

    /// <summary>
    /// Absolute is 0 and Relative is 1; the integer, not the name, is what crosses into the
    /// component.
    /// </summary>
    public enum CWIMAQLevelTypes {
        cwimaqLevelTypeAbsolute = 0,
        cwimaqLevelTypeRelative = 1,
    }

    /// <summary>
    /// Bright is 0 and dark is 1, so a zero-initialised field of this type selects bright objects.
    /// </summary>
    public enum CWIMAQLightOrDarkObjects {
        cwimaqBrightObjects = 0,
        cwimaqDarkObjects = 1,
    }

    /// <summary>
    /// Creatable co-class: new CWIMAQLineClass() asks COM to create the object registered under
    /// this Guid and fails at run time if the class is not registered. ClassInterface(0) generates
    /// no class interface, so the members come through _CWIMAQLine and CWIMAQLine.
    /// </summary>
    [TypeLibType(((short)(2)))]
    [Guid("E8C989B8-10E3-43FA-9AD8-82811C6E8A23")]
    [ClassInterface(((short)(0)))]
    [ComImport()]
    public class CWIMAQLineClass : _CWIMAQLine, CWIMAQLine {
        /// <summary>
        /// CopyTo returns nothing and writes into a line the caller already holds, so the
        /// destination must be created before the call; it is passed as a COM interface pointer.
        /// </summary>
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(256)]
        public virtual extern void CopyTo([MarshalAs(UnmanagedType.Interface)] CWIMAQLine DestLine);
        /// <summary>
        /// Initialize takes the two end points as single-precision pairs (X1, Y1) and (X2, Y2);
        /// DispId 3 binds the call, so it must match the component's numbering.
        /// </summary>
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        public virtual extern void Initialize(float X1, float Y1, float X2, float Y2);
    }

    /// <summary>
    /// The four values cover each pairing of edge and point for the two ends: 0 edge to edge, 1
    /// edge to point, 2 point to edge, 3 point to point.
    /// </summary>
    public enum CWIMAQLineGaugeMeasurements {
        cwimaqLineGaugeEdgeToEdge = 0,
        cwimaqLineGaugeEdgeToPoint = 1,
        cwimaqLineGaugePointToEdge = 2,
        cwimaqLineGaugePointToPoint = 3,
    }

    /// <summary>
    /// DefaultMember("Item") together with Item's DispId 0 makes Item the default member, so
    /// late-bound callers can index the object directly. IEnumerable lets foreach walk the items
    /// through GetEnumerator.
    /// </summary>
    [TypeLibType(((short)(2)))]
    [Guid("83F25EAF-C672-4981-8944-28EEB750EBEB")]
    [ClassInterface(((short)(0)))]
    [ComImport()]
    [DefaultMember("Item")]
    public class CWIMAQLineMatchReportClass : _CWIMAQLineMatchReport, CWIMAQLineMatchReport, IEnumerable {
        /// <summary>
        /// The index is an object marshalled as a VARIANT, so whatever value the caller passes is
        /// handed on as is for the component to interpret; the result comes back as an interface
        /// reference.
        /// </summary>
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQLineMatchReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
        /// <summary>
        /// DispId -4 is the standard new-enumerator id. The custom marshaler wraps the enumerator
        /// the component returns as a .NET IEnumerator, and since the marshaler is named by a
        /// string, a mistake in that string surfaces only when the method is called.
        /// </summary>
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Remove takes the element as a VARIANT and returns nothing, so the caller gets no report
        /// of what was removed.
        /// </summary>
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(257)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        /// <summary>
        /// RemoveAll empties the collection in one call instead of a Remove per item.
        /// </summary>
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(259)]
        public virtual extern void RemoveAll();
        /// <summary>
        /// NumItems is optional; when a C# caller omits it, the component receives a missing
        /// VARIANT rather than a value. The call returns a single item interface.
        /// </summary>
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(512)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQLineMatchReportItem Add([MarshalAs(UnmanagedType.Struct)] [Optional()] object NumItems);
    }

    /// <summary>
    /// Dispatch-only interface: Length, Orientation and Score are read-write doubles at DispIds 3
    /// to 5, while the two points at DispIds 1 and 2 have getters only.
    /// </summary>
    [TypeLibType(((short)(4096)))]
    [Guid("84D65C45-EDDD-4F58-94D6-BD93614E0B08")]
    [ComImport()]
    [InterfaceType(((short)(2)))]
    public interface CWIMAQLineMatchReportItem {
        /// <summary>
        /// Having a setter means a caller can overwrite a value held in the report item, not only
        /// read it.
        /// </summary>
        [DispId(3)]
        double Length {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(4)]
        double Orientation {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(5)]
        double Score {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// With no setter, the point reference cannot be replaced through this interface; the
        /// getter hands back an interface reference to the component's point.
        /// </summary>
        [DispId(1)]
        CWIMAQPoint StartPoint {
            [PreserveSig()]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2)]
        CWIMAQPoint EndPoint {
            [PreserveSig()]
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Values are single bits, 1, 2, 4 and 8, and AllAverages is their union: 1|2|4|8 = 15. With no
    /// Flags attribute a combination such as Column|Row (3) still casts, but ToString prints 3
    /// rather than the member names.
    /// </summary>
    public enum CWIMAQLinearAveragesMethods {
        cwimaqLinearAveragesMethodColumnAverages = 1,
        cwimaqLinearAveragesMethodRowAverages = 2,
        cwimaqLinearAveragesMethodRisingDiagonalAverages = 4,
        cwimaqLinearAveragesMethodFallingDiagonalAverages = 8,
        cwimaqLinearAveragesMethodAllAverages = 15,
    }

    /// <summary>
    /// Same collection shape as the line-match report, but items are CWIMAQLine objects, and CopyTo
    /// at DispId 513 adds a bulk copy.
    /// </summary>
    [TypeLibType(((short)(2)))]
    [Guid("90A7FB49-80B5-46EC-B5E6-F35514F48E63")]
    [ClassInterface(((short)(0)))]
    [ComImport()]
    [DefaultMember("Item")]
    public class CWIMAQLinesClass : _CWIMAQLines, CWIMAQLines, IEnumerable {
        /// <summary>
        /// Item returns a CWIMAQLine interface for whatever VARIANT index is passed, so the type of
        /// the index is not checked on the managed side.
        /// </summary>
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQLine Item([MarshalAs(UnmanagedType.Struct)] object Item);
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(257)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(259)]
        public virtual extern void RemoveAll();
        /// <summary>
        /// As with the report collection, an omitted NumItems reaches the component as a missing
        /// VARIANT, and one CWIMAQLine comes back.
        /// </summary>
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(512)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQLine Add([MarshalAs(UnmanagedType.Struct)] [Optional()] object NumItems);
        /// <summary>
        /// CopyTo fills a CWIMAQLines collection the caller already holds instead of returning a
        /// new collection, so the destination must exist first.
        /// </summary>
        [PreserveSig()]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(513)]
        public virtual extern void CopyTo([MarshalAs(UnmanagedType.Interface)] CWIMAQLines DestLines);
    }

    /// <summary>
    /// Niblack is 0 and BackgroundCorrection is 1; a default-initialised value therefore selects
    /// Niblack.
    /// </summary>
    public enum CWIMAQLocalThresholdMethods {
        cwimaqLocalThresholdMethodNiblack = 0,
        cwimaqLocalThresholdMethodBackgroundCorrection = 1,
    }

    /// <summary>
    /// Values 0 to 3 are default, red, green and blue, and Tap0 to Tap3 take 4 to 7, so tap n maps
    /// to value n + 4, for example Tap2 = 6.
    /// </summary>
    public enum CWIMAQLookupTableTypes {
        cwimaqDefault = 0,
        cwimaqRed = 1,
        cwimaqGreen = 2,
        cwimaqBlue = 3,
        cwimaqTap0 = 4,
        cwimaqTap1 = 5,
        cwimaqTap2 = 6,
        cwimaqTap3 = 7,
    }

    /// <summary>
    /// Values pair up, each inverse one more than its base: Normal 0 and Inverse 1, Log 2 and
    /// InverseLog 3, Binary 4 and InverseBinary 5.
    /// </summary>
    public enum CWIMAQLookupTables {
        cwimaqNormal = 0,
        cwimaqInverse = 1,
        cwimaqLog = 2,
        cwimaqInverseLog = 3,
        cwimaqBinary = 4,
        cwimaqInverseBinary = 5,
    }

    /// <summary>
    /// Creatable co-class of matching options; every property is an extern get and set forwarded to
    /// the component on each access, with no managed field behind it, so reading a value asks the
    /// component for it.
    /// </summary>
    [TypeLibType(((short)(2)))]
    [Guid("716C7B69-484E-49CA-A608-CD80AE89EA3E")]
    [ClassInterface(((short)(0)))]
    [ComImport()]
    public class CWIMAQMatchGeometricPatternAdvancedOptionsClass : _CWIMAQMatchGeometricPatternAdvancedOptions, CWIMAQMatchGeometricPatternAdvancedOptions {
        /// <summary>
        /// Each property's getter and setter share one DispId, and the component binds its get
        /// and set to that id, so the two halves must keep the same DispId.
        /// </summary>
        [DispId(1)]
        public virtual extern int MinimumFeaturesUsed
        {
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(1)]
          get;
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(1)]
          set;
        }

        /// <summary>
        /// The class itself does not check that MaximumFeaturesUsed is at least
        /// MinimumFeaturesUsed; the two are separate calls at DispIds 2 and 1.
        /// </summary>
        [DispId(2)]
        public virtual extern int MaximumFeaturesUsed
        {
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(2)]
          get;
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(2)]
          set;
        }

        /// <summary>
        /// A bool at DispId 3; the int and double properties around it show the component mixes
        /// types, so the declared type must match what the component expects for the id.
        /// </summary>
        [DispId(3)]
        public virtual extern bool CorrelationScore
        {
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(3)]
          get;
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(3)]
          set;
        }

        /// <summary>
        /// SubPixelIterations is an int and SubPixelTolerance below is a double; together they are
        /// two separate settings at DispIds 4 and 5.
        /// </summary>
        [DispId(4)]
        public virtual extern int SubPixelIterations
        {
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(4)]
          get;
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(4)]
          set;
        }

        [DispId(5)]
        public virtual extern double SubPixelTolerance
        {
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(5)]
          get;
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(5)]
          set;
        }

        /// <summary>
        /// An int at DispId 6; the code does not show a lower or upper bound, so any range rule
        /// lives in the component.
        /// </summary>
        [DispId(6)]
        public virtual extern int InitialMatchListLength
        {
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(6)]
          get;
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(6)]
          set;
        }

        [DispId(7)]
        public virtual extern bool MatchTemplateCurveScore
        {
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(7)]
          get;
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(7)]
          set;
        }

        /// <summary>
        /// MinimumMatchSeparationDistance, Angle and Scale sit at DispIds 8, 9 and 10, all doubles;
        /// the declarations give no units.
        /// </summary>
        [DispId(8)]
        public virtual extern double MinimumMatchSeparationDistance
        {
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(8)]
          get;
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(8)]
          set;
        }

        [DispId(9)]
        public virtual extern double MinimumMatchSeparationAngle
        {
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(9)]
          get;
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(9)]
          set;
        }

        [DispId(10)]
        public virtual extern double MinimumMatchSeparationScale
        {
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(10)]
          get;
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(10)]
          set;
        }

        /// <summary>
        /// A double at DispId 11; nothing on the managed side checks its range before it is passed
        /// on.
        /// </summary>
        [DispId(11)]
        public virtual extern double MaximumMatchOverlap
        {
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(11)]
          get;
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(11)]
          set;
        }

        /// <summary>
        /// CoarseResult, SmoothContours and EnableCalibrationSupport are booleans at DispIds 12 to
        /// 14, which ends the run of ids 1 to 14 without gaps; a new property needs the id the
        /// component defines, not simply the next integer.
        /// </summary>
        [DispId(12)]
        public virtual extern bool CoarseResult
        {
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(12)]
          get;
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(12)]
          set;
        }


        [DispId(13)]
        public virtual extern bool SmoothContours
        {
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(13)]
          get;
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(13)]
          set;
        }


        [DispId(14)]
        public virtual extern bool EnableCalibrationSupport
        {
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(14)]
          get;
          [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
          [DispId(14)]
          set;
        }

    }
}
