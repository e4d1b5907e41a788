using System;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Defines a range of samples.
    /// </summary>
    public struct SampleRange
    {
        /// <summary>
        /// Constructs a new range of samples. Clamps the offset and count to valid values.
        /// </summary>
        public SampleRange(long offset, long count)
            : this()
        {
            // A negative offset clamps to 0 and the count is not reduced to compensate. For
            // example, (-3, 5) becomes (0, 5).
            if (offset < 0)
            {
                offset = 0;
            }
            Offset = offset;

            // A negative count means an empty range.
            if (count < 0)
            {
                count = 0;
            }

            // Fail-safe against overflow
            if (offset + count < offset)
            {
                // Both values are non-negative here, so the sum wraps only on overflow. The count
                // is trimmed so that Offset + Count equals long.MaxValue. For example, offset
                // long.MaxValue - 10 with count 20 gives count 10.
                count = long.MaxValue - offset;
            }
            Count = count;
        }

        /// <summary>
        /// Gets the sample offset.
        /// </summary>
        public long Offset { get; }

        /// <summary>
        /// Gets the sample count.
        /// </summary>
        public long Count { get; }

        #region Overrides of Object

        /// <summary>
        /// Determines whether the given object is a <see cref="SampleRange"/> equal to this one.
        /// </summary>
        /// <returns><see langword="true" /> if the ranges are equal; otherwise, <see langword="false" /></returns>
        public override bool Equals(object obj)
        {
            if (obj is SampleRange)
            {
                var otherRange = (SampleRange)obj;
                // Equality uses the same two fields as GetHashCode, keeping the two consistent.
                return this == otherRange;
            }
            return false;
        }

        /// <summary>
        /// Determines if two ranges are not equal.
        /// </summary>
        /// <param name="first">The first range.</param>
        /// <param name="second">The second range.</param>
        /// <returns>
        /// <see langword="true" /> if the ranges are not equal; otherwise, <see langword="false" />
        /// </returns>
        public static bool operator !=(SampleRange first, SampleRange second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Determines if two ranges are equal.
        /// </summary>
        /// <param name="first">The first range.</param>
        /// <param name="second">The second range.</param>
        /// <returns>
        /// <see langword="true" /> if the ranges are equal; otherwise, <see langword="false" />
        /// </returns>
        public static bool operator ==(SampleRange first, SampleRange second)
        {
            return first.Offset == second.Offset &&
                   first.Count == second.Count;
        }

        /// <summary>
        /// Provides a hash code using the offset and count.
        /// </summary>
        /// <returns>The hash code of the SampleRange.</returns>
        public override int GetHashCode()
        {
            var hash = Offset.GetHashCode();
            // Multiplying by 31 makes the field order matter, so swapped offset and count values
            // usually hash differently.
            return (31 * hash) + Count.GetHashCode();
        }

        #endregion
    }
}
