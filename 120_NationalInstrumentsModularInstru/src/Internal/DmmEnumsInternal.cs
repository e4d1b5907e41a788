/*
 * Gives names to the numeric codes the driver layer uses internally: one enum holds the property
 * IDs that pick which driver setting is read or written, and three hold the signal codes for where
 * the measurement-complete pulse goes, what starts each sample and what starts each trigger. The
 * property IDs fall in bands: 1050xxx under the IVI heading, 1150xxx for most NI extensions
 * counted up from Base, and 1250xxx for function, range, trigger, sample and temperature settings.
 * The trigger codes repeat the Immediate, External, PxiTrig, PxiStar, LbrTrig and AuxTrig numbers
 * in DmmValueConstants, so casting either form to int gives the same value.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ModularInstruments.SelbeDor.Internal
{
    /// <summary>
    /// Destinations for the measurement-complete signal. None is -1, the only negative code among
    /// these four enums, and this enum has LbrTrig0 (1003) where the two trigger enums below have
    /// LbrTrig1 (1004) and AuxTrig1 (1001).
    /// </summary>
    enum DmmMeasurementCompleteDestinationIdentifier
    {
        None = -1,
        External = 2,
        /// <summary>
        /// Ttl0 to Ttl7 run from 111 to 118 without gaps, so line n is 111 + n; for example Ttl3 is
        /// 114. Both trigger enums below use the same numbers.
        /// </summary>
        Ttl0 = 111,
        Ttl1 = 112,
        Ttl2 = 113,
        Ttl3 = 114,
        Ttl4 = 115,
        Ttl5 = 116,
        Ttl6 = 117,
        Ttl7 = 118,
        /// <summary>
        /// 1003 is also WaveformVoltage in DmmValueConstants, so the meaning of a code depends on
        /// which property it is written to.
        /// </summary>
        LbrTrig0 = 1003
    }

    /// <summary>
    /// Several names in this enum share one value, such as QueryInstrumentStatus and
    /// QueryAlrirenStatus at 1050003. Enum.ToString and Enum.GetName on such a value may return
    /// either name, so logs and comparisons should go by the number.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "T", Justification = "T refers to a thermocouple's identifier.")]
    enum DmmPropertyId
    {
        //********************** Driver Hierarchy Property IDs **********************

        // Base
        Base = 1150000,
        /// <summary>
        /// PrivateBase is 1200000, which is 50000 above Base. No listed ID falls from 1200000 up to
        /// 1250000, so the 1150xxx and 1250xxx bands stay apart.
        /// </summary>
        PrivateBase = 1200000,

        //---------------------------------------------

        // IVI
        RangeCheck = 1050002,
        /// <summary>
        /// QueryAlrirenStatus below has this same value.
        /// </summary>
        QueryInstrumentStatus = 1050003,
        /// <summary>
        /// RangeCheck through RecordCoercions take 1050002 to 1050006, and DriverSetup continues
        /// the run at 1050007.
        /// </summary>
        Cache = 1050004,
        Simulate = 1050005,
        RecordCoercions = 1050006,
        InterchangeCheck = 1050021,
        /// <summary>
        /// These IDs are not in numeric order (1050515, 1050516, 1050514, 1050302 and so on).
        /// Lookups go by value, so the order of the list has no effect.
        /// </summary>
        SpecificDriverClassSpecMajorVersion = 1050515,
        SpecificDriverClassSpecMinorVersion = 1050516,
        SpecificDriverDescription = 1050514,
        SpecificDriverPrefix = 1050302,
        SpecificDriverVendor = 1050513,
        /// <summary>
        /// Has the same value as DriverRevision in the compatibility block (1050551).
        /// </summary>
        SpecificDriverRevision = 1050551,
        ClassDriverClassSpecMajorVersion = 1050519,
        ClassDriverClassSpecMinorVersion = 1050520,
        /// <summary>
        /// Has the same value as NumChannels in the compatibility block (1050203).
        /// </summary>
        ChannelCount = 1050203,
        SupportedInstrumentModels = 1050327,
        GroupCapabilities = 1050401,

        InstrumentManufacturer = 1050511,
        InstrumentModel = 1050512,
        InstrumentFirmwareRevision = 1050510,
        LogicalName = 1050305,
        /// <summary>
        /// Has the same value as ResourceDescriptor (1050304). LogicalName sits one above it at
        /// 1050305.
        /// </summary>
        IoResourceDescriptor = 1050304,
        DriverSetup = 1050007,
        /// <summary>
        /// IoSession (1050322) and VisaRmSession (1050321) are adjacent but separate IDs, not
        /// aliases.
        /// </summary>
        IoSession = 1050322,

        // Special properties
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Both properties are needed by the driver, but they must conform to the same names as they were in 3.1.")]
        Function = 1250001,
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Both properties are needed by the driver, but they must conform to the same names as they were in 3.1.")]
        Range = 1250002,
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Both properties are needed by the driver, but they must conform to the same names as they were in 3.1.")]
        ResolutionAbsolute = 1250008,
        
        /// <summary>
        /// ResolutionDigits (1250003) and ResolutionAbsolute (1250008) are different IDs. The older
        /// name Resolution at the end of the enum aliases ResolutionDigits only.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Both properties are needed by the driver, but they must conform to the same names as they were in 3.1.")]
        ResolutionDigits = 1250003,
        
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Both properties are needed by the driver, but they must conform to the same names as they were in 3.1.")]
        TriggerDelay = 1250005,
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Both properties are needed by the driver, but they must conform to the same names as they were in 3.1.")]
        TriggerSource = 1250004,
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Both properties are needed by the driver, but they must conform to the same names as they were in 3.1.")]
        AcMaxFreq = 1250007,
        /// <summary>
        /// AcMinFreq (1250006) is listed after AcMaxFreq (1250007). As elsewhere, list order does
        /// not follow value order.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Both properties are needed by the driver, but they must conform to the same names as they were in 3.1.")]
        AcMinFreq = 1250006,
        
        // DMM specific
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Both properties are needed by the driver, but they must conform to the same names as they were in 3.1.")]
        FreqVoltageRange = 1250101,
        /// <summary>
        /// SampleCount, SampleTrigger, SampleInterval, TriggerCount and MeasCompleteDest fill
        /// 1250301 to 1250305, and that numeric order differs from the listing order.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Both properties are needed by the driver, but they must conform to the same names as they were in 3.1.")]
        MeasCompleteDest = 1250305,
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Both properties are needed by the driver, but they must conform to the same names as they were in 3.1.")]
        SampleCount = 1250301,
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Both properties are needed by the driver, but they must conform to the same names as they were in 3.1.")]
        SampleInterval = 1250303,
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Both properties are needed by the driver, but they must conform to the same names as they were in 3.1.")]
        SampleTrigger = 1250302,
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Both properties are needed by the driver, but they must conform to the same names as they were in 3.1.")]
        TriggerCount = 1250304,
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Both properties are needed by the driver, but they must conform to the same names as they were in 3.1.")]
        ApertureTime = 1250321,
        /// <summary>
        /// ApertureTime and ApertureTimeUnits are adjacent IDs. The public DmmApertureTimeUnits
        /// enum gives 0 for seconds and 1 for power line cycles, matching Seconds and
        /// PowerLineCycles in DmmValueConstants.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Both properties are needed by the driver, but they must conform to the same names as they were in 3.1.")]
        ApertureTimeUnits = 1250322,
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Both properties are needed by the driver, but they must conform to the same names as they were in 3.1.")]
        AutoRangeValue = 1250331,
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Both properties are needed by the driver, but they must conform to the same names as they were in 3.1.")]
        AutoZero = 1250332,
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Both properties are needed by the driver, but they must conform to the same names as they were in 3.1.")]
        PowerlineFreq = 1250333,
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Both properties are needed by the driver, but they must conform to the same names as they were in 3.1.")]
        TriggerSlope = 1250334,

        //---------------------------------------------

        // NI Extension
        SampleTriggerSlope = 1150010,
        /// <summary>
        /// MeasDestSlope (1150002) and SampleTriggerSlope (1150010) are separate from TriggerSlope
        /// (1250334) in the DMM-specific block.
        /// </summary>
        MeasDestSlope = 1150002,
        AdcCalibration = 1150022,
        OffsetCompOhms = 1150023,
        NumberOfAverages = 1150032,
        CurrentSource = 1150025,
        DcNoiseRejection = 1150026,
        SettleTime = 1150028,
        InputResistance = 1150029,
        Latency = 1150034,
        BufferSize = 1150037,
        ShuntValue = 1150003,
        OperationMode = 1150014,
        WaveformRate = 1150018,
        WaveformPoints = 1150019,
        WaveformCoupling = 1150027,
        /// <summary>
        /// FreqVoltageAutoRangeValue sits in the 1150xxx band, while FreqVoltageRange (1250101)
        /// sits in the 1250xxx band.
        /// </summary>
        FreqVoltageAutoRangeValue = 1150044,
        CableCompType = 1150045,
        ShortCableCompReactance = 1150046,
        ShortCableCompResistance = 1150047,
        OpenCableCompSusceptance = 1150048,
        OpenCableCompConductance = 1150049,
        LcCalculationModel = 1150052,
        DcBias = 1150053,
        LcNumberMeasToAverage = 1150055,
        SerialNumber = 1150054,
        ConfigProductNumber = 1150061,
        /// <summary>
        /// These four temperature IDs, along with TempRtdRes, use the 1250xxx band even though they
        /// are listed under NI Extension. The RTD and thermistor type and coefficient IDs use
        /// 1150120 to 1150127.
        /// </summary>
        TempTransducerType = 1250201,
        TempTcRefJuncType = 1250232,
        TempTcType = 1250231,
        TempTcFixedRefJunc = 1250233,
        TempRtdType = 1150120,
        TempRtdRes = 1250242,
        /// <summary>
        /// TempRtdA/B/C take 1150121 to 1150123 and TempThermistorA/B/C take 1150125 to 1150127,
        /// with TempThermistorType at 1150124 between them.
        /// </summary>
        TempRtdA = 1150121,
        TempRtdB = 1150122,
        TempRtdC = 1150123,
        TempThermistorType = 1150124,
        TempThermistorA = 1150125,
        TempThermistorB = 1150126,
        TempThermistorC = 1150127,

        //---------------------------------------------

        // For backwards compatibility with 1.0 versions of this driver
        QueryAlrirenStatus = 1050003,

        /// <summary>
        /// From here down, many names repeat values listed earlier. C# allows two members with one
        /// value, and Enum.Parse of either name gives the same number.
        /// </summary>
        DeferUpdate = 1050051,
        ReturnDeferredValues = 1050052,
        PrimaryError = 1050101,
        SecondaryError = 1050102,
        ErrorElaboration = 1050103,
        NumChannels = 1050203,
        SpecificPrefix = 1050302,
        ResourceDescriptor = 1050304,
        VisaRmSession = 1050321,
        EngineMajorVersion = 1050501,

        /// <summary>
        /// EngineMajorVersion (1050501) and EngineMinorVersion (1050502) have no alias.
        /// </summary>
        EngineMinorVersion = 1050502,

        SpecificDriverMajorVersion = 1050503,
        /// <summary>
        /// DriverMajorVersion and DriverMinorVersion alias SpecificDriverMajorVersion and
        /// SpecificDriverMinorVersion at 1050503 and 1050504.
        /// </summary>
        DriverMajorVersion = 1050503,
        SpecificDriverMinorVersion = 1050504,
        DriverMinorVersion = 1050504,
        DriverRevision = 1050551,
        EngineRevision = 1050553,
        /// <summary>
        /// IdQueryResponse through SampleDelayMode reuse the 1150xxx band. IdQueryResponse
        /// (1150001) is the only name one above Base.
        /// </summary>
        IdQueryResponse = 1150001,
        ChanNames = 1150004,
        AiNumChannels = 1150005,
        FilterNotch = 1150006,
        ConverPerSample = 1150007,
        StartTrigger = 1150008,
        StartTrigSlope = 1150009,
        SampleTriggerDelay = 1150011,
        OldTriggerModel = 1150012,
        AiBufferSize = 1150013,
        SampleDelayMode = 1150031,

        // for older version compatibility
        Resolution = 1250003
    }

    /// <summary>
    /// Sample trigger sources. Interval (10) appears only here among the four enums, and the other
    /// codes match DmmTriggerSourceIdentifier one for one.
    /// </summary>
    enum DmmSampleTriggerIdentifier
    {
        // Define Sample Trigger Identifier
        Immediate = 1,
        External = 2,
        SoftwareTrigger = 3,
        /// <summary>
        /// 10 sits between SoftwareTrigger (3) and Ttl0 (111) and equals Interval in
        /// DmmValueConstants.
        /// </summary>
        Interval = 10,
        Ttl0 = 111,
        Ttl1 = 112,
        Ttl2 = 113,
        Ttl3 = 114,
        Ttl4 = 115,
        Ttl5 = 116,
        Ttl6 = 117,
        Ttl7 = 118,
        /// <summary>
        /// PxiStar (131) stands apart from the Ttl run 111 to 118.
        /// </summary>
        PxiStar = 131,
        LbrTrig1 = 1004,
        /// <summary>
        /// AuxTrig1 (1001) is listed after LbrTrig1 (1004). Here and in the next enum, list order
        /// and numeric order differ.
        /// </summary>
        AuxTrig1 = 1001
    }

    /// <summary>
    /// Uses the sample-trigger codes without Interval. Casting 10 to this type still compiles, but
    /// it gives a value with no member name, and Enum.IsDefined returns false for it.
    /// </summary>
    enum DmmTriggerSourceIdentifier
    {
        // Define Trigger Source Identifier
        Immediate = 1,
        External = 2,
        SoftwareTrigger = 3,
        Ttl0 = 111,
        Ttl1 = 112,
        Ttl2 = 113,
        Ttl3 = 114,
        Ttl4 = 115,
        Ttl5 = 116,
        Ttl6 = 117,
        Ttl7 = 118,
        PxiStar = 131,
        LbrTrig1 = 1004,
        AuxTrig1 = 1001,
    }
}
