/*
 * Declares COM interop types for a signal collection, a shape report collection, shape report
 * items, straight-edge results and signal settings, along with the integer enumerations that their
 * members and other callers pass to the COM side. The two classes are ComImport wrappers: creating
 * one with new activates the COM class registered under its GUID, and the runtime forwards every
 * extern member to that object, so no managed body runs. The interfaces are dispatch-only, which
 * turns each property or method call into an IDispatch invocation keyed by its DispId. Collections
 * hand out objects through Item, Add and an enumerator, and those objects expose nested results
 * such as rectangles, points and lines as further COM interfaces.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// DefaultMember names Item as the default member for reflection and late-bound callers, and
    /// Item also carries DispId 0, the standard dispatch id for a default value, so both views pick
    /// the same member. The GUID is the class id used for activation and must match the registered
    /// COM class, or creating the wrapper fails.
    /// </summary>
    [System.Reflection.DefaultMemberAttribute("Item")]
    [System.Runtime.InteropServices.GuidAttribute("5C3760AA-BCAC-11D3-8237-00C04F6B8CEB")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class CWIMAQSignalsClass : _CWIMAQSignals, CWIMAQSignals, System.Collections.IEnumerable
    {
        
        /// <summary>
        /// The key travels as a VARIANT (UnmanagedType.Struct on an object parameter), so whatever
        /// runtime type the caller passes is marshaled as is rather than converted to one fixed
        /// type. Which keys the COM side accepts is decided there. The result comes back as a COM
        /// interface pointer, and the runtime wraps it as CWIMAQSignal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0)))]
        public virtual extern CWIMAQSignal Item([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Item);

        /// <summary>
        /// DispId -4 is the standard dispatch id for a collection's enumerator. The COM side
        /// returns an IEnumVARIANT, which EnumeratorToEnumVariantMarshaler wraps as a managed
        /// IEnumerator. Implementing IEnumerable through this method is what lets foreach walk the
        /// collection. The marshaler is named by an assembly-qualified string, so that string must
        /// resolve to a loadable type when the call is marshaled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Element is passed as a VARIANT in the same way as Item's key, so the same range of key
        /// types reaches the COM side. The method returns nothing, so the managed caller gets no
        /// count or flag back from this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [System.Runtime.InteropServices.DispIdAttribute(257)]
        public virtual extern void Remove([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Element);
        
        /// <summary>
        /// Takes no arguments and is dispatched by DispId 259, apart from Remove at 257. Each id
        /// selects a different member on the COM object, so the two must not be swapped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [System.Runtime.InteropServices.DispIdAttribute(259)]
        public virtual extern void RemoveAll();
        
        /// <summary>
        /// Takes no arguments and returns a CWIMAQSignal wrapper around the interface pointer the
        /// COM side hands back. The caller then configures that object through its properties or
        /// its Initialize method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern CWIMAQSignal Add();
    }
    
    /// <summary>
    /// TypeLibType 2 is the type library's can-create flag, so the class is marked as creatable.
    /// Like the signal collection, this is a runtime-provided wrapper whose GUID must match the
    /// registered COM class.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)2))]
    [System.Runtime.InteropServices.GuidAttribute("7F8F83B0-AD5A-11D1-B66E-00A024D63828")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class CWIMAQShapeReportClass : _CWIMAQShapeReport, CWIMAQShapeReport, System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Same lookup pattern as the signal collection's Item: a VARIANT key in, an interface
        /// pointer out. Here the result is wrapped as CWIMAQShapeReportItem.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        public virtual extern CWIMAQShapeReportItem Item([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Item);

        /// <summary>
        /// Same enumerator bridge as the signal collection: DispId -4 plus
        /// EnumeratorToEnumVariantMarshaler make foreach over this class yield the COM side's
        /// elements.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Element is a VARIANT here too, matching the key type that Item takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [System.Runtime.InteropServices.DispIdAttribute(257)]
        public virtual extern void Remove([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Element);
        
        /// <summary>
        /// Uses the same DispId 259 as the signal collection's RemoveAll. The ids are per
        /// interface, so the match ties nothing between the two classes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [System.Runtime.InteropServices.DispIdAttribute(259)]
        public virtual extern void RemoveAll();
        
        /// <summary>
        /// NumItems is optional. A C# caller may leave it out, and Type.Missing is then passed,
        /// which reaches the COM side as an absent VARIANT argument. Only one CWIMAQShapeReportItem
        /// comes back whatever is passed. Unlike the signal collection's Add at DispId 1, this Add
        /// sits at DispId 512.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(512)]
        public virtual extern CWIMAQShapeReportItem Add([System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object NumItems);

        /// <summary>
        /// C# cannot declare a named property that takes a parameter, so each indexed COM property
        /// appears as a get_/set_ pair marked SpecialName. Both methods of a pair share one DispId:
        /// the getter is invoked as a property get and the setter as a property put on the same
        /// dispatch member. Index is passed through unchanged. TypeLibFunc 64 is the hidden flag,
        /// which affects only type browsers, not calls.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)64))]
        public virtual extern int get_CentroidY(int Index);

        /// <summary>
        /// A_2 is the value written for the given Index. It is an int, the same type the getter
        /// returns, so a read-modify-write round trip loses nothing.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)64))]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void set_CentroidY(int Index, int A_2);

        /// <summary>
        /// RectHeight, RectLeft, RectTop and RectWidth occupy DispIds 4 to 7 as int indexed
        /// properties. Together they describe a rectangle through four separate calls per entry
        /// rather than one object.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)64))]
        public virtual extern int get_RectHeight(int Index);

        /// <summary>
        /// Writing one rectangle edge goes through its own dispatch call, so updating all four
        /// values of an entry takes four setter calls.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)64))]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void set_RectHeight(int Index, int A_2);

        /// <summary>
        /// The attributes here list TypeLibFunc before DispId, unlike the CentroidY and RectHeight
        /// getters. Attribute order has no effect on behavior.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)64))]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern int get_RectLeft(int Index);

        /// <summary>
        /// Shares DispId 5 with get_RectLeft, which makes these two methods the get and put sides
        /// of one dispatch property.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)64))]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void set_RectLeft(int Index, int A_2);

        /// <summary>
        /// Returns the int stored for Index at DispId 6.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)64))]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern int get_RectTop(int Index);

        /// <summary>
        /// Shares DispId 6 with get_RectTop, so writing here changes what that getter returns for
        /// the same Index.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)64))]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void set_RectTop(int Index, int A_2);

        /// <summary>
        /// Returns the int stored for Index at DispId 7.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)64))]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern int get_RectWidth(int Index);

        /// <summary>
        /// Shares DispId 7 with get_RectWidth, so together they form one indexed dispatch property.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)64))]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void set_RectWidth(int Index, int A_2);

        /// <summary>
        /// Score here is a float, while CWIMAQShapeReportItem.Score is a double. They are separate
        /// dispatch members on different interfaces, so copying a double score into set_Score
        /// narrows it to float precision.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)64))]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern float get_Score(int Index);

        /// <summary>
        /// A_2 is a float, matching get_Score. A double passed in must be cast explicitly, since C#
        /// does not narrow implicitly.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)64))]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void set_Score(int Index, float A_2);

        /// <summary>
        /// ShapeSize is an int indexed property at DispId 9. It matches the int type of
        /// CWIMAQShapeReportItem.ShapeSize, although that one is dispatched at DispId 4 on its own
        /// interface.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)64))]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern int get_ShapeSize(int Index);

        /// <summary>
        /// Shares DispId 9 with get_ShapeSize and takes the new int as A_2.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)64))]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void set_ShapeSize(int Index, int A_2);
    }
    
    /// <summary>
    /// InterfaceType 2 makes this a dispatch-only interface, so every member is reached through
    /// IDispatch by its DispId. TypeLibType 4096 is the dispatchable flag. The GUID is the
    /// interface id and must match the COM side.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)2))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)4096))]
    [System.Runtime.InteropServices.GuidAttribute("4AE755AD-DA0D-41DE-8F8F-0340BD741CDD")]
    public interface CWIMAQShapeReportItem
    {
        /// <summary>
        /// Read-write double dispatched at DispId 3. Its getter and setter carry only InternalCall,
        /// not PreserveSig, unlike the object-returning getters further down.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        double Score
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            set;
        }
        
        /// <summary>
        /// Read-write int at DispId 4 on this interface, independent of the indexed ShapeSize on
        /// the report class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        int ShapeSize
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            set;
        }
        
        /// <summary>
        /// Has no setter, so the rectangle object cannot be replaced through this interface. The
        /// caller can only read it and use whatever members CWIMAQRectangle offers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        CWIMAQRectangle BoundingRectangle
        {
            // The return value is marshaled as a COM interface pointer and wrapped as
            // CWIMAQRectangle.
            [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        
        /// <summary>
        /// Read-only like BoundingRectangle, and returned as a CWIMAQPoint interface wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        CWIMAQPoint Centroid
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
    }
    
    /// <summary>
    /// Dispatch-only interface holding one straight-edge result. It pairs raw and calibrated angle
    /// and line values and adds read-write score and quality doubles, a calibration flag, and the
    /// collection of edges that were used.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)2))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)4096))]
    [System.Runtime.InteropServices.GuidAttribute("DE062B43-0D8E-479D-A0F6-36696A413E09")]
    public interface CWIMAQStraightEdge
    {
        /// <summary>
        /// Angle and CalibratedAngle are separate dispatch members. Writing one does nothing to the
        /// other through this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        double Angle
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            set;
        }
        
        /// <summary>
        /// Read and written independently of Angle through its own DispId 4. CalibrationValid at
        /// DispId 8 is a separate flag that is also read independently.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        double CalibratedAngle
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            set;
        }
        
        /// <summary>
        /// Read-write double at DispId 5. It shares the name Score with the shape report item but
        /// not its DispId or interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        double Score
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            set;
        }
        
        /// <summary>
        /// Read-write double at DispId 6 that is exchanged with the COM side as is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        double Straightness
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            set;
        }
        
        /// <summary>
        /// Read-write double at DispId 7. Like the other doubles here, it passes through IDispatch
        /// as a VARIANT double without conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        double AverageSignalToNoiseRatio
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            set;
        }
        
        /// <summary>
        /// Over IDispatch a bool travels as a VARIANT_BOOL, which the runtime converts to and from
        /// a managed bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        bool CalibrationValid
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            set;
        }
        
        /// <summary>
        /// Read-only; the line comes back as a CWIMAQLine interface wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        CWIMAQLine StraightEdgeCoordinates
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        
        /// <summary>
        /// Read-only counterpart of StraightEdgeCoordinates at DispId 2, returned as its own
        /// CWIMAQLine wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        CWIMAQLine CalibratedStraightEdgeCoordinates
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        /// <summary>
        /// Read-only; returns a CWIMAQEdgeInfoItems interface wrapper, reached through DispId 9.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        CWIMAQEdgeInfoItems UsedEdges
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            get;
        }
    }
    
    /// <summary>
    /// DefaultMember names _Name, which sits at DispId 0, the dispatch default value. A late-bound
    /// caller that uses the signal object as a plain value therefore reads _Name, while Name at
    /// DispId 6 is a different dispatch member.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)2))]
    [System.Runtime.InteropServices.GuidAttribute("74629868-9619-11D3-81F7-00C04F6B8CEB")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)4096))]
    [System.Reflection.DefaultMemberAttribute("_Name")]
    public interface CWIMAQSignal
    {
        /// <summary>
        /// Typed as CWIMAQSignalLines, so only the enum's int value crosses to the COM side. Any
        /// int cast to the enum type is passed along unchecked on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        CWIMAQSignalLines Line
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            set;
        }
        
        /// <summary>
        /// Typed as CWIMAQSignalActions; a freshly zeroed value of that type is cwimaqNoSignal.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        CWIMAQSignalActions Action
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            set;
        }
        
        /// <summary>
        /// Typed as CWIMAQSignalPolarities, whose zero value is cwimaqActiveHigh.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        CWIMAQSignalPolarities Polarity
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            set;
        }
        
        /// <summary>
        /// A plain int property here, while Initialize takes SkipTrigger as an optional VARIANT, so
        /// the two paths marshal the same setting differently.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        int SkipTrigger
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            set;
        }
        
        /// <summary>
        /// An int property, but Initialize passes LineNumber as a VARIANT, so a value set through
        /// Initialize may arrive in a different VARIANT type than one set here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        int LineNumber
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            set;
        }
        
        /// <summary>
        /// Separate from _Name at DispId 0. Setting one through this interface does not, by this
        /// declaration, set the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        string _Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            set;
        }
        
        /// <summary>
        /// Uses the same CWIMAQSignalLines enum as Line, so the same int values select the
        /// destination line.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        CWIMAQSignalLines DestinationLine
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            set;
        }
        
        /// <summary>
        /// Int counterpart of DestinationLine, just as LineNumber pairs with Line.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        int DestinationLineNumber
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            set;
        }
        
        /// <summary>
        /// The only read-write property in this interface that carries an object. Both accessors
        /// marshal a CWIMAQPulse as a COM interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        CWIMAQPulse Pulse
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
            // The param-targeted MarshalAs applies to the implicit value parameter, so the
            // assigned CWIMAQPulse is handed to COM as an interface pointer.
            [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            set;
        }
        
        /// <summary>
        /// Read-only bool at DispId 8; there is no setter, so callers can only observe it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        bool Status
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            get;
        }
        
        /// <summary>
        /// Passes Line, Action and Polarity as enum ints, with LineNumber and SkipTrigger as
        /// VARIANTs, in one dispatch call. SkipTrigger is optional: a C# caller may leave it out,
        /// and Type.Missing then reaches the COM side as an absent argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(((System.Runtime.CompilerServices.MethodImplOptions)(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)))]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void Initialize(CWIMAQSignalLines Line, CWIMAQSignalActions Action, CWIMAQSignalPolarities Polarity, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object LineNumber, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object SkipTrigger);
    }
    
    /// <summary>
    /// Explicit int values must match the numbers the COM side uses, because only the integer
    /// crosses the boundary. Renumbering or inserting a member would silently change which action
    /// is requested. A default-initialized field of this type holds 0, cwimaqNoSignal.
    /// </summary>
    public enum CWIMAQSignalActions : int
    {
        cwimaqNoSignal = 0,
        cwimaqCaptureStart = 1,
        cwimaqCaptureRetrigger = 2,
        cwimaqCaptureEveryImage = 3,
        cwimaqCaptureEveryLine = 4,
        cwimaqDriveAsserted = 5,
        cwimaqDriveUnasserted = 6,
        cwimaqDriveAcquisitionDone = 7,
        cwimaqDriveAcquisitionInProgress = 8,
        cwimaqDriveFrameStart = 9,
        cwimaqDriveFrameDone = 10,
        cwimaqDriveVsync = 11,
        cwimaqDriveHsync = 12,
        cwimaqDrivePixelClock = 13,
        cwimaqGeneratePulse = 14,
        cwimaqRouteSignal = 15,
        /// <summary>
        /// CaptureStop sits at 16, after the drive and route entries rather than next to
        /// CaptureStart at 1. Code that tests for capture actions by numeric range must not assume
        /// they are contiguous: 1 to 4 misses 16.
        /// </summary>
        cwimaqCaptureStop = 16,
        /// <summary>
        /// DriveScaledEncoder follows at 17, apart from the other drive values 5 to 13, so drive
        /// actions are not contiguous either.
        /// </summary>
        cwimaqDriveScaledEncoder = 17,
    }
    
    /// <summary>
    /// Used by CWIMAQSignal.Line, DestinationLine and Initialize. The values run 0 to 5, and a
    /// zeroed field means cwimaqExternal.
    /// </summary>
    public enum CWIMAQSignalLines : int
    {
        cwimaqExternal = 0,
        cwimaqRTSI = 1,
        cwimaqIsoIn = 2,
        cwimaqIsoOut = 3,
        cwimaqStatus = 4,
        cwimaqScaledEncoder = 5,
    }
    
    /// <summary>
    /// Two values, so only 0 and 1 are named. Any other int cast to this type is still passed to
    /// the COM side unchanged.
    /// </summary>
    public enum CWIMAQSignalPolarities : int
    {
        cwimaqActiveHigh = 0,
        cwimaqActiveLow = 1,
    }
    
    /// <summary>
    /// Values 0 to 8 with no gaps; the numbers must stay aligned with the COM side's numbering.
    /// </summary>
    public enum CWIMAQSignalSources : int
    {
        cwimaqAcquisitionDone = 0,
        cwimaqFrameStart = 1,
        cwimaqFrameDone = 2,
        cwimaqBufferComplete = 3,
        cwimaqAcquisitionInProgress = 4,
        cwimaqImmediate = 5,
        cwimaqExternalLine = 6,
        cwimaqRTSILine = 7,
        cwimaqIsoInLine = 8,
    }
    
    /// <summary>
    /// Three named values, 0 to 2; the zero default is cwimaqSkeletonL.
    /// </summary>
    public enum CWIMAQSkeletons : int
    {
        cwimaqSkeletonL = 0,
        cwimaqSkeletonM = 1,
        cwimaqSkeletonIZ = 2,
    }
    
    /// <summary>
    /// Zero, and therefore the default, is cwimaqScanOutsideToInside.
    /// </summary>
    public enum CWIMAQSpokeScanDirections : int
    {
        cwimaqScanOutsideToInside = 0,
        cwimaqScanInsideToOutside = 1,
    }
    
    /// <summary>
    /// TypeLib flag 16 is the hidden flag, which only keeps the enum out of type browsers. The
    /// values still marshal as plain ints.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)16))]
    public enum CWIMAQStartConditionTypes : int
    {
        cwimaqImmediately = 0,
        cwimaqHardwareTrigger = 1,
    }
    
    /// <summary>
    /// Zero, the default, is cwimaqStartEvenField.
    /// </summary>
    public enum CWIMAQStartFieldModes : int
    {
        cwimaqStartEvenField = 0,
        cwimaqStartOddField = 1,
    }
    
    /// <summary>
    /// Zero, the default, is cwimaqStillColorModeDisabled.
    /// </summary>
    public enum CWIMAQStillColorModes : int
    {
        cwimaqStillColorModeDisabled = 0,
        cwimaqStillColorModeRGB = 1,
        cwimaqStillColorModeComposite = 2,
    }
    
    /// <summary>
    /// Also carries the hidden type library flag 16, like CWIMAQStartConditionTypes. Zero, the
    /// default, is cwimaqOneShot.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)16))]
    public enum CWIMAQStopConditionTypes : int
    {
        cwimaqOneShot = 0,
        cwimaqContinuous = 1,
        cwimaqRetrigger = 2,
    }
    
    /// <summary>
    /// Five values, 0 to 4. The zero default is cwimaqUseFirstRakeEdges, so an unset field of this
    /// type selects that mode.
    /// </summary>
    public enum CWIMAQStraightEdgeSearchModes : int
    {
        cwimaqUseFirstRakeEdges = 0,
        cwimaqUseBestRakeEdges = 1,
        cwimaqUseBestHoughLine = 2,
        cwimaqUseFirstProjectionEdge = 3,
        cwimaqUseBestProjectionEdge = 4,
    }
}
