// Types of the imaging controls' type library that this part's files name and no part declares. The coclass
// interfaces come first: each is the coclass's default interface under the coclass's name, with that interface's
// Guid, and `new` on it creates the coclass where the tree holds one. The other interfaces and the enums follow:
// the tree gives no interface ids, members or values for them (it only passes them to the control and back), so
// they are declared with their names alone, the interfaces as dispatch interfaces and the enums without named
// values (their values cross to the control as plain integers).
namespace NationalInstruments.CWIMAQControls
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Only this interface and CWIMAQViewer also inherit an event interface. A reference typed as
    /// CWIMAQ can therefore both call the control's methods and attach handlers with +=, with no
    /// cast to _DCWIMAQEvents_Event.
    /// </summary>
    [ComImport, Guid("8655EE91-D864-11D0-B521-00A024D63828"), CoClass(typeof(CWIMAQClass))]
    public interface CWIMAQ : _DCWIMAQ, _DCWIMAQEvents_Event
    {
    }

    /// <summary>
    /// The compiler turns new CWIMAQAVISession() into creating a CWIMAQAVISessionClass and casting
    /// it to this interface. That is why the CoClass attribute must name a class that exists at
    /// compile time.
    /// </summary>
    [ComImport, Guid("9800E326-2999-497D-AA6D-044EFCB564A8"), CoClass(typeof(CWIMAQAVISessionClass))]
    public interface CWIMAQAVISession : _CWIMAQAVISession
    {
    }

    /// <summary>
    /// The body stays empty. Every member a caller reaches through CWIMAQAnnulus comes from the
    /// inherited _CWIMAQAnnulus, so members belong on that interface, not here.
    /// </summary>
    [ComImport, Guid("182AA3F7-009F-4F36-8E81-47A9403ABD9E"), CoClass(typeof(CWIMAQAnnulusClass))]
    public interface CWIMAQAnnulus : _CWIMAQAnnulus
    {
    }

    /// <summary>
    /// Casting a COM object to CWIMAQArc asks that object for the Guid given here, so the Guid must
    /// match the one the control answers to, or the cast fails.
    /// </summary>
    [ComImport, Guid("10BF4478-FF65-428B-864A-828059E208DC"), CoClass(typeof(CWIMAQArcClass))]
    public interface CWIMAQArc : _CWIMAQArc
    {
    }

    /// <summary>
    /// CWIMAQArcs is a separate type from CWIMAQArc, with its own Guid and coclass, so a value of
    /// one cannot be passed where the other is expected.
    /// </summary>
    [ComImport, Guid("A3F06280-735B-4FDC-9EF9-916BCEFE0D4D"), CoClass(typeof(CWIMAQArcsClass))]
    public interface CWIMAQArcs : _CWIMAQArcs
    {
    }

    /// <summary>
    /// CWIMAQBarcode2DReport and CWIMAQBarcodeReport share a stem but are unrelated types; neither
    /// inherits the other.
    /// </summary>
    [ComImport, Guid("764AC20B-31F0-4F9C-A540-7D36779C73A6"), CoClass(typeof(CWIMAQBarcode2DReportClass))]
    public interface CWIMAQBarcode2DReport : _CWIMAQBarcode2DReport
    {
    }

    [ComImport, Guid("5C626B93-B718-11D3-B04D-00A024D8324D"), CoClass(typeof(CWIMAQBarcodeReportClass))]
    public interface CWIMAQBarcodeReport : _CWIMAQBarcodeReport
    {
    }

    /// <summary>
    /// CWIMAQBasicParticleReport, CWIMAQFullParticleReport and CWIMAQParticleReport each have their
    /// own coclass and none inherits another, so a method that takes one kind cannot be handed
    /// another.
    /// </summary>
    [ComImport, Guid("8300B185-4BA9-11D1-B608-00A024D63828"), CoClass(typeof(CWIMAQBasicParticleReportClass))]
    public interface CWIMAQBasicParticleReport : _CWIMAQBasicParticleReport
    {
    }

    [ComImport, Guid("0BB1D0C1-AF97-11D1-B66E-00A024D63828"), CoClass(typeof(CWIMAQCaliperReportClass))]
    public interface CWIMAQCaliperReport : _CWIMAQCaliperReport
    {
    }

    /// <summary>
    /// CWIMAQCircleMatchReport and CWIMAQCirclesReport are separate creatable report types. The
    /// ellipse, line and rectangle match reports below are each a separate type in the same way.
    /// </summary>
    [ComImport, Guid("B09AF5EA-2531-40C5-ADC5-A78181C6C875"), CoClass(typeof(CWIMAQCircleMatchReportClass))]
    public interface CWIMAQCircleMatchReport : _CWIMAQCircleMatchReport
    {
    }

    [ComImport, Guid("8499DCE1-40C0-11D1-B5F6-00A024D63828"), CoClass(typeof(CWIMAQCirclesReportClass))]
    public interface CWIMAQCirclesReport : _CWIMAQCirclesReport
    {
    }

    [ComImport, Guid("3E1EB0F0-676A-45E0-9487-649A6C3823A2"), CoClass(typeof(CWIMAQClassScoresClass))]
    public interface CWIMAQClassScores : _CWIMAQClassScores
    {
    }

    /// <summary>
    /// The classifier types CWIMAQClassifier, CWIMAQCustomClassifier, CWIMAQImageClassifier and
    /// CWIMAQParticleClassifier are each creatable with new through a coclass of their own.
    /// </summary>
    [ComImport, Guid("54E1EF5B-7DA6-41D3-ADBA-D39F6E4B1FFD"), CoClass(typeof(CWIMAQClassifierClass))]
    public interface CWIMAQClassifier : _CWIMAQClassifier
    {
    }

    /// <summary>
    /// CWIMAQClassifierSample and CWIMAQClassifierSamples both have a coclass, so a caller can
    /// create a single sample as well as the collection with new.
    /// </summary>
    [ComImport, Guid("B82DD83A-AADA-4E17-A108-0D52C66B0F85"), CoClass(typeof(CWIMAQClassifierSampleClass))]
    public interface CWIMAQClassifierSample : _CWIMAQClassifierSample
    {
    }

    [ComImport, Guid("C26E7415-918B-44D1-BC60-B767F9B5BCDC"), CoClass(typeof(CWIMAQClassifierSamplesClass))]
    public interface CWIMAQClassifierSamples : _CWIMAQClassifierSamples
    {
    }

    /// <summary>
    /// This is the first interface without a CoClass attribute. new CWIMAQContourSegmentsReport()
    /// does not compile, so a value of this type can only come from casting a COM object the caller
    /// already holds.
    /// </summary>
    [ComImport, Guid("936C1C34-4168-4A3B-87A0-4EB2114F5207")]
    public interface CWIMAQContourSegmentsReport : _CWIMAQContourSegmentsReport
    {
    }

    /// <summary>
    /// CWIMAQCurveOptions also lacks a coclass. Unlike CWIMAQMatchGeometricPatternOptions further
    /// down, these options cannot be built with new in managed code.
    /// </summary>
    [ComImport, Guid("51E00AD0-0A79-467C-A056-276F34DF3FDB")]
    public interface CWIMAQCurveOptions : _CWIMAQCurveOptions
    {
    }

    /// <summary>
    /// The curve report and the empty dispatch interface CWIMAQCurveReportItem below are unrelated
    /// types, and the item type offers no members to read.
    /// </summary>
    [ComImport, Guid("146E1FDE-8252-49E6-B444-8BAE33BC0A00")]
    public interface CWIMAQCurveReport : _CWIMAQCurveReport
    {
    }

    /// <summary>
    /// The CoClass attribute returns here, ending the run of three interfaces that have none.
    /// </summary>
    [ComImport, Guid("DA46A77A-9C97-41DF-B219-2087A15E3AB4"), CoClass(typeof(CWIMAQCustomClassifierClass))]
    public interface CWIMAQCustomClassifier : _CWIMAQCustomClassifier
    {
    }

    [ComImport, Guid("FAD3DEE2-C43B-4F2A-9C91-5D59A92FCF99"), CoClass(typeof(CWIMAQCustomClassifierSampleClass))]
    public interface CWIMAQCustomClassifierSample : _CWIMAQCustomClassifierSample
    {
    }

    [ComImport, Guid("CB93BCB3-EBCF-405C-B670-08023F66A9B1"), CoClass(typeof(CWIMAQCustomClassifierSamplesClass))]
    public interface CWIMAQCustomClassifierSamples : _CWIMAQCustomClassifierSamples
    {
    }

    /// <summary>
    /// The CoClass attribute only decides whether new compiles against the interface. Casts and
    /// calls through the interface work the same with or without it.
    /// </summary>
    [ComImport, Guid("8300B183-4BA9-11D1-B608-00A024D63828"), CoClass(typeof(CWIMAQDiscriminationDataClass))]
    public interface CWIMAQDiscriminationData : _CWIMAQDiscriminationData
    {
    }

    /// <summary>
    /// CWIMAQEdgeReport does not relate to the dispatch interface CWIMAQEdgeReport2 below, so
    /// neither type converts to the other implicitly.
    /// </summary>
    [ComImport, Guid("80202B91-AC70-11D1-B66B-00A024D63828"), CoClass(typeof(CWIMAQEdgeReportClass))]
    public interface CWIMAQEdgeReport : _CWIMAQEdgeReport
    {
    }

    [ComImport, Guid("7409323D-668A-4877-A1B4-58F3343FB978"), CoClass(typeof(CWIMAQEllipseMatchReportClass))]
    public interface CWIMAQEllipseMatchReport : _CWIMAQEllipseMatchReport
    {
    }

    [ComImport, Guid("CD440E95-469E-47C7-8AFE-70DE3A47BA08"), CoClass(typeof(CWIMAQEncoderClass))]
    public interface CWIMAQEncoder : _CWIMAQEncoder
    {
    }

    [ComImport, Guid("8300B187-4BA9-11D1-B608-00A024D63828"), CoClass(typeof(CWIMAQFullParticleReportClass))]
    public interface CWIMAQFullParticleReport : _CWIMAQFullParticleReport
    {
    }

    [ComImport, Guid("5E1262DD-65BF-4F3F-880A-296CB5C0D60F"), CoClass(typeof(CWIMAQGeometricFeatureReportClass))]
    public interface CWIMAQGeometricFeatureReport : _CWIMAQGeometricFeatureReport
    {
    }

    [ComImport, Guid("C64E666E-2E5A-45DA-A857-4C1B16DF80D3"), CoClass(typeof(CWIMAQGeometricPatternMatchReportClass))]
    public interface CWIMAQGeometricPatternMatchReport : _CWIMAQGeometricPatternMatchReport
    {
    }

    /// <summary>
    /// CWIMAQHistogramReport can be created with new, but CWIMAQHistogramOptions further down
    /// cannot, because it has no coclass.
    /// </summary>
    [ComImport, Guid("944C86A1-40D6-11D1-B5F6-00A024D63828"), CoClass(typeof(CWIMAQHistogramReportClass))]
    public interface CWIMAQHistogramReport : _CWIMAQHistogramReport
    {
    }

    [ComImport, Guid("14D72A72-ED6F-11D0-B559-00A024D63828"), CoClass(typeof(CWIMAQImageClass))]
    public interface CWIMAQImage : _CWIMAQImage
    {
    }

    [ComImport, Guid("8A88093F-0362-40A6-966B-96EAE886B045"), CoClass(typeof(CWIMAQImageClassifierClass))]
    public interface CWIMAQImageClassifier : _CWIMAQImageClassifier
    {
    }

    [ComImport, Guid("BC204547-A2EF-4B1F-9065-6C4E30F75E31"), CoClass(typeof(CWIMAQImageDialogClass))]
    public interface CWIMAQImageDialog : _CWIMAQImageDialog
    {
    }

    [ComImport, Guid("E8EAC711-4952-11D1-B606-00A024D63828"), CoClass(typeof(CWIMAQKernelClass))]
    public interface CWIMAQKernel : _CWIMAQKernel
    {
    }

    [ComImport, Guid("5C626B91-B718-11D3-B04D-00A024D8324D"), CoClass(typeof(CWIMAQLCDSegmentsReportClass))]
    public interface CWIMAQLCDSegmentsReport : _CWIMAQLCDSegmentsReport
    {
    }

    /// <summary>
    /// CWIMAQLine, CWIMAQLines and CWIMAQSearchLines are three separate creatable types, so a
    /// single line is not a one-item CWIMAQLines.
    /// </summary>
    [ComImport, Guid("C827B0B2-3994-4A24-83DC-CEB847A3FB8C"), CoClass(typeof(CWIMAQLineClass))]
    public interface CWIMAQLine : _CWIMAQLine
    {
    }

    [ComImport, Guid("805D2B00-F70E-48CD-84CA-9488C4C41D38"), CoClass(typeof(CWIMAQLineMatchReportClass))]
    public interface CWIMAQLineMatchReport : _CWIMAQLineMatchReport
    {
    }

    [ComImport, Guid("091C717B-0F35-491B-A1AD-95E222F28C10"), CoClass(typeof(CWIMAQLinesClass))]
    public interface CWIMAQLines : _CWIMAQLines
    {
    }

    /// <summary>
    /// Both the geometric pattern match options and their advanced options are creatable. The learn
    /// and match pattern option interfaces further down are dispatch-only and are not.
    /// </summary>
    [ComImport, Guid("1A1CAA16-CC2E-408B-BFF4-2ED23C8C114F"), CoClass(typeof(CWIMAQMatchGeometricPatternAdvancedOptionsClass))]
    public interface CWIMAQMatchGeometricPatternAdvancedOptions : _CWIMAQMatchGeometricPatternAdvancedOptions
    {
    }

    [ComImport, Guid("B8A06C21-6F97-4FE5-926A-483526B5E990"), CoClass(typeof(CWIMAQMatchGeometricPatternOptionsClass))]
    public interface CWIMAQMatchGeometricPatternOptions : _CWIMAQMatchGeometricPatternOptions
    {
    }

    /// <summary>
    /// CWIMAQMeterArc does not inherit CWIMAQArc; the two share no base in these declarations.
    /// </summary>
    [ComImport, Guid("45515C90-66CD-11D3-B034-00A024D8324D"), CoClass(typeof(CWIMAQMeterArcClass))]
    public interface CWIMAQMeterArc : _CWIMAQMeterArc
    {
    }

    [ComImport, Guid("3B9170D3-56A0-41D8-A7DA-D4B721AE5789"), CoClass(typeof(CWIMAQMultiThresholdDataClass))]
    public interface CWIMAQMultiThresholdData : _CWIMAQMultiThresholdData
    {
    }

    [ComImport, Guid("CE1D5780-73F5-4C3B-9404-67BE38CF20B0"), CoClass(typeof(CWIMAQMultipleGeometricTemplateClass))]
    public interface CWIMAQMultipleGeometricTemplate : _CWIMAQMultipleGeometricTemplate
    {
    }

    [ComImport, Guid("79482355-A296-41D6-9C4B-B407B5DE9655"), CoClass(typeof(CWIMAQNearestNeighborTrainClassScoresClass))]
    public interface CWIMAQNearestNeighborTrainClassScores : _CWIMAQNearestNeighborTrainClassScores
    {
    }

    [ComImport, Guid("998517A4-46D7-4495-8F2A-44D61133A88B"), CoClass(typeof(CWIMAQOvalClass))]
    public interface CWIMAQOval : _CWIMAQOval
    {
    }

    [ComImport, Guid("A499D4E0-538F-11D1-B610-00A024D63828"), CoClass(typeof(CWIMAQPaletteClass))]
    public interface CWIMAQPalette : _CWIMAQPalette
    {
    }

    [ComImport, Guid("7C8D4730-79BA-4073-8EEC-D654FAF44A10"), CoClass(typeof(CWIMAQParticleClassifierClass))]
    public interface CWIMAQParticleClassifier : _CWIMAQParticleClassifier
    {
    }

    [ComImport, Guid("21428F8C-4E44-4D1F-A696-540761937CC1"), CoClass(typeof(CWIMAQParticleFilter2DataClass))]
    public interface CWIMAQParticleFilter2Data : _CWIMAQParticleFilter2Data
    {
    }

    /// <summary>
    /// CWIMAQParticleFilterData and CWIMAQParticleFilter2Data are both creatable with separate
    /// Guids, so code that fills one cannot pass it where the other is typed.
    /// </summary>
    [ComImport, Guid("780F8DA0-6623-11D3-B034-00A024D8324D"), CoClass(typeof(CWIMAQParticleFilterDataClass))]
    public interface CWIMAQParticleFilterData : _CWIMAQParticleFilterData
    {
    }

    [ComImport, Guid("D945E9B1-3B7F-4348-8EB6-6DA3474B9607"), CoClass(typeof(CWIMAQParticleReportClass))]
    public interface CWIMAQParticleReport : _CWIMAQParticleReport
    {
    }

    /// <summary>
    /// A second run without a coclass starts here and lasts through CWIMAQPoints. None of these
    /// five interfaces can be created with new.
    /// </summary>
    [ComImport, Guid("C3227534-CBD8-4440-2CAC-FEC77048FEC7")]
    public interface CWIMAQParticleSelectionData : _CWIMAQParticleSelectionData
    {
    }

    [ComImport, Guid("FA975D27-79D7-4EBA-8FE6-C9ABCC778445")]
    public interface CWIMAQPatternMatchReport : _CWIMAQPatternMatchReport
    {
    }

    [ComImport, Guid("84B661B2-5E60-4897-8FFA-C2DEF442FC0C")]
    public interface CWIMAQPeakValleyReport : _CWIMAQPeakValleyReport
    {
    }

    /// <summary>
    /// CWIMAQPoint has no coclass, so points cannot be made with new, unlike CWIMAQRange or
    /// CWIMAQRectangle below.
    /// </summary>
    [ComImport, Guid("CD371473-DA66-4668-8D2A-FFCE2B8F9E81")]
    public interface CWIMAQPoint : _CWIMAQPoint
    {
    }

    [ComImport, Guid("7DB70CC6-5EB2-4444-A597-1C7883ACFE94")]
    public interface CWIMAQPoints : _CWIMAQPoints
    {
    }

    /// <summary>
    /// The CoClass attribute resumes with CWIMAQProfileReport and appears on every remaining
    /// interface up to and including CWIMAQViewer.
    /// </summary>
    [ComImport, Guid("6D2A8D81-4BC3-11D1-B608-00A024D63828"), CoClass(typeof(CWIMAQProfileReportClass))]
    public interface CWIMAQProfileReport : _CWIMAQProfileReport
    {
    }

    /// <summary>
    /// CWIMAQQRDataTokens is creatable, but its item type CWIMAQQRDataToken further down is an
    /// empty dispatch interface with no coclass.
    /// </summary>
    [ComImport, Guid("0BB043FB-8487-409C-8A70-1F54DD5FE073"), CoClass(typeof(CWIMAQQRDataTokensClass))]
    public interface CWIMAQQRDataTokens : _CWIMAQQRDataTokens
    {
    }

    [ComImport, Guid("8300B181-4BA9-11D1-B608-00A024D63828"), CoClass(typeof(CWIMAQQuantifyReportClass))]
    public interface CWIMAQQuantifyReport : _CWIMAQQuantifyReport
    {
    }

    [ComImport, Guid("4A40B5E0-64D3-4CE3-B59A-661A5A961A3B"), CoClass(typeof(CWIMAQRangeClass))]
    public interface CWIMAQRange : _CWIMAQRange
    {
    }

    [ComImport, Guid("CDDE46C3-45AA-4FDF-970D-DAD59F75732C"), CoClass(typeof(CWIMAQRangesClass))]
    public interface CWIMAQRanges : _CWIMAQRanges
    {
    }

    /// <summary>
    /// CWIMAQRectangle and CWIMAQRotatedRectangle are separate creatable types, and neither derives
    /// from the other.
    /// </summary>
    [ComImport, Guid("AAAB6E72-3626-4068-9CCB-016C5AF26CCB"), CoClass(typeof(CWIMAQRectangleClass))]
    public interface CWIMAQRectangle : _CWIMAQRectangle
    {
    }

    [ComImport, Guid("04245864-2C39-4710-906B-F57BE073790A"), CoClass(typeof(CWIMAQRectangleMatchReportClass))]
    public interface CWIMAQRectangleMatchReport : _CWIMAQRectangleMatchReport
    {
    }

    [ComImport, Guid("CA1B0CF0-5ACA-11D1-B615-00A024D63828"), CoClass(typeof(CWIMAQRegionsClass))]
    public interface CWIMAQRegions : _CWIMAQRegions
    {
    }

    [ComImport, Guid("EA0CEC17-6C85-4213-9944-B996ECE6836C"), CoClass(typeof(CWIMAQRotatedRectangleClass))]
    public interface CWIMAQRotatedRectangle : _CWIMAQRotatedRectangle
    {
    }

    [ComImport, Guid("B5C6A3DE-5612-464F-BAF3-BF72661C8C3E"), CoClass(typeof(CWIMAQSearchLinesClass))]
    public interface CWIMAQSearchLines : _CWIMAQSearchLines
    {
    }

    [ComImport, Guid("7F8F83B1-AD5A-11D1-B66E-00A024D63828"), CoClass(typeof(CWIMAQShapeReportClass))]
    public interface CWIMAQShapeReport : _CWIMAQShapeReport
    {
    }

    [ComImport, Guid("2B580929-95F4-11D3-81F7-00C04F6B8CEB"), CoClass(typeof(CWIMAQSignalsClass))]
    public interface CWIMAQSignals : _CWIMAQSignals
    {
    }

    /// <summary>
    /// CWIMAQStraightEdges is creatable, while CWIMAQStraightEdgeOptions is declared below without
    /// a coclass.
    /// </summary>
    [ComImport, Guid("F40F5219-A4F6-435B-936B-0CC929ACE355"), CoClass(typeof(CWIMAQStraightEdgesClass))]
    public interface CWIMAQStraightEdges : _CWIMAQStraightEdges
    {
    }

    [ComImport, Guid("B32CB171-400C-11D1-B5F5-00A024D63828"), CoClass(typeof(CWIMAQStructuringElementClass))]
    public interface CWIMAQStructuringElement : _CWIMAQStructuringElement
    {
    }

    [ComImport, Guid("5AA816D7-22C5-480D-9A37-5D08C4A79E30"), CoClass(typeof(CWIMAQTextOptionsClass))]
    public interface CWIMAQTextOptions : _CWIMAQTextOptions
    {
    }

    [ComImport, Guid("67755B01-4A2C-11D1-B606-00A024D63828"), CoClass(typeof(CWIMAQThresholdDataClass))]
    public interface CWIMAQThresholdData : _CWIMAQThresholdData
    {
    }

    /// <summary>
    /// The coclass is CWIMAQViewerClass, whose add_ and remove_ event methods sit in
    /// CWIMAQViewerClass.Events.cs. On a viewer made with new CWIMAQViewer(), a handler attached
    /// with += through this interface reaches those methods.
    /// </summary>
    [ComImport, Guid("0FD3AD01-0824-11D1-B582-00A024D63828"), CoClass(typeof(CWIMAQViewerClass))]
    public interface CWIMAQViewer : _DCWIMAQViewer, _DCWIMAQViewerEvents_Event
    {
    }

    /// <summary>
    /// The dispatch-only declarations start here, with no ComImport, no Guid and no members. C#
    /// lets code hold, pass, store and compare a reference of such a type, but call nothing through
    /// it beyond object's members.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQAIMGradeReport
    {
    }

    /// <summary>
    /// InterfaceIsIDispatch marks the interface as dispatch-based for COM interop. With an empty
    /// body it still adds no dispatch members to call.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQBCGOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQBMPFileOptions
    {
    }

    /// <summary>
    /// CWIMAQBrokenline, CWIMAQFreeline, CWIMAQFreeregion and CWIMAQPolygon are declared alike but
    /// share no base interface, so none can stand in for another.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQBrokenline
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQCIEXYZColor
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQCalibrationGridOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQCalibrationPoints
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQCalibrationReport
    {
    }

    /// <summary>
    /// CWIMAQCaliperOptions has no coclass, unlike the creatable CWIMAQCaliperReport above.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQCaliperOptions
    {
    }

    /// <summary>
    /// The circle, ellipse, line and rectangle descriptor interfaces have no members, so code can
    /// read none of their fields through these types.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQCircleDescriptor
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQClassScore
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQClassifierAccuracyReport
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQClassifierReport
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQColor
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQColorInformation
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQColorValueConversionOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQContourSegmentsReportItem
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQCoordinateSystem
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQCoordinatesReport
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQCurveReportItem
    {
    }

    /// <summary>
    /// CWIMAQData is an empty interface. The Data-suffixed coclass interfaces such as
    /// CWIMAQThresholdData do not inherit it in these declarations.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQData
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQDataMatrixDescriptionOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQDataMatrixOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQDataMatrixReport
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQDataMatrixSearchOptions
    {
    }

    /// <summary>
    /// The four Data Matrix option interfaces and CWIMAQDataMatrixReport are declared alike, and
    /// none inherits another.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQDataMatrixSizeOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQEdgeCoordinatesReport
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQEdgeOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQEdgeReport2
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQEllipseDescriptor
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQFileInformation
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQFitCircleOptions
    {
    }

    /// <summary>
    /// The fit circle, ellipse and line reports are dispatch-only, unlike the creatable circle,
    /// ellipse and line match reports above.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQFitCircleReport
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQFitEllipseOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQFitEllipseReport
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQFitLineReport
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQFlattenOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQFreeline
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQFreeregion
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQGeometricFeatureTypeOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQHistogramOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQInspectionAlignment
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQInspectionOptions
    {
    }

    /// <summary>
    /// The file option types for JPEG 2000, JPEG, BMP, PNG and TIFF are separate empty interfaces.
    /// They share no base that a general file-options parameter could take.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQJPEG2000FileAdvancedOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQJPEGFileOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQLCDInformation
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQLearnCalibrationOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQLearnColorPatternOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQLearnGeometricPatternAdvancedOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQLearnGeometricPatternOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQLearnPatternAdvancedOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQLearnPatternAdvancedRotationOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQLearnPatternAdvancedShiftOptions
    {
    }

    /// <summary>
    /// The pattern learning options and their advanced, rotation and shift variants are four
    /// unrelated empty interfaces, not a hierarchy.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQLearnPatternOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQLineDescriptor
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQLineEquation
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQLinearAveragesReport
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQLocalThresholdOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQMatchColorPatternOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQMatchPatternAdvancedOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQMatchPatternOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQNearestNeighborEngineOptions
    {
    }

    /// <summary>
    /// This is the single-score counterpart of the creatable CWIMAQNearestNeighborTrainClassScores
    /// above, but it has no coclass and no members.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQNearestNeighborTrainClassScore
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQNearestNeighborTrainingReport
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQPNGFileOptions
    {
    }

    /// <summary>
    /// The Item-suffixed interfaces, this one included, do not derive from their report types, so
    /// an item cannot be passed where CWIMAQParticleReport is expected.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQParticleReportItem
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQParticleSelectionDataItem
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQPatternMatchReportItem
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQPeakValleyReportItem
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQPolygon
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQQRCodeReport
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQQRDataToken
    {
    }

    /// <summary>
    /// The QR description, search and size options parallel three of the Data Matrix option
    /// interfaces above, and each is declared with no members.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQQRDescriptionOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQQRSearchOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQQRSizeOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQRectangleDescriptor
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQShapeDetectionOptions
    {
    }

    /// <summary>
    /// The calibration types are all dispatch-only, so none can be created with new: grid options,
    /// learn options, points, report and simple options.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQSimpleCalibrationOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQStraightEdgeOptions
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQTIFFFileOptions
    {
    }

    /// <summary>
    /// With no named values, default(CWIMAQColorFormats) is 0. Any other value must be written as a
    /// cast, such as (CWIMAQColorFormats)2, which reaches the control as the integer 2.
    /// </summary>
    public enum CWIMAQColorFormats
    {
    }

    /// <summary>
    /// The underlying type defaults to int, so each value is a 32-bit integer from -2147483648 to
    /// 2147483647.
    /// </summary>
    public enum CWIMAQColorImageReps
    {
    }

    /// <summary>
    /// Enum.IsDefined returns false for every value of this enum, 0 included, because it declares
    /// no names, so a check with it rejects all input.
    /// </summary>
    public enum CWIMAQColorModes
    {
    }

    /// <summary>
    /// ToString on a value prints its number, because no name matches: (CWIMAQColorPlanes)3 becomes
    /// "3".
    /// </summary>
    public enum CWIMAQColorPlanes
    {
    }

    /// <summary>
    /// Enum.GetValues(typeof(CWIMAQCompareOperators)) returns an empty array, so code that lists
    /// choices from this enum finds none.
    /// </summary>
    public enum CWIMAQCompareOperators
    {
    }

    /// <summary>
    /// A switch on a CWIMAQComplexPlanes value can only use cast constants such as case
    /// (CWIMAQComplexPlanes)1, because there are no member names to write.
    /// </summary>
    public enum CWIMAQComplexPlanes
    {
    }

    /// <summary>
    /// This enum, like the others, has no Flags attribute. Combining values with | still compiles,
    /// and the result, such as 1 | 2 = 3, crosses to the control as 3.
    /// </summary>
    public enum CWIMAQConcentricRakeScanDirections
    {
    }
}
