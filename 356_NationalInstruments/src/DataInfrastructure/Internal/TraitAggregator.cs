/*
 * Holds an immutable TraitCollection and answers trait queries for a buffer, returning a new
 * TraitAggregator whenever the set of traits would change rather than altering itself. AddTrait
 * yields a new aggregator, or null when the collection rejects the trait. Query yields null when
 * matching traits already exist or nothing can be made, and a new aggregator when a registered
 * TraitFactory creates the missing traits. Callers such as TraitSet keep a non-null returned
 * aggregator in place of the old one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.DataInfrastructure.Internal
{
    internal class TraitAggregator : ITraitAggregator
    {
        private readonly TraitCollection m_traits;

        public TraitAggregator() : this(new TraitCollection())
        {

        }

        private TraitAggregator(TraitCollection traits)
        {
            m_traits = traits;
        }

        public int Count => m_traits.Count;

        public ITraitAggregator AddTrait<TData>(Buffer<TData> buffer, Trait trait)
        {
            TraitCollection traits = AddTrait(trait);
            // Null means the trait shares its structure with one already held, so the caller keeps
            // this aggregator.
            return traits != null ? Create(traits) : null;
        }

        public void CopyTo(Trait[] array, int arrayIndex)
        {
            m_traits.CopyTo(array, arrayIndex);
        }

        public ITraitAggregator Query<TData>(Buffer<TData> buffer, TraitQueryOptions options, out IEnumerable<Trait> traits)
        {
            IEnumerable<Trait> foundTraits = m_traits.Query(options);
            Trait foundTrait = foundTraits.FirstOrDefault();
            // Any existing match wins: nothing is created, and the null return tells the caller to
            // keep this aggregator.
            if (foundTrait != null)
            {
                traits = foundTraits;
                return null;
            }
            else if (options.CreateMissingTraits && options.TraitType != null)
            {
                TraitFactory factory = TraitFactory.GetFactory(options.TraitType);
                if (factory != null)
                {
                    // Traits of exactly the requested type whose scope overlaps the query scope
                    // are dropped so the newly created ones take their place; subclasses of that
                    // type are kept because the test compares GetType exactly.
                    IEnumerable<Trait> traitsNotOverlappingScope = from t in m_traits
                        where t.GetType() != options.TraitType || !t.Scope.Overlaps(options.Scope)
                        select t;
                    // Indices from the buffer's trait named "Invalid Samples" are passed to the
                    // factory; with no buffer the factory receives null.
                    IList<int> samples = buffer == null ? null : NamedIndicesTrait.GetAllIndices(buffer.Traits, "Invalid Samples");
                    IEnumerable<Trait> createdTraits = factory.Create(buffer, options.Scope, samples);

                    TraitCollection newTraits = new TraitCollection();
                    foreach (Trait trait in traitsNotOverlappingScope.Concat(createdTraits))
                    {
                        // Add returns null for a structural duplicate, so such a trait is skipped
                        // and newTraits is kept.
                        TraitCollection added = newTraits.Add(trait);
                        if (added != null)
                        {
                            newTraits = added;
                        }
                    }
                    {
                        TraitAggregator aggregator = Create(newTraits);
                        // The caller receives the factory's output, not the merged collection held
                        // by the new aggregator.
                        traits = createdTraits;
                        return aggregator;
                    }
                }
            }
            // Reached when no trait matched and either creation was not requested, no trait type
            // was given, or no factory is registered for that type.
            traits = Enumerable.Empty<Trait>();
            return null;
        }

        private TraitCollection AddTrait(Trait trait)
        {
            return m_traits.Add(trait);
        }

        private static TraitAggregator Create(TraitCollection traits)
        {
            return new TraitAggregator(traits);
        }

        internal TestBackdoor GetTestBackdoor()
        {
            return new TestBackdoor(this);
        }

        internal class TestBackdoor
        {
            private TraitAggregator m_owner;

            public TestBackdoor(TraitAggregator owner)
            {
                m_owner = owner;
            }

            public Trait[] GetCachedTraits()
            {
                return m_owner.m_traits.ToArray();
            }
        }
    }
}
