using System;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// A <see cref="Trait"/> denoting a <see cref="RelativeInterval"/> or a calculator of relative intervals.
    /// </summary>
    public sealed class RelativeIntervalTrait : Trait
    {
        /// <summary>
        /// Creates a new instance of <see cref="RelativeIntervalTrait"/> with a scope and a relative interval.
        /// </summary>
        /// <param name="scope">The scope of the new instance.</param>
        /// <param name="relativeInterval">The relative interval to be copied to the new instance.</param>
        public RelativeIntervalTrait(TraitScope scope, RelativeInterval relativeInterval)
            : this(scope, relativeInterval, null)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="RelativeIntervalTrait"/> with a scope and a calculator of
        /// relative intervals.
        /// </summary>
        /// <param name="scope">The scope of the new instance.</param>
        /// <param name="calculator">The calculator to be used to retrieve the relative interval.</param>
        public RelativeIntervalTrait(TraitScope scope, Func<double, RelativeInterval> calculator)
            : this(scope, null, GetRelativeIntervalCache(calculator))
        {
        }

        /// <summary>
        /// Gets a value indicating whether this instance provides a fixed or a calculated interval.
        /// </summary>
        public bool IsFixedInterval => _relativeInterval != null;

        /// <summary>
        /// Gets a relative interval based on a relative value.
        /// </summary>
        /// <param name="relativeValue">The relative value.</param>
        /// <returns>The interval relative to <paramref name="relativeValue"/>.</returns>
        public RelativeInterval GetRelativeInterval(double relativeValue)
        {
            // A fixed interval takes precedence. Otherwise results are computed by the calculator
            // and memoised per relative value in the lazy map.
            return _relativeInterval ?? _relativeIntervalCache[relativeValue];
        }

        /// <summary>
        /// Returns a new instance with a smaller scope.
        /// </summary>
        /// <param name="newScope">
        /// <para>The new, smaller scope. This method has no effect unless the new scope is smaller.</para>
        /// </param>
        /// <param name="offset">
        /// <para>The offset to shift ranges in the new scope by.</para>
        /// </param>
        /// <returns>The new instance if the new scope contains values; otherwise <see langword="null"/>.</returns>
        protected override Trait SliceCore(TraitScope newScope, int offset)
        {
            // Slicing keeps the same interval or the same calculator cache, so slices share
            // memoised results; an empty scope drops the trait.
            return newScope.IsEmptyScope
                ? null
                : new RelativeIntervalTrait(newScope, _relativeInterval, _relativeIntervalCache);
        }

        /// <summary>
        /// Returns a hash code.
        /// </summary>
        /// <returns>A hash code.</returns>
        protected override int GetLocalHashCode()
        {
            // Only the fixed interval takes part in hashing and equality. Two calculator-based
            // traits both hash the null value and compare equal whatever their calculators.
            return _relativeInterval.GetHashCode();
        }

        /// <summary>
        /// Determines whether this instance and another specified <see cref="Trait"/> instance are equal.
        /// </summary>
        /// <param name="other"><see cref="Trait"/> instance to compare to this instance.</param>
        /// <returns><see langword="true"/> if <paramref name="other"/> is equal to this instance, otherwise <see langword="false"/>.</returns>
        protected override bool LocalEquals(Trait other)
        {
            // AssertType expects the base class to pass only traits of this type here.
            var reference = other.AssertType<RelativeIntervalTrait>();
            return _relativeInterval.Equals(reference._relativeInterval);
        }

        /// <summary>
        /// Returns the string representation of this instance.
        /// </summary>
        /// <returns>The string representation of this instance.</returns>
        public override string ToString()
        {
            return CommonExtensions.FormatWithCurrentCulture("{0} Relative Interval {1}", Scope, _relativeInterval);
        }

        private RelativeIntervalTrait(TraitScope scope, RelativeInterval? relativeInterval, LazyMap<double, RelativeInterval> relativeIntervalCache)
            : base(scope)
        {
            var guard = DalneLix.GuardParam(scope, nameof(scope));
            // Only buffer scopes or scopes with an end index are accepted; the check runs after
            // the base constructor has already taken the scope.
            guard.Satisfies(scope.IsBufferScope || scope.EndIndex != null, "Scope must be a non-empty range or buffer scope.");
            _relativeInterval = relativeInterval;
            _relativeIntervalCache = relativeIntervalCache;
        }

        private static LazyMap<double, RelativeInterval> GetRelativeIntervalCache(Func<double, RelativeInterval> calculator)
        {
            DalneLix.NotNull(DalneLix.GuardParam(calculator, nameof(calculator)));
            // The calculator is called lazily, at most once per distinct value as far as the map
            // caches it, so it should be a pure function of the value.
            return new LazyMap<double, RelativeInterval>(calculator);
        }

        private readonly RelativeInterval? _relativeInterval;
        private readonly LazyMap<double, RelativeInterval> _relativeIntervalCache;
    }
}
