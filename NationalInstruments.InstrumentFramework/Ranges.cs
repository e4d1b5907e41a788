// Written for the tree: the framework's value ranges and units, as the capability parts create and compare them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework
{
    public enum Units
    {
        Volts,
        Amps,
        Seconds,
        Hertz,
        VoltsPeakToPeak,
        Percent,
        Samples,
        Ohms,
        F,
        H,
    }

    /// <summary>A unit with the metric prefix its values are shown in.</summary>
    public interface IUnits
    {
        Converters.MetricPrefix Prefix { get; }

        Units Unit { get; }
    }

    /// <summary>A closed range of values in a unit; equal ranges are one range in a set.</summary>
    public interface IRange
    {
        double Minimum { get; }

        double Maximum { get; }

        IUnits Units { get; }

        string Label { get; }
    }

    public static class UnitsFactory
    {
        public static IUnits CreateMetricUnits(Units unit)
        {
            return CreateMetricUnits(Converters.MetricPrefix.None, unit);
        }

        public static IUnits CreateMetricUnits(Converters.MetricPrefix prefix, Units unit)
        {
            return new Internal.MetricUnits(prefix, unit);
        }
    }

    public static class RangeFactory
    {
        public static IRange CreateDoubleRange(double minimum, double maximum, IUnits units, string label = null)
        {
            return new Internal.DoubleRange(minimum, maximum, units, label);
        }

        /// <summary>A DMM function's range, with the input resistances it has and its auto-range kind.</summary>
        public static IRange CreateRange(double minimum, double maximum, IUnits units, string label, IEnumerable<double> inputResistances, Dmm.AutoRange autoRange)
        {
            return new Internal.MeasurementRange(minimum, maximum, units, label, inputResistances, autoRange);
        }
    }
}

namespace NationalInstruments.InstrumentFramework.Converters
{
    public enum MetricPrefix
    {
        None,
        Milli,
        Micro,
        Pico,
        Nano,
        Kilo,
        Mega,
        Giga,
    }
}

namespace NationalInstruments.InstrumentFramework.Internal
{
    internal sealed class MetricUnits : IUnits, IEquatable<MetricUnits>
    {
        public MetricUnits(Converters.MetricPrefix prefix, Units unit)
        {
            Prefix = prefix;
            Unit = unit;
        }

        public Converters.MetricPrefix Prefix { get; }

        public Units Unit { get; }

        public bool Equals(MetricUnits other)
        {
            return other != null && other.Prefix == Prefix && other.Unit == Unit;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as MetricUnits);
        }

        public override int GetHashCode()
        {
            return ((int)Prefix * 397) ^ (int)Unit;
        }
    }

    /// <summary>Two ranges are equal when bounds, units and label are.</summary>
    internal class DoubleRange : IRange
    {
        public DoubleRange(double minimum, double maximum, IUnits units, string label)
        {
            Minimum = minimum;
            Maximum = maximum;
            Units = units;
            Label = label;
        }

        public double Minimum { get; }

        public double Maximum { get; }

        public IUnits Units { get; }

        public string Label { get; }

        public override bool Equals(object obj)
        {
            var other = obj as DoubleRange;
            return other != null && other.GetType() == GetType() && other.Minimum.Equals(Minimum) && other.Maximum.Equals(Maximum)
                && Equals(other.Units, Units) && other.Label == Label;
        }

        public override int GetHashCode()
        {
            return Minimum.GetHashCode() ^ (Maximum.GetHashCode() * 31) ^ (Label ?? string.Empty).GetHashCode();
        }
    }

    /// <summary>A DMM function's range, with the input resistances it has and its auto-range kind.</summary>
    internal sealed class MeasurementRange : DoubleRange, Dmm.IMeasurementRange
    {
        public MeasurementRange(double minimum, double maximum, IUnits units, string label, IEnumerable<double> inputResistances, Dmm.AutoRange autoRange)
            : base(minimum, maximum, units, label)
        {
            InputResistances = inputResistances.ToList();
            AutoRange = autoRange;
        }

        public IEnumerable<double> InputResistances { get; }

        public Dmm.AutoRange AutoRange { get; }
    }
}
