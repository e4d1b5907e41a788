/*
 * Adds Guard checks for trait scopes, buffer lists, copy ranges and the Degree Celsius unit. The
 * Guard checks report a failure through Satisfies with their message and return the guard for
 * chaining. CopyToValid runs two such chains on its index arguments.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Internal
{
    internal static class ValidationExtensions
    {
        public static Guard<TraitScope> NotEmpty(this Guard<TraitScope> guard)
        {
            TraitScope value = guard.Value;
            if (value.IsEmptyScope)
            {
                guard.Satisfies(false, "Scope cannot be empty.");
            }
            return guard;
        }

        public static Guard<TraitScope> IsRangeScope(this Guard<TraitScope> guard)
        {
            TraitScope value = guard.Value;
            // Any scope that is not global passes, so sample and range scopes are both accepted.
            if (value.IsGlobalScope)
            {
                guard.Satisfies(false, "Scope must be a sample or range scope.");
            }
            return guard;
        }

        public static Guard<IList<IBuffer>> BufferTypesAndSizesMatch(this Guard<IList<IBuffer>> guard,
                                                                     params IList<Type>[] dataTypes)
        {
            IList<IBuffer> value = guard.Value;
            // The buffer count is checked against the first allowed type list only.
            bool result = value.Count == dataTypes[0].Count;
            guard.Satisfies(result, "Value did not contain the required number of buffers.");

            bool isMatch = false;
            int requiredSize = value[0].Size;
            // Each params entry is one allowed list of component types, and the lists are tried in
            // order until one matches. A list matches when every buffer it covers has the first
            // buffer's size and the data type at the same position. For example, two size-100
            // double buffers match [double, double] but not [float].
            for (int i = 0; !isMatch && i < dataTypes.Length; i++)
            {
                IList<Type> dataType = dataTypes[i];
                isMatch = true;
                // The increment step copies each comparison into isMatch, so the loop stops at the
                // first mismatch and isMatch ends as the result of the last comparison.
                for (int j = 0; isMatch && j < dataType.Count; isMatch = result, j++)
                {
                    result = requiredSize == value[j].Size && dataType[j] == value[j].DataType;
                }
            }
            return guard.Satisfies(isMatch, "Buffers did not match the expected component data types.");
        }

        public static void CopyToValid(this int sourceIndex, int sourceSize, int destinationIndex, int destinationSize, int length)
        {
            // The source index must lie within the source size, with room for length elements. The
            // destination index need only be non-negative before the same room check.
            sourceIndex
                .GuardParam("sourceIndex")
                .IndexInRange(sourceSize, true)
                .CopyToSufficientSize(sourceSize, length, "Source size and index did not contain enough elements.");
            destinationIndex
                .GuardParam("destinationIndex")
                .NonNegative()
                .CopyToSufficientSize(
                    destinationSize,
                    length,
                    "Destination size and index must be large enough to hold all copied elements.");
        }

        public static Guard<ScientificUnit> IsModifiableNamedUnit(this Guard<ScientificUnit> guard, bool modifyPrefix)
        {
            string aspect = (modifyPrefix ? "Prefix" : "Power") + " on Degree Celsius cannot be modified.";
            return guard.IsCombinableNamedUnit(aspect);
        }

        public static Guard<ScientificUnit> IsCombinableNamedUnit(this Guard<ScientificUnit> guard)
        {
            return guard.IsCombinableNamedUnit("Degree Celsius cannot be combined with other units.");
        }

        private static Guard<ScientificUnit> IsCombinableNamedUnit(this Guard<ScientificUnit> guard, string aspect)
        {
            ScientificUnit unit = guard.Value;
            // Only the ScientificUnit.DegreeCelsius instance itself fails, compared by reference
            // identity; every other unit passes.
            if (ReferenceEquals(unit, ScientificUnit.DegreeCelsius))
            {
                guard.Satisfies(false, aspect);
            }
            return guard;
        }
    }
}
