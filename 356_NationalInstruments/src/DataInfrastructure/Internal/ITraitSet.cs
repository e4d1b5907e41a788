using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Internal
{
    /// <summary>
    /// Group of traits.
    /// </summary>
    internal interface ITraitSet
    {
        /// <summary>Returns number of traits in the aggregation.</summary>
        int Count { get; }

        /// <summary>Adds a new trait to the group.</summary>
        /// <param name="trait">Trait to add to the group.</param>
        /// <returns><c>True</c> if trait was added; otherwise, <c>false</c>.</returns>
        bool Add(Trait trait);

        /// <summary>Copies the contents of the aggregation to an array.</summary>
        /// <param name="array">Destination array to copy contents to.</param>
        /// <param name="arrayIndex">Index within destination array to start copying at.</param>
        void CopyTo(Trait[] array, int arrayIndex);

        /// <summary>Gets traits associated to this aggregation and their source option values.</summary>
        /// <param name="query">Query options to satisfy.</param>
        /// <returns>All traits that are associated with this aggregation that satisfies the query options.</returns>
        IEnumerable<Trait> GetTraits(TraitQueryOptions query);

        /// <summary>Slices off the specified scope of traits.</summary>
        /// <param name="scope">Scope to look within.</param>
        /// <param name="offset">Traces relation offset value to look for.</param>
        /// <param name="preserveGlobalTraits">Whether or not to preserve global traits.</param>
        IEnumerable<Trait> Slice(TraitScope scope, int offset, bool preserveGlobalTraits);

        /// <summary>Associates this trait set with this buffer.</summary>
        ITraitSet AssociateWithBuffer<TData>(Buffer<TData> buffer);
    }
}

namespace NationalInstruments.DataInfrastructure.Internal
{
    /// <summary>
    /// Utility interface for building up a query result from multiple trait sets.
    /// </summary>
    internal interface ITraitAggregator
    {
        /// <summary>Returns number of traits in the aggregation.</summary>
        int Count { get; }

        /// <summary>Copies the contents of the aggregation to <paramref name="array"/>.</summary>
        /// <param name="array">Destination array to copy contents to.</param>
        /// <param name="arrayIndex">Index to start copying at.</param>
        void CopyTo(Trait[] array, int arrayIndex);

        /// <summary>Adds a new trait to the aggregation to build up the query results.</summary>
        /// <param name="trait">Trait to add to the aggregation.</param>
        /// <returns>Itself.</returns>
        ITraitAggregator AddTrait<TData>(Buffer<TData> buffer, Trait trait);

        /// <summary>
        /// This runs the query against the buffer's traits, returns the matching traits through
        /// traits, and returns an aggregator so calls can be chained, the same way AddTrait returns
        /// itself.
        /// </summary>
        ITraitAggregator Query<TData>(Buffer<TData> buffer, TraitQueryOptions options, out IEnumerable<Trait> traits);
    }
}
