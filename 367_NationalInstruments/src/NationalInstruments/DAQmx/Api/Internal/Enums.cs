// The enums of the shared internal driver layer that this copy of it lacks; 371 holds the same layer
// (src/DAQmx/Api/Internal/Enums.cs, Enums.2.cs), where these declarations stand.
namespace NationalInstruments.DAQmx.Api.Internal
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The values equal the wire counts, so a cast to int gives 4, 5 or 6 directly.
    /// </summary>
    internal enum ACExcitWireMode : int
    {
        FourWire = 4,
        FiveWire = 5,
        SixWire = 6,
    }

    /// <summary>
    /// default(ADCTimingMode) is 0, which is no member here, so an unset value of this type holds
    /// no valid setting. The same holds for every enum in this file whose members are all nonzero.
    /// </summary>
    internal enum ADCTimingMode : int
    {
        Automatic = 16097,
        HighResolution = 10195,
        HighSpeed = 14712,
        Best50HzRejection = 14713,
        Best60HzRejection = 14714,
        Custom = 10137,
    }

    /// <summary>
    /// 0 is a member here, so an unset value reads as LabVIEW rather than as invalid.
    /// </summary>
    internal enum ADE : int
    {
        LabVIEW = 0,
        Cvi = 1,
        MStudio = 2,
    }

    /// <summary>
    /// With sequential layout this is a double followed by an int. Keep that order and those types
    /// wherever the struct is marshalled.
    /// </summary>
    internal struct AOExpirState
    {
        public double ExpirState;
        public int OutputType;
    }

    internal enum AOIdleOutputBehavior : int
    {
        ZeroVolts = 12526,
        HighImpedance = 12527,
        MaintainExistingValue = 12528,
    }

    internal enum AOOutputChannelType : int
    {
        Voltage = 10322,
        Current = 10134,
        FunctionGeneration = 14750,
    }

    /// <summary>
    /// Voltage and Current share numbers with AOOutputChannelType, and HighImpedance with
    /// AOIdleOutputBehavior, so a cast between these types keeps the matching member.
    /// </summary>
    internal enum AOPowerUpOutputBehavior : int
    {
        Voltage = 10322,
        Current = 10134,
        HighImpedance = 12527,
    }

    internal struct AOPowerUpState
    {
        public double State;
        public int ChannelType;
    }

    internal enum AccelChargeSensitivityUnits : int
    {
        PicoCoulombsPerG = 16099,
        PicoCoulombsPerMetersPerSecondSquared = 16100,
        PicoCoulombsPerInchesPerSecondSquared = 16101,
    }

    internal enum AccelSensitivityUnits1 : int
    {
        MillivoltsPerG = 12509,
        VoltsPerG = 12510,
    }

    internal enum AccelUnits2 : int
    {
        G = 10186,
        MetersPerSecondSquared = 12470,
        InchesPerSecondSquared = 12471,
        FromCustomScale = 10065,
    }

    internal enum AcquisitionType : int
    {
        FiniteSamples = 10178,
        ContinuousSamples = 10123,
        HardwareTimedSinglePoint = 12522,
    }

    /// <summary>
    /// 0 is Commit, so an unset value means Commit. Action and EndCalAction carry the same two
    /// values and cast to each other unchanged.
    /// </summary>
    internal enum Action : int
    {
        Commit = 0,
        Cancel = 1,
    }

    internal enum ActiveLevel : int
    {
        AboveLevel = 10093,
        BelowLevel = 10107,
    }

    /// <summary>
    /// FromCustomScale is 10065 in every unit enum here, so that value alone does not say which
    /// quantity it belongs to.
    /// </summary>
    internal enum AngleUnits1 : int
    {
        Degrees = 10146,
        Radians = 10273,
        FromCustomScale = 10065,
    }

    internal enum AngleUnits2 : int
    {
        Degrees = 10146,
        Radians = 10273,
        Ticks = 10304,
        FromCustomScale = 10065,
    }

    internal enum AngularVelocityUnits : int
    {
        RPM = 16080,
        RadiansPerSecond = 16081,
        DegreesPerSecond = 16082,
        FromCustomScale = 10065,
    }

    internal enum AutoZeroType1 : int
    {
        None = 10230,
        Once = 10244,
        EverySample = 10164,
    }

    internal enum BreakMode : int
    {
        NoAction = 10227,
        BreakBeforeMake = 10110,
    }

    /// <summary>
    /// The numbered variants hold subsets of one value set. FullBridge and HalfBridge have the same
    /// numbers in every BridgeConfiguration type, so a cast between these types keeps those
    /// members. A member missing from the target type casts to an undefined value.
    /// </summary>
    internal enum BridgeConfiguration : int
    {
        FullBridge = 10182,
        HalfBridge = 10187,
        NoBridge = 10228,
    }

    internal enum BridgeConfiguration1 : int
    {
        FullBridge = 10182,
        HalfBridge = 10187,
        QuarterBridge = 10270,
        NoBridge = 10228,
    }

    internal enum BridgeConfiguration2 : int
    {
        FullBridge = 10182,
        HalfBridge = 10187,
        QuarterBridge350OhmCompletionResistor = 16163,
        QuarterBridge120OhmCompletionResistor = 16164,
    }

    internal enum BridgeElectricalUnits : int
    {
        VoltsPerVolt = 15896,
        MillivoltsPerVolt = 15897,
    }

    internal enum BridgePhysicalUnits : int
    {
        Newtons = 15875,
        Pounds = 15876,
        KilogramForce = 15877,
        Pascals = 10081,
        PoundsPerSquareInch = 15879,
        Bar = 15880,
        NewtonMeters = 15881,
        InchOunces = 15882,
        InchPounds = 15883,
        FootPounds = 15884,
    }

    internal enum BridgeShuntCalSource : int
    {
        BuiltIn = 10200,
        UserProvided = 10167,
    }

    internal enum BridgeUnits : int
    {
        VoltsPerVolt = 15896,
        MillivoltsPerVolt = 15897,
        FromCustomScale = 10065,
        FromTeds = 12516,
    }

    /// <summary>
    /// Unknown is an explicit member with its own number, not the default 0.
    /// </summary>
    internal enum BusType : int
    {
        Pci = 12582,

        Pcie = 13612,

        Pxi = 12583,

        Pxie = 14706,

        Scxi = 12584,

        Scc = 14707,

        PCCard = 12585,

        Usb = 12586,

        CompactDaq = 14637,

        CompactRio = 16143,

        Tcpip = 14828,

        Unknown = 12588,

        SwitchBlock = 15870,

    }

    internal enum CIMeasurementType : int
    {
        CountEdges = 10125,
        Frequency = 10179,
        Period = 10256,
        PulseWidth = 10359,
        SemiPeriod = 10289,
        PulseFrequency = 15864,
        PulseTime = 15865,
        PulseTicks = 15866,
        DutyCycle = 16070,
        AngularEncoder = 10360,
        LinearEncoder = 10361,
        VelocityAngularEncoder = 16078,
        VelocityLinearEncoder = 16079,
        TwoEdgeSeparation = 10267,
        GpsTimestamp = 10362,
        Timestamp = 15986,
    }

    internal enum CJCSource1 : int
    {
        BuiltIn = 10200,
        ConstantValue = 10116,
        Channel = 10113,
    }

    internal enum COOutputType : int
    {
        PulseTime = 10269,
        PulseFrequency = 10119,
        PulseTicks = 10268,
    }

    /// <summary>
    /// Field order fixes the sequential layout: lsb first, then msb, 16 bytes in all. Reordering
    /// fields or changing their types breaks any call that marshals this struct. DaqTypeConversion
    /// shows how the two halves map to a date.
    /// </summary>
    internal struct CVITime
    {
        public ulong lsb;
        public long msb;
    }

    internal enum CalibrationMode1 : int
    {
        Voltage = 10322,
        Bridge = 15908,
    }

    internal enum CalibrationMode2 : int
    {
        Voltage = 10322,
        Charge = 16105,
    }

    internal enum CalibrationOutputChannelType : int
    {
        Voltage = 10322,
        Current = 10134,
    }

    internal enum CalibrationTerminalConfig : int
    {
        Diff = 10106,
        PseudoDiff = 12529,
    }

    /// <summary>
    /// Members must be powers of two so they can be combined with |, so the next one would be 2.
    /// </summary>
    [System.Flags]
    internal enum Callback : int
    {
        SynchronousEventCallbacks = 1,
    }

    internal enum ChannelType : int
    {
        AI = 10100,
        AO = 10102,
        DI = 10151,
        DO = 10153,
        CI = 10131,
        CO = 10132,
        Nav = 15985,
    }

    internal enum ChargeUnits : int
    {
        Coulombs = 16102,
        PicoCoulombs = 16103,
        FromCustomScale = 10065,
    }

    internal enum ConstrainedGenMode : int
    {
        Unconstrained = 14708,
        FixedHighFrequency = 14709,
        FixedLowFrequency = 14710,
        Fixed50PercentDutyCycle = 14711,
    }

    /// <summary>
    /// These are powers of two, so several couplings combine into one value and are tested with a
    /// mask. The next free bit is 64. The numbers differ from those of Coupling1 and Coupling2, so
    /// casting between these types yields unrelated values.
    /// </summary>
    [System.Flags]
    internal enum CouplingTypes : int
    {
        AC = 1,
        DC = 2,
        Ground = 4,
        HFReject = 8,
        LFReject = 16,
        NoiseReject = 32,
    }

    /// <summary>
    /// Members are distinct bits that combine with |, e.g. Overwrite | AllowInteractiveEditing = 3;
    /// 0 means no option and has no name.
    /// </summary>
    [System.Flags]
    internal enum Save : int
    {
        Overwrite = 1,
        AllowInteractiveEditing = 2,
        AllowInteractiveDeletion = 4
    }

    internal enum TimestampEvent : int
    {
        StartTrigger = 12491,
        ReferenceTrigger = 12490,
        ArmStartTrigger = 14641,
        FirstSample = 16130
    }

    /// <summary>
    /// Bit flags, unlike the TriggerUsage codes, so a set of usages combines as e.g. Start |
    /// Reference = 12; converting from TriggerUsage needs a mapping.
    /// </summary>
    [System.Flags]
    internal enum TriggerUsageTypes : int
    {
        Advance = 1,
        Pause = 2,
        Reference = 4,
        Start = 8,
        Handshake = 16,
        ArmStart = 32
    }

    // AIMeasurementType and ProductCategory stand in no copy of this layer; their codes are those of 371's
    // NationalInstruments.DAQmx.Internal.UsageTypeAI and ProductCategory, under the names the callers use.
    internal enum AIMeasurementType : int
    {
        Voltage = 10322,
        VoltageACRMS = 10350,
        VoltageCustomWithExcitation = 10323,
        Current = 10134,
        CurrentACRMS = 10351,
        CurrentCustomWithExcitation = 10136,
        FrequencyVoltage = 10181,
        PeriodVoltage = 10257,
        Resistance = 10278,
        Thermocouple = 10303,
        Thermistor = 10302,
        TemperatureBuiltInSensor = 10311,
        Rtd = 10301,
        Lvdt = 10352,
        Rvdt = 10353,
        EddyCurrentProximityProbe = 14835,
        Microphone = 10354,
        StrainGage = 10300,
        RosetteStrainGage = 15980,
        Accelerometer = 10355,
        AccelerationAccelerometerCurrentInput = 10356,
        AccelerationCharge = 16104,
        Acceleration4WireDCVoltage = 16106,
        VelocityIepeSensor = 15966,
        ForceIepeSensor = 15895,
        ForceBridge = 15899,
        Bridge = 15908,
        TorqueBridge = 15905,
        PressureBridge = 15902,
        DiodeTest = 10357,
        Teds = 12531,
        Charge = 16105
    }

    internal enum ProductCategory : int
    {
        MSeriesDAQ = 14643,
        XSeriesDAQ = 15858,
        ESeriesDAQ = 14642,
        SSeriesDAQ = 14644,
        BSeriesDAQ = 14662,
        SCSeriesDAQ = 14645,
        USBDAQ = 14646,
        AOSeries = 14647,
        DigitalIO = 14648,
        TIOSeries = 14661,
        DSA = 14649,
        Switches = 14650,
        CompactDAQChassis = 14658,
        CompactRIOChassis = 16144,
        CSeriesModule = 14659,
        SCXIModule = 14660,
        SCCConnectorBlock = 14704,
        SCCModule = 14705,
        NIELVIS = 14755,
        NetworkDAQ = 14829,
        SCExpress = 15886,
        Unknown = 12588,
        FieldDAQ = 16151
    }

    // Plain ordinal states, as 371's NationalInstruments.DAQmx.Internal.AttributeState gives them.
    internal enum AttributeState : int
    {
        Initializing = 0,
        NotVerified = 1,
        Verifying = 2,
        Verified = 3
    }

    // The power samples as the driver reads them (DaqTask.ReadPower*): fields, so that they can be
    // passed by reference.
    internal struct AIPowerMeasurement
    {
        public double Voltage;
        public double Current;
    }

    internal struct AIUnscaledPowerMeasurement
    {
        public short Voltage;
        public short Current;
    }

    // Absolute times and time intervals as the driver passes them (DaqTypeConversion).
    internal struct CVIAbsoluteTime
    {
        public CVITime cviTime;
    }

    internal struct CVITimeInterval
    {
        public CVITime cviTime;
    }

    // The status codes the string reads retry on (the same pair that DaqTask.GetTaskName checks).
    internal enum ErrorCode : int
    {
        BufferTooSmallForString = -200234,
        PropertyValNotSupportedByHrdware = 200026
    }

    // The driver's 32-bit booleans, as the system calls take them.
    internal static class Tristate
    {
        public const int False = 0;
        public const int True = 1;
    }

    // The output types of AOPowerUpState.ChannelType, an int: the codes of AOPowerUpOutputBehavior.
    internal static class AOPowerUpOutputBehaviorInternal
    {
        public const int Voltage = (int)AOPowerUpOutputBehavior.Voltage;
        public const int Current = (int)AOPowerUpOutputBehavior.Current;
        public const int HighImpedance = (int)AOPowerUpOutputBehavior.HighImpedance;
    }
}
