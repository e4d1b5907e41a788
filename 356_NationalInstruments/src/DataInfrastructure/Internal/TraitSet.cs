/*
 * Ties the traits of one buffer to that buffer, holding an ITraitAggregator that is swapped for
 * the returned one whenever adding or querying produces a new aggregator. GetTraits treats the
 * buffer scope and the scope spanning the whole buffer as the same range and merges the results of
 * both. Slice reads every stream-scope trait and re-scopes it for a sub-range, and
 * AssociateWithBuffer hands the current aggregator to a set for another buffer of the same element
 * type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.DataInfrastructure.Internal
{
    internal sealed class TraitSet<TData> : ITraitSet
    {
        public TraitSet(Buffer<TData> buffer) : this(buffer, new TraitAggregator())
        {
        }
        
        internal TraitSet(Buffer<TData> buffer, ITraitAggregator traitAggregator)
        {
            m_aggregator = traitAggregator;
            m_buffer = buffer;
        }

        public int Count
        {
            get { return m_aggregator.Count; }
        }

        public bool Add(Trait trait)
        {
            // A null result means the trait was rejected as a structural duplicate; Add then
            // returns false and keeps the old aggregator.
            ITraitAggregator newAggregator = m_aggregator.AddTrait(m_buffer, trait);
            if (newAggregator != null)
            {
                m_aggregator = newAggregator;
                return true;
            }
            return false;
        }

        public void CopyTo(Trait[] array, int arrayIndex)
        {
            m_aggregator.CopyTo(array, arrayIndex);
        }    

        public ITraitSet AssociateWithBuffer<TBuffer>(Buffer<TBuffer> buffer)
        {
            if (typeof(TBuffer) != typeof(TData))
            {
                throw new InvalidOperationException("Type mismatch when re-associating a TraitSet.");
            }
            // Both sets share the aggregator; because adding installs a new aggregator rather than
            // changing the shared one, with the default TraitAggregator later Add calls on one set
            // do not show in the other.
            TraitSet<TBuffer> newTraits = new TraitSet<TBuffer>(buffer, m_aggregator);
            return newTraits;
        }

        public IEnumerable<Trait> GetTraits(TraitQueryOptions queryOptions)
        {
            IEnumerable<Trait> traits;
            ITraitAggregator newAggregator = m_aggregator.Query(m_buffer, queryOptions, out traits);

            // Example: for a buffer of 100 samples this scope is 0 to 100, so a query on the
            // buffer scope is repeated on 0 to 100, and a query on 0 to 100 is repeated on the
            // buffer scope.
            TraitScope stream = new TraitScope(0, m_buffer.Size);
            bool isOriginalScopeBufferScope = queryOptions.Scope.IsBufferScope;
            bool isOriginalScopeStreamScope = queryOptions.Scope.Equals(stream);
            if (isOriginalScopeBufferScope || isOriginalScopeStreamScope)
            {
                TraitScope buffer = isOriginalScopeBufferScope ? stream : TraitScope.BufferScope;

                TraitQueryOptions temporaryQueryOptions = new TraitQueryOptions
                {
                    TraitType = queryOptions.TraitType,
                    Scope = buffer,
                    ScopeComparison = queryOptions.ScopeComparison,
                    CreateMissingTraits = false
                };
                // The second query runs on the aggregator that may already hold traits created by
                // the first query, and it creates nothing itself.
                ITraitAggregator temporaryNewAggregator = (newAggregator ?? m_aggregator).Query(m_buffer, temporaryQueryOptions, out IEnumerable<Trait> temporaryTraits);

                newAggregator = temporaryNewAggregator ?? newAggregator;

                // Combine temporary traits with existing traits.
                HashSet<Trait> combinedTraits = new HashSet<Trait>(traits);
                // The HashSet drops traits that both queries found.
                combinedTraits.UnionWith(temporaryTraits);
                traits = combinedTraits;
            }

            if (newAggregator != null)
            {
                m_aggregator = newAggregator;
            }
            return traits;
        }

        public IEnumerable<Trait> Slice(TraitScope scope, int offset, bool preserveGlobalTraits)
        {
            List<Trait> slicedTraits = new List<Trait>();
            foreach (Trait trait in GetTraits(TraitQueryOptions.FindTraits<Trait>(TraitScope.StreamScope)))
            {
                // Traits no factory can create are always sliced; factory-made traits are sliced
                // only when their scope equals the requested one.
                if (TraitFactory.GetFactory(trait) == null || trait.Scope == scope)
                {
                    Trait slicedTrait = trait.Slice(scope, offset, preserveGlobalTraits);
                    // Trait.Slice may return null, and such traits are left out of the result.
                    if (slicedTrait != null) slicedTraits.Add(slicedTrait);
                }
            }
            return slicedTraits;
        }

        private readonly Buffer<TData> m_buffer;
        private ITraitAggregator m_aggregator;

        internal class TestBackdoor
        {
            private TraitSet<TData> m_owner;

            public TestBackdoor(TraitSet<TData> owner)
            {
                m_owner = owner;
            }

            public Buffer<TData> Buffer
            {
                get { return m_owner.m_buffer; }
            }
        }

        internal static TestBackdoor GetTestBackdoor(TraitSet<TData> traitSet)
        {
            return new TestBackdoor(traitSet);
        }
    }
}
