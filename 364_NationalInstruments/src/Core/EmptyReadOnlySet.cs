/*
 * Provides a single shared, immutable empty set for any element type. Every query answers as an
 * empty set would, and every mutating member throws NotSupportedException. Set comparisons that
 * take another sequence reject null first, even when the result does not depend on that sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A shareable instance of an empty read-only set.
    /// </summary>
    /// <typeparam name="T">The type of values contained in the set.</typeparam>
    public sealed class EmptyReadOnlySet<T> : ISet<T>
    {
        /// <summary>
        /// The shareable instance.
        /// </summary>
        public static readonly EmptyReadOnlySet<T> Instance = new EmptyReadOnlySet<T>();

        /// <summary>
        /// The private constructor makes Instance the only object of each closed generic type.
        /// </summary>
        private EmptyReadOnlySet()
        {
        }

        /// <inheritdoc/>
        public int Count
        {
            get { return 0; }
        }

        /// <inheritdoc/>
        public bool IsReadOnly
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public bool Add(T item)
        {
            // Attempts to mutate the set throw, even ones such as Clear that would leave an empty
            // set unchanged.
            throw new NotSupportedException("This set is read only");
        }

        /// <inheritdoc/>
        public void Clear()
        {
            throw new NotSupportedException("This set is read only");
        }

        /// <inheritdoc/>
        public bool Contains(T item)
        {
            return false;
        }

        /// <inheritdoc/>
        public void CopyTo(T[] array, int arrayIndex)
        {
        }

        /// <inheritdoc/>
        public void ExceptWith(IEnumerable<T> other)
        {
            throw new NotSupportedException("This set is read only");
        }

        /// <inheritdoc/>
        public IEnumerator<T> GetEnumerator()
        {
            // Enumerating returns a shared enumerator instead of allocating a new one.
            return EmptyEnumerator<T>.Instance;
        }

        /// <inheritdoc/>
        public void IntersectWith(IEnumerable<T> other)
        {
            throw new NotSupportedException("This set is read only");
        }

        /// <inheritdoc/>
        public bool IsProperSubsetOf(IEnumerable<T> other)
        {
            // The empty set is a proper subset of any non-empty sequence. A collection's Count
            // avoids enumerating it, and Any() stops after the first element. For example, an
            // array of one item gives Count 1, so the result is true.
            Verifier.VerifyArgumentIsNotNull(other, nameof(other));
            if (other is ICollection<T> collection)
            {
                return collection.Count > 0;
            }

            return other.Any();
        }

        /// <inheritdoc/>
        public bool IsProperSupersetOf(IEnumerable<T> other)
        {
            // An empty set can never strictly contain another set, so only the null check matters
            // here.
            Verifier.VerifyArgumentIsNotNull(other, nameof(other));
            return false;
        }

        /// <inheritdoc/>
        public bool IsSubsetOf(IEnumerable<T> other)
        {
            // The empty set is a subset of every sequence, including an empty one.
            Verifier.VerifyArgumentIsNotNull(other, nameof(other));
            return true;
        }

        /// <inheritdoc/>
        public bool IsSupersetOf(IEnumerable<T> other)
        {
            Verifier.VerifyArgumentIsNotNull(other, nameof(other));

            // The empty set is a superset only of an empty sequence.
            if (other is ICollection<T> collection)
            {
                return collection.Count == 0;
            }

            return !other.Any();
        }

        /// <inheritdoc/>
        public bool Overlaps(IEnumerable<T> other)
        {
            Verifier.VerifyArgumentIsNotNull(other, nameof(other));
            // Having no elements, the set shares none with any sequence.
            return false;
        }

        /// <inheritdoc/>
        public bool Remove(T item)
        {
            throw new NotSupportedException("This set is read only");
        }

        /// <inheritdoc/>
        public bool SetEquals(IEnumerable<T> other)
        {
            Verifier.VerifyArgumentIsNotNull(other, nameof(other));
            // Equality follows the same rule as IsSupersetOf, because only an empty sequence
            // matches an empty set.
            if (other is ICollection<T> collection)
            {
                return collection.Count == 0;
            }

            return !other.Any();
        }

        /// <inheritdoc/>
        public void SymmetricExceptWith(IEnumerable<T> other)
        {
            throw new NotSupportedException("This set is read only");
        }

        /// <inheritdoc/>
        public void UnionWith(IEnumerable<T> other)
        {
            throw new NotSupportedException("This set is read only");
        }

        /// <summary>
        /// This explicit form satisfies ICollection&lt;T&gt;.Add, which returns void, while the
        /// public Add satisfies ISet&lt;T&gt;.Add, which returns bool.
        /// </summary>
        void ICollection<T>.Add(T item)
        {
            throw new NotSupportedException("This set is read only");
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator comes from the same shared generic enumerator.
            return this.GetEnumerator();
        }
    }
}
