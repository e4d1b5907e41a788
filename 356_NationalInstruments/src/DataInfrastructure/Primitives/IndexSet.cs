using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataInfrastructure.Internal;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>
    /// An immutable, ordered set of sample indices without repeats, stored compactly as ranges,
    /// patterns or values.
    /// </summary>
    [Serializable]
    public sealed class IndexSet : IEquatable<IndexSet>
    {
        /// <summary>The set with no index.</summary>
        public static readonly IndexSet Empty = new IndexSet(Indices.Empty);

        /// <summary>The set of every index of a buffer.</summary>
        public static readonly IndexSet All = new IndexSet(Indices.All);

        private readonly Indices _indices;

        private IndexSet(Indices indices)
        {
            _indices = indices;
        }

        /// <summary>Creates the set of the given indices; negative indices are refused.</summary>
        public static IndexSet Create(IEnumerable<int> indices)
        {
            return new IndexSet(Indices.FromValues(indices));
        }

        /// <summary>Creates the set of every index in the scope.</summary>
        public static IndexSet Create(TraitScope scope)
        {
            return new IndexSet(Indices.FromScope(scope));
        }

        internal static IndexSet Create(Indices indices)
        {
            return new IndexSet(indices);
        }

        /// <summary>Creates the set holding every index of the given sets.</summary>
        public static IndexSet Union(IEnumerable<IndexSet> indexSets)
        {
            return new IndexSet(Indices.FromIndices(indexSets.Select(set => set._indices)));
        }

        /// <summary>Gets the indices in ascending order.</summary>
        public IEnumerable<int> Values => new ValueEnumerable(_indices);

        /// <summary>Gets the number of indices.</summary>
        public int ValueCount => _indices.ValueCount;

        /// <summary>Gets whether the set holds no index.</summary>
        public bool IsEmpty => _indices.ValueCount == 0;

        /// <summary>The number of contiguous ranges the indices form.</summary>
        public int RangeCount => _indices.RangeCount;

        /// <summary>The contiguous ranges the indices form, in order.</summary>
        public IEnumerable<TraitScope> Ranges
        {
            get
            {
                using (var ranges = _indices.GetRangesEnumerator())
                {
                    while (ranges.MoveNext())
                    {
                        yield return ranges.Current;
                    }
                }
            }
        }

        /// <summary>The scope that covers all the indices: the buffer scope for <see cref="All"/>, empty for an empty set.</summary>
        public TraitScope Scope => Ranges.Aggregate(default(TraitScope), (cover, range) => cover.IsEmptyScope ? range : TraitScope.Cover(cover, range));

        /// <summary>Whether the set holds the index.</summary>
        public bool Contains(int index) => _indices.Contains(index);

        /// <summary>Keeps the indices that fall in the scope.</summary>
        public IndexSet InScope(TraitScope scope)
        {
            return new IndexSet(_indices.InScope(scope));
        }

        /// <summary>Moves the indices by an offset and keeps those that fall in the new scope.</summary>
        public IndexSet ToScope(TraitScope newScope, int offset)
        {
            return new IndexSet(_indices.ToScope(newScope, offset));
        }

        /// <summary>Gives the indices as a list that is copied only once it is changed.</summary>
        public IList<int> ToList()
        {
            return new LazilyMutableIndexList(this, _indices);
        }

        public bool Equals(IndexSet other)
        {
            return other != null && _indices.Equals(other._indices);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IndexSet);
        }

        public override int GetHashCode()
        {
            return _indices.GetHashCode();
        }

        public override string ToString()
        {
            return _indices.ToString();
        }

        private sealed class ValueEnumerable : IEnumerable<int>
        {
            private readonly Indices _indices;

            public ValueEnumerable(Indices indices)
            {
                _indices = indices;
            }

            public IEnumerator<int> GetEnumerator() => _indices.GetValuesEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}
