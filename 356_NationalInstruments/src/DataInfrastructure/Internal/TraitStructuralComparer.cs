using System;
using System.Collections.Generic;

namespace NationalInstruments.DataInfrastructure.Internal
{
    /// <summary>
    /// Orders <see cref="Trait" />s so that comparisons with equal nominal structures will sort beside each other.
    /// </summary>
    /// <remarks>
    /// This is not a public comparer because the exception cases for values with null <see cref="Scope" />
    /// are error prone, and could break the integral structure of trait collections. Instead, use specific
    /// comparer instances: <see cref="ByName" />, <see cref="ByScope" />, and <see cref="ByScopeAndName" />,
    /// each with a publicly-documented contract.
    /// </remarks>
    internal sealed class TraitStructuralComparer : IComparer<Trait>,
                                                    IComparer<TraitStructuralComparer.IndexedTrait>
    {
        /// <summary>
        /// If <see langword="true" />, traits are ordered by <see cref="Trait.Scope" />.
        /// </summary>
        private readonly bool useScope;

        /// <summary>
        /// If <see langword="true" />, traits are ordered by <see cref="Trait.NominalStructure" />.
        /// </summary>
        private readonly bool useNominalStructure;

        /// <summary>
        /// Gets a value indicating whether the comparer takes <see cref="Scope" /> into account when comparing.
        /// </summary>
        public bool UsesScope
        {
            get { return useScope; }
        }

        /// <summary>
        /// Gets a value indicating whether the comparer takes <see cref="Trait.NominalStructure" />
        /// into account when comparing.
        /// </summary>
        public bool UsesNominalStructure
        {
            get { return useNominalStructure; }
        }

        /// <summary>
        /// An ordering by <see cref="Trait.NominalStructure" />, ignoring <see cref="Trait.Scope" />.
        /// </summary>
        public static readonly TraitStructuralComparer ByName = new TraitStructuralComparer(false, true);

        /// <summary>
        /// An ordering by <see cref="Trait.Scope" />, ignoring <see cref="Trait.NominalStructure" />.
        /// </summary>
        public static readonly TraitStructuralComparer ByScope = new TraitStructuralComparer(true, false);

        /// <summary>
        /// An ordering by <see cref="Trait.Scope" />, then by <see cref="Trait.NominalStructure" />.
        /// </summary>
        public static readonly TraitStructuralComparer ByScopeAndName = new TraitStructuralComparer(true, true);

        private TraitStructuralComparer(bool useScope, bool useNominalStructure)
        {
            this.useScope = useScope;
            this.useNominalStructure = useNominalStructure;
        }

        /// <summary>
        /// Determines whether two traits are equal using the policies of this comparer instance.
        /// </summary>
        /// <param name="x">The first <see cref="Trait" />.</param>
        /// <param name="y">The second <see cref="Trait" />.</param>
        /// <returns><see langword="true" /> if x is equal to y; otherwise, <see langword="false" />.</returns>
        public bool EqualNominalStructure(Trait x, Trait y)
        {
            return Compare(x, y) == 0;
        }

        /// <summary>
        /// Compares two traits using the policies of this comparer instance.
        /// </summary>
        /// <param name="x">The first <see cref="Trait" />.</param>
        /// <param name="y">The second <see cref="Trait" />.</param>
        /// <returns>A negative number x is less than y, a positive number if x is greater than y,
        /// or zero if x is equal to y.</returns>
        public int Compare(Trait x, Trait y)
        {
            // Reference-equal traits compare equal. Null sorts before any non-null trait.
            if ((object)x == y)
            {
                return 0;
            }
            else if ((object)x == null)
            {
                return -1;
            }
            else if ((object)y == null)
            {
                return 1;
            }
            // Scope is compared first when it is used. NominalStructure only breaks ties, and its
            // comparison ignores case.
            int result = useScope ? x.Scope.CompareTo(y.Scope) : 0;
            if (useNominalStructure && result == 0)
            {
                result = string.Compare(x.NominalStructure, y.NominalStructure, StringComparison.OrdinalIgnoreCase);
            }
            return result;
        }

        /// <summary>
        /// Uses the original position as a tiebreak, which makes Array.Sort stable for equal
        /// traits.
        /// </summary>
        int IComparer<IndexedTrait>.Compare(IndexedTrait x, IndexedTrait y)
        {
            int result = Compare(x.Trait, y.Trait);
            if (result == 0)
            {
                result = x.Index.CompareTo(y.Index);
            }
            return result;
        }

        /// <summary>
        /// Sorts the specified traits in this comparer using a stable algorithm.
        /// </summary>
        /// <param name="traits">An array of <see cref="Trait" />s.</param>
        /// <param name="startIndex">The index within the array to begin sorting.</param>
        /// <param name="length">The length of the sort.</param>
        public void StableSort(Trait[] traits, int startIndex, int length)
        {
            // Zero or one element is already sorted.
            if (length <= 1)
            {
                return;
            }

            // Sized so that indices match positions in traits. Entries before startIndex stay
            // default and are outside the sorted range.
            IndexedTrait[] indexed = new IndexedTrait[startIndex + length];
            for (int i = startIndex; i < indexed.Length; i++)
            {
                indexed[i] = new IndexedTrait(i, traits[i]);
            }

            // Sorts the indexed keys and reorders traits in the same way.
            Array.Sort(indexed, traits, startIndex, length, this);
        }

        private struct IndexedTrait
        {
            public readonly int Index;
            public readonly Trait Trait;

            public IndexedTrait(int index, Trait trait)
            {
                Index = index;
                this.Trait = trait;
            }

            public override string ToString()
            {
                return Index + ": " + (Trait ?? (object)"<null>");
            }
        }
    }
}
