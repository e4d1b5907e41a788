// Written new: declared nowhere in the tree. The polar angular axis, its value formatter, the Direct3D range data and
// 273/362 (Degrees, Radians, CreateCustomScaleKind, Range, TickSymbol, IsInverted) use these members.
using System;
using System.ComponentModel;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies the angles that one turn of a polar angular axis spans and how they are labeled.
    /// </summary>
    [TypeConverter(typeof(EnumObjectConverter<AngularScaleKind>))]
    public abstract class AngularScaleKind : EnumObject
    {
        private readonly Range<double> _range;
        private readonly string _tickSymbol;
        private readonly bool _isInverted;

        private AngularScaleKind(Range<double> range, string tickSymbol, bool isInverted)
        {
            _range = range;
            _tickSymbol = tickSymbol ?? string.Empty;
            _isInverted = isInverted;
        }

        /// <summary>Gets the kind whose turn spans 0 to 360 degrees.</summary>
        public static AngularScaleKind Degrees { get; } = new DegreesKind();

        /// <summary>Gets the kind whose turn spans 0 to 2π radians, labeled in multiples of π.</summary>
        public static AngularScaleKind Radians { get; } = new RadiansKind();

        /// <summary>Creates a kind whose turn spans the given values, labeled with the given symbol.</summary>
        public static AngularScaleKind CreateCustomScaleKind(double minimum, double maximum, string tickSymbol)
        {
            return CreateCustomScaleKind(minimum, maximum, tickSymbol, false);
        }

        /// <summary>Creates a kind whose turn spans the given values, labeled with the given symbol, optionally running backwards.</summary>
        public static AngularScaleKind CreateCustomScaleKind(double minimum, double maximum, string tickSymbol, bool isInverted)
        {
            return new CustomKind(NationalInstruments.Controls.Range.Create(minimum, maximum), tickSymbol, isInverted);
        }

        /// <summary>Gets the values that one turn spans.</summary>
        public Range<double> Range => _range;

        /// <summary>Gets the symbol written after each label.</summary>
        public string TickSymbol => _tickSymbol;

        /// <summary>Gets whether the angles run clockwise instead of counterclockwise.</summary>
        public bool IsInverted => _isInverted;

        /// <summary>Gets the value that one unit of the tick symbol stands for (labels show the value divided by it).</summary>
        public virtual double AngleFactor => 1.0;

        /// <summary>Gets whether the tick symbol stands for a number (so 1 unit is written as the bare symbol and 0 without it).</summary>
        public virtual bool IsNumericTickSymbol => false;

        /// <inheritdoc />
        public sealed override Type UnderlyingType => typeof(AngularScaleKind);

        /// <summary>Creates a data mapper that maps one turn of this kind to the relative range 0 to 1.</summary>
        public IRangeDataMapper<double> CreateDataMapper()
        {
            return new AngularRangeDataMapper(_range, _isInverted, this is DegreesKind);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return Name + ": " + _range + " " + _tickSymbol + (_isInverted ? " (inverted)" : string.Empty);
        }

        /// <inheritdoc />
        protected override int CompareParameters(EnumObject other)
        {
            var kind = (AngularScaleKind)other;
            int result = _range.Minimum.CompareTo(kind._range.Minimum);
            if (result == 0)
            {
                result = _range.Maximum.CompareTo(kind._range.Maximum);
            }
            if (result == 0)
            {
                result = string.CompareOrdinal(_tickSymbol, kind._tickSymbol);
            }
            return result == 0 ? _isInverted.CompareTo(kind._isInverted) : result;
        }

        private sealed class DegreesKind : AngularScaleKind
        {
            public DegreesKind() : base(NationalInstruments.Controls.Range.Create(0.0, 360.0), "\u00B0", false) { }

            public override string Name => "Degrees";
        }

        private sealed class RadiansKind : AngularScaleKind
        {
            public RadiansKind() : base(NationalInstruments.Controls.Range.Create(0.0, 2 * Math.PI), "\u03C0", false) { }

            public override string Name => "Radians";

            public override double AngleFactor => Math.PI;

            public override bool IsNumericTickSymbol => true;
        }

        private sealed class CustomKind : AngularScaleKind
        {
            public CustomKind(Range<double> range, string tickSymbol, bool isInverted) : base(range, tickSymbol, isInverted) { }

            public override string Name => "Custom";
        }

        /// <summary>
        /// Maps the angles of one turn linearly to 0 to 1. A mapper whose turn is in degrees converts data in radians
        /// (a buffer whose unit is the radian) to degrees before mapping it.
        /// </summary>
        internal sealed class AngularRangeDataMapper : RangeDataMapper<double, DoubleDescriptor>, ILinearDataMapper
        {
            public AngularRangeDataMapper(Range<double> range, bool isInverted, bool convertRadiansToDegrees)
            {
                Range = range;
                IsInverted = isInverted;
                ConvertRadiansToDegrees = convertRadiansToDegrees;
            }

            /// <summary>Gets whether data in radians is converted to the degrees of this mapper's turn.</summary>
            public bool ConvertRadiansToDegrees { get; }

            public override Buffer<double> Map(Buffer<double> values)
            {
                if (ConvertRadiansToDegrees && values != null && Equals(values.Unit, ScientificUnit.Radian))
                {
                    values = values.Transform<double>(value => value.RadiansToDegrees(), Unit.None, values.Traits);
                }
                return base.Map(values);
            }

            protected override IRangeDataMapperCalculator<double> CreateMapperCalculator(Range<double> range, bool isInverted, object additionalCalculatorState)
            {
                return new Calculator(range, isInverted);
            }

            protected override bool TryMapInterval(object interval, out double relativeInterval)
            {
                return TryMapInterval<double>(interval, Ops, out relativeInterval);
            }

            private sealed class Calculator : IRangeDataMapperCalculator<double>
            {
                private readonly double _minimum;
                private readonly double _span;
                private readonly bool _isInverted;

                public Calculator(Range<double> range, bool isInverted)
                {
                    _minimum = range.Minimum;
                    _span = range.Maximum - range.Minimum;
                    _isInverted = isInverted;
                }

                public double Map(double value)
                {
                    double relative = (value - _minimum) / _span;
                    return _isInverted ? 1.0 - relative : relative;
                }

                public bool TryInverseMap(double relativeValue, out double value)
                {
                    double fraction = _isInverted ? 1.0 - relativeValue : relativeValue;
                    value = _minimum + (fraction * _span);
                    return !double.IsNaN(value) && !double.IsInfinity(value);
                }
            }
        }
    }
}
