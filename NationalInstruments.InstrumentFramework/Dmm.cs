// Written for the tree: the digital-multimeter instrument class ("Dmm") that the DMM capability plug-in (376)
// implements and the host drives: the measurement functions and their settings, the ranges a function offers and
// the device capabilities, with the members the plug-in uses.
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.Dmm
{
    /// <summary>
    /// The measurement functions. The capabilities the driver reports name some of them otherwise (AC voltage, AC
    /// current, diode): those names are the same functions.
    /// </summary>
    public enum MeasurementType
    {
        DCVoltage,
        VoltageAC,
        DCCurrent,
        CurrentAC,
        TwoWireResistance,
        FourWireResistance,
        Frequency,
        Period,
        ACVoltageDCCoupled,
        Capacitance,
        Inductance,
        DiodeForwardVoltage,
        TwoWireResistanceWithoutCurrentSource,
        Temperature,
        WaveformCurrent,
        WaveformVoltage,
        ACVoltage = VoltageAC,
        ACCurrent = CurrentAC,
        Diode = DiodeForwardVoltage,
    }

    /// <summary>A fixed range, a range the device picks before each measurement, or one it picks once.</summary>
    public enum AutoRange
    {
        NoAutoRange,
        UserDefinedAutoRange,
        SampleValueAutoRange,
    }

    public enum AutoZeroMode
    {
        Auto,
        Off,
        On,
        Once,
    }

    public enum DCNoiseRejectionMode
    {
        Auto,
        Normal,
        SecondOrder,
        HighOrder,
    }

    public enum OperationMode
    {
        IviDmm,
        Waveform,
    }

    /// <summary>The mains frequency; each value is its hertz.</summary>
    public enum PowerLineFrequency
    {
        Hz50 = 50,
        Hz60 = 60,
    }

    public enum OffsetCompensatedOhms
    {
        Off,
        On,
    }

    /// <summary>The aperture time in seconds or in power-line cycles.</summary>
    public enum ApertureTimeUnit
    {
        Seconds,
        NPLC,
    }

    public enum ADCCalibrationMode
    {
        Auto,
        Off,
        On,
    }

    /// <summary>A range a measurement function offers, with the input resistances it has and whether it is an auto range.</summary>
    public interface IMeasurementRange : IRange
    {
        IEnumerable<double> InputResistances { get; }

        AutoRange AutoRange { get; }
    }

    /// <summary>What one measurement function of a device offers; the host reads it through the plug-in's class.</summary>
    public interface IMeasurementCapabilities
    {
    }

    /// <summary>A DMM's device capabilities.</summary>
    public interface IDeviceCapabilities : InstrumentFramework.IDeviceCapabilities
    {
        /// <summary>True when the device can fetch the readings it has taken while it auto-ranges.</summary>
        bool SupportsFetchDuringAutoRange(SourceIdentificationInformation sourceIdentificationInformation);
    }

    /// <summary>The operations a DMM task runs; the host gets them from the driver factory.</summary>
    public interface IDriverOperations : InstrumentFramework.IDriverOperations
    {
    }
}
