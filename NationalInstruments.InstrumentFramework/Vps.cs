// Written for the tree: the DC-power instrument class ("Vps": sourcing voltage and current) that the DC-power
// capability part implements and configures.
using System;

namespace NationalInstruments.InstrumentFramework.Vps
{
    /// <summary>
    /// How a channel sources. The MeasureAndWrite names are the capability file's names for the same modes.
    /// </summary>
    public enum OperatingMode
    {
        DirectVoltage,
        DirectCurrent,
        PulseVoltage,
        PulseCurrent,
        /// <summary>
        /// Each alias has the same value as the mode it names, so MeasureAndWriteVoltage ==
        /// DirectVoltage is true. A switch can't have separate cases for a mode and its alias.
        /// </summary>
        MeasureAndWriteVoltage = DirectVoltage,
        MeasureAndWriteCurrent = DirectCurrent,
        PulseMeasureAndWriteVoltage = PulseVoltage,
        PulseMeasureAndWriteCurrent = PulseCurrent,
    }

    public enum SourceMode
    {
        Idle,
        SoureAndMeasure,
        Sweep,
    }

    public enum SenseMode
    {
        Local,
        Remote,
    }

    public enum TransientResponseMode
    {
        Normal,
        Slow,
        Fast,
        HighCapacitance,
    }

    /// <summary>The mains frequency; each value is its hertz.</summary>
    public enum PowerLineFrequency
    {
        /// <summary>
        /// The explicit values make a cast give the frequency itself: (int)PowerLineFrequency._60Hz
        /// is 60, not the member's position 1.
        /// </summary>
        _50Hz = 50,
        _60Hz = 60,
    }

    public enum ApertureTimeUnit
    {
        Seconds,
        PowerLineCycles,
    }

    /// <summary>How readbacks are taken: measured or fetched in standalone mode, cached or fetched while debugging.</summary>
    public enum FetchType
    {
        SourceAndSampleMeasure,
        SourceAndSample,
        MonitorModeCached,
        DebugController,
    }

    public enum RangeType
    {
        UnipolarPositive,
        UnipolarNegative,
        BipolarSymmetric,
    }

    public static class RangeFactory
    {
        /// <summary>A source range; the extended bounds apply when overranging is enabled.</summary>
        public static IRange CreateRange(double minimum, double maximum, IUnits units, string label, double extendedMinimum, double extendedMaximum,
            bool isPulsingOnly, bool isOverrangingEnabled, RangeType rangeType, bool isAutoRange)
        {
            // The first four arguments become the DoubleRange bounds, units and label; the other
            // six are stored on the VpsRange as given.
            return new DcPower.Capabilities.Internal.VpsRange(minimum, maximum, units, label, extendedMinimum, extendedMaximum, isPulsingOnly, isOverrangingEnabled, rangeType, isAutoRange);
        }
    }

    public interface IDeviceCapabilities : InstrumentFramework.IDeviceCapabilities
    {
    }

    public interface ISourceCapabilities : InstrumentFramework.ISourceCapabilities
    {
    }

    public interface IVpsMeasureCapabilitiesInformation
    {
    }

    public interface IDriverOperations : InstrumentFramework.IDriverOperations
    {
    }
}

namespace NationalInstruments.InstrumentFramework.DcPower.Capabilities.Internal
{
    /// <summary>
    /// DoubleRange.Equals requires the exact same runtime type, so a VpsRange never equals a plain
    /// DoubleRange with the same bounds, units and label.
    /// </summary>
    internal sealed class VpsRange : InstrumentFramework.Internal.DoubleRange
    {
        public VpsRange(double minimum, double maximum, IUnits units, string label, double extendedMinimum, double extendedMaximum,
            bool isPulsingOnly, bool isOverrangingEnabled, Vps.RangeType rangeType, bool isAutoRange)
            : base(minimum, maximum, units, label)
        {
            ExtendedMinimum = extendedMinimum;
            ExtendedMaximum = extendedMaximum;
            IsPulsingOnly = isPulsingOnly;
            IsOverrangingEnabled = isOverrangingEnabled;
            RangeType = rangeType;
            IsAutoRange = isAutoRange;
        }

        public double ExtendedMinimum { get; }

        public double ExtendedMaximum { get; }

        public bool IsPulsingOnly { get; }

        public bool IsOverrangingEnabled { get; }

        public Vps.RangeType RangeType { get; }

        public bool IsAutoRange { get; }

        public override bool Equals(object obj)
        {
            var other = obj as VpsRange;
            // base.Equals is true only for an object of this same type, so other is non-null
            // whenever the && chain reaches it. The chain then compares every field VpsRange adds,
            // the extended bounds with double.Equals, which treats two NaNs as equal.
            return base.Equals(obj) && other.ExtendedMinimum.Equals(ExtendedMinimum) && other.ExtendedMaximum.Equals(ExtendedMaximum)
                && other.IsPulsingOnly == IsPulsingOnly && other.IsOverrangingEnabled == IsOverrangingEnabled && other.RangeType == RangeType
                && other.IsAutoRange == IsAutoRange;
        }

        public override int GetHashCode()
        {
            // Equal ranges hash equal because each hashed input is also compared in Equals.
            // RangeType is shifted into higher bits: BipolarSymmetric (2) adds 2 << 8 = 512. The
            // extended bounds and flags aren't hashed, so ranges that differ only in them share a
            // hash and are told apart by Equals.
            return base.GetHashCode() ^ ((int)RangeType << 8);
        }
    }
}
