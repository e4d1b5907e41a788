/*
 * Declares a COM-imported interface through which managed code drives a machine-vision component.
 * Its members cover selecting shapes on a viewer, counting objects, light metering, edge and
 * distance measurement, pattern search, finding coordinate transformations and drawing on
 * overlays. No member has a managed body; the runtime forwards each call to the COM object behind
 * the interface. A common path creates an options or report object with a Create method and passes
 * it into a measurement method. A CWMVCoordinateTransformation handed to a FindCoordTransform
 * method can later go into the optional CoordinateTransformation argument of the measurement
 * methods. Viewer selection comes in pairs of a SetupViewerFor method and a GetSelected method,
 * each taking a CWIMAQViewer.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface identifier the runtime uses when it queries the COM object, so it
    /// must match the component's exactly. ComImport makes this a description of an existing COM
    /// type, not a managed implementation. FDual means the interface is reachable through its
    /// vtable as well as through IDispatch, so the declaration order of the methods below must
    /// match the COM vtable. Reordering, inserting or removing a member would send calls to the
    /// wrong slot.
    /// </summary>
    [Guid("8E856CEC-E6E3-414F-87B1-23EC9FA75971"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport()]
    public interface _CWMachineVision
    {
        /// <summary>
        /// DispId -552 is the standard dispatch identifier for a control's About box and is used
        /// when this member is invoked through IDispatch. InternalCall with MethodCodeType.Runtime
        /// tells the runtime to generate the COM call itself, which is why no member here has a
        /// body.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-552)]
        void AboutBox();
        /// <summary>
        /// The interface carries no PreserveSig attribute, so the runtime treats each COM method as
        /// returning an HRESULT. A failing HRESULT is thrown as an exception. The int seen here is
        /// the method's out-retval value, not the HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030006)]
        int SetupViewerForPointSelection([In, MarshalAs(UnmanagedType.Interface)] CWIMAQViewer Viewer);
        /// <summary>
        /// Index is an object marshaled as UnmanagedType.Struct, meaning a VARIANT. Because it is
        /// marked Optional, a C# caller may omit it, and the compiler then passes Type.Missing,
        /// which the marshaler sends as a missing-parameter VARIANT. Point is passed as a plain
        /// interface pointer, not by ref, so any result can reach the caller only through that
        /// object's own state, never by replacing it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030007)]
        int GetSelectedPointFromViewer([In, MarshalAs(UnmanagedType.Interface)] CWIMAQViewer Viewer, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQPoint Point, [In, MarshalAs(UnmanagedType.Struct), Optional] object Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030008)]
        int SetupViewerForLineSelection([In, MarshalAs(UnmanagedType.Interface)] CWIMAQViewer Viewer);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030009)]
        int GetSelectedLineFromViewer([In, MarshalAs(UnmanagedType.Interface)] CWIMAQViewer Viewer, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQLine Line, [In, MarshalAs(UnmanagedType.Struct), Optional] object Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000a)]
        int SetupViewerForRectangleSelection([In, MarshalAs(UnmanagedType.Interface)] CWIMAQViewer Viewer);
        /// <summary>
        /// RaiseErrorOnBadIndex comes before Index, and both are positional optional VARIANTs. A
        /// caller that wants to supply only Index must use a named argument or pass Type.Missing
        /// for the first one. The same order holds for GetSelectedRotatedRectFromViewer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000b)]
        int GetSelectedRectangleFromViewer([In, MarshalAs(UnmanagedType.Interface)] CWIMAQViewer Viewer, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQRectangle Rectangle, [In, MarshalAs(UnmanagedType.Struct), Optional] object RaiseErrorOnBadIndex, [In, MarshalAs(UnmanagedType.Struct), Optional] object Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000c)]
        int SetupViewerForRotatedRectSelection([In, MarshalAs(UnmanagedType.Interface)] CWIMAQViewer Viewer);
        /// <summary>
        /// Same parameter layout as the rectangle method above, except that the receiving object is
        /// a CWIMAQRotatedRectangle. That type is the one the measurement methods below accept for
        /// their search areas.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000d)]
        int GetSelectedRotatedRectFromViewer([In, MarshalAs(UnmanagedType.Interface)] CWIMAQViewer Viewer, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQRotatedRectangle RotatedRectangle, [In, MarshalAs(UnmanagedType.Struct), Optional] object RaiseErrorOnBadIndex, [In, MarshalAs(UnmanagedType.Struct), Optional] object Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000e)]
        int SetupViewerForAnnulusSelection([In, MarshalAs(UnmanagedType.Interface)] CWIMAQViewer Viewer);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000f)]
        int GetSelectedAnnulusFromViewer([In, MarshalAs(UnmanagedType.Interface)] CWIMAQViewer Viewer, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQAnnulus Annulus, [In, MarshalAs(UnmanagedType.Struct), Optional] object Index);
        /// <summary>
        /// ObjectsReport is the only required object besides the image, and CreateCWMVObjectsReport
        /// supplies one. The three trailing arguments are optional VARIANTs, so the search area,
        /// the options and the coordinate transformation can each be left out independently by
        /// naming the ones that are passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030010)]
        int CountAndMeasureObjects([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [In, MarshalAs(UnmanagedType.Interface)] CWMVObjectsReport ObjectsReport, [In, MarshalAs(UnmanagedType.Struct), Optional] object SearchRotatedRectangle, [In, MarshalAs(UnmanagedType.Struct), Optional] object CountAndMeasureObjectsOptions, [In, MarshalAs(UnmanagedType.Struct), Optional] object CoordinateTransformation);
        /// <summary>
        /// GrayLevelIntensity is an [In, Out] ref float, so the caller's value is copied in and the
        /// component's value copied back when the call returns. The argument must therefore be an
        /// assignable variable. ShowSearchArea and CoordinateTransformation stay optional VARIANTs,
        /// as in the other light-meter methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030011)]
        int LightMeterPoint([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQPoint Point, [In, Out] ref float GrayLevelIntensity, [In, MarshalAs(UnmanagedType.Struct), Optional] object ShowSearchArea, [In, MarshalAs(UnmanagedType.Struct), Optional] object CoordinateTransformation);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030012)]
        int LightMeterLine([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQLine Line, [In, MarshalAs(UnmanagedType.Interface)] CWMVLightMeterLineReport LightMeterLineReport, [In, MarshalAs(UnmanagedType.Struct), Optional] object ShowSearchArea, [In, MarshalAs(UnmanagedType.Struct), Optional] object CoordinateTransformation);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030013)]
        int LightMeterRectangle([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQRotatedRectangle RotatedRectangle, [In, MarshalAs(UnmanagedType.Interface)] CWMVLightMeterRectangleReport LightMeterRectangleReport, [In, MarshalAs(UnmanagedType.Struct), Optional] object ShowSearchArea, [In, MarshalAs(UnmanagedType.Struct), Optional] object CoordinateTransformation);
        /// <summary>
        /// Here the CWMVCoordinateTransformation is a required interface argument, while the
        /// measurement methods take it only as an optional VARIANT. That difference lets an object
        /// passed here be handed on to later measurement calls. FirstRun is a required bool placed
        /// before it, and the two axis lines at the end are optional VARIANTs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030014)]
        int FindCoordTransformUsingPattern([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SearchImage, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage Pattern, [In] bool FirstRun, [In, MarshalAs(UnmanagedType.Interface)] CWMVCoordinateTransformation CoordinateTransformation, [In, MarshalAs(UnmanagedType.Struct), Optional] object SearchRotatedRectangle, [In, MarshalAs(UnmanagedType.Struct), Optional] object FindCTUsingPatternOptions, [In, MarshalAs(UnmanagedType.Struct), Optional] object MainAxisLine, [In, MarshalAs(UnmanagedType.Struct), Optional] object SecondaryAxisLine);
        /// <summary>
        /// MainAxisScanDirection and AxisOrientation are enums marshaled as their underlying
        /// integer values. The numeric values of their members must therefore equal the component's
        /// definitions, or the component will read a different direction or orientation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030015)]
        int FindCoordTransformUsingRect([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQRotatedRectangle SearchRotatedRectangle, [In] CWIMAQRakeScanDirections MainAxisScanDirection, [In] CWIMAQAxisOrientations AxisOrientation, [In] bool FirstRun, [In, MarshalAs(UnmanagedType.Interface)] CWMVCoordinateTransformation CoordinateTransformation, [In, MarshalAs(UnmanagedType.Struct), Optional] object CommonEdgeOptions, [In, MarshalAs(UnmanagedType.Struct), Optional] object MainAxisLine, [In, MarshalAs(UnmanagedType.Struct), Optional] object SecondaryAxisLine);
        /// <summary>
        /// Takes two search rectangles, one per axis, in that order ahead of the scan direction and
        /// orientation. Swapping the main-axis and secondary-axis arguments compiles without error
        /// because they share a type, so only argument order distinguishes them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030016)]
        int FindCoordTransformUsingTwoRects([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQRotatedRectangle MainAxisSearchRotatedRectangle, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQRotatedRectangle SecondaryAxisSearchRotatedRectangle, [In] CWIMAQRakeScanDirections MainAxisScanDirection, [In] CWIMAQAxisOrientations AxisOrientation, [In] bool FirstRun, [In, MarshalAs(UnmanagedType.Interface)] CWMVCoordinateTransformation CoordinateTransformation, [In, MarshalAs(UnmanagedType.Struct), Optional] object FindCTUsingTwoRectsOptions, [In, MarshalAs(UnmanagedType.Struct), Optional] object MainAxisLine, [In, MarshalAs(UnmanagedType.Struct), Optional] object SecondaryAxisLine);
        /// <summary>
        /// The edge-finding methods share one shape: image, search region, a scan-direction enum,
        /// then a required report object filled by the component, with the options and the
        /// coordinate transformation last as optional VARIANTs. The report can come from the
        /// matching Create method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030017)]
        int FindStraightEdge([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQRotatedRectangle SearchRotatedRectangle, [In] CWIMAQRakeScanDirections ScanDirection, [In, MarshalAs(UnmanagedType.Interface)] CWMVFindStraightEdgeReport FindStraightEdgeReport, [In, MarshalAs(UnmanagedType.Struct), Optional] object CommonEdgeOptions, [In, MarshalAs(UnmanagedType.Struct), Optional] object CoordinateTransformation);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030018)]
        int FindCircularEdge([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQAnnulus SearchAnnulus, [In] CWIMAQSpokeScanDirections ScanDirection, [In, MarshalAs(UnmanagedType.Interface)] CWMVFindCircularEdgeReport FindCircularEdgeReport, [In, MarshalAs(UnmanagedType.Struct), Optional] object FindCircularEdgeOptions, [In, MarshalAs(UnmanagedType.Struct), Optional] object CoordinateTransformation);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030019)]
        int FindConcentricEdge([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQAnnulus SearchAnnulus, [In] CWIMAQConcentricRakeScanDirections ScanDirection, [In, MarshalAs(UnmanagedType.Interface)] CWMVFindConcentricEdgeReport FindConcentricEdgeReport, [In, MarshalAs(UnmanagedType.Struct), Optional] object CommonEdgeOptions, [In, MarshalAs(UnmanagedType.Struct), Optional] object CoordinateTransformation);
        /// <summary>
        /// Distance is returned through an [In, Out] ref float, just as GrayLevelIntensity is in
        /// LightMeterPoint. FirstEdgePoint and LastEdgePoint trail as optional VARIANTs after the
        /// options and the transformation. To pass an edge point while omitting the earlier
        /// optional arguments, a caller must use named arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003001a)]
        int MeasureMaximumDistance([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQRotatedRectangle SearchRotatedRectangle, [In] CWMVAxisDirection MeasurementAxis, [In, Out] ref float Distance, [In, MarshalAs(UnmanagedType.Struct), Optional] object CommonEdgeOptions, [In, MarshalAs(UnmanagedType.Struct), Optional] object CoordinateTransformation, [In, MarshalAs(UnmanagedType.Struct), Optional] object FirstEdgePoint, [In, MarshalAs(UnmanagedType.Struct), Optional] object LastEdgePoint);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003001b)]
        int MeasureMinimumDistance([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQRotatedRectangle SearchRotatedRectangle, [In] CWMVAxisDirection MeasurementAxis, [In, Out] ref float Distance, [In, MarshalAs(UnmanagedType.Struct), Optional] object CommonEdgeOptions, [In, MarshalAs(UnmanagedType.Struct), Optional] object CoordinateTransformation, [In, MarshalAs(UnmanagedType.Struct), Optional] object FirstEdgePoint, [In, MarshalAs(UnmanagedType.Struct), Optional] object LastEdgePoint);
        /// <summary>
        /// Unlike every other report argument, PatternMatchReport is passed by ref and marked [In,
        /// Out]. The component can therefore hand back a different interface pointer, and the
        /// caller's variable then holds whatever pointer comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003001c)]
        int FindPattern([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SearchImage, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage Pattern, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CWIMAQPatternMatchReport PatternMatchReport, [In, MarshalAs(UnmanagedType.Struct), Optional] object SearchRotatedRectangle, [In, MarshalAs(UnmanagedType.Struct), Optional] object FindPatternOptions, [In, MarshalAs(UnmanagedType.Struct), Optional] object CoordinateTransformation);
        /// <summary>
        /// Both arguments are required and there is no optional VARIANT. The regions object is
        /// passed as an interface pointer, so any transformed result can appear only in that
        /// object's state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003001d)]
        int TransformRegions([In, MarshalAs(UnmanagedType.Interface)] CWIMAQRegions Regions, [In, MarshalAs(UnmanagedType.Interface)] CWMVCoordinateTransformation CoordinateTransformation);
        /// <summary>
        /// Each drawing method takes the target overlay first and an optional Color VARIANT last.
        /// Omitting Color sends a missing-parameter VARIANT to the component.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003001e)]
        int DrawArrow([In, MarshalAs(UnmanagedType.Interface)] CWIMAQOverlay Overlay, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQLine Line, [In, MarshalAs(UnmanagedType.Struct), Optional] object Color);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003001f)]
        int DrawLineWithArrows([In, MarshalAs(UnmanagedType.Interface)] CWIMAQOverlay Overlay, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQLine Line, [In] bool StartHasArrow, [In] bool EndHasArrow, [In, MarshalAs(UnmanagedType.Struct), Optional] object Color);
        /// <summary>
        /// Diameter is a plain int and DrawMode an enum passed by value, both required and placed
        /// before the optional Color. DrawSquarePoint has the same layout, with SideLength in place
        /// of Diameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030020)]
        int DrawCircularPoint([In, MarshalAs(UnmanagedType.Interface)] CWIMAQOverlay Overlay, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQPoint Point, [In] int Diameter, [In] CWIMAQOverlayModes DrawMode, [In, MarshalAs(UnmanagedType.Struct), Optional] object Color);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030021)]
        int DrawSquarePoint([In, MarshalAs(UnmanagedType.Interface)] CWIMAQOverlay Overlay, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQPoint Point, [In] int SideLength, [In] CWIMAQOverlayModes DrawMode, [In, MarshalAs(UnmanagedType.Struct), Optional] object Color);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030022)]
        int DrawCrosshair([In, MarshalAs(UnmanagedType.Interface)] CWIMAQOverlay Overlay, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQPoint Point, [In] int Radius, [In, MarshalAs(UnmanagedType.Struct), Optional] object Color);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030023)]
        int DrawPatternMatch([In, MarshalAs(UnmanagedType.Interface)] CWIMAQOverlay Overlay, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQPatternMatchReportItem PatternMatch, [In, MarshalAs(UnmanagedType.Struct), Optional] object Color);
        /// <summary>
        /// Each Create method returns a new interface pointer, and the runtime wraps it in a
        /// runtime-callable wrapper. With HRESULT translation in force, a failed creation raises an
        /// exception instead of returning null. The object returned here matches the
        /// CommonEdgeOptions argument of FindCoordTransformUsingRect, FindStraightEdge,
        /// FindConcentricEdge and the distance measurements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030024)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWMVCommonEdgeOptions CreateCWMVCommonEdgeOptions();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030025)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWMVCountAndMeasureObjectsOptions CreateCWMVCountAndMeasureObjectsOptions();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030026)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWMVFindCircularEdgeOptions CreateCWMVFindCircularEdgeOptions();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030027)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWMVFindCircularEdgeReport CreateCWMVFindCircularEdgeReport();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030028)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWMVFindConcentricEdgeReport CreateCWMVFindConcentricEdgeReport();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030029)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWMVFindCTUsingPatternOptions CreateCWMVFindCTUsingPatternOptions();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003002a)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWMVFindCTUsingTwoRectsOptions CreateCWMVFindCTUsingTwoRectsOptions();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003002b)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWMVFindPatternOptions CreateCWMVFindPatternOptions();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003002c)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWMVFindStraightEdgeReport CreateCWMVFindStraightEdgeReport();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003002d)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWMVLightMeterLineReport CreateCWMVLightMeterLineReport();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003002e)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWMVObjectsReport CreateCWMVObjectsReport();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003002f)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWMVLightMeterRectangleReport CreateCWMVLightMeterRectangleReport();
        /// <summary>
        /// Supplies the CWMVCoordinateTransformation that the three FindCoordTransform methods
        /// require as an argument. The measurement, light-meter, pattern-search and
        /// TransformRegions methods accept the same type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030030)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWMVCoordinateTransformation CreateCWMVCoordinateTransformation();
    }
}
