namespace NationalInstruments.Controls
{
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.DataInfrastructure.Descriptors;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using NationalInstruments.Restricted;

#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

    public partial struct Range<TData>
    {
        /// <summary>
        /// Initializes a new instance of the Range&lt;TData&gt; class.
        /// </summary>
        /// <param name="minimum">The minimum value.</param>
        /// <param name="maximum">The maximum value.</param>
        /// <param name="comparer">The comparer to use.</param>
        public Range(TData minimum, TData maximum, IOpComparison<TData> comparer)
        {
            // The comparer is required. Only the default struct can carry a null comparer.
            DalneLix.NotNull(DalneLix.GuardParam(comparer, "comparer"));
            DalneLix.GuardParam(minimum, "minimum").Satisfies(comparer.IsDefined(minimum), "Value of minimum must be defined.");
            // Equal bounds are allowed. Undefined values, as the comparer judges them, are
            // rejected for both bounds before the order check runs.
            DalneLix.IsInRange(DalneLix.GuardParam(maximum, "maximum").Satisfies(comparer.IsDefined(maximum), "Value of maximum must be defined."), comparer.Compare(minimum, maximum) <= 0, "Value of maximum must be greater than or equal to the value of minimum.");
            this._privateBackingFieldForProperty_Minimum = minimum;
            this._privateBackingFieldForProperty_Maximum = maximum;
            this._privateBackingFieldForProperty_Comparer = comparer;
        }

        /// <summary>
        /// Uses the default comparer for TData, so it throws if no comparer is defined for the
        /// type.
        /// </summary>
        public Range(TData minimum, TData maximum)
            : this(minimum, maximum, Internal.Default<TData>.Comparer)
        {
        }

        /// <summary>
        /// The minimum value of this range.
        /// </summary>
        public TData Minimum
        {
            get
            {
                return this._privateBackingFieldForProperty_Minimum;
            }
        }

        readonly TData _privateBackingFieldForProperty_Minimum;

        /// <summary>
        /// The maximum value of this range.
        /// </summary>
        public TData Maximum
        {
            get
            {
                return this._privateBackingFieldForProperty_Maximum;
            }
        }

        readonly TData _privateBackingFieldForProperty_Maximum;

        /// <summary>
        /// The comparer used by this range.
        /// </summary>
        public IOpComparison<TData> Comparer
        {
            get
            {
                return this._privateBackingFieldForProperty_Comparer;
            }
        }

        readonly IOpComparison<TData> _privateBackingFieldForProperty_Comparer;

        /// <summary>
        /// Checks for equality between this range and the <paramref name="other"/>.
        /// </summary>
        /// <param name="other">The object to check for equality.</param>
        /// <returns>
        /// True if the two values are equal, false otherwise.
        /// </returns>
        public bool Equals(Range<TData> other)
        {
            return this.EqualsCore(other);
        }

        /// <summary>
        /// Checks for equality between two <see cref="Range{TData}"/> objects.
        /// </summary>
        /// <param name="left">Left side of '=='.</param>
        /// <param name="right">Right side of '=='.</param>
        /// <returns>
        /// True if the two values are equal, false otherwise.
        /// </returns>
        public static bool operator ==(Range<TData> left, Range<TData> right)
        {
            // Equality uses only the bounds, compared by a comparer. The comparer instance itself
            // is not compared.
            return left.Equals(right);
        }

        /// <summary>
        /// Checks for inequality between two <see cref="Range{TData}"/> objects.
        /// </summary>
        /// <param name="left">Left side of '!='.</param>
        /// <param name="right">Right side of '!='.</param>
        /// <returns>
        /// True if the two values are not equal, false otherwise.
        /// </returns>
        public static bool operator !=(Range<TData> left, Range<TData> right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Checks for equality between this range and <paramref name="obj"/>.
        /// </summary>
        /// <param name="obj">The object to check for equality.</param>
        /// <returns>
        /// True if <paramref name="obj"/> is a <see cref="Range{TData}"/> equal to this range, false otherwise.
        /// </returns>
        public override bool Equals(object obj)
        {
            return obj is Range<TData> && this.Equals((Range<TData>)obj);
        }

        /// <summary>
        /// Gets a hash key for this range.
        /// </summary>
        /// <returns>
        /// A hash key for this class.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash uses only the bounds, so ranges that are equal under Equals but differ in
            // comparer still hash the same when their bounds have equal hashes.
            int hash = this.Minimum.SafeGetHashCode();
            // Shift-and-add mixing: hash * 33, then XOR with the maximum's hash. Swapping minimum
            // and maximum therefore changes the result.
            hash = (hash << 5) + hash ^ this.Maximum.SafeGetHashCode();
            return hash;
        }
    }
#pragma warning restore 1591 // Missing XML comment for publicly visible type or member
}
