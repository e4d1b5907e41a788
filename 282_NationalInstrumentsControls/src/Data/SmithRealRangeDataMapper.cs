// Written new: declared nowhere in the tree; the Smith chart's real axis, grid lines and coordinate helper create it beside
// SmithImaginaryRangeDataMapper (written the same way). A real part r in [0, infinity) lies where its constant-resistance
// circle meets the real axis, at r / (1 + r) of the chart's width; admittance mode maps the other way round.
using System;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Maps between the real component of the Smith chart range and the compatible scalar data type of double.
    /// </summary>
    public sealed class SmithRealRangeDataMapper : RangeDataMapper<double, DoubleDescriptor>
    {
        private sealed class SmithRealRangeCalculator : IRangeDataMapperCalculator<double>
        {
            public SmithRealRangeCalculator(bool isInverted)
            {
                IsInverted = isInverted;
            }

            public override string ToString()
            {
                return "{0}<{1}>: Range=[{2}], IsInverted={3}".FormatWithCurrentCulture(GetType().Name, typeof(double).Name, Range, IsInverted);
            }

            public Range<double> Range => new Range<double>(0, double.PositiveInfinity);

            public bool IsInverted { get; }

            public double Map(double value)
            {
                if (double.IsNaN(value) || value < 0)
                {
                    return double.NaN;
                }
                var relative = double.IsPositiveInfinity(value) ? 1.0 : value / (1.0 + value);
                return IsInverted ? 1.0 - relative : relative;
            }

            public bool TryInverseMap(double relativeValue, out double value)
            {
                if (double.IsNaN(relativeValue) || relativeValue < 0 || relativeValue > 1)
                {
                    value = Default<double>.InvalidValue;
                    return false;
                }
                if (IsInverted)
                {
                    relativeValue = 1.0 - relativeValue;
                }
                value = relativeValue >= 1.0 ? double.PositiveInfinity : relativeValue / (1.0 - relativeValue);
                return true;
            }

            public double ShiftByDifference(double value, double originalValue, double shiftedOriginalValue)
            {
                // The mapping is fixed: a pan moves no value.
                return value;
            }
        }

        private static readonly IOpAddition<double, double> _opAddition = (IOpAddition<double, double>)Ops;

        public SmithRealRangeDataMapper(bool isImpedance)
        {
            // Admittance mode maps in the inverted direction.
            IsInverted = !isImpedance;
            RangeAdjuster = RangeAdjuster.None;
            Range = new Range<double>(0, double.PositiveInfinity);
        }

        protected override IRangeDataMapperCalculator<double> CreateMapperCalculator(Range<double> range, bool isInverted, object additionalCalculatorState)
        {
            return new SmithRealRangeCalculator(isInverted);
        }

        protected override bool TryMapInterval(object interval, out double relativeInterval)
        {
            return TryMapInterval(interval, _opAddition, out relativeInterval);
        }

        protected override bool CanAcceptRangeCore(Range<double> range)
        {
            // Only the full [0, +infinity) range is accepted.
            return range.Minimum == 0 && double.IsPositiveInfinity(range.Maximum);
        }

        /// <summary>
        /// Pan and zoom are only validated; the mapping itself never changes.
        /// </summary>
        public override void Transform(double panFactor, double zoomFactor)
        {
            panFactor.GuardParam(nameof(panFactor)).NotSpecialValue();
            zoomFactor.GuardParam(nameof(zoomFactor)).NotSpecialValue().GreaterThanZero();
        }

        protected override Range<double> GetValidRange(Range<double> range)
        {
            // Any requested range is replaced by the full range of real parts.
            return new Range<double>(0, double.PositiveInfinity);
        }
    }
}
