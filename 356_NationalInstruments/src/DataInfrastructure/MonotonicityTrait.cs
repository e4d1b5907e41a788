using System;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// Represents an immutable trait that specifies a stream of data is known to be increasing,
    /// decreasing, or non-monotonic.
    /// </summary>
    [Serializable]
    public sealed class MonotonicityTrait : Trait
    {
        #region Fields

        /// <summary>
        /// Contains trait instances used to specify a monotonicity type when a trait does not need to be serialized.
        /// </summary>
        private static readonly MonotonicityTrait[] StreamTraits = new MonotonicityTrait[6];

        /// <summary>
        /// Shared stream-scoped instances are reused by CreateStreamTrait, so this field and the
        /// sequence flag must stay readonly or one caller could change the trait seen by all
        /// others.
        /// </summary>
        private readonly Monotonicity _monotonicity;
        private readonly Boolean _isSequence;

        #endregion

        #region Construction

        private MonotonicityTrait(TraitScope scope, Monotonicity monotonicity, Boolean isSequence)
            : base(scope)
        {
            // Rejects values outside the Monotonicity enum, which also keeps CreateStreamTrait's
            // index inside the six-slot cache.
            DalneLix.EnumIsDefined(DalneLix.GuardParam(monotonicity, "monotonicity"));

            _monotonicity = monotonicity;
            _isSequence = isSequence;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns a trait instance representing that a data stream is increasing.
        /// </summary>
        /// <value>
        /// The trait instance.
        /// </value>
        /// <example>
        /// The following example demonstrates how a to use traits.
        /// <code source="Examples\MonotonicityTraitExamples.cs" region="TraitExample1" language="cs" title="Traits" />
        /// </example>
        public static MonotonicityTrait StreamIncreasing
        {
            // Each stream getter returns the same cached instance on every call after the first,
            // so callers may compare these by reference as well as by value.
            get { return CreateStreamTrait(Monotonicity.Increasing); }
        }

        /// <summary>
        /// Returns a trait instance representing that a data stream is decreasing.
        /// </summary>
        /// <value>
        /// The trait instance.
        /// </value>
        /// <example>
        /// The following example demonstrates how a to use traits.
        /// <code source="Examples\MonotonicityTraitExamples.cs" region="TraitExample1" language="cs" title="Traits" />
        /// </example>
        public static MonotonicityTrait StreamDecreasing
        {
            get { return CreateStreamTrait(Monotonicity.Decreasing); }
        }

        /// <summary>
        /// Returns a trait instance representing that a data stream is increasing consecutively
        /// from the first sample to the last.
        /// </summary>
        /// <value>
        /// The trait instance.
        /// </value>
        /// <example>
        /// The following example demonstrates how a to use traits.
        /// <code source="Examples\MonotonicityTraitExamples.cs" region="TraitExample1" language="cs" title="Traits" />
        /// </example>
        public static MonotonicityTrait StreamIncreasingSequence
        {
            get { return CreateStreamTrait(Monotonicity.Increasing, true); }
        }

        /// <summary>
        /// Returns a trait instance representing that a data stream is decreasing consecutively
        /// from the first sample to the last.
        /// </summary>
        /// <value>
        /// The trait instance.
        /// </value>
        /// <example>
        /// The following example demonstrates how a to use traits.
        /// <code source="Examples\MonotonicityTraitExamples.cs" region="TraitExample1" language="cs" title="Traits" />
        /// </example>
        public static MonotonicityTrait StreamDecreasingSequence
        {
            get { return CreateStreamTrait(Monotonicity.Decreasing, true); }
        }

        /// <summary>
        /// Returns a trait instance representing that a data stream is non-monotonic.
        /// </summary>
        /// <value>
        /// The trait instance.
        /// </value>
        /// <example>
        /// The following example demonstrates how a to use traits.
        /// <code source="Examples\MonotonicityTraitExamples.cs" region="TraitExample1" language="cs" title="Traits" />
        /// </example>
        public static MonotonicityTrait StreamNonMonotonic
        {
            get { return CreateStreamTrait(Monotonicity.NonMonotonic); }
        }

        /// <summary>
        /// Gets a value indicating if the data stream is monotonic.
        /// </summary>
        /// <value>
        /// The value indicating if the stream is <see cref="Monotonicity.Increasing"/> or
        /// <see cref="Monotonicity.Decreasing"/>.
        /// </value>
        /// <seealso cref="Monotonicity"/>
        public bool IsMonotonic
        {
            // Both Increasing and Decreasing count as monotonic; only NonMonotonic returns false.
            get { return Monotonicity != Monotonicity.NonMonotonic; }
        }

        /// <summary>
        /// Gets the monotonicity of the data stream.
        /// </summary>
        /// <value>The monotonicity.</value>
        public Monotonicity Monotonicity
        {
            get { return _monotonicity; }
        }

        /// <summary>
        /// Gets a value indicating if the data stream changes consecutively from the first sample to the last.
        /// </summary>
        /// <value>true if the data stream is a sequence; otherwise, false.</value>
        public Boolean IsSequence
        {
            get { return _isSequence; }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Gets the monotonicity of a given set of traits representing a single buffer.
        /// </summary>
        /// <param name="traits">The traits.</param>
        /// <returns>The monotonicity represented by the traits.</returns>
        /// <example>
        /// The following example uses traits to query the monotonicity of the buffer.
        /// <code source="Examples\MonotonicityTraitExamples.cs" region="TraitExample3" language="cs" title="Monotonicity" />
        /// </example>
        public static Monotonicity GetMonotonicity(TraitSet traits)
        {
            Boolean isSequence;
            return GetMonotonicity(traits, out isSequence);
        }

        /// <summary>
        /// Gets the monotonicity for a given set of traits representing a single buffer.
        /// </summary>
        /// <param name="traits">The traits.</param>
        /// <param name="isSequence">
        /// See Set for more information.
        /// </param>
        /// <returns>The monotonicity represented by the traits.</returns>
        /// <seealso cref="Monotonicity"/>
        /// <example>
        /// The following example uses traits to query the monotonicity of the buffer.
        /// <code source="Examples\MonotonicityTraitExamples.cs" region="TraitExample3" language="cs" title="Monotonicity" />
        /// </example>
        public static Monotonicity GetMonotonicity(TraitSet traits, out Boolean isSequence)
        {
            DalneLix.NotNull(DalneLix.GuardParam(traits, "traits"));

            // Only traits whose scope is contained by the whole-buffer scope are considered, so
            // range-scoped monotonicity traits covering part of a buffer are ignored here.
            TraitQueryOptions queryOptions = new TraitQueryOptions
            {
                TraitType = typeof(MonotonicityTrait),
                Scope = TraitScope.BufferScope,
                ScopeComparison = ScopeComparison.ContainedBy
            };

            // The first matching trait wins; if several buffer-scoped monotonicity traits exist,
            // the rest are not examined.
            foreach (MonotonicityTrait trait in traits.GetTraits(queryOptions))
            {
                isSequence = trait.IsSequence;
                return trait.Monotonicity;
            }

            // With no matching trait the buffer is reported as non-monotonic and not a sequence,
            // the same answer as an explicit NonMonotonic trait.
            isSequence = false;
            return Monotonicity.NonMonotonic;
        }

        /// <summary>
        /// Gets a trait instance representing the specified trait.
        /// </summary>
        /// <param name="scope">The trait scope.</param>
        /// <param name="monotonicity">The monotonicity trait.</param>
        /// <returns>The trait instance.</returns>
        public static MonotonicityTrait GetTrait(TraitScope scope, Monotonicity monotonicity)
        {
            return GetTrait(scope, monotonicity, false);
        }

        /// <summary>
        /// Gets a trait instance representing the specified trait.
        /// </summary>
        /// <param name="scope">The trait scope.</param>
        /// <param name="monotonicity">The monotonicity trait.</param>
        /// <param name="isSequence">
        /// See Set for more information.
        /// </param>
        /// <returns>The trait instance.</returns>
        public static MonotonicityTrait GetTrait(TraitScope scope, Monotonicity monotonicity, Boolean isSequence)
        {
            // An empty scope is rejected here, so slicing must filter empty scopes before calling
            // this method.
            ValidationExtensions.NotEmpty(DalneLix.GuardParam(scope, "scope"));
            Guard<Monotonicity> monotonicityGuard = DalneLix.EnumIsDefined(DalneLix.GuardParam(monotonicity, "monotonicity"));
            // A non-monotonic sequence is refused because a sequence implies consecutive change in
            // one direction; every other combination is allowed.
            monotonicityGuard.Satisfies(monotonicity != Monotonicity.NonMonotonic || !isSequence, "Cannot have a sequence that is non-monotonic");

            // Stream-scoped requests return the shared cached instance, while any other scope gets
            // a fresh trait each time.
            return scope.IsStreamScope
                ? CreateStreamTrait(monotonicity, isSequence)
                : new MonotonicityTrait(scope, monotonicity, isSequence);
        }

        /// <summary>
        /// Gets the shared stream-scoped trait instance for the specified monotonicity.
        /// </summary>
        /// <param name="monotonicity">The monotonicity.</param>
        /// <param name="isSequence">A value indicating if the stream is a sequence.</param>
        /// <returns>The trait instance.</returns>
        private static MonotonicityTrait CreateStreamTrait(Monotonicity monotonicity, Boolean isSequence = false)
        {
            // The slot is two per monotonicity plus one for a sequence; for example a value of 1
            // with isSequence true uses slot 3. Six slots cover three enum values, so an enum
            // member with value 3 or more would overrun the array.
            Int32 index = (Int32)monotonicity * 2 + (isSequence ? 1 : 0);
            // The cache is filled lazily without locking; concurrent first calls may each build an
            // instance and the last write wins, which is harmless because the instances compare
            // equal.
            if (StreamTraits[index] == null)
            {
                StreamTraits[index] = new MonotonicityTrait(TraitScope.StreamScope, monotonicity, isSequence);
            }

            return StreamTraits[index];
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Produces text such as "StreamScope Monotonic Increasing Sequence"; for a
            // non-monotonic trait the empty word leaves a double space before the value.
            String monotonic = IsMonotonic ? "Monotonic" : String.Empty;
            String sequence = IsSequence ? " Sequence" : String.Empty;
            return "{0} {1} {2}{3}".FormatWithCurrentCulture(Scope, monotonic, Monotonicity, sequence);
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Returns a slice of the current source trait.
        /// </summary>
        /// <param name="newScope">The new scope for the results.</param>
        /// <param name="offset">
        /// The index offset that should be subtracted from any indices that are sliced.
        /// </param>
        /// <returns>The sliced trait.</returns>
        protected override Trait SliceCore(TraitScope newScope, Int32 offset)
        {
            // A slice that lands on an empty scope drops the trait by returning null; otherwise
            // the same monotonicity and sequence flag carry over, since any part of a monotonic
            // stream keeps its direction.
            return newScope.IsEmptyScope ? null : GetTrait(newScope, Monotonicity, IsSequence);
        }

        /// <summary>
        /// Determines whether the objects have the same value.
        /// </summary>
        /// <param name="other">The object to compare to the current object.</param>
        /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
        protected override Boolean LocalEquals(Trait other)
        {
            MonotonicityTrait comparable = DalneLix.AssertType<MonotonicityTrait>(other);

            // Scope is not compared here; this method only decides value equality of the
            // monotonicity-specific parts.
            return Monotonicity == comparable.Monotonicity && IsSequence == comparable.IsSequence;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current object.</returns>
        protected override Int32 GetLocalHashCode()
        {
            // IsSequence is left out of the hash, so increasing and increasing-sequence traits
            // share a hash code; that stays consistent with equality because equal traits still
            // hash alike.
            return Monotonicity.GetHashCode();
        }

        #endregion
    }
}
