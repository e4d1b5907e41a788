/*
 * Wraps an ISet<T> and exposes it as an ISet<T> that cannot be changed through the wrapper. Each
 * query (membership, count, copying, enumeration and the subset, superset, overlap and equality
 * tests) is forwarded to the wrapped set, so it sees that set's contents at the moment of the
 * call. Each mutating member throws NotSupportedException instead, and IsReadOnly reports true.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Represents a read-only set of items.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ReadOnlySet<T> : ISet<T>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="underlyingSet"></param>
        public ReadOnlySet(ISet<T> underlyingSet)
        {
            // No null check is made, so a null set is accepted here, and every forwarded call on
            // the wrapper then throws NullReferenceException.
            UnderlyingSet = underlyingSet;
        }

        /// <summary>
        /// Gets the underlying set.
        /// </summary>
        public ISet<T> UnderlyingSet { get; private set; }

        #region ISet<T> Members

        /// <inheritdoc />
        public bool Add(T item)
        {
            // Throwing, rather than returning false, keeps a refused add from looking like an item
            // that was already present.
            throw new NotSupportedException(@"The set is read-only.");
        }

        /// <inheritdoc />
        public void ExceptWith(IEnumerable<T> other)
        {
            throw new NotSupportedException(@"The set is read-only.");
        }

        /// <inheritdoc />
        public void IntersectWith(IEnumerable<T> other)
        {
            throw new NotSupportedException(@"The set is read-only.");
        }

        /// <inheritdoc />
        public bool IsProperSubsetOf(IEnumerable<T> other)
        {
            // The comparison tests use the wrapped set's own logic, so the result for a null or
            // duplicate-filled other sequence is whatever that set does.
            return UnderlyingSet.IsProperSubsetOf(other);
        }

        /// <inheritdoc />
        public bool IsProperSupersetOf(IEnumerable<T> other)
        {
            return UnderlyingSet.IsProperSupersetOf(other);
        }

        /// <inheritdoc />
        public bool IsSubsetOf(IEnumerable<T> other)
        {
            return UnderlyingSet.IsSubsetOf(other);
        }

        /// <inheritdoc />
        public bool IsSupersetOf(IEnumerable<T> other)
        {
            return UnderlyingSet.IsSupersetOf(other);
        }

        /// <inheritdoc />
        public bool Overlaps(IEnumerable<T> other)
        {
            return UnderlyingSet.Overlaps(other);
        }

        /// <inheritdoc />
        public bool SetEquals(IEnumerable<T> other)
        {
            return UnderlyingSet.SetEquals(other);
        }

        /// <inheritdoc />
        public void SymmetricExceptWith(IEnumerable<T> other)
        {
            throw new NotSupportedException(@"The set is read-only.");
        }

        /// <inheritdoc />
        public void UnionWith(IEnumerable<T> other)
        {
            throw new NotSupportedException(@"The set is read-only.");
        }

        #endregion

        #region ICollection<T> Members

        /// <summary>
        /// The explicit implementation is needed because ICollection&lt;T&gt;.Add returns void
        /// while ISet&lt;T&gt;.Add returns bool; both paths throw.
        /// </summary>
        void ICollection<T>.Add(T item)
        {
            throw new NotSupportedException(@"The set is read-only.");
        }

        /// <inheritdoc />
        public void Clear()
        {
            throw new NotSupportedException(@"The set is read-only.");
        }

        /// <inheritdoc />
        public bool Contains(T item)
        {
            return UnderlyingSet.Contains(item);
        }

        /// <inheritdoc />
        public void CopyTo(T[] array, int arrayIndex)
        {
            // Argument and bounds checks on array and arrayIndex come from the wrapped set's
            // CopyTo.
            UnderlyingSet.CopyTo(array, arrayIndex);
        }

        /// <inheritdoc />
        public int Count
        {
            get { return UnderlyingSet.Count; }
        }

        /// <inheritdoc />
        public bool IsReadOnly
        {
            // True regardless of the wrapped set's own IsReadOnly value.
            get { return true; }
        }

        /// <inheritdoc />
        public bool Remove(T item)
        {
            throw new NotSupportedException(@"The set is read-only.");
        }

        #endregion

        #region IEnumerable<T> Members

        /// <inheritdoc />
        public IEnumerator<T> GetEnumerator()
        {
            // If the wrapped set is changed through another reference during enumeration, that
            // set's enumerator decides what happens.
            return UnderlyingSet.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        /// <inheritdoc />
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return UnderlyingSet.GetEnumerator();
        }

        #endregion
    }
}
