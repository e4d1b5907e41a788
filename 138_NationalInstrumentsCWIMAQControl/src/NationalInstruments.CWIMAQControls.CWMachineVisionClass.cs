/*
 * Exposes a COM machine-vision control to .NET code. Constructing the class makes the runtime
 * activate the COM object registered under the Guid. Each extern member is then forwarded by the
 * interop layer to that object, and no managed code runs. The Create methods return the option,
 * report and coordinate-transformation objects that the edge-finding, pattern-matching,
 * light-meter and measuring methods take, so a required report or transformation must be created
 * before the call that uses it. Viewer methods come in Setup/GetSelected pairs per shape, Draw
 * methods paint onto an overlay, and the class holds no fields of its own.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with the Guid is what lets `new` activate the COM class instead of allocating a
    /// managed object. ClassInterfaceType.None means no class interface is generated, so callers
    /// reach members through the listed interfaces. The ComSourceInterfaces string is a
    /// null-separated, double-null-terminated list that names __CWMachineVision as the source
    /// interface for events.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FControl), Guid("801F320F-E352-491D-B337-1DF5ACB18A9C"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("NationalInstruments.CWIMAQControls.__CWMachineVision\0\0")]
    public class CWMachineVisionClass : _CWMachineVision, CWMachineVision, __CWMachineVision_Event, ISpecifyPropertyPages
    {
        /// <summary>
        /// Takes no arguments and returns nothing; the runtime supplies the body, and late-bound
        /// IDispatch callers reach it by this DispId rather than by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-552)]
        public virtual extern void AboutBox();
        /// <summary>
        /// Returns an object marshaled from a COM interface pointer; its type matches by name the
        /// CommonEdgeOptions VARIANT that FindConcentricEdge, FindCoordTransformUsingRect,
        /// FindStraightEdge and both distance measurements accept.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030024)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWMVCommonEdgeOptions CreateCWMVCommonEdgeOptions();
        /// <summary>
        /// Returns the options type whose name matches CountAndMeasureObjects' optional
        /// CountAndMeasureObjectsOptions argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030025)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWMVCountAndMeasureObjectsOptions CreateCWMVCountAndMeasureObjectsOptions();
        /// <summary>
        /// Returns the options type whose name matches FindCircularEdge's optional
        /// FindCircularEdgeOptions argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030026)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWMVFindCircularEdgeOptions CreateCWMVFindCircularEdgeOptions();
        /// <summary>
        /// Returns the report type that FindCircularEdge requires as its non-optional
        /// FindCircularEdgeReport argument, so one must exist before that call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030027)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWMVFindCircularEdgeReport CreateCWMVFindCircularEdgeReport();
        /// <summary>
        /// Returns the report type FindConcentricEdge requires; unlike FindCircularEdge, that
        /// method takes CommonEdgeOptions rather than a dedicated options type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030028)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWMVFindConcentricEdgeReport CreateCWMVFindConcentricEdgeReport();
        /// <summary>
        /// Returns the options type whose name matches FindCoordTransformUsingPattern's optional
        /// FindCTUsingPatternOptions argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030029)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWMVFindCTUsingPatternOptions CreateCWMVFindCTUsingPatternOptions();
        /// <summary>
        /// Returns the options type whose name matches FindCoordTransformUsingTwoRects' optional
        /// FindCTUsingTwoRectsOptions argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003002a)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWMVFindCTUsingTwoRectsOptions CreateCWMVFindCTUsingTwoRectsOptions();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003002b)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWMVFindPatternOptions CreateCWMVFindPatternOptions();
        /// <summary>
        /// Returns the report type that FindStraightEdge requires.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003002c)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWMVFindStraightEdgeReport CreateCWMVFindStraightEdgeReport();
        /// <summary>
        /// Returns the report type that LightMeterLine requires.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003002d)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWMVLightMeterLineReport CreateCWMVLightMeterLineReport();
        /// <summary>
        /// Returns the report type that CountAndMeasureObjects requires as its second argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003002e)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWMVObjectsReport CreateCWMVObjectsReport();
        /// <summary>
        /// Returns the report type that LightMeterRectangle requires.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003002f)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWMVLightMeterRectangleReport CreateCWMVLightMeterRectangleReport();
        /// <summary>
        /// Returns the type that FindCoordTransformUsingPattern, UsingRect, UsingTwoRects and
        /// TransformRegions take as a required interface; the other methods accept it only as an
        /// optional VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030030)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWMVCoordinateTransformation CreateCWMVCoordinateTransformation();
        /// <summary>
        /// The image and report are required interface arguments, while the last three are VARIANTs
        /// marked Optional, so C# callers may leave them out. Nothing is passed by ref, so results
        /// can come back only through the int or through members of the report object.
        /// </summary>
        [DispId(0x60030010), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int CountAndMeasureObjects([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [In, MarshalAs(UnmanagedType.Interface)] CWMVObjectsReport ObjectsReport, [MarshalAs(UnmanagedType.Struct), In, Optional] object SearchRotatedRectangle, [In, Optional, MarshalAs(UnmanagedType.Struct)] object CountAndMeasureObjectsOptions, [In, MarshalAs(UnmanagedType.Struct), Optional] object CoordinateTransformation);
        /// <summary>
        /// Draws onto the given overlay using Line; Color is an optional VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001e)]
        public virtual extern int DrawArrow([In, MarshalAs(UnmanagedType.Interface)] CWIMAQOverlay Overlay, [MarshalAs(UnmanagedType.Interface), In] CWIMAQLine Line, [Optional, MarshalAs(UnmanagedType.Struct), In] object Color);
        /// <summary>
        /// Diameter is a plain int and DrawMode picks a CWIMAQOverlayModes value; no range check
        /// happens on the managed side, so bad sizes reach the control unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030020)]
        public virtual extern int DrawCircularPoint([In, MarshalAs(UnmanagedType.Interface)] CWIMAQOverlay Overlay, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQPoint Point, [In] int Diameter, [In] CWIMAQOverlayModes DrawMode, [MarshalAs(UnmanagedType.Struct), Optional, In] object Color);
        /// <summary>
        /// Unlike the two point-drawing methods, it takes a Radius and no draw mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030022)]
        public virtual extern int DrawCrosshair([MarshalAs(UnmanagedType.Interface), In] CWIMAQOverlay Overlay, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQPoint Point, [In] int Radius, [MarshalAs(UnmanagedType.Struct), Optional, In] object Color);
        /// <summary>
        /// The two bools are independent, so either end, both ends or neither can carry an
        /// arrowhead.
        /// </summary>
        [DispId(0x6003001f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int DrawLineWithArrows([In, MarshalAs(UnmanagedType.Interface)] CWIMAQOverlay Overlay, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQLine Line, [In] bool StartHasArrow, [In] bool EndHasArrow, [MarshalAs(UnmanagedType.Struct), Optional, In] object Color);
        /// <summary>
        /// Takes a single CWIMAQPatternMatchReportItem, not a whole pattern-match report, so
        /// callers draw items one at a time.
        /// </summary>
        [DispId(0x60030023), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int DrawPatternMatch([MarshalAs(UnmanagedType.Interface), In] CWIMAQOverlay Overlay, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQPatternMatchReportItem PatternMatch, [In, MarshalAs(UnmanagedType.Struct), Optional] object Color);
        /// <summary>
        /// Same layout as DrawCircularPoint except that the int is SideLength.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030021)]
        public virtual extern int DrawSquarePoint([In, MarshalAs(UnmanagedType.Interface)] CWIMAQOverlay Overlay, [MarshalAs(UnmanagedType.Interface), In] CWIMAQPoint Point, [In] int SideLength, [In] CWIMAQOverlayModes DrawMode, [In, MarshalAs(UnmanagedType.Struct), Optional] object Color);
        /// <summary>
        /// The scan direction is a CWIMAQSpokeScanDirections value, while FindConcentricEdge uses
        /// CWIMAQConcentricRakeScanDirections; the two enums are different types and cannot be
        /// swapped.
        /// </summary>
        [DispId(0x60030018), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FindCircularEdge([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQAnnulus SearchAnnulus, [In] CWIMAQSpokeScanDirections ScanDirection, [MarshalAs(UnmanagedType.Interface), In] CWMVFindCircularEdgeReport FindCircularEdgeReport, [MarshalAs(UnmanagedType.Struct), In, Optional] object FindCircularEdgeOptions, [MarshalAs(UnmanagedType.Struct), In, Optional] object CoordinateTransformation);
        /// <summary>
        /// The report is required; CommonEdgeOptions and CoordinateTransformation are optional
        /// VARIANTs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030019)]
        public virtual extern int FindConcentricEdge([MarshalAs(UnmanagedType.Interface), In] CWIMAQImage SourceImage, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQAnnulus SearchAnnulus, [In] CWIMAQConcentricRakeScanDirections ScanDirection, [MarshalAs(UnmanagedType.Interface), In] CWMVFindConcentricEdgeReport FindConcentricEdgeReport, [Optional, In, MarshalAs(UnmanagedType.Struct)] object CommonEdgeOptions, [MarshalAs(UnmanagedType.Struct), Optional, In] object CoordinateTransformation);
        /// <summary>
        /// Takes a search image and a pattern image plus the required transformation object.
        /// MainAxisLine and SecondaryAxisLine are In-only VARIANTs, so the VARIANT itself is not
        /// copied back; only an object it refers to could carry data out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030014)]
        public virtual extern int FindCoordTransformUsingPattern([MarshalAs(UnmanagedType.Interface), In] CWIMAQImage SearchImage, [MarshalAs(UnmanagedType.Interface), In] CWIMAQImage Pattern, [In] bool FirstRun, [In, MarshalAs(UnmanagedType.Interface)] CWMVCoordinateTransformation CoordinateTransformation, [MarshalAs(UnmanagedType.Struct), Optional, In] object SearchRotatedRectangle, [MarshalAs(UnmanagedType.Struct), Optional, In] object FindCTUsingPatternOptions, [Optional, In, MarshalAs(UnmanagedType.Struct)] object MainAxisLine, [Optional, MarshalAs(UnmanagedType.Struct), In] object SecondaryAxisLine);
        /// <summary>
        /// Uses a single rotated rectangle with both a scan direction and an axis orientation;
        /// FirstRun sits before the transformation object, so positional callers must keep that
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030015)]
        public virtual extern int FindCoordTransformUsingRect([MarshalAs(UnmanagedType.Interface), In] CWIMAQImage SourceImage, [MarshalAs(UnmanagedType.Interface), In] CWIMAQRotatedRectangle SearchRotatedRectangle, [In] CWIMAQRakeScanDirections MainAxisScanDirection, [In] CWIMAQAxisOrientations AxisOrientation, [In] bool FirstRun, [MarshalAs(UnmanagedType.Interface), In] CWMVCoordinateTransformation CoordinateTransformation, [MarshalAs(UnmanagedType.Struct), Optional, In] object CommonEdgeOptions, [Optional, In, MarshalAs(UnmanagedType.Struct)] object MainAxisLine, [Optional, MarshalAs(UnmanagedType.Struct), In] object SecondaryAxisLine);
        /// <summary>
        /// Like FindCoordTransformUsingRect but takes separate rectangles for the main and
        /// secondary axes, and takes FindCTUsingTwoRectsOptions where that method takes
        /// CommonEdgeOptions.
        /// </summary>
        [DispId(0x60030016), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FindCoordTransformUsingTwoRects([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [MarshalAs(UnmanagedType.Interface), In] CWIMAQRotatedRectangle MainAxisSearchRotatedRectangle, [MarshalAs(UnmanagedType.Interface), In] CWIMAQRotatedRectangle SecondaryAxisSearchRotatedRectangle, [In] CWIMAQRakeScanDirections MainAxisScanDirection, [In] CWIMAQAxisOrientations AxisOrientation, [In] bool FirstRun, [In, MarshalAs(UnmanagedType.Interface)] CWMVCoordinateTransformation CoordinateTransformation, [Optional, In, MarshalAs(UnmanagedType.Struct)] object FindCTUsingTwoRectsOptions, [In, MarshalAs(UnmanagedType.Struct), Optional] object MainAxisLine, [In, MarshalAs(UnmanagedType.Struct), Optional] object SecondaryAxisLine);
        /// <summary>
        /// Same argument pattern as the circular and concentric searches, but over a rotated
        /// rectangle with a rake scan direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030017)]
        public virtual extern int FindStraightEdge([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [MarshalAs(UnmanagedType.Interface), In] CWIMAQRotatedRectangle SearchRotatedRectangle, [In] CWIMAQRakeScanDirections ScanDirection, [In, MarshalAs(UnmanagedType.Interface)] CWMVFindStraightEdgeReport FindStraightEdgeReport, [Optional, In, MarshalAs(UnmanagedType.Struct)] object CommonEdgeOptions, [Optional, In, MarshalAs(UnmanagedType.Struct)] object CoordinateTransformation);
        /// <summary>
        /// PatternMatchReport is passed by ref, so the control can replace the reference. C#
        /// requires an assigned variable before the call, and callers should read the variable
        /// afterwards rather than keep the old reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001c)]
        public virtual extern int FindPattern([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SearchImage, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage Pattern, [MarshalAs(UnmanagedType.Interface), In, Out] ref CWIMAQPatternMatchReport PatternMatchReport, [Optional, MarshalAs(UnmanagedType.Struct), In] object SearchRotatedRectangle, [In, Optional, MarshalAs(UnmanagedType.Struct)] object FindPatternOptions, [MarshalAs(UnmanagedType.Struct), Optional, In] object CoordinateTransformation);
        /// <summary>
        /// The report is required; ShowSearchArea and CoordinateTransformation are optional
        /// VARIANTs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030012)]
        public virtual extern int LightMeterLine([MarshalAs(UnmanagedType.Interface), In] CWIMAQImage SourceImage, [MarshalAs(UnmanagedType.Interface), In] CWIMAQLine Line, [MarshalAs(UnmanagedType.Interface), In] CWMVLightMeterLineReport LightMeterLineReport, [MarshalAs(UnmanagedType.Struct), In, Optional] object ShowSearchArea, [In, Optional, MarshalAs(UnmanagedType.Struct)] object CoordinateTransformation);
        /// <summary>
        /// GrayLevelIntensity is a ref float, so the caller's variable can receive the value, and
        /// C# requires it to be assigned before the call.
        /// </summary>
        [DispId(0x60030011), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int LightMeterPoint([MarshalAs(UnmanagedType.Interface), In] CWIMAQImage SourceImage, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQPoint Point, [In, Out] ref float GrayLevelIntensity, [MarshalAs(UnmanagedType.Struct), Optional, In] object ShowSearchArea, [MarshalAs(UnmanagedType.Struct), Optional, In] object CoordinateTransformation);
        /// <summary>
        /// Mirrors LightMeterLine, with a rotated rectangle in place of the line.
        /// </summary>
        [DispId(0x60030013), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int LightMeterRectangle([MarshalAs(UnmanagedType.Interface), In] CWIMAQImage SourceImage, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQRotatedRectangle RotatedRectangle, [In, MarshalAs(UnmanagedType.Interface)] CWMVLightMeterRectangleReport LightMeterRectangleReport, [MarshalAs(UnmanagedType.Struct), Optional, In] object ShowSearchArea, [MarshalAs(UnmanagedType.Struct), Optional, In] object CoordinateTransformation);
        /// <summary>
        /// Distance comes back through a ref float. FirstEdgePoint and LastEdgePoint are In-only
        /// VARIANTs, so they return nothing themselves unless they refer to an object the control
        /// updates.
        /// </summary>
        [DispId(0x6003001a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int MeasureMaximumDistance([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQRotatedRectangle SearchRotatedRectangle, [In] CWMVAxisDirection MeasurementAxis, [In, Out] ref float Distance, [Optional, In, MarshalAs(UnmanagedType.Struct)] object CommonEdgeOptions, [MarshalAs(UnmanagedType.Struct), Optional, In] object CoordinateTransformation, [In, MarshalAs(UnmanagedType.Struct), Optional] object FirstEdgePoint, [Optional, MarshalAs(UnmanagedType.Struct), In] object LastEdgePoint);
        /// <summary>
        /// Has exactly the same parameter list as MeasureMaximumDistance; only the name and DispId
        /// tell them apart, so late-bound callers must use the right id.
        /// </summary>
        [DispId(0x6003001b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int MeasureMinimumDistance([MarshalAs(UnmanagedType.Interface), In] CWIMAQImage SourceImage, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQRotatedRectangle SearchRotatedRectangle, [In] CWMVAxisDirection MeasurementAxis, [In, Out] ref float Distance, [Optional, MarshalAs(UnmanagedType.Struct), In] object CommonEdgeOptions, [In, Optional, MarshalAs(UnmanagedType.Struct)] object CoordinateTransformation, [In, Optional, MarshalAs(UnmanagedType.Struct)] object FirstEdgePoint, [MarshalAs(UnmanagedType.Struct), Optional, In] object LastEdgePoint);
        /// <summary>
        /// Takes only the viewer; the matching GetSelectedAnnulusFromViewer takes the viewer plus
        /// an annulus object.
        /// </summary>
        [DispId(0x6003000e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetupViewerForAnnulusSelection([In, MarshalAs(UnmanagedType.Interface)] CWIMAQViewer Viewer);
        /// <summary>
        /// The caller supplies the Annulus as an interface reference, so the control can set its
        /// members even though the parameter is In; Index is an optional VARIANT.
        /// </summary>
        [DispId(0x6003000f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetSelectedAnnulusFromViewer([In, MarshalAs(UnmanagedType.Interface)] CWIMAQViewer Viewer, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQAnnulus Annulus, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Index);
        /// <summary>
        /// Takes only the viewer, like the other Setup methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030008)]
        public virtual extern int SetupViewerForLineSelection([MarshalAs(UnmanagedType.Interface), In] CWIMAQViewer Viewer);
        /// <summary>
        /// Same pattern as the annulus getter, with a caller-supplied CWIMAQLine.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030009)]
        public virtual extern int GetSelectedLineFromViewer([In, MarshalAs(UnmanagedType.Interface)] CWIMAQViewer Viewer, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQLine Line, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Index);
        /// <summary>
        /// Takes only the viewer.
        /// </summary>
        [DispId(0x60030006), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetupViewerForPointSelection([MarshalAs(UnmanagedType.Interface), In] CWIMAQViewer Viewer);
        /// <summary>
        /// Same pattern as the annulus getter, with a caller-supplied CWIMAQPoint.
        /// </summary>
        [DispId(0x60030007), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetSelectedPointFromViewer([In, MarshalAs(UnmanagedType.Interface)] CWIMAQViewer Viewer, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQPoint Point, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Index);
        /// <summary>
        /// Takes only the viewer.
        /// </summary>
        [DispId(0x6003000a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetupViewerForRectangleSelection([In, MarshalAs(UnmanagedType.Interface)] CWIMAQViewer Viewer);
        /// <summary>
        /// Adds an optional RaiseErrorOnBadIndex before Index, so a positional caller that passes
        /// only an index must first pass a value for RaiseErrorOnBadIndex.
        /// </summary>
        [DispId(0x6003000b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetSelectedRectangleFromViewer([In, MarshalAs(UnmanagedType.Interface)] CWIMAQViewer Viewer, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQRectangle Rectangle, [In, Optional, MarshalAs(UnmanagedType.Struct)] object RaiseErrorOnBadIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Index);
        /// <summary>
        /// Takes only the viewer.
        /// </summary>
        [DispId(0x6003000c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetupViewerForRotatedRectSelection([In, MarshalAs(UnmanagedType.Interface)] CWIMAQViewer Viewer);
        /// <summary>
        /// Same parameter order as GetSelectedRectangleFromViewer, but fills a caller-supplied
        /// CWIMAQRotatedRectangle.
        /// </summary>
        [DispId(0x6003000d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetSelectedRotatedRectFromViewer([In, MarshalAs(UnmanagedType.Interface)] CWIMAQViewer Viewer, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQRotatedRectangle RotatedRectangle, [In, Optional, MarshalAs(UnmanagedType.Struct)] object RaiseErrorOnBadIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Index);
        /// <summary>
        /// Both arguments are required interface references, and the int is the only direct result.
        /// </summary>
        [DispId(0x6003001d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int TransformRegions([MarshalAs(UnmanagedType.Interface), In] CWIMAQRegions Regions, [MarshalAs(UnmanagedType.Interface), In] CWMVCoordinateTransformation CoordinateTransformation);

        /// <summary>
        /// Implements ISpecifyPropertyPages, an IUnknown-based interface, so it has no DispId. It
        /// fills the CAUUID struct with a count and an array of property-page CLSIDs, and the
        /// caller frees that array with CoTaskMemFree.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPages(ref tagCAUUID pPages);
    }
}
