using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// A structurally unique set of traits.
    /// </summary>
    /// <include file='DataInfrastructureDocs.xml' path='Docs/TraitSetBuilder/*'/>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    [DebuggerTypeProxy(typeof(CollectionDebugView))]
    public sealed class TraitSetBuilder : ICollection<Trait>
    {
        #region Fields

        /// <summary>
        /// Kept sorted by TraitStructuralComparer.ByScope so every lookup can binary search; at
        /// most one trait of each structure is held, and every insert goes through
        /// StructuralSearchAdd to keep that order.
        /// </summary>
        private readonly List<Trait> _traits;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="TraitSetBuilder"/> class.
        /// </summary>
        public TraitSetBuilder()
        {
            _traits = new List<Trait>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TraitSetBuilder"/> class with
        /// the specified <paramref name="traits"/>.
        /// </summary>
        /// <param name="traits">A collection of traits.</param>
        public TraitSetBuilder(IEnumerable<Trait> traits)
            : this()
        {
            // Goes through AddRange, so duplicates in the input collapse to the last trait of each
            // structure, and a null collection or null element is rejected.
            AddRange(traits);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <value>The count.</value>
        public int Count
        {
            get { return _traits.Count; }
        }

        #endregion

        #region Members

        /// <summary>
        /// Determines whether the set contains a specified value.
        /// </summary>
        /// <param name="trait">The trait.</param>
        /// <returns>true if the set contains an equivalent trait, false otherwise.</returns>
        public bool Contains(Trait trait)
        {
            int index;
            // Matches on structure and then value; a trait with the same structure but different
            // values is not contained.
            return ValueSearch(trait, out index);
        }

        /// <summary>
        /// Adds the specified trait to this set, possibly removing a trait with the same scope,
        /// owner, and type.
        /// </summary>
        /// <param name="trait">The trait.</param>
        public void Add(Trait trait)
        {
            DalneLix.NotNull(DalneLix.GuardParam(trait, "trait"));
            // Replaces a trait of equal structure in place instead of adding a second one, so
            // Count only grows for a new structure.
            StructuralSearchAdd(trait);
        }

        /// <summary>
        /// Adds the specified trait to this set, possibly removing a trait with the same scope,
        /// owner, and type.
        /// </summary>
        /// <param name="traits">The collection of traits to add.</param>
        public void AddRange(IEnumerable<Trait> traits)
        {
            // The input is materialized first so it is enumerated once for the null checks and
            // once for the adds.
            IList<Trait> safeTraits = traits.SafeAsList();
            DalneLix.NoNullElements(DalneLix.NotNull(DalneLix.GuardParam(safeTraits, "traits")));

            safeTraits.SafeForEach(StructuralSearchAdd);
        }

        /// <summary>
        /// Removes an equivalent trait from this collection.
        /// </summary>
        /// <param name="trait">The trait.</param>
        /// <returns>true if a trait was removed, false if not.</returns>
        public bool Remove(Trait trait)
        {
            DalneLix.NotNull(DalneLix.GuardParam(trait, "trait"));

            int index;
            // Only a trait equal in both structure and value is removed; a trait that merely
            // shares structure stays.
            bool result = ValueSearch(trait, out index);
            if (result)
            {
                _traits.RemoveAt(index);
            }

            return result;
        }

        /// <summary>
        /// Removes all traits from this set.
        /// </summary>
        public void Clear()
        {
            _traits.Clear();
        }

        /// <summary>
        /// Copies the elements from the set to an <see cref="System.Array"/>, starting at a particular <see cref="System.Array"/> index.
        /// </summary>
        /// <param name="array">The one-dimensional <see cref="System.Array"/> that is the destination of the elements copied from set.
        /// The <see cref="System.Array"/> must have zero-based indexing.</param>
        /// <param name="arrayIndex">The zero-based index in
        /// <paramref name="array"/> at which copying begins.</param>
        public void CopyTo(Trait[] array, int arrayIndex)
        {
            _traits.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        public override string ToString()
        {
            return "{0}: Count={1}".FormatWithCurrentCulture(GetType().Name, Count);
        }

        #endregion

        #region ICollection<Trait> Members

        bool ICollection<Trait>.IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.</returns>
        public IEnumerator<Trait> GetEnumerator()
        {
            return _traits.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region Private Members

        /// <summary>
        /// The out index of a failed search is the sorted insertion point, so inserting there keeps
        /// the list ordered without a re-sort.
        /// </summary>
        private void StructuralSearchAdd(Trait trait)
        {
            int index;
            bool found = StructuralSearch(trait, out index);
            if (found)
            {
                // Overwriting in place keeps both the sort order and the one-per-structure rule,
                // because the new trait compares equal to the one it replaces.
                _traits[index] = trait;
            }
            else
            {
                _traits.Insert(index, trait);
            }
        }

        /// <summary>
        /// Short-circuits, so _traits[index] is only read when a structural match gave a valid
        /// index.
        /// </summary>
        private bool ValueSearch(Trait searchTrait, out int index)
        {
            return StructuralSearch(searchTrait, out index)
                && searchTrait.EqualIgnoringStructure(_traits[index]);
        }

        private bool StructuralSearch(Trait searchTrait, out int index)
        {
            if (searchTrait == null)
            {
                // A null trait is never found; index -1 is never used for insertion because Add
                // and AddRange reject null first.
                index = -1;
                return false;
            }

            int nominalIndex = _traits.BinarySearch(searchTrait, TraitStructuralComparer.ByScope);
            if (nominalIndex < 0)
            {
                // BinarySearch returns the bitwise complement of the insertion point on a miss;
                // e.g. -3 means insert at index 2.
                index = ~nominalIndex;
                return false;
            }
            else
            {
                // We might have a match but there could be multiple traits that match
                // nominally. Check all the nominal candidates and see if we have a 
                // structural match.
                return SearchNominalCandidates(-1, searchTrait, nominalIndex - 1, out index)
                    || SearchNominalCandidates(1, searchTrait, nominalIndex, out index);
            }
        }

        /// <summary>
        /// Walks from currentIndex by step while neighbours stay nominally equal, because
        /// BinarySearch may land anywhere inside a run of nominal ties. Stops at the list ends
        /// because TryGetItem fails there.
        /// </summary>
        private bool SearchNominalCandidates(int step, Trait candidateTrait, int currentIndex, out int index)
        {
            // On failure index is left at the first position past the nominal run, not at the
            // BinarySearch hit.
            index = currentIndex;
            Trait sourceTrait;

            while (_traits.TryGetItem(index, out sourceTrait)
                && TraitStructuralComparer.ByScope.EqualNominalStructure(candidateTrait, sourceTrait))
            {
                if (candidateTrait.HasSameStructure(sourceTrait, false))
                {
                    return true;
                }

                index += step;
            }

            return false;
        }

        #endregion
    }
}
