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
            var comparison = DataTypeDescriptors.GetDescriptorInstance<TData>() as IOpComparison<TData>;
            if (buffer == null || comparison == null)
            {
                return new Trait[0];
            }

            int start = scope.StartIndex ?? 0;
            int end = scope.Length.HasValue ? Math.Min(buffer.Size, start + scope.Length.Value) : buffer.Size;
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
                if (minimumIndices.Count == 0)
                {
                    minimum = maximum = value;
                    minimumIndices.Add(index);
                    maximumIndices.Add(index);
                    continue;
                }
                Track(comparison.Compare(value, minimum), -1, index, value, ref minimum, minimumIndices);
                Track(comparison.Compare(value, maximum), 1, index, value, ref maximum, maximumIndices);
            }
            return new Trait[] { new ExtremeSamplesTrait(scope, minimumIndices, maximumIndices) };
        }

        private static void Track<TData>(int comparison, int direction, int index, TData value, ref TData extreme, List<int> indices)
        {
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
