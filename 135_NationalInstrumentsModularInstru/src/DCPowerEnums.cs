using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    // The driver's enums. Each value is the number the native driver takes and returns for the setting, from
    // DCPowerValueConstants; the properties cast the raw integer to and from these types.

    /// <summary>Specifies the edge of a digital edge trigger.</summary>
    public enum DCPowerTriggerEdge
    {
        Rising = DCPowerValueConstants.Rising,
        Falling = DCPowerValueConstants.Falling,
    }

    /// <summary>Specifies the polarity of an exported event pulse.</summary>
    public enum DCPowerPulsePolarity
    {
        ActiveHigh = DCPowerValueConstants.ActiveHigh,
        ActiveLow = DCPowerValueConstants.ActiveLow,
    }

    /// <summary>Specifies the output state to query.</summary>
    public enum DCPowerMeasurementOutputState
    {
        ConstantVoltage = DCPowerValueConstants.OutputConstantVoltage,
        ConstantCurrent = DCPowerValueConstants.OutputConstantCurrent,
        OverVoltage = DCPowerValueConstants.OutputOverVoltage,
        OverCurrent = DCPowerValueConstants.OutputOverCurrent,
        Unregulated = DCPowerValueConstants.OutputUnregulated,
    }

    /// <summary>Specifies what a measurement measures.</summary>
    public enum DCPowerMeasurementType
    {
        Current = DCPowerValueConstants.MeasureCurrent,
        Voltage = DCPowerValueConstants.MeasureVoltage,
    }

    /// <summary>Specifies the type of the Start trigger.</summary>
    public enum DCPowerStartTriggerType
    {
        None = DCPowerValueConstants.None,
        DigitalEdge = DCPowerValueConstants.DigitalEdge,
        SoftwareEdge = DCPowerValueConstants.SoftwareEdge,
    }

    /// <summary>Specifies the type of the Source trigger.</summary>
    public enum DCPowerSourceTriggerType
    {
        None = DCPowerValueConstants.None,
        DigitalEdge = DCPowerValueConstants.DigitalEdge,
        SoftwareEdge = DCPowerValueConstants.SoftwareEdge,
    }

    /// <summary>Specifies the type of the Measure trigger.</summary>
    public enum DCPowerMeasureTriggerType
    {
        None = DCPowerValueConstants.None,
        DigitalEdge = DCPowerValueConstants.DigitalEdge,
        SoftwareEdge = DCPowerValueConstants.SoftwareEdge,
    }

    /// <summary>Specifies the type of the Sequence Advance trigger.</summary>
    public enum DCPowerSequenceAdvanceTriggerType
    {
        None = DCPowerValueConstants.None,
        DigitalEdge = DCPowerValueConstants.DigitalEdge,
        SoftwareEdge = DCPowerValueConstants.SoftwareEdge,
    }

    /// <summary>Specifies the type of the Pulse trigger.</summary>
    public enum DCPowerPulseTriggerType
    {
        None = DCPowerValueConstants.None,
        DigitalEdge = DCPowerValueConstants.DigitalEdge,
        SoftwareEdge = DCPowerValueConstants.SoftwareEdge,
    }

    /// <summary>Specifies the signal to export.</summary>
    public enum DCPowerSignalSource
    {
        SourceCompleteEvent = DCPowerValueConstants.SourceCompleteEvent,
        MeasureCompleteEvent = DCPowerValueConstants.MeasureCompleteEvent,
        SequenceIterationCompleteEvent = DCPowerValueConstants.SequenceIterationCompleteEvent,
        SequenceEngineDoneEvent = DCPowerValueConstants.SequenceEngineDoneEvent,
        PulseCompleteEvent = DCPowerValueConstants.PulseCompleteEvent,
        ReadyForPulseTriggerEvent = DCPowerValueConstants.ReadyForPulseTriggerEvent,
        StartTrigger = DCPowerValueConstants.StartTrigger,
        SourceTrigger = DCPowerValueConstants.SourceTrigger,
        MeasureTrigger = DCPowerValueConstants.MeasureTrigger,
        SequenceAdvanceTrigger = DCPowerValueConstants.SequenceAdvanceTrigger,
        PulseTrigger = DCPowerValueConstants.PulseTrigger,
    }

    /// <summary>Specifies the output capacitance.</summary>
    public enum DCPowerSourceOutputCapacitance
    {
        Low = DCPowerValueConstants.Low,
        High = DCPowerValueConstants.High,
    }

    /// <summary>Specifies the method the output uses to generate.</summary>
    public enum DCPowerSourceOutputFunction
    {
        DCVoltage = DCPowerValueConstants.DcVoltage,
        DCCurrent = DCPowerValueConstants.DcCurrent,
        PulseVoltage = DCPowerValueConstants.PulseVoltage,
        PulseCurrent = DCPowerValueConstants.PulseCurrent,
    }

    /// <summary>Specifies whether the output sources a single point or a sequence.</summary>
    public enum DCPowerSourceMode
    {
        SinglePoint = DCPowerValueConstants.SinglePoint,
        Sequence = DCPowerValueConstants.Sequence,
    }

    /// <summary>Specifies the transient response of the output.</summary>
    public enum DCPowerSourceTransientResponse
    {
        Normal = DCPowerValueConstants.Normal,
        Fast = DCPowerValueConstants.Fast,
        Slow = DCPowerValueConstants.Slow,
        Custom = DCPowerValueConstants.Custom,
    }

    /// <summary>Specifies whether the voltage level range is chosen automatically.</summary>
    public enum DCPowerSourceVoltageLevelAutorange
    {
        Off = DCPowerValueConstants.Off,
        On = DCPowerValueConstants.On,
    }

    /// <summary>Specifies whether the voltage limit range is chosen automatically.</summary>
    public enum DCPowerSourceVoltageLimitAutorange
    {
        Off = DCPowerValueConstants.Off,
        On = DCPowerValueConstants.On,
    }

    /// <summary>Specifies whether the current level range is chosen automatically.</summary>
    public enum DCPowerSourceCurrentLevelAutorange
    {
        Off = DCPowerValueConstants.Off,
        On = DCPowerValueConstants.On,
    }

    /// <summary>Specifies whether the current limit range is chosen automatically.</summary>
    public enum DCPowerSourceCurrentLimitAutorange
    {
        Off = DCPowerValueConstants.Off,
        On = DCPowerValueConstants.On,
    }

    /// <summary>Specifies whether compliance limits are symmetric or asymmetric.</summary>
    public enum DCPowerComplianceLimitSymmetry
    {
        Symmetric = DCPowerValueConstants.ComplianceLimitSymmetrySymmetric,
        Asymmetric = DCPowerValueConstants.ComplianceLimitSymmetryAsymmetric,
    }

    /// <summary>Specifies where self-calibration results are kept.</summary>
    public enum DCPowerSelfCalibrationPersistence
    {
        KeepInMemory = DCPowerValueConstants.KeepInMemory,
        WriteToEeprom = DCPowerValueConstants.WriteToEeprom,
    }

    /// <summary>Specifies the power source the device uses.</summary>
    public enum DCPowerPowerSource
    {
        Internal = DCPowerValueConstants.Internal,
        Auxiliary = DCPowerValueConstants.Auxiliary,
        Automatic = DCPowerValueConstants.Automatic,
    }

    /// <summary>Indicates the power source the device is using.</summary>
    public enum DCPowerPowerSourceInUse
    {
        Internal = DCPowerValueConstants.Internal,
        Auxiliary = DCPowerValueConstants.Auxiliary,
    }

    /// <summary>Specifies when measurements are taken.</summary>
    public enum DCPowerMeasurementWhen
    {
        AutomaticallyAfterSourceComplete = DCPowerValueConstants.AutomaticallyAfterSourceComplete,
        OnDemand = DCPowerValueConstants.OnDemand,
        OnMeasureTrigger = DCPowerValueConstants.OnMeasureTrigger,
    }

    /// <summary>Specifies whether measurements are sensed locally or remotely.</summary>
    public enum DCPowerMeasurementSense
    {
        Local = DCPowerValueConstants.Local,
        Remote = DCPowerValueConstants.Remote,
    }

    /// <summary>Specifies the units of the aperture time.</summary>
    public enum DCPowerMeasureApertureTimeUnits
    {
        Seconds = DCPowerValueConstants.Seconds,
        PowerLineCycles = DCPowerValueConstants.PowerLineCycles,
    }

    /// <summary>Specifies the power line frequency; each value is the frequency in hertz.</summary>
    public enum DCPowerMeasurementPowerLineFrequency
    {
        Fifty = (int)DCPowerValueConstants._50Hertz,
        Sixty = (int)DCPowerValueConstants._60Hertz,
    }

    /// <summary>Specifies the auto-zero mode of measurements.</summary>
    public enum DCPowerMeasurementAutoZero
    {
        Off = DCPowerValueConstants.Off,
        Once = DCPowerValueConstants.Once,
        On = DCPowerValueConstants.On,
    }

    /// <summary>Specifies the DC noise rejection of measurements.</summary>
    public enum DCPowerMeasurementNoiseRejection
    {
        SecondOrder = DCPowerValueConstants.DcNoiseRejectionSecondOrder,
        Normal = DCPowerValueConstants.DcNoiseRejectionNormal,
        HighOrder = DCPowerValueConstants.DcNoiseRejectionHighOrder,
    }

    /// <summary>
    /// The properties an advanced sequence can change from step to step; each value is the property's identifier,
    /// which CreateAdvancedSequence hands to the driver.
    /// </summary>
    public enum DCPowerAdvancedSequenceProperty
    {
        OutputFunction = DCPowerPropertyId.OutputFunction,
        OutputEnabled = DCPowerPropertyId.OutputEnabled,
        OutputResistance = DCPowerPropertyId.OutputResistance,
        TransientResponse = DCPowerPropertyId.TransientResponse,
        VoltageLevel = DCPowerPropertyId.VoltageLevel,
        VoltageLevelRange = DCPowerPropertyId.VoltageLevelRange,
        VoltageLimit = DCPowerPropertyId.VoltageLimit,
        VoltageLimitRange = DCPowerPropertyId.VoltageLimitRange,
        CurrentLevel = DCPowerPropertyId.CurrentLevel,
        CurrentLevelRange = DCPowerPropertyId.CurrentLevelRange,
        CurrentLimit = DCPowerPropertyId.CurrentLimit,
        CurrentLimitRange = DCPowerPropertyId.CurrentLimitRange,
        PulseVoltageLevel = DCPowerPropertyId.PulseVoltageLevel,
        PulseCurrentLevel = DCPowerPropertyId.PulseCurrentLevel,
        PulseBiasVoltageLevel = DCPowerPropertyId.PulseBiasVoltageLevel,
        PulseBiasCurrentLevel = DCPowerPropertyId.PulseBiasCurrentLevel,
        PulseOnTime = DCPowerPropertyId.PulseOnTime,
        PulseOffTime = DCPowerPropertyId.PulseOffTime,
        SourceDelay = DCPowerPropertyId.SourceDelay,
        ApertureTime = DCPowerPropertyId.ApertureTime,
        ApertureTimeUnits = DCPowerPropertyId.ApertureTimeUnits,
        Sense = DCPowerPropertyId.Sense,
    }
}
