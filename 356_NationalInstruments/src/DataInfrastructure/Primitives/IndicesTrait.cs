using System;
using System.Collections.Generic;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>A trait that marks a set of sample indices of its scope.</summary>
    [Serializable]
    public abstract class IndicesTrait : Trait
    {
        /// <summary>
        /// Stands for every index of a trait's scope. It is recognized by reference when a set is
        /// created from it.
        /// </summary>
        public static readonly IEnumerable<int> AllIndicesInScope = new int[0];

        protected IndicesTrait(TraitScope scope)
            : base(scope)
        {
        }

        /// <summary>
        /// Builds the set of <paramref name="indices"/> after checking that each lies in
        /// <paramref name="scope"/>; null gives the empty set.
        /// </summary>
        protected static IndexSet ValidateIndexSet(TraitScope scope, string parameterName, IEnumerable<int> indices)
        {
            if (indices == null)
            {
                return IndexSet.Empty;
            }
            if (!ReferenceEquals(indices, AllIndicesInScope))
            {
                int position = 0;
                foreach (int index in indices)
                {
                    if (!scope.Contains(index))
                    {
                        indices.GuardParam(parameterName).ElementSatisfies(position, "Index {0} lies outside the scope {1}.", index, scope);
                    }
                    position++;
                }
            }
            return IndexSet.Create(indices);
        }
    }
}
