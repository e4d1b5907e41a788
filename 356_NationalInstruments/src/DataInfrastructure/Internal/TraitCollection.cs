/*
 * Keeps an ordered list of traits that never changes after construction. Add builds a copied list
 * with the new trait appended and wraps it in a new collection, returning null when CanAdd finds
 * an existing trait with the same structure. Query yields traits by type and scope as it is
 * enumerated.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.DataInfrastructure.Internal
{
    /// <summary>
    /// Immutable collection of traits.
    /// </summary>
    internal class TraitCollection : IEnumerable<Trait>
    {
        private readonly List<Trait> m_traits;

        internal TraitCollection() : this(new List<Trait>())
        { }

        private TraitCollection(List<Trait> traits)
        {
            m_traits = traits;
        }

        public int Count => m_traits.Count;

        public Trait this[int index] => m_traits[index];

        /// <summary>
        /// Add a new trait to this collection and return the new collection.
        /// </summary>
        public TraitCollection Add(Trait trait)
        {
            if (CanAdd(trait) == false)
            {
                return null;
            }
            // Copying the list leaves this instance, and any aggregator sharing it, unchanged.
            List<Trait> newTraitList = new List<Trait>(m_traits) {trait};
            return new TraitCollection(newTraitList);
        }

        public bool CanAdd(Trait trait)
        {
            return !m_traits.Any(trait.HasSameStructure);
        }

        public void CopyTo(Trait[] array, int arrayIndex)
        {
            m_traits.CopyTo(array, arrayIndex);
        }

        public IEnumerable<Trait> Query(TraitQueryOptions query)
        {
            foreach (Trait trait in m_traits)
            {
                // Subclasses of the queried type match too; the scope test uses whatever
                // comparison mode the query specifies.
                if (query.TraitType.IsAssignableFrom(trait.GetType())
                    && TraitScope.Compare(query.Scope, trait.Scope, query.ScopeComparison))
                {
                    yield return trait;
                }
            }
        }

        public IEnumerator<Trait> GetEnumerator()
        {
            return m_traits.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
