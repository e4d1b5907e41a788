/*
 * Represents a vertical input range as bounds symmetric around zero plus a maximum offset, with
 * value equality so two instances built from the same numbers compare equal and hash alike.
 */
using NationalInstruments.InstrumentFramework.Scope;
using System;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    /// <summary>
    /// A class container to store vertical ranges
    /// </summary>
    internal sealed class VerticalRange : IVerticalRange, IEquatable<IVerticalRange>
    {
        /// <summary>
        /// rangeValue is the full span: 10 gives MaximumValue 5 and MinimumValue -5.
        /// </summary>
        internal VerticalRange(double rangeValue, double maximumVerticalOffset)
        {
            MaximumValue = rangeValue / 2d;
            MinimumValue = 0 - MaximumValue;
            MaximumVerticalOffset = maximumVerticalOffset;
        }

        public double MaximumValue { get; }
        public double MinimumValue { get; }
        public double MaximumVerticalOffset { get; }

        /// <summary>
        /// Only another VerticalRange can compare equal; other IVerticalRange implementations and
        /// null give false.
        /// </summary>
        public bool Equals(IVerticalRange range)
        {
            return Equals(range as VerticalRange);
        }

        public override bool Equals(object obj)
        {
            VerticalRange temp = obj as VerticalRange;
            if (temp == null)
            {
                // Arguments that are not a VerticalRange fall back to reference equality, which is
                // false for null and for any other type.
                return base.Equals(obj);
            }

            return Equals(temp);
        }

        public override int GetHashCode()
        {
            return MaximumValue.GetHashCode() + (MinimumValue.GetHashCode() * 7) +
                (MaximumVerticalOffset.GetHashCode() * 11);
        }

        /// <summary>
        /// Rebuilds the full span from the bounds before scaling, so a span of 10 (±5) with offset
        /// 1 and attenuation 10 becomes a span of 100 (±50) with offset 10.
        /// </summary>
        public IVerticalRange AdjustedForAttenuation(double probeAttenuation)
        {
            return new VerticalRange(
                ((this.MaximumValue - this.MinimumValue) * probeAttenuation),
                (this.MaximumVerticalOffset * probeAttenuation)
            );
        }

        // Type-safe Equals so hash code maintains same behavior as double.
        private bool Equals(VerticalRange range)
        {
            if (range == null)
            {
                return false;
            }

            return this.MaximumValue == range.MaximumValue
                && this.MinimumValue == range.MinimumValue
                && this.MaximumVerticalOffset == range.MaximumVerticalOffset;
        }
    }
}
