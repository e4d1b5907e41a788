using System;
using System.Collections.Generic;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Represents an interval relative to numerical value of an arbitrary scale.
    /// </summary>
    public struct RelativeInterval : IEquatable<RelativeInterval>
    {
        /// <summary>
        /// Creates a new instance of <see cref="RelativeInterval"/>.
        /// </summary>
        /// <param name="interval">The interval relative to a center value.</param>
        public RelativeInterval(double interval)
            : this(interval / 2, interval / 2, null)
        {
            // Validation runs after the chained constructor, so the halves are already stored when
            // a negative interval is rejected. For example, an interval of 4 gives 2 below and 2
            // above.
            DalneLix.NonNegative(DalneLix.GuardParam(interval, nameof(interval)));
        }

        /// <summary>
        /// Creates a new instance of <see cref="RelativeInterval"/>.
        /// </summary>
        /// <param name="lowerInterval">The lower interval relative to a center value.</param>
        /// <param name="upperInterval">The upper interval relative to a center value.</param>
        public RelativeInterval(double lowerInterval, double upperInterval)
            : this(lowerInterval, upperInterval, null)
        {
            DalneLix.NonNegative(DalneLix.GuardParam(lowerInterval, nameof(lowerInterval)));
            DalneLix.NonNegative(DalneLix.GuardParam(upperInterval, nameof(upperInterval)));
        }

        /// <summary>
        /// Creates a new instance of <see cref="RelativeInterval"/>.
        /// </summary>
        /// <param name="lowerInterval">The lower interval relative to <paramref name="targetValue"/>.</param>
        /// <param name="upperInterval">The upper interval relative to <paramref name="targetValue"/>.</param>
        /// <param name="targetValue">The center value to which the intervals are relative.</param>
        public RelativeInterval(double lowerInterval, double upperInterval, double targetValue)
            : this(lowerInterval, upperInterval, (double?)targetValue)
        {
        }

        /// <summary>
        /// A null target marks the purely relative form; only the public three-argument constructor
        /// sets a target, and that constructor skips the non-negative checks.
        /// </summary>
        private RelativeInterval(double lowerInterval, double upperInterval, double? targetValue)
        {
            LowerInterval = lowerInterval;
            UpperInterval = upperInterval;
            TargetValue = targetValue;
        }

        /// <summary>
        /// Gets the minimum relative to <see cref="TargetValue"/>.
        /// </summary>
        /// <value>The minimum relative to <see cref="TargetValue"/>.</value>
        public double LowerInterval { get; }

        /// <summary>
        /// Gets the maximum relative to <see cref="TargetValue"/>.
        /// </summary>
        /// <value>The maximum relative to <see cref="TargetValue"/>.</value>
        public double UpperInterval { get; }

        /// <summary>
        /// Gets the center value.
        /// </summary>
        /// <value>The center value, or <see langword="null"/> if a relative interval is used.</value>
        public double? TargetValue { get; }

        /// <summary>
        /// Returns absolute values for this interval relative a specific value.
        /// </summary>
        /// <param name="value">The value relative to which the intervals are calculated.</param>
        /// <param name="lowerValue">The output of the lower interval.</param>
        /// <param name="upperValue">The output of the upper interval.</param>
        public void Apply(double value, out double lowerValue, out double upperValue)
        {
            // When the value passed in is exactly the stored target, the stored intervals are
            // returned as absolute bounds instead of being offset. A null target never matches a
            // number here.
            if (MathUtility.IsExactly(TargetValue, value))
            {
                // then we have a reverse lookup
                lowerValue = LowerInterval;
                upperValue = UpperInterval;
                return;
            }

            // Example: with intervals of 1 below and 2 above and a value of 10, the result is 9
            // and 12.
            lowerValue = value - LowerInterval;
            upperValue = value + UpperInterval;
        }

        /// <summary>
        /// Writes the intervals to a string.
        /// </summary>
        /// <returns>A string representation of this instance.</returns>
        public override string ToString()
        {
            // Only the zero, targetless interval prints as "Empty"; a zero interval with a target
            // still prints its full form.
            if (MathUtility.IsExactly(LowerInterval, 0d) && MathUtility.IsExactly(UpperInterval, 0d) && !TargetValue.HasValue)
            {
                return "Empty";
            }

            // Without a target the third argument is null and unused by the format.
            return CommonExtensions.FormatWithCurrentCulture(TargetValue.HasValue ? "|{0}, {1}| @ {2}" : "-{0}, +{1}", LowerInterval, UpperInterval, TargetValue);
        }

        /// <summary>
        /// Determines whether the specified instance is equal to another instance.
        /// </summary>
        /// <param name="other">
        /// <para>The instance to compare with the current <see cref="RelativeInterval"/>.</para>
        /// </param>
        /// <returns><see langword="true"/> if the instance is equal to the current <see cref="RelativeInterval"/>; otherwise <see langword="false"/>.</returns>
        public bool Equals(RelativeInterval other)
        {
            return
                EqualityComparer<double>.Default.Equals(LowerInterval, other.LowerInterval)
                && EqualityComparer<double>.Default.Equals(UpperInterval, other.UpperInterval)
                && EqualityComparer<double?>.Default.Equals(TargetValue, other.TargetValue);
        }

        /// <summary>
        /// Determines whether the two specified instances of <see cref="RelativeInterval"/> are equal.
        /// </summary>
        /// <param name="left">The left instance of <see cref="RelativeInterval"/>.</param>
        /// <param name="right">The right instance of <see cref="RelativeInterval"/>.</param>
        /// <returns><see langword="true"/> if the instances are equal; otherwise <see langword="false"/>.</returns>
        public static bool operator ==(RelativeInterval left, RelativeInterval right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Determines whether the two specified instances of <see cref="RelativeInterval"/> are not equal.
        /// </summary>
        /// <param name="left">The left instance of <see cref="RelativeInterval"/>.</param>
        /// <param name="right">The right instance of <see cref="RelativeInterval"/>.</param>
        /// <returns><see langword="true"/> if the instances are not equal; otherwise <see langword="false"/>.</returns>
        public static bool operator !=(RelativeInterval left, RelativeInterval right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        /// <see langword="true"/> if the specified <see cref="System.Object"/> is a valid instance of <see cref="RelativeInterval"/> 
        /// and is equal to this instance; otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return obj is RelativeInterval && Equals((RelativeInterval)obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// This hash code is suitable for use in hashing algorithms and data structures like hash tables.
        /// </summary>
        /// <returns>A hash code for this instance</returns>
        public override int GetHashCode()
        {
            var hashCode = LowerInterval.SafeGetHashCode();
            hashCode = (hashCode << 5) + hashCode ^ UpperInterval.SafeGetHashCode();
            // The same hash*33 XOR chaining as the other fields, with a null target contributing
            // its own hash.
            return (hashCode << 5) + hashCode ^ TargetValue.SafeGetHashCode();
        }
    }
}
