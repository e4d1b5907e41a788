/*
 * Finds, over one scope of a buffer, the indices of the smallest and largest samples that are
 * defined and finite, using the data type's IOpComparison descriptor. It can also merge such
 * results from several parts. Create scans the scope once and skips invalid indices. Aggregate
 * reads the buffer again at each part's recorded indices and combines them over the scope that
 * covers all the parts. Both pass their candidates through Track, which replaces the index list
 * when a value is strictly better and appends to it on a tie, so every index of a tied extreme is
 * kept.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>
    /// Finds the smallest and largest defined, finite samples of a buffer, with the descriptor's
    /// comparison of the data type.
    /// </summary>
    public sealed class ExtremeSamplesTraitFactory : TraitFactory
    {
        public override IEnumerable<Trait> Create<TData>(Buffer<TData> buffer, TraitScope scope, IList<int> invalidSamples)
        {
            // A data type without a comparison descriptor gets an empty result rather than an
            // error.
            var comparison = DataTypeDescriptors.GetDescriptorInstance<TData>() as IOpComparison<TData>;
            if (buffer == null || comparison == null)
            {
                return new Trait[0];
            }

            // An unset start means index 0, and an unset length means up to the end. The end is
            // clamped to Size, so start 8 with length 5 on a 10-sample buffer scans only indices 8
            // and 9.
            int start = scope.StartIndex ?? 0;
            int end = scope.Length.HasValue ? Math.Min(buffer.Size, start + scope.Length.Value) : buffer.Size;
            // The invalid indices are copied into a hash set so each membership test inside the
            // loop does not search a list.
            var invalid = invalidSamples == null ? null : new HashSet<int>(invalidSamples);
            var minimumIndices = new List<int>();
            var maximumIndices = new List<int>();
            TData minimum = default(TData);
            TData maximum = default(TData);
            for (int index = start; index < end; index++)
            {
                TData value = buffer[index];
                if ((invalid != null && invalid.Contains(index)) || !comparison.IsDefined(value) || comparison.IsInfinite(value))
                {
                    continue;
                }
                // The first usable sample seeds both extremes. If the scope has no usable sample,
                // the trait is still returned, with two empty index lists.
                if (minimumIndices.Count == 0)
                {
                    minimum = maximum = value;
                    minimumIndices.Add(index);
                    maximumIndices.Add(index);
                    continue;
                }
                // Direction -1 keeps values below the current minimum and direction 1 keeps values
                // above the maximum. For samples 3, 1, 1 the minimum list goes from [0] to [1] to
                // [1, 2].
                Track(comparison.Compare(value, minimum), -1, index, value, ref minimum, minimumIndices);
                Track(comparison.Compare(value, maximum), 1, index, value, ref maximum, maximumIndices);
            }
            return new Trait[] { new ExtremeSamplesTrait(scope, minimumIndices, maximumIndices) };
        }

        /// <summary>
        /// Merges the extremes of parts of a buffer into the extremes of all the parts: the indices of the smallest of the
        /// parts' minimums and of the largest of their maximums, over the scope that covers the parts.
        /// </summary>
        /// <returns>The merged trait, or null when there are no extremes to merge.</returns>
        public Trait Aggregate<TData>(Buffer<TData> buffer, IEnumerable<Trait> traits)
        {
            var comparison = DataTypeDescriptors.GetDescriptorInstance<TData>() as IOpComparison<TData>;
            if (buffer == null || comparison == null || traits == null)
            {
                return null;
            }

            var minimumIndices = new List<int>();
            var maximumIndices = new List<int>();
            TData minimum = default(TData);
            TData maximum = default(TData);
            // The scope stays null until an ExtremeSamplesTrait is seen, so input that holds only
            // other traits gives null.
            TraitScope? scope = null;
            foreach (var trait in traits)
            {
                var extremes = trait as ExtremeSamplesTrait;
                if (extremes == null)
                {
                    continue;
                }

                scope = scope.HasValue ? TraitScope.Cover(scope.Value, extremes.Scope) : extremes.Scope;
                foreach (var index in extremes.MinimumIndices)
                {
                    // The trait stores only indices, so each value is read back from the buffer
                    // before it is compared.
                    Merge(comparison, buffer[index], index, -1, ref minimum, minimumIndices);
                }

                foreach (var index in extremes.MaximumIndices)
                {
                    Merge(comparison, buffer[index], index, 1, ref maximum, maximumIndices);
                }
            }

            return scope.HasValue ? new ExtremeSamplesTrait(scope.Value, minimumIndices, maximumIndices) : null;
        }

        private static void Merge<TData>(IOpComparison<TData> comparison, TData value, int index, int direction, ref TData extreme, List<int> indices)
        {
            if (indices.Count == 0)
            {
                extreme = value;
                indices.Add(index);
            }
            else if (!indices.Contains(index))
            {
                // This is reached only for an index not yet listed, so parts that report the same
                // sample do not add it twice.
                Track(comparison.Compare(value, extreme), direction, index, value, ref extreme, indices);
            }
        }

        private static void Track<TData>(int comparison, int direction, int index, TData value, ref TData extreme, List<int> indices)
        {
            // Only the sign of the comparison counts, so a comparer that returns any negative or
            // positive number gives the same result.
            if (Math.Sign(comparison) == direction)
            {
                extreme = value;
                indices.Clear();
                indices.Add(index);
            }
            else if (comparison == 0)
            {
                indices.Add(index);
            }
        }
    }
}
