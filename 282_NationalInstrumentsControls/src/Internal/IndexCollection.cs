using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A collection of indicies which are <see cref="int"/>s in a <see cref="ISet{T}"/>.
    /// </summary>
    internal class IndexCollection : ICollection<int>
    {
        /// <summary>
        /// Gets the indices contained within this collection.
        /// </summary>
        public IndexSet Indices { get; private set; } = IndexSet.Empty;

        /// <summary>
        /// Count is the number of distinct indices, since the set keeps no duplicates.
        /// </summary>
        public int Count => Indices.ValueCount;

        public bool Contains(int item)
        {
            return Indices.Contains(item);
        }

        public void Clear()
        {
            Indices = IndexSet.Empty;
        }

        /// <summary>
        /// This public Add returns false for a duplicate, while the explicit ICollection Add below
        /// always throws.
        /// </summary>
        public bool Add(int index)
        {
            if (Contains(index))
            {
                return false;
            }

            // The index is added as a one-index scope, which is united with the current set.
            UpdateIndices(IndexSet.Create(new TraitScope(index)));
            return true;
        }

        /// <summary>
        /// Adds an <see cref="IndexSet"/> to this collection.
        /// </summary>
        /// <param name="indices">The indices.</param>
        public void UnionWith(IndexSet indices)
        {
            UpdateIndices(indices);
        }

        /// <summary>
        /// Filters this <see cref="IndexCollection"/> with the provided trait scope;
        /// only indices in that scope will be in this collection when the operation
        /// is complete.
        /// </summary>
        /// <param name="scope">The trait scope.</param>
        public void InScope(TraitScope scope)
        {
            Indices = Indices.InScope(scope);
        }

        bool ICollection<int>.IsReadOnly => false;

        void ICollection<int>.CopyTo(int[] array, int arrayIndex)
        {
            // This copies into a temporary list first, so the array must have room for Count items
            // from arrayIndex on.
            Indices.ToList().CopyTo(array, arrayIndex);
        }

        public IEnumerator<int> GetEnumerator()
        {
            return Indices.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="item">Not used.</param>
        void ICollection<int>.Add(int item)
        {
            throw ExceptionBuilderBase.NotSupported();
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="item">Not used.</param>
        /// <returns>None.</returns>
        bool ICollection<int>.Remove(int item)
        {
            throw ExceptionBuilderBase.NotSupported();
        }

        private void UpdateIndices(IndexSet indices)
        {
            // When the set is empty the incoming set is used as it is, with no union.
            var newIndices = Indices == IndexSet.Empty
                ? indices
                : IndexSet.Union(new[] { Indices, indices });
            Indices = newIndices;
        }
    }
}
