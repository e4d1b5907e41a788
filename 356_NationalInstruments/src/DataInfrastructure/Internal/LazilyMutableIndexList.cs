using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Internal
{
    /// <summary>
    /// Represents a mutable list of <see cref="IndexSet" /> indices that are lazily copied from the
    /// underlying <see cref="IndexSet" /> only if they are modified.
    /// </summary>
    [System.Diagnostics.DebuggerTypeProxy(typeof(CollectionDebugView))]
    internal sealed class LazilyMutableIndexList : IList<int>
    {
        /// <summary>
        /// Non-null only while the list is unmodified. It is set to null once AsMutable has copied
        /// the values.
        /// </summary>
        private OptimisticIndexer optimisticIndexer;
        /// <summary>
        /// Null until the first mutation. After that it is the only source of truth.
        /// </summary>
        private List<int> indices;

        /// <summary>
        /// Initializes a new instance of the <see cref="LazilyMutableIndexList" /> class.
        /// </summary>
        /// <param name="indexSet">The <see cref="IndexSet" /> containing the index values of this list.</param>
        /// <param name="indices">The native list of indices to wrap.</param>
        public LazilyMutableIndexList(IndexSet indexSet, Indices indices)
        {
            optimisticIndexer = new OptimisticIndexer(indexSet, indices);
        }

        #region IList<int> Members

        /// <summary>
        /// Gets a value indicating whether this instance is read-only.
        /// </summary>
        /// <name>IsReadOnly</name>
        /// <returns>
        /// <c>true</c> if this instance is read-only; otherwise, <c>false</c>.
        /// </returns>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the number of elements contained in this list.
        /// </summary>
        /// <name>Count</name>
        /// <returns>
        /// The number of elements contained in the list.
        /// </returns>
        public int Count
        {
            get
            {
                // Before the copy exists, the count comes from the shared Indices without
                // enumerating them.
                return (indices == null) ? Indices.ValueCount : indices.Count;
            }
        }

        /// <summary>
        /// Gets or sets the value at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the list value to get or set.</param>
        /// <returns>The value.</returns>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        ///     The specified index is less than 0 or greater than
        ///     or equal to <see cref="Count" />.
        /// </exception>
        public int this[int index]
        {
            get
            {
                // Sequential reads (0, 1, 2, ...) or a repeated read of the last index are served
                // by the shared enumerator. Any other access forces a full copy.
                int? optimisticValue = OptimisticIndexer.TryIndex(index, ref optimisticIndexer);
                return optimisticValue.HasValue ? optimisticValue.Value : AsMutable()[index];
            }

            set { AsMutable()[index] = value; }
        }

        /// <summary>
        /// Unwraps the specified list to extract the wrapped <see cref="IndexSet" />, if applicable.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <returns>Returns the wrapped <see cref="IndexSet" />, or <c>null</c> if the list is null.</returns>
        public static IndexSet Unwrap(LazilyMutableIndexList list)
        {
            // After a mutation the IndexSet no longer describes the contents, so null is returned.
            return list == null || list.optimisticIndexer == null ? null : list.optimisticIndexer.IndexSet;
        }

        /// <summary>
        /// Returns the current contents of the indices as a <see cref="string" />.
        /// </summary>
        /// <returns>
        /// The current contents of the indices as a <see cref="string" />.
        /// </returns>
        public override string ToString()
        {
            string informationString = "Count=" + Count;
            return informationString;
        }

        /// <summary>
        /// Returns an enumerator that iterates through this list. The enumeration may not reflect modifications to
        /// the list while this <see cref="IEnumerator{T}" /> is being enumerated.
        /// </summary>
        /// <returns>
        /// An <see cref="IEnumerator{T}" /> for the list.
        /// </returns>
        public IEnumerator<int> GetEnumerator()
        {
            return (indices == null)
                       ? Indices.GetValuesEnumerator()
                       : indices.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Adds an item to the list.
        /// </summary>
        /// <param name="item">The item to add.</param>
        public void Add(int item)
        {
            AsMutable().Add(item);
        }

        /// <summary>
        /// Removes all items from the list.
        /// </summary>
        public void Clear()
        {
            // Starts from an empty source so that Clear does not copy values it would discard at
            // once.
            AsMutable(Indices.Empty).Clear();
        }

        /// <summary>
        /// Determines whether the list contains a specific value.
        /// </summary>
        /// <param name="item">The object to locate in the list.</param>
        /// <returns>
        /// <c>true</c> if the item is found in the list; otherwise, <c>false</c>.
        /// </returns>
        public bool Contains(int item)
        {
            return (indices == null) ? Indices.Contains(item) : indices.Contains(item);
        }

        /// <summary>
        /// Copies the elements of the list to an <see cref="Array" />, starting at a particular <see cref="Array" /> index.
        /// </summary>
        /// <param name="array">
        /// The one-dimensional <see cref="Array" /> that is the destination of the elements copied from
        /// list. The <see cref="Array" /> must have zero-based indexing.
        /// </param>
        /// <param name="arrayIndex">The zero-based index in <paramref name="array"/> at which copying begins.</param>
        /// <exception cref="ArgumentNullException">array is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">arrayIndex is less than 0.</exception>
        public void CopyTo(int[] array, int arrayIndex)
        {
            // Materializes a copy even though the list is only read.
            AsMutable().CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Determines the index of a specific item in the list.
        /// </summary>
        /// <param name="item">The object to locate in the list.</param>
        /// <returns>
        /// The index of <paramref name="item"/> if found in the list; otherwise, -1.
        /// </returns>
        public int IndexOf(int item)
        {
            // Materializes a copy even though the list is only read.
            return AsMutable().IndexOf(item);
        }

        /// <summary>
        /// Inserts an item at a specified index.
        /// </summary>
        /// <param name="index">The zero based index at which the item should be inserted.</param>
        /// <param name="item">The item to insert into the current list.</param>
        public void Insert(int index, int item)
        {
            AsMutable().Insert(index, item);
        }

        /// <summary>
        /// Removes a specific item from the list.
        /// </summary>
        /// <param name="item">The item to be removed from the list.</param>
        /// <returns>
        /// <c>true</c> if the item was found in the list and removed; otherwise, <c>false</c>.
        /// </returns>
        public bool Remove(int item)
        {
            // If the item is absent from the unmodified shared indices, this returns false without
            // copying. The && short-circuit prevents the copy.
            return ((optimisticIndexer == null) || Indices.Contains(item)) &&
                   AsMutable().Remove(item);
        }

        /// <summary>
        /// Removes the item at the specified index.
        /// </summary>
        /// <param name="index">The zero based index of the item that should be removed.</param>
        public void RemoveAt(int index)
        {
            AsMutable().RemoveAt(index);
        }

        #endregion

        private Indices Indices
        {
            get { return (optimisticIndexer != null) ? optimisticIndexer.Indices : null; }
        }

        /// <summary>
        /// Performs the one-time switch to a private List. The optional source lets callers skip
        /// copying the shared values. The enumerator is disposed and the indexer dropped, so later
        /// reads use only the List.
        /// </summary>
        private List<int> AsMutable(Indices indices = null)
        {
            if (this.indices == null)
            {
                this.indices = (indices ?? Indices).ToList();
                optimisticIndexer.Dispose();
                optimisticIndexer = null;
            }
            return this.indices;
        }

        /// <summary>
        /// Walks the shared indices forward with one enumerator, so strictly sequential indexing
        /// costs one MoveNext per call.
        /// </summary>
        private sealed class OptimisticIndexer
        {
            public readonly IndexSet IndexSet;
            public readonly Indices Indices;
            private IEnumerator<int> enumerator;
            /// <summary>
            /// Position of the enumerator's Current. A value of -1 means MoveNext has not been
            /// called yet.
            /// </summary>
            private int lastEnumerated = -1;

            public OptimisticIndexer(IndexSet indexSet, Indices indices)
            {
                IndexSet = indexSet;
                Indices = indices;
            }

            public void Dispose()
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }

            /// <summary>
            /// Returns null when no indexer exists or the requested index is not the next (or
            /// current) position. The caller then falls back to a copied list.
            /// </summary>
            public static int? TryIndex(int index, ref OptimisticIndexer indexer)
            {
                return indexer != null && indexer.Enumerate(index)
                           ? indexer.enumerator.Current
                           : new int?();
            }

            private bool Enumerate(int index)
            {
                if (enumerator == null)
                {
                    enumerator = Indices.GetValuesEnumerator();
                }
                else if (lastEnumerated == index)
                {
                    return true;
                }
                // Always advances by exactly one. A jump or a backward index therefore fails this
                // check.
                lastEnumerated++;
                return enumerator.MoveNext() && lastEnumerated == index;
            }
        }
    }
}
