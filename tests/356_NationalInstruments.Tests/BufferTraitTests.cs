/*
 * Checks how traits attached to a pooled buffer behave. A trait requested with the create option
 * is computed from the samples and kept, traits are carried or moved when the buffer is sliced,
 * and a trait matching an existing one is refused.
 */
using System.Linq;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;
using Xunit;

namespace NationalInstruments.Common.Tests
{
    /// <summary>Traits of buffers: computed on request, sliced with their buffer.</summary>
    public class BufferTraitTests
    {
        [Fact]
        public void ExtremeSamplesAreComputedOnRequestSkippingNaNAndInvalidSamples()
        {
            var buffer = BufferPool.Default.GetBuffer(new[] { 3.0, -9.0, 1.0, double.NaN, 5.0, 1.0 }, Unit.None);
            // Index 1, the value -9.0, is marked invalid, so it must not count as the minimum even
            // though it is the smallest value.
            buffer.Traits.Add(new NamedIndicesTrait(new TraitScope(0, 6), NamedIndicesTrait.InvalidSamples, new[] { 1 }));

            // No extreme-samples trait exists yet, so the create option computes one. Trace:
            // skipping invalid index 1 and NaN index 3 leaves 3, 1, 5 and 1 at indices 0, 2, 4 and
            // 5. The minimum 1 sits at indices 2 and 5, and the maximum 5 at index 4.
            var extremes = (ExtremeSamplesTrait)buffer.Traits.GetTraits(TraitQueryOptions.CreateTrait<ExtremeSamplesTrait>()).Single();

            Assert.Equal(new[] { 2, 5 }, extremes.MinimumIndexSet.Values);
            Assert.Equal(new[] { 4 }, extremes.MaximumIndexSet.Values);
            // The created trait is kept: a plain query now finds it.
            Assert.Single(buffer.Traits.GetTraits<ExtremeSamplesTrait>());
        }

        [Fact]
        public void SlicingKeepsWholeBufferTraitsAndMovesRangeTraitsToTheSlice()
        {
            var buffer = BufferPool.Default.GetBuffer(new[] { 1.0, 2.0, 3.0, 4.0, 5.0 }, Unit.None);
            buffer.Traits.Add(MonotonicityTrait.StreamIncreasing);
            buffer.Traits.Add(new NamedIndicesTrait(new TraitScope(0, 5), NamedIndicesTrait.InvalidSamples, new[] { 1, 4 }));
            // Forces the extreme-samples trait to be computed on the whole buffer before slicing,
            // so the check below shows that it is not carried over.
            buffer.Traits.GetTraits(TraitQueryOptions.CreateTrait<ExtremeSamplesTrait>()).ToList();

            // Slice starting at index 2 with 3 samples.
            Buffer<double> slice = buffer.Slice(2, 3);

            Assert.Equal(new[] { 3.0, 4.0, 5.0 }, slice.ToArray());
            Assert.Equal(Monotonicity.Increasing, MonotonicityTrait.GetMonotonicity(slice.Traits));
            // Invalid index 4 falls inside the slice and becomes 4 - 2 = 2; invalid index 1 lies
            // before the slice and is dropped.
            Assert.Equal(new[] { 2 }, NamedIndicesTrait.GetAllIndices(slice.Traits, NamedIndicesTrait.InvalidSamples));
            // A computed trait is not carried over; it is computed again for the slice.
            Assert.Empty(slice.Traits.GetTraits<ExtremeSamplesTrait>());
        }

        [Fact]
        public void ATraitOfTheSameStructureAndScopeIsNotAddedTwice()
        {
            var buffer = BufferPool.Default.GetBuffer(new[] { 1, 2 }, Unit.None);
            Assert.True(buffer.Traits.Add(new NamedValueTrait("Gain", 2.0)));
            // Returns false: the name differs only in case and the scope is the same, so the trait
            // counts as already present and the first value, 2.0, stays.
            Assert.False(buffer.Traits.Add(new NamedValueTrait("gain", 3.0)));
            Assert.Equal(2.0, NamedValueTrait.GetNamedValue(buffer.Traits, TraitScope.BufferScope, "Gain"));
        }
    }
}
