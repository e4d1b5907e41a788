/*
 * Describes the value range of a linear axis mapper in the form shaders use: the minimum, the
 * reciprocal of the span, and an optional RangeAdjustment. Create reads the extremes from the
 * mapper. When the threshold test finds the values too far from zero relative to their span,
 * Create shifts the range to start at zero and stores the original minimum in RangeAdjustment.
 * Anything that cannot be read as a linear range yields Invalid, whose zero InverseRangeSpan fails
 * IsValid.
 */
using System;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
    internal struct RangeData
    {
        private readonly double _minimum;

        public double RangeAdjustment { get; }

        public float InverseRangeSpan { get; }

        public float InverseHalfRangeSpan { get { return InverseRangeSpan * 2; } }

        public float Minimum { get { return (float)_minimum; } }

        private RangeData(double minimum, double maximum, double rangeAdjustment)
        {
            _minimum = minimum;
            RangeAdjustment = rangeAdjustment;
            var rangeSpan = maximum - minimum;
            // An inverted mapper has already swapped the extremes, so the span and
            // InverseRangeSpan are negative. A zero span gives an infinite reciprocal and an
            // infinite span gives zero; IsValid rejects both.
            InverseRangeSpan = (float)(1.0 / rangeSpan);
        }

        /// <summary>
        /// Doubling can overflow to infinity even when InverseRangeSpan is finite, so the half-span
        /// value is the one checked.
        /// </summary>
        public bool IsValid { get { return !InverseRangeSpan.IsExactly(0) && !float.IsInfinity(InverseHalfRangeSpan); } }

        public double Offset(double rawValue)
        {
            return rawValue - _minimum;
        }

        /// <summary>
        /// Initialized before Invalid in textual order; if Create returns Invalid here, it reads
        /// the still-zeroed field, which equals default(RangeData) anyway.
        /// </summary>
        public static readonly RangeData Relative = Create((IRangeDataMapper)RelativeDataMapper.Instance);

        internal static readonly RangeData Invalid = default(RangeData);

        public static RangeData Create(IDataMapper mapper, Unit unit = null)
        {
            // If the unwrapped mapper is null, the is ILinearDataMapper test in the overload below
            // fails and Invalid is returned.
            mapper.TryUnwrapTo<IRangeDataMapper>(out var rangeDataMapper);
            return Create(rangeDataMapper, unit, double.NaN);
        }

        public static RangeData Create(IRangeDataMapper mapper, Unit unit = null, double threshold = double.NaN)
        {
            if (!(mapper is ILinearDataMapper) || !TryGetExtremes(mapper, threshold, out var minimum, out var maximum,
                out var rangeAdjustment))
            {
                return Invalid;
            }

            // For a radian unit, when the angular mapper works in degrees, the extremes are
            // converted to radians; RangeAdjustment is passed through unchanged.
            if (mapper is AngularScaleKind.AngularRangeDataMapper angularMapper && angularMapper.ConvertRadiansToDegrees && unit == ScientificUnit.Radian)
            {
                return new RangeData(minimum.DegreesToRadians(), maximum.DegreesToRadians(), rangeAdjustment);
            }
            else
            {
                return new RangeData(minimum, maximum, rangeAdjustment);
            }
        }

        private static bool TryGetExtremes(IRangeDataMapper mapper, double threshold, out double minimum, out double maximum, out double rangeAdjustment)
        {
            if (TryGetExtremes(mapper as IRangeDataMapper<double>, threshold, out minimum, out maximum, out rangeAdjustment))
            {
                return true;
            }

            rangeAdjustment = double.NaN;

            mapper.GetExtremes(out var minObject, out var maxObject);

            // The non-short-circuit & runs both conversions, so both out values are definitely
            // assigned even when the first conversion fails.
            return ConversionUtility.TryConvertToType(minObject, out minimum).IsSuccess()
                & ConversionUtility.TryConvertToType(maxObject, out maximum).IsSuccess();
        }

        private static bool TryGetExtremes(IRangeDataMapper<double> mapper, double threshold, out double minimum, out double maximum, out double rangeAdjustment)
        {
            if (mapper == null)
            {
                minimum = maximum = rangeAdjustment = double.NaN;
                return false;
            }

            var range = mapper.Range;
            var rangeSpan = range.Maximum - range.Minimum;
            // Example with a threshold of 1000: the range 100000000 to 100000010 has a span of 10
            // and a ratio near 10000000, so the stored range becomes 0 to 10 with RangeAdjustment
            // 100000000.
            if (IsBelowThreshold(range, rangeSpan, threshold))
            {
                minimum = range.Minimum;
                maximum = range.Maximum;
                rangeAdjustment = double.NaN;
            }
            else
            {
                minimum = 0.0;
                maximum = rangeSpan;
                rangeAdjustment = range.Minimum;
            }

            if (mapper.IsInverted)
            {
                Pair.Swap(ref minimum, ref maximum);
            }

            return true;
        }

        private static bool IsBelowThreshold(Range<double> range, double rangeSpan, double threshold)
        {
            // A NaN threshold turns shifting off, so the range is used as given.
            if (double.IsNaN(threshold))
            {
                return true;
            }

            var absMax = Math.Abs(range.Minimum);
            MathUtility.UseIfSmaller(Math.Abs(range.Maximum), ref absMax);

            return absMax / rangeSpan < threshold;
        }

        public override string ToString()
        {
            // Adds the adjustment back so the text shows the original range; y is x plus the span
            // recovered from its reciprocal.
            var adjustment = double.IsNaN(RangeAdjustment) ? 0 : RangeAdjustment;
            var x = _minimum + adjustment;
            var y = x + 1 / InverseRangeSpan;

            return "[{0},{1}](2/Δ={2})".FormatWithCurrentCulture(x, y, InverseHalfRangeSpan);
        }

        internal static RangeData CreateExpectedForTest(double minimum, double maximum, double rangeAdjustment)
        {
            return new RangeData(minimum, maximum, rangeAdjustment);
        }
    }
}
