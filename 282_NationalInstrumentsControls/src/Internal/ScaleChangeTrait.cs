/*
 * Holds two fixed deltas, stored as a buffer-scope trait, that give how far a buffer's domain
 * extends past its own values on a scale at the low and high ends. Two instances are equal only
 * when both deltas compare exactly.
 */
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// The range by which a buffer's domain exceeds its own range of values on a scale.
    /// </summary>
    internal class ScaleChangeTrait : Trait
    {
        /// <summary>
        /// Shared instance for a domain that matches the values at both ends.
        /// </summary>
        public static readonly ScaleChangeTrait Zero = new ScaleChangeTrait(0, 0);

        public ScaleChangeTrait(double minimumDelta, double maximumDelta)
            : base(TraitScope.BufferScope) {
            MinimumDelta = minimumDelta;
            MaximumDelta = maximumDelta;
        }

        public double MinimumDelta { get; }

        public double MaximumDelta { get; }

        protected override bool LocalEquals(Trait other) {
            var otherActual = other.AssertType<ScaleChangeTrait>();
            return MinimumDelta.IsExactly(otherActual.MinimumDelta) && MaximumDelta.IsExactly(otherActual.MaximumDelta);
        }

        protected override int GetLocalHashCode() {
            var hash = MinimumDelta.GetHashCode();
            // Addition binds tighter than XOR, so this computes (hash * 33) ^
            // MaximumDelta.GetHashCode().
            hash = (hash << 5) + hash ^ MaximumDelta.GetHashCode();
            return hash;
        }

        protected override Trait SliceCore(TraitScope newScope, int offset) {
            // Returns null for every new scope and offset.
            return null;
        }
    }
}
