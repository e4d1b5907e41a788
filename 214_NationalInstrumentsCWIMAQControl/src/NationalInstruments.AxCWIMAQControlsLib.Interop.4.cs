/*
 * Declares the .NET bindings through which managed code drives COM objects for image overlays,
 * palettes and particle analysis. No logic runs here: every member is either an interface slot or
 * an extern method, and the runtime dispatches each call to the native component. Interfaces
 * marked with interface type 2 are dispatch-only, so calls go through IDispatch by the DispId on
 * each member rather than by declaration order. Classes marked ComImport with a Guid are activated
 * by new and forward their extern members to the COM object. Collection types share one shape,
 * with an Item accessor at DispId 0, an enumerator at DispId -4, and Add, Remove and RemoveAll,
 * while the enums carry integer codes that cross the boundary unchanged.
 */
namespace NationalInstruments.CWIMAQControls {
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Dispatch interface for drawing onto an overlay. Because binding is by DispId, each attribute
    /// value must stay as it is even if members are reordered or renamed, or calls will reach the
    /// wrong native method. DispId 11 does not appear among the members, so ids are not assumed to
    /// be contiguous.
    /// </summary>
    [Guid("66D45D1E-3108-4930-AA93-CDEF429A3C54")]
    [TypeLibType(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [ComImport()]
    public interface CWIMAQOverlay {
        
        /// <summary>
        /// Optional parameters typed object and marshalled as Struct travel as VARIANTs. When a C#
        /// caller omits Color, the runtime passes Type.Missing, and the native side then picks the
        /// colour. Whether that is DefaultColor is settled by the component, not here. DrawMode
        /// takes one of the CWIMAQOverlayModes codes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        void DrawArc([MarshalAs(UnmanagedType.Interface)] CWIMAQArc Arc, CWIMAQOverlayModes DrawMode, [Optional, MarshalAs(UnmanagedType.Struct)] object Color);
        
        /// <summary>
        /// Width and Height are optional VARIANTs, so they can be left out. The picture is a stdole
        /// StdPicture interface, which means a managed image must first be wrapped as an OLE
        /// picture before it can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        void DrawPicture([MarshalAs(UnmanagedType.Interface)] stdole.StdPicture Picture, [MarshalAs(UnmanagedType.Interface)] CWIMAQPoint Origin, [Optional, MarshalAs(UnmanagedType.Struct)] object Width, [Optional, MarshalAs(UnmanagedType.Struct)] object Height);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        void DrawLine([MarshalAs(UnmanagedType.Interface)] CWIMAQLine Line, [Optional, MarshalAs(UnmanagedType.Struct)] object Color);
        
        /// <summary>
        /// Points is passed as a single CWIMAQPoints interface rather than an array, so the caller
        /// builds that collection object before drawing.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(4)]
        void DrawConnectedPoints([MarshalAs(UnmanagedType.Interface)] CWIMAQPoints Points, CWIMAQOverlayModes DrawMode, [Optional, MarshalAs(UnmanagedType.Struct)] object Color);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        void DrawOval([MarshalAs(UnmanagedType.Interface)] CWIMAQOval Oval, CWIMAQOverlayModes DrawMode, [Optional, MarshalAs(UnmanagedType.Struct)] object Color);
        
        /// <summary>
        /// The destination is another CWIMAQOverlay reference passed as an interface. What the copy
        /// does to content already on the destination is decided by the native component.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(6)]
        void CopyTo([MarshalAs(UnmanagedType.Interface)] CWIMAQOverlay DestOverlay);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        void DrawRectangle([MarshalAs(UnmanagedType.Interface)] CWIMAQRectangle Rectangle, CWIMAQOverlayModes DrawMode, [Optional, MarshalAs(UnmanagedType.Struct)] object Color);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        void DrawRegions([MarshalAs(UnmanagedType.Interface)] CWIMAQRegions Regions, [Optional, MarshalAs(UnmanagedType.Struct)] object Color);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(9)]
        void DrawText([MarshalAs(UnmanagedType.Interface)] CWIMAQPoint Origin, [MarshalAs(UnmanagedType.Interface)] CWIMAQTextOptions TextOptions, [MarshalAs(UnmanagedType.BStr)] string Text);
        
        /// <summary>
        /// Takes no arguments and returns nothing. Its effect is visible only through later drawing
        /// or merging on the same native overlay.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10)]
        void Clear();
        
        /// <summary>
        /// ColorPalette is optional and goes across as a VARIANT, so callers may omit it entirely.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(13)]
        void Merge([Optional, MarshalAs(UnmanagedType.Struct)] object ColorPalette);
        
        /// <summary>
        /// The value is typed uint in .NET but aliased to stdole.OLE_COLOR for COM. Values must
        /// therefore follow the OLE_COLOR encoding, not a System.Drawing ARGB integer. Both
        /// accessors share DispId 12, as a COM read/write property does.
        /// </summary>
        [DispId(12)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint DefaultColor {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(12)]
            set;
        }
    }
    
    /// <summary>
    /// Drawing-mode codes passed as DrawMode to the overlay draw calls. The values are not
    /// contiguous (0, 1, 4), so they must match the native codes exactly; a value cast from an
    /// arbitrary integer is not checked on the managed side.
    /// </summary>
    public enum CWIMAQOverlayModes {
        
        cwimaqOverlayModeFrame = 0,
        
        cwimaqOverlayModePaint = 1,
        
        cwimaqOverlayModeHighlight = 4,
    }
    
    /// <summary>
    /// Dispatch interface for the overlay collection. DefaultMember("Item") together with Item at
    /// DispId 0 makes Item the default member for late-bound and COM clients.
    /// </summary>
    [Guid("A5ABE408-895E-4F18-852D-3A9D877EABD5")]
    [TypeLibType(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [ComImport()]
    [DefaultMember("Item")]
    public interface CWIMAQOverlays {
        
        /// <summary>
        /// The index is a VARIANT, so any object can be passed and the native component decides how
        /// it is interpreted. An unsupported value fails in the COM call, not at compile time.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQOverlay Item([MarshalAs(UnmanagedType.Struct)] object Item);
        
        /// <summary>
        /// Count is a 16-bit short and has a setter as well as a getter, so the collection size can
        /// be assigned through this property. How assigning it changes the native collection is up
        /// to the component.
        /// </summary>
        [DispId(256)]
        short Count {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(256)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(256)]
            set;
        }
    }
    
    /// <summary>
    /// Creatable palette coclass. Writing new CWIMAQPaletteClass() activates the COM class named by
    /// the Guid attribute. It declares only its extern methods; the members of the implemented
    /// palette interfaces are mapped onto the same native object.
    /// </summary>
    [Guid("EFA5F4D9-F883-4E0F-B5C4-62B41A31579B")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [DefaultMember("_Type")]
    public class CWIMAQPaletteClass : _CWIMAQPalette, CWIMAQPalette {
        
        /// <summary>
        /// All three planes are ref VARIANTs. The caller passes variables, and the native call
        /// fills each one with that plane's contents, which the caller then casts from object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        public virtual extern void GetPalette([MarshalAs(UnmanagedType.Struct)] ref object RedPlane, [MarshalAs(UnmanagedType.Struct)] ref object GreenPlane, [MarshalAs(UnmanagedType.Struct)] ref object BluePlane);
        
        /// <summary>
        /// Each plane is optional. Omitting one sends Type.Missing, so a caller can pass some
        /// planes and leave others out; the component decides what happens to the planes that were
        /// omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        public virtual extern void SetPalette([Optional, MarshalAs(UnmanagedType.Struct)] object RedPlane, [Optional, MarshalAs(UnmanagedType.Struct)] object GreenPlane, [Optional, MarshalAs(UnmanagedType.Struct)] object BluePlane);
        
        /// <summary>
        /// Copies onto another palette passed by interface. The destination must be a CWIMAQPalette
        /// COM object, not a managed copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        public virtual extern void CopyTo([MarshalAs(UnmanagedType.Interface)] CWIMAQPalette DestPalette);
    }
    
    /// <summary>
    /// Palette kind codes. The values are single bits from 2048 up to 65536, but the enum has no
    /// Flags attribute, so nothing here defines combining them, and they are passed as-is.
    /// </summary>
    public enum CWIMAQPaletteTypes {
        
        cwimaqPaletteGrayScale = 2048,
        
        cwimaqPaletteBinary = 4096,
        
        cwimaqPaletteGradient = 8192,
        
        cwimaqPaletteRainbow = 16384,
        
        cwimaqPaletteTemperature = 32768,
        
        cwimaqPaletteUserDefined = 65536,
    }
    
    /// <summary>
    /// Creatable particle-classifier coclass. Classify, training and accuracy reads all go to the
    /// same native instance, so the order in which they are called on one object is handled by the
    /// component.
    /// </summary>
    [Guid("C55514D8-EEB0-401A-9150-C1E9503FA7FC")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class CWIMAQParticleClassifierClass : _CWIMAQParticleClassifier, CWIMAQParticleClassifier {
        
        /// <summary>
        /// SourceImage and ClassifierReport are interfaces passed in. Results go into the report
        /// object the caller supplies, not into a return value. Regions is optional and may be
        /// omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(514)]
        public virtual extern void Classify([MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [MarshalAs(UnmanagedType.Interface)] CWIMAQClassifierReport ClassifierReport, [Optional, MarshalAs(UnmanagedType.Struct)] object Regions);
        
        /// <summary>
        /// Options is required, while Report is an optional VARIANT. A caller that does not need
        /// training output can omit Report.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(519)]
        public virtual extern void TrainNearestNeighbor([MarshalAs(UnmanagedType.Interface)] CWIMAQNearestNeighborEngineOptions Options, [Optional, MarshalAs(UnmanagedType.Struct)] object Report);
        
        /// <summary>
        /// Output arrives through the passed AccuracyReport object, so the caller creates that
        /// object before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(528)]
        public virtual extern void GetAccuracy([MarshalAs(UnmanagedType.Interface)] CWIMAQClassifierAccuracyReport AccuracyReport);
    }
    
    /// <summary>
    /// Creatable collection of particle-filter items. Because it implements IEnumerable through the
    /// DispId -4 member, foreach works over it. Item at DispId 0 is also the default member.
    /// </summary>
    [Guid("6CDC0948-B6BE-4B96-8370-17BC8783CA98")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [DefaultMember("Item")]
    public class CWIMAQParticleFilter2DataClass : _CWIMAQParticleFilter2Data, CWIMAQParticleFilter2Data, System.Collections.IEnumerable {
        
        /// <summary>
        /// Looks up an item by a VARIANT index, whose meaning is interpreted natively. An invalid
        /// index surfaces as a COM failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQParticleFilter2DataItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
        
        /// <summary>
        /// The custom marshaler wraps the native enumerator, obtained through DispId -4, as a
        /// System.Collections.IEnumerator. This is what lets foreach iterate over the collection;
        /// the items come back as object and need a cast to CWIMAQParticleFilter2DataItem.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, C"+
            "ustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d5" +
            "0a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Element is a VARIANT, so the same kinds of value accepted by Item can be passed to it;
        /// the native side resolves which entry to drop.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(257)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(259)]
        public virtual extern void RemoveAll();
        
        /// <summary>
        /// NumItems is optional, yet a single CWIMAQParticleFilter2DataItem interface is returned
        /// even when more than one item is requested. Which one that is is decided natively.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(512)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQParticleFilter2DataItem Add([Optional, MarshalAs(UnmanagedType.Struct)] object NumItems);
    }
    
    /// <summary>
    /// One filter criterion, with a measurement to test, an exclude switch, a range and a
    /// calibrated switch. Each property goes to the native item through its DispId.
    /// </summary>
    [Guid("52CC3949-64EC-451F-AF64-999E919D2151")]
    [TypeLibType(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [ComImport()]
    public interface CWIMAQParticleFilter2DataItem {
        
        /// <summary>
        /// Selects the measurement by a CWIMAQMeasurementTypes code, which is a different enum from
        /// the one used by CWIMAQParticleFilterDataItem.Parameter.
        /// </summary>
        [DispId(1)]
        CWIMAQMeasurementTypes Parameter {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1)]
            set;
        }
        
        [DispId(2)]
        bool Exclude {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(2)]
            set;
        }
        
        /// <summary>
        /// Get-only. To change the bounds, a caller modifies the CWIMAQRange object this returns,
        /// since there is no setter to replace it.
        /// </summary>
        [DispId(3)]
        CWIMAQRange Range {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Only this version of the item exposes Calibrated. CWIMAQParticleFilterDataItem has no
        /// such member.
        /// </summary>
        [DispId(4)]
        bool Calibrated {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(4)]
            set;
        }
    }
    
    /// <summary>
    /// Second particle-filter collection, with the same members and DispIds as
    /// CWIMAQParticleFilter2DataClass. Its items are CWIMAQParticleFilterDataItem, so the two
    /// collections cannot be used in place of each other.
    /// </summary>
    [Guid("780F8DA1-6623-11D3-B034-00A024D8324D")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [DefaultMember("Item")]
    public class CWIMAQParticleFilterDataClass : _CWIMAQParticleFilterData, CWIMAQParticleFilterData, System.Collections.IEnumerable {
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQParticleFilterDataItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, C"+
            "ustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d5" +
            "0a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(257)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(259)]
        public virtual extern void RemoveAll();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(512)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQParticleFilterDataItem Add([Optional, MarshalAs(UnmanagedType.Struct)] object NumItems);
    }
    
    /// <summary>
    /// Filter criterion paired with CWIMAQParticleFilterDataClass. It has the same DispIds 1 to 3
    /// as the 2 version but no Calibrated property.
    /// </summary>
    [Guid("7E80E2D9-E653-48EF-8FF4-4C82B18E66B4")]
    [TypeLibType(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [ComImport()]
    public interface CWIMAQParticleFilterDataItem {
        
        /// <summary>
        /// Takes a CWIMAQParticleParameters code, for example cwimaqParticleArea = 0. The value
        /// crosses to COM as that integer.
        /// </summary>
        [DispId(1)]
        CWIMAQParticleParameters Parameter {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1)]
            set;
        }
        
        [DispId(2)]
        bool Exclude {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(2)]
            set;
        }
        
        /// <summary>
        /// Get-only, like the Range on the 2 version. Bounds are changed by modifying the returned
        /// CWIMAQRange object.
        /// </summary>
        [DispId(3)]
        CWIMAQRange Range {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }
    
    /// <summary>
    /// Codes for the Parameter property of CWIMAQParticleFilterDataItem. They run contiguously from
    /// 0 to 49 and must match the native numbering, so inserting or renumbering an entry would
    /// shift every code that follows it.
    /// </summary>
    public enum CWIMAQParticleParameters {
        
        cwimaqParticleArea = 0,
        
        cwimaqParticleAreaCalibrated = 1,
        
        cwimaqParticleHoleNumber = 2,
        
        cwimaqParticleHoleArea = 3,
        
        cwimaqParticleAreaTotal = 4,
        
        cwimaqParticleAreaScanned = 5,
        
        cwimaqParticleRatioAreaTotal = 6,
        
        cwimaqParticleRatioAreaScanned = 7,
        
        cwimaqParticleCenterMassX = 8,
        
        cwimaqParticleCenterMassY = 9,
        
        cwimaqParticleRectLeft = 10,
        
        cwimaqParticleRectTop = 11,
        
        cwimaqParticleRectRight = 12,
        
        cwimaqParticleRectBottom = 13,
        
        cwimaqParticleRectWidth = 14,
        
        cwimaqParticleRectHeight = 15,
        
        cwimaqParticleMaxSegment = 16,
        
        cwimaqParticleMaxSegmentX = 17,
        
        cwimaqParticleMaxSegmentY = 18,
        
        cwimaqParticlePerimeter = 19,
        
        cwimaqParticleHolePerimeter = 20,
        
        cwimaqParticleSigmaX = 21,
        
        cwimaqParticleSigmaY = 22,
        
        cwimaqParticleSigmaXX = 23,
        
        cwimaqParticleSigmaYY = 24,
        
        cwimaqParticleSigmaXY = 25,
        
        cwimaqParticleProjectionX = 26,
        
        cwimaqParticleProjectionY = 27,
        
        cwimaqParticleIXX = 28,
        
        cwimaqParticleIYY = 29,
        
        cwimaqParticleIXY = 30,
        
        cwimaqParticleMeanChordX = 31,
        
        cwimaqParticleMeanChordY = 32,
        
        cwimaqParticleMaxIntercept = 33,
        
        cwimaqParticleMeanIntercept = 34,
        
        cwimaqParticleOrientation = 35,
        
        cwimaqParticleEquEllipseMinor = 36,
        
        cwimaqParticleEllipseMajor = 37,
        
        cwimaqParticleEllipseMinor = 38,
        
        cwimaqParticleRatioEquEllipse = 39,
        
        cwimaqParticleRectBigSide = 40,
        
        cwimaqParticleRectSmallSide = 41,
        
        cwimaqParticleRatioRect = 42,
        
        cwimaqParticleElongation = 43,
        
        cwimaqParticleCompactness = 44,
        
        cwimaqParticleHeywood = 45,
        
        cwimaqParticleTypeFactor = 46,
        
        cwimaqParticleHydraulicRadius = 47,
        
        cwimaqParticleWaddelDisk = 48,
        
        cwimaqParticleDiagonal = 49,
    }
    
    /// <summary>
    /// Creatable collection of particle-report items, with the same collection shape as the
    /// filter-data classes. foreach works through its DispId -4 enumerator and hands back items as
    /// object, to be cast to CWIMAQParticleReportItem.
    /// </summary>
    [Guid("576CE3C8-6190-42CA-A35C-F589DBD048F6")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [DefaultMember("Item")]
    public class CWIMAQParticleReportClass : _CWIMAQParticleReport, CWIMAQParticleReport, System.Collections.IEnumerable {
        
        /// <summary>
        /// Default member, at DispId 0, with a VARIANT index that is interpreted by the native
        /// component.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQParticleReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, C"+
            "ustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d5" +
            "0a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(257)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(259)]
        public virtual extern void RemoveAll();
        
        /// <summary>
        /// NumItems is optional. Just like the filter collections, a single
        /// CWIMAQParticleReportItem is returned, whatever count is requested.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(512)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQParticleReportItem Add([Optional, MarshalAs(UnmanagedType.Struct)] object NumItems);
    }
}
