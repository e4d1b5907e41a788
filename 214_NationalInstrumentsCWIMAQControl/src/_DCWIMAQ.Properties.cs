/*
 * Declares, both on the acquisition control's dispatch interface _DCWIMAQ and on its coclass
 * CWIMAQClass, a set of typed properties, each tagged with a dispatch id, plus a read-only indexer
 * keyed by string. The interface and the class list the same properties with the same ids and
 * types, so a property added, retyped or renumbered in one must be changed the same way in the
 * other. Read-write properties come first, then read-only ones whose getters alone mean an
 * assignment fails at compile time. The CWIMAQClass members are extern and have no managed body.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    // The acquisition control's properties that AxCWIMAQ forwards to and the tree's piece of _DCWIMAQ does not list,
    // with the wrapper's dispatch ids and types, and the camera-attribute indexer that AxCWIMAQ.get_CameraAttribute
    // reads (the tree gives no dispatch id for it, so it binds by name).
    public partial interface _DCWIMAQ
    {
        /// <summary>
        /// Every accessor repeats its property's dispatch id so that get and set reach the same
        /// member of the control. Changing a number sends reads and writes to a different member.
        /// </summary>
        [DispId(1)]
        string Interface { [DispId(1)] get; [DispId(1)] set; }

        [DispId(2)]
        int ROIHeight { [DispId(2)] get; [DispId(2)] set; }

        [DispId(3)]
        int ROIWidth { [DispId(3)] get; [DispId(3)] set; }

        /// <summary>
        /// Enum-typed properties pass the enum's underlying integer, and C# does not check that an
        /// assigned value is one of the enum's named members.
        /// </summary>
        [DispId(4)]
        CWIMAQStopConditionTypes StopCondition { [DispId(4)] get; [DispId(4)] set; }

        [DispId(5)]
        bool AcquiredImageEnabled { [DispId(5)] get; [DispId(5)] set; }

        [DispId(6)]
        int ImagesPerEvent { [DispId(6)] get; [DispId(6)] set; }

        [DispId(7)]
        CWIMAQScaleModes HScaleMode { [DispId(7)] get; [DispId(7)] set; }

        [DispId(8)]
        CWIMAQScaleModes VScaleMode { [DispId(8)] get; [DispId(8)] set; }

        [DispId(9)]
        bool ExceptionOnError { [DispId(9)] get; [DispId(9)] set; }

        [DispId(10)]
        CWIMAQErrorContexts ErrorEventMask { [DispId(10)] get; [DispId(10)] set; }

        [DispId(11)]
        int ROITop { [DispId(11)] get; [DispId(11)] set; }

        [DispId(12)]
        int ROILeft { [DispId(12)] get; [DispId(12)] set; }

        [DispId(13)]
        CWIMAQFrameFieldModes FrameFieldMode { [DispId(13)] get; [DispId(13)] set; }

        [DispId(14)]
        int Channel { [DispId(14)] get; [DispId(14)] set; }

        /// <summary>
        /// These double properties have no range check on the managed side; any value assigned is
        /// passed to the control as given.
        /// </summary>
        [DispId(15)]
        double ColorBrightness { [DispId(15)] get; [DispId(15)] set; }

        [DispId(16)]
        double ColorContrast { [DispId(16)] get; [DispId(16)] set; }

        [DispId(17)]
        double ColorSaturation { [DispId(17)] get; [DispId(17)] set; }

        [DispId(18)]
        CWIMAQColorModes ColorMode { [DispId(18)] get; [DispId(18)] set; }

        [DispId(19)]
        int ColorAverageCount { [DispId(19)] get; [DispId(19)] set; }

        [DispId(20)]
        CWIMAQColorImageReps ColorImageRep { [DispId(20)] get; [DispId(20)] set; }

        [DispId(21)]
        int FrameTimeout { [DispId(21)] get; [DispId(21)] set; }

        [DispId(22)]
        CWIMAQStartConditionTypes StartCondition { [DispId(22)] get; [DispId(22)] set; }

        /// <summary>
        /// The ids jump from 22 to 35 here and skip others further on. The numbers are taken as
        /// they stand, so none should be filled in or renumbered to close the gaps.
        /// </summary>
        [DispId(35)]
        CWIMAQStillColorModes StillColorMode { [DispId(35)] get; [DispId(35)] set; }

        [DispId(38)]
        CWIMAQAcquireFieldModes AcquireField { [DispId(38)] get; [DispId(38)] set; }

        [DispId(39)]
        CWIMAQLookupTables LookupTable { [DispId(39)] get; [DispId(39)] set; }

        [DispId(40)]
        CWIMAQAcquisitionTypes AcquisitionType { [DispId(40)] get; [DispId(40)] set; }

        [DispId(41)]
        int AcquisitionWindowTop { [DispId(41)] get; [DispId(41)] set; }

        [DispId(42)]
        int AcquisitionWindowLeft { [DispId(42)] get; [DispId(42)] set; }

        [DispId(43)]
        int AcquisitionWindowWidth { [DispId(43)] get; [DispId(43)] set; }

        [DispId(44)]
        int AcquisitionWindowHeight { [DispId(44)] get; [DispId(44)] set; }

        [DispId(46)]
        double BlackReferenceVolt { [DispId(46)] get; [DispId(46)] set; }

        [DispId(47)]
        double WhiteReferenceVolt { [DispId(47)] get; [DispId(47)] set; }

        [DispId(50)]
        CWIMAQImageReps ImageRep { [DispId(50)] get; [DispId(50)] set; }

        [DispId(52)]
        CWIMAQStartFieldModes StartField { [DispId(52)] get; [DispId(52)] set; }

        [DispId(66)]
        bool VHA { [DispId(66)] get; [DispId(66)] set; }

        [DispId(67)]
        int SessionID { [DispId(67)] get; [DispId(67)] set; }

        [DispId(70)]
        int CaptureStopBuffers { [DispId(70)] get; [DispId(70)] set; }

        /// <summary>
        /// Read-only from here on, and several of these return further control objects (Images,
        /// Color, Pulses, Signals, Encoder). Each read is a separate call to the control, not a
        /// cached value.
        /// </summary>
        [DispId(26)]
        CWIMAQImages Images { [DispId(26)] get; }

        [DispId(34)]
        int InterfaceType { [DispId(34)] get; }

        [DispId(36)]
        bool AcquisitionInProgress { [DispId(36)] get; }

        [DispId(45)]
        int BitsPerPixel { [DispId(45)] get; }

        [DispId(48)]
        int FrameCount { [DispId(48)] get; }

        [DispId(49)]
        int LastValidImage { [DispId(49)] get; }

        [DispId(51)]
        int OnboardRAMSize { [DispId(51)] get; }

        [DispId(58)]
        CWIMAQColor Color { [DispId(58)] get; }

        [DispId(59)]
        int LastValidFrame { [DispId(59)] get; }

        [DispId(60)]
        int LostFrames { [DispId(60)] get; }

        [DispId(64)]
        CWIMAQPulses Pulses { [DispId(64)] get; }

        [DispId(65)]
        CWIMAQSignals Signals { [DispId(65)] get; }

        [DispId(68)]
        bool IsCalibrated { [DispId(68)] get; }

        /// <summary>
        /// Typed as DateTime, so the control's date value reaches managed code already converted by
        /// interop and needs no manual conversion.
        /// </summary>
        [DispId(69)]
        DateTime CalibrationDate { [DispId(69)] get; }

        [DispId(71)]
        CWIMAQEncoder Encoder { [DispId(71)] get; }

        [DispId(72)]
        int PortCount { [DispId(72)] get; }

        [DispId(73)]
        int Port { [DispId(73)] get; }

        /// <summary>
        /// IndexerName makes the compiled property name CameraAttribute instead of Item, which is
        /// the name AxCWIMAQ and any name-based binding see. The key is marshalled as a BSTR. The
        /// result is a plain object that callers must cast, and what comes back for an unknown
        /// attribute name depends on the control.
        /// </summary>
        [IndexerName("CameraAttribute")]
        object this[[In, MarshalAs(UnmanagedType.BStr)] string Attribute] { get; }
    }

    public partial class CWIMAQClass
    {
        /// <summary>
        /// The coclass repeats each interface property with the same id and type, as public virtual
        /// extern members, so callers holding a CWIMAQClass reach the same control members as
        /// callers holding _DCWIMAQ.
        /// </summary>
        [DispId(1)]
        public virtual extern string Interface { [DispId(1)] get; [DispId(1)] set; }

        [DispId(2)]
        public virtual extern int ROIHeight { [DispId(2)] get; [DispId(2)] set; }

        [DispId(3)]
        public virtual extern int ROIWidth { [DispId(3)] get; [DispId(3)] set; }

        [DispId(4)]
        public virtual extern CWIMAQStopConditionTypes StopCondition { [DispId(4)] get; [DispId(4)] set; }

        [DispId(5)]
        public virtual extern bool AcquiredImageEnabled { [DispId(5)] get; [DispId(5)] set; }

        [DispId(6)]
        public virtual extern int ImagesPerEvent { [DispId(6)] get; [DispId(6)] set; }

        [DispId(7)]
        public virtual extern CWIMAQScaleModes HScaleMode { [DispId(7)] get; [DispId(7)] set; }

        [DispId(8)]
        public virtual extern CWIMAQScaleModes VScaleMode { [DispId(8)] get; [DispId(8)] set; }

        [DispId(9)]
        public virtual extern bool ExceptionOnError { [DispId(9)] get; [DispId(9)] set; }

        [DispId(10)]
        public virtual extern CWIMAQErrorContexts ErrorEventMask { [DispId(10)] get; [DispId(10)] set; }

        [DispId(11)]
        public virtual extern int ROITop { [DispId(11)] get; [DispId(11)] set; }

        [DispId(12)]
        public virtual extern int ROILeft { [DispId(12)] get; [DispId(12)] set; }

        [DispId(13)]
        public virtual extern CWIMAQFrameFieldModes FrameFieldMode { [DispId(13)] get; [DispId(13)] set; }

        [DispId(14)]
        public virtual extern int Channel { [DispId(14)] get; [DispId(14)] set; }

        [DispId(15)]
        public virtual extern double ColorBrightness { [DispId(15)] get; [DispId(15)] set; }

        [DispId(16)]
        public virtual extern double ColorContrast { [DispId(16)] get; [DispId(16)] set; }

        [DispId(17)]
        public virtual extern double ColorSaturation { [DispId(17)] get; [DispId(17)] set; }

        [DispId(18)]
        public virtual extern CWIMAQColorModes ColorMode { [DispId(18)] get; [DispId(18)] set; }

        [DispId(19)]
        public virtual extern int ColorAverageCount { [DispId(19)] get; [DispId(19)] set; }

        [DispId(20)]
        public virtual extern CWIMAQColorImageReps ColorImageRep { [DispId(20)] get; [DispId(20)] set; }

        [DispId(21)]
        public virtual extern int FrameTimeout { [DispId(21)] get; [DispId(21)] set; }

        [DispId(22)]
        public virtual extern CWIMAQStartConditionTypes StartCondition { [DispId(22)] get; [DispId(22)] set; }

        [DispId(35)]
        public virtual extern CWIMAQStillColorModes StillColorMode { [DispId(35)] get; [DispId(35)] set; }

        [DispId(38)]
        public virtual extern CWIMAQAcquireFieldModes AcquireField { [DispId(38)] get; [DispId(38)] set; }

        [DispId(39)]
        public virtual extern CWIMAQLookupTables LookupTable { [DispId(39)] get; [DispId(39)] set; }

        [DispId(40)]
        public virtual extern CWIMAQAcquisitionTypes AcquisitionType { [DispId(40)] get; [DispId(40)] set; }

        [DispId(41)]
        public virtual extern int AcquisitionWindowTop { [DispId(41)] get; [DispId(41)] set; }

        [DispId(42)]
        public virtual extern int AcquisitionWindowLeft { [DispId(42)] get; [DispId(42)] set; }

        [DispId(43)]
        public virtual extern int AcquisitionWindowWidth { [DispId(43)] get; [DispId(43)] set; }

        [DispId(44)]
        public virtual extern int AcquisitionWindowHeight { [DispId(44)] get; [DispId(44)] set; }

        [DispId(46)]
        public virtual extern double BlackReferenceVolt { [DispId(46)] get; [DispId(46)] set; }

        [DispId(47)]
        public virtual extern double WhiteReferenceVolt { [DispId(47)] get; [DispId(47)] set; }

        [DispId(50)]
        public virtual extern CWIMAQImageReps ImageRep { [DispId(50)] get; [DispId(50)] set; }

        [DispId(52)]
        public virtual extern CWIMAQStartFieldModes StartField { [DispId(52)] get; [DispId(52)] set; }

        [DispId(66)]
        public virtual extern bool VHA { [DispId(66)] get; [DispId(66)] set; }

        [DispId(67)]
        public virtual extern int SessionID { [DispId(67)] get; [DispId(67)] set; }

        [DispId(70)]
        public virtual extern int CaptureStopBuffers { [DispId(70)] get; [DispId(70)] set; }

        [DispId(26)]
        public virtual extern CWIMAQImages Images { [DispId(26)] get; }

        [DispId(34)]
        public virtual extern int InterfaceType { [DispId(34)] get; }

        [DispId(36)]
        public virtual extern bool AcquisitionInProgress { [DispId(36)] get; }

        [DispId(45)]
        public virtual extern int BitsPerPixel { [DispId(45)] get; }

        [DispId(48)]
        public virtual extern int FrameCount { [DispId(48)] get; }

        [DispId(49)]
        public virtual extern int LastValidImage { [DispId(49)] get; }

        [DispId(51)]
        public virtual extern int OnboardRAMSize { [DispId(51)] get; }

        [DispId(58)]
        public virtual extern CWIMAQColor Color { [DispId(58)] get; }

        [DispId(59)]
        public virtual extern int LastValidFrame { [DispId(59)] get; }

        [DispId(60)]
        public virtual extern int LostFrames { [DispId(60)] get; }

        [DispId(64)]
        public virtual extern CWIMAQPulses Pulses { [DispId(64)] get; }

        [DispId(65)]
        public virtual extern CWIMAQSignals Signals { [DispId(65)] get; }

        [DispId(68)]
        public virtual extern bool IsCalibrated { [DispId(68)] get; }

        [DispId(69)]
        public virtual extern DateTime CalibrationDate { [DispId(69)] get; }

        [DispId(71)]
        public virtual extern CWIMAQEncoder Encoder { [DispId(71)] get; }

        [DispId(72)]
        public virtual extern int PortCount { [DispId(72)] get; }

        [DispId(73)]
        public virtual extern int Port { [DispId(73)] get; }

        /// <summary>
        /// Must match the interface's indexer in name, parameter marshalling and read-only shape,
        /// or the two views of the control disagree.
        /// </summary>
        [IndexerName("CameraAttribute")]
        public virtual extern object this[[In, MarshalAs(UnmanagedType.BStr)] string Attribute] { get; }
    }
}
