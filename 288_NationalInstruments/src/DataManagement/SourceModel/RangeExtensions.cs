/*
 * Extension methods compare, clamp, measure and shift IRange values whose element type is known
 * only at run time. Each public method, except AddOffset, takes the range's DataType, asks a
 * cached GenericMaker for a delegate built from one of the private generic helpers below, and
 * throws ArgumentException when no delegate comes back. The two-range methods first require both
 * ranges to share a DataType. GetRangeRatio is built on RelativeDifference, and AddOffset reuses
 * OffsetHelper's timestamp addition so a double range can become a timestamp range.
 */
using System;
using System.Globalization;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Extension methods to IRange.
    /// </summary>
    internal static class RangeExtensions
    {
        /// <summary>
        /// Each maker finds its private static helper by name through reflection, so the string
        /// must match the helper's name, and the helper must stay static and non-public for these
        /// binding flags to find it.
        /// </summary>
        private static readonly IGenericMaker<Func<IRange, IRange, double>> RatioMaker = 
            new GenericMaker<Func<IRange, IRange, double>>(typeof(RangeExtensions).GetMethod("GetRangeRatio", 
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic));
        
        private static readonly IGenericMaker<Func<IRange, double>> RelativeRangeMaker =
            new GenericMaker<Func<IRange, double>>(typeof(RangeExtensions).GetMethod("GetRelativeRange",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic));
        
        private static readonly IGenericMaker<Func<IRange, IRange, bool>> RangeWithinRangeMaker =
            new GenericMaker<Func<IRange, IRange, bool>>(typeof(RangeExtensions).GetMethod("RangeWithinRange",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic));

        private static readonly IGenericMaker<Func<IRange, IRange, IRange>> FitRangeMaker =
            new GenericMaker<Func<IRange, IRange, IRange>>(typeof(RangeExtensions).GetMethod("FitToRange",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic));

        /// <summary>
        /// Indicates whether the selected range is entirely within the total range.
        /// </summary>
        public static bool IsWithinRange(this IRange selectedRange, IRange totalRange)
        {
            // Both ranges must share one element type, because a single delegate, chosen by the
            // selected range's type, handles both of them.
            if (selectedRange.DataType != totalRange.DataType)
            {
                throw new ArgumentException("ranges must be of same type");
            }

            Func<IRange, IRange, bool> func = RangeWithinRangeMaker.Make(selectedRange.DataType);

            // A null delegate means the maker has no helper for this element type; the same null
            // check guards every maker-based public method here.
            if (func != null)
            {
                return func(selectedRange, totalRange);
            }
            else
            {
                throw new ArgumentException("range must be of numeric i8-i64, u8-u64, double or PrecisionDateTime type");
            }
        }

        /// <summary>
        /// Returns a new range that is reduced to fit the total range, such that maximum and minimum of the selected
        /// range are at most that of the total range.
        /// </summary>
        public static IRange FitToRange(this IRange selectedRange, IRange totalRange)
        {
            if (selectedRange.DataType != totalRange.DataType)
            {
                throw new ArgumentException("ranges must be of same type");
            }

            Func<IRange, IRange, IRange> func = FitRangeMaker.Make(selectedRange.DataType);

            if (func != null)
            {
                return func(selectedRange, totalRange);
            }
            else
            {
                throw new ArgumentException("range must be of numeric i8-i64, u8-u64, double or PrecisionDateTime type");
            }
        }

        /// <summary>
        /// Gets the ratio of the total range the selected range constitutes.
        /// </summary>
        public static double GetRatio(this IRange selectedRange, IRange totalRange)
        {
            if (selectedRange.DataType != totalRange.DataType)
            {
                throw new ArgumentException("ranges must be of same type");
            }

            Func<IRange, IRange, double> func = RatioMaker.Make(selectedRange.DataType);

            if (func != null)
            {
                return func(selectedRange, totalRange);
            }
            else
            {
                throw new ArgumentException("range must be of numeric i8-i64, u8-u64, double or PrecisionDateTime type");
            }
        }

        /// <summary>
        /// Adds an offset to a range of doubles.
        /// </summary>
        public static IRange AddOffset(this Range<double> range, object offset)
        {
            // The offset's runtime type picks the result type: a PrecisionDateTime offset turns
            // the double range into a timestamp range whose ends lie that many seconds after it,
            // while any other numeric offset yields a double range.
            var offsetType = offset.GetValriTor();
            if (offsetType.IsTimestamp())
            {
                return AddOffset(range, (PrecisionDateTime)offset, OffsetHelper.GetTimeAndDoubleAdditionDescriptor());
            }
            else if (offsetType.IsNumeric() && offset is IConvertible)
            {
                // Numbers are widened to double first, so one DoubleDescriptor addition serves
                // every integer width; for example, an int offset of 5 applied to 1..3 gives 6..8.
                double finalOffset = Convert.ToDouble(offset, CultureInfo.CurrentCulture);
                return AddOffset(range, finalOffset, new DoubleDescriptor());
            }
            else
            {
                throw new ArgumentException("offset must be numeric i8-i64, u8-u64, double or PrecisionDateTime");
            }
        }

        /// <summary>
        /// Gets the relative distance covered by a range.
        /// </summary>
        public static double RelativeDifference(this IRange range)
        {
            // Only one range is involved, so there is no type match to check; unsupported types
            // still throw below.
            Func<IRange, double> func = RelativeRangeMaker.Make(range.DataType);

            if (func != null)
            {
                return func(range);
            }
            else
            {
                throw new ArgumentException("range must be of numeric i8-i64, u8-u64, double or PrecisionDateTime type");
            }
        }

        #region Generic Helper Functions

        /// <summary>
        /// Tells how many times the selected width fits into the total width: a total of 0..10 and
        /// a selection of 2..4 give 10 / 2 = 5. A zero-width selection divides by zero and yields
        /// an infinite or NaN double rather than an exception.
        /// </summary>
        private static double GetRangeRatio<T>(Range<T> selectedRange,
            Range<T> totalRange)
        {
            return RelativeDifference(totalRange) /
                   RelativeDifference(selectedRange);
        }

        private static bool RangeWithinRange<T>(Range<T> selectedRange,
            Range<T> totalRange)
            where T : IComparable<T>
        {
            int minimumComparison = selectedRange.Minimum.CompareTo(totalRange.Minimum);
            int maximumComparison = selectedRange.Maximum.CompareTo(totalRange.Maximum);

            // Both ends are compared inclusively, so a selection equal to the total range counts
            // as within it.
            return (minimumComparison >= 0) && (maximumComparison <= 0);
        }

        private static IRange FitToRange<T>(Range<T> selectedRange,
            Range<T> totalRange)
            where T : IComparable<T>
        {
            int minimumComparison = selectedRange.Minimum.CompareTo(totalRange.Minimum);
            int maximumComparison = selectedRange.Maximum.CompareTo(totalRange.Maximum);

            T resultMinimum = selectedRange.Minimum;
            T resultMaximum = selectedRange.Maximum;

            // Each end is clamped on its own: a selection of 5..20 inside a total of 0..10 becomes
            // 5..10, and a selection of -3..4 becomes 0..4.
            if (minimumComparison < 0)
            {
                resultMinimum = totalRange.Minimum;
            }
            if (maximumComparison > 0)
            {
                resultMaximum = totalRange.Maximum;
            }

            return new Range<T>(resultMinimum, resultMaximum);
        }

        private static Range<TOffset> AddOffset<TOffset>(Range<double> range,
            TOffset offset,
            IOpAddition<TOffset, double> ops)
        {
            // The offset is added to each end in order, so the result still has Minimum first:
            // range 1..3 with offset 10 gives 11..13.
            var maximum = ops.Add(offset, range.Minimum);
            var minimum = ops.Add(offset, range.Maximum);

            return new Range<TOffset>(maximum, minimum);
        }

        private static double GetRelativeRange<T, TOperations>(IRange range)
            where TOperations : IOpConversion<T, double>, new()
        {
            var converter = new TOperations();

            double maximum;
            double minimum;

            // Both ends must convert; if either conversion is unsupported, the width is reported
            // as 0 instead of throwing, and GetRangeRatio then divides by or into that 0.
            if (converter.TryConvert((T)range.GetMaximum(), out maximum) != ConversionResult.Unsupported &&
                converter.TryConvert((T)range.GetMinimum(), out minimum) != ConversionResult.Unsupported)
            {
                return maximum - minimum;
            }
            else
            {
                return 0;
            }
        }

        #endregion
    }
}
