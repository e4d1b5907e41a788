using System;
using System.Linq;

namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Values are the driver's numeric codes and must not be renumbered. Here the codes equal the
    /// wire counts.
    /// </summary>
    internal enum ACExcitWireMode : int
    {
        ACExcitWireMode4Wire = 4,
        ACExcitWireMode5Wire = 5,
        ACExcitWireMode6Wire = 6,
    }

    /// <summary>
    /// The ADC Timing Modes.
    /// </summary>
    internal enum ADCTimingMode : int
    {
        /// <summary>
        /// The automatic.
        /// </summary>
        Automatic = 16097,

        /// <summary>
        /// The high resolution.
        /// </summary>
        HighResolution = 10195,

        /// <summary>
        /// The high speed.
        /// </summary>
        HighSpeed = 14712,
        /// <summary>
        /// Modes tuned to reject 50 Hz or 60 Hz mains interference, which trades speed for
        /// rejection.
        /// </summary>
        Best50HzRejection = 14713,
        Best60HzRejection = 14714,

        /// <summary>
        /// The custom.
        /// </summary>
        Custom = 10137,
    }

    internal enum AINativeUnits : int
    {
        Volts = 10348,
        VoltsPerVolt = 14663,
    }

    /// <summary>
    /// Values are driver codes. HighImpedance is shared with AOPowerUpOutputBehavior, which uses
    /// the same code.
    /// </summary>
    internal enum AOIdleOutputBehavior : int
    {
        ZeroVolts = 12526,
        HighImpedance = 12527,
        MaintainExistingValue = 12528,
    }

    /// <summary>
    /// Initial Output Value of Analog Output.
    /// </summary>
    internal enum AOPowerUpOutputBehavior : int
    {
        /// <summary>
        /// The voltage.
        /// </summary>
        Voltage = 10322,

        /// <summary>
        /// The current.
        /// </summary>
        Current = 10134,

        /// <summary>
        ///The high impedance.<see cref="AOIdleOutputBehavior.HighImpedance"/>
        /// </summary>
        HighImpedance = 12527,
    }

    internal enum AccelChargeSensitivityUnits : int
    {
        PicoCoulombsPerG = 16099,
        PicoCoulombsPerMetersPerSecondSquared = 16100,
        PicoCoulombsPerInchesPerSecondSquared = 16101,
    }

    /// <summary>
    /// Electrical units of sensitivity
    /// </summary>
    internal enum AccelSensitivityUnits : int
    {
        mVoltsPerG = 12509,
        VoltsPerG = 12510,
    }

    /// <summary>
    /// Units in which to expect acceleration data. If you choose FromCustumScale, you must select a custom scale using channel.ScaleName.
    /// </summary>
    internal enum AccelUnits : int
    {
        G = 10186,
        MetersPerSecondSquared = 12470,
        InchesPerSecondSquared = 12471,
        /// <summary>
        /// The code 10065 is reused by every FromCustomScale member, so values can repeat across
        /// enums.
        /// </summary>
        FromCustomScale = 10065,
    }

    internal enum AcquisitionProcessingType : int
    {
        UnscaledSeperateChannelsAndAverage = 14715,
        ScaledCombineChannelsAndAverage = 14716,
        UnscaledSeperateChannelsHanningWindowAndAverage = 14717,
        None = 14718,
        ReadScaledData = 14741,
        ReadUnscaledData = 14742,
    }

    /// <summary>
    /// Acquisition mode while recording
    /// </summary>
    internal enum AcquisitionRecordType : int
    {
        /// <summary>
        /// These are driver codes that differ from AcquisitionType, where Finite is 10178, so do
        /// not cast one enum to the other.
        /// </summary>
        Finite = 10177,
        Continuous = 10122,
    }

    /// <summary>
    /// Acquisition mode while reading
    /// </summary>
    internal enum AcquisitionType : int
    {
        Finite = 10178,
        Continuous = 10123,
        HWTimedSinglePoint = 12522,
    }

    internal enum ActiveLevel : int
    {
        Above = 10093,
        Below = 10107,
    }

    /// <summary>
    /// "active" has the same meaning at the legacy type Edge,
    ///    whereas "inactive" has the Opposite meaning of the "legacy" Edge.
    /// </summary>
    internal enum ActiveOrInactiveEdgeSelection : int
    {
        Active = 14617,
        Inactive = 14618,
    }

    internal enum AltRef : int
    {
        MSL = 16005,
        HAE = 16006,
    }

    internal enum AnalogComparisonType : int
    {
        Edge = 10422,
        /// <summary>
        /// In the Inside window, the value of an input channel must be in between Upper Threshold and Lower Threshold.
        /// </summary>
        Window = 10423,
    }

    internal enum AnalogPath : int
    {
        Main = 11459,
        Direct = 11460,
        FixedLowGain = 11461,
        FixedHighGain = 11462,
    }

    /// <summary>
    /// Units of angle. If you choose FromCustomScale, you must select a custom scale using channel.ScaleName.
    /// </summary>
    internal enum AngleUnits : int
    {
        Degrees = 10146,
        Radians = 10273,
        Ticks = 10304,
        FromCustomScale = 10065,
    }

    /// <summary>
    /// Units of angular velocity. If you choose FromCustomScale, you must select a custom scale using channel.ScaleName.
    /// </summary>
    internal enum AngularVelocityUnits : int
    {
        RPM = 16080,
        RadiansPerSecond = 16081,
        DegreesPerSecond = 16082,
        FromCustomScale = 10065,
    }

    internal enum AntStatus : int
    {
        Unknown = 12588,
        Normal = 10459,
        Absent = 15994,
        Overcurrent = 15995,
    }

    /// <summary>
    /// The type of the associated resource Information.
    /// </summary>
    internal enum AssociatedResourceIDsInterpretation : int
    {
        None = 15981,

        DevNames = 15982,
    }

    /// <summary>
    /// The AttributeDataType property returns the data type of this attribute.
    /// </summary>
    internal enum AttributeDataType : int
    {
        /// <summary>
        /// These are plain ordinal codes, not driver codes, and Unknown stays at zero as the
        /// default.
        /// </summary>
        Unknown = 0,
        Boolean = 1,
        I32 = 2,
        U32 = 3,
        I64 = 4,
        U64 = 5,
        F64 = 6,
        String = 7,
        GUID = 8,
        BooleanVector = 9,
        I32Vector = 10,
        U32Vector = 11,
        I64Vector = 12,
        U64Vector = 13,
        F64Vector = 14,
        StringVector = 15,
        GUIDVector = 16,
        Timestamp = 17,
    }

    internal enum AttributeState : int
    {
        /// <summary>
        /// Plain ordinal states, expected to move forward from Initializing to Verified.
        /// </summary>
        Initializing = 0,
        NotVerified = 1,
        Verifying = 2,
        Verified = 3,
    }

    /// <summary>
    /// Determines whether or not to enable automatic computation of the zero point correction
    /// voltage and subsequent subtraction from the signal being measured.
    /// </summary>
    internal enum AutoZeroType : int
    {
        None = 10230,
        Once = 10244,
        EverySample = 10164,
    }

    internal enum BreakMode : int
    {
        NoAction = 10227,
        BreakBeforeMake = 10110,
        BreakAfterMake = 10358,
    }

    /// <summary>
    /// Defines the configuration of a Wheatstone bridge.  
    /// </summary>
    internal enum BridgeConfiguration : int
    {
        FullBridge = 10182,
        HalfBridge = 10187,
        QuarterBridge = 10270,
        /// <summary>
        /// Quarter-bridge variants that name the internal completion resistor value in ohms, 120 or
        /// 350.
        /// </summary>
        QuarterBridge120OhmCompletionResistor = 16163,
        QuarterBridge350OhmCompletionResistor = 16164,
        /// <summary>
        /// The device does not multiplex a Wheatstone bridge.  
        /// </summary>
        NoBridge = 10228,
    }

    /// <summary>
    /// Options for expected bridge input when measuring a bridge signal directly as voltage (Volts Per Volt)
    /// </summary>
    internal enum BridgeElectricalUnits : int
	{
		/// <summary>
		/// The same codes as BridgeUnits.VoltsPerVolts and mVoltsPerVolt, so these members convert
		/// to each other by value.
		/// </summary>
		VoltsPerVolt = 15896,
        mVoltsPerVolt = 15897,
    }

    /// <summary>
    /// Options for expected bridge input when measuring a bridge signal directly as physical units (Newtons, Pounds, ... InchPounds)
    /// </summary>
    internal enum BridgePhysicalUnits : int
    {
        Newtons = 15875,
        Pounds = 15876,
        KilogramForce = 15877,
        Pascals = 10081,
        Bar = 15880,
        PoundsPerSqInch = 15879,
        NewtonMeters = 15881,
        InchOunces = 15882,
        InchPounds = 15883,
        FootPounds = 15884,
    }

    internal enum BridgeShuntCalSource : int
	{
        /// <summary>
        /// The device driver chooses where to shunt CalA to.  
        /// </summary>
        LetDriverChoose = -1,

        /// <summary>
        /// The device calibrates bridge AI tasks using its built-in shunt connections. 
        /// </summary>
        BuiltIn = 10200,
        
        /// <summary>
        /// The user has provided an external shunt connection for AI tasks based on the device documentation.  
        /// </summary>
        UserProvided = 10167,
    }

    /// <summary>
    /// Options for expected bridge input
    /// </summary>
    internal enum BridgeUnits : int
    {
        VoltsPerVolts = 15896,
        mVoltsPerVolt = 15897,
        FromCustomScale = 10065,
        FromTEDS = 12516,
    }

    /// <summary>
    /// The bus type of the device.
    /// </summary>
    internal enum BusType : int
    {
        PCI = 12582,
        PCIe = 13612,
        PXI = 12583,
        PXIe = 14706,
        SCXI = 12584,
        SCC = 14707,
        PCCard = 12585,
        USB = 12586,
        BusType1394 = 12587,
        /// <summary>
        /// The same code as AntStatus.Unknown. It can be shared because both enums carry driver
        /// codes.
        /// </summary>
        Unknown = 12588,
        CompactDAQ = 14637,
        CompactRIO = 16143,
        TCPIP = 14828,
        SwitchBlock = 15870,
        Accessory = 15874,
        FieldDAQ = 16148,
    }

    internal enum CJCCapability : int
    {
        None = 11456,
        NonScannable = 11457,
        Scannable = 11458,
    }


}
