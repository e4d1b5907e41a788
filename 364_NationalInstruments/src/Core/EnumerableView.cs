using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A read-only view of a list that its owner keeps: callers can count, index and enumerate the items but not change
    /// them. A view of no list (null) is empty, so owners can create their lists lazily.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public struct EnumerableView<T> : IReadOnlyList<T>
    {
        private readonly IList<T> _items;

        /// <summary>
        /// Initializes a view of <paramref name="items"/>.
        /// </summary>
        /// <param name="items">The list to view, or null for an empty view.</param>
        public EnumerableView(IList<T> items)
        {
            _items = items;
        }

        /// <summary>Gets the number of items.</summary>
        public int Count => _items?.Count ?? 0;

        /// <summary>Gets the item at <paramref name="index"/>.</summary>
        /// <param name="index">The index of the item.</param>
        public T this[int index]
        {
            get
            {
                if (_items == null)
                {
                    throw new System.ArgumentOutOfRangeException(nameof(index));
                }
                return _items[index];
            }
        }

        /// <summary>Gets the index of <paramref name="item"/>, or -1 when the view doesn't hold it.</summary>
        /// <param name="item">The item to look for.</param>
        public int IndexOf(T item) => _items?.IndexOf(item) ?? -1;

        /// <summary>Gets whether the view holds <paramref name="item"/>.</summary>
        /// <param name="item">The item to look for.</param>
        public bool Contains(T item) => _items != null && _items.Contains(item);

        /// <inheritdoc />
        public IEnumerator<T> GetEnumerator()
        {
            return (_items ?? (IList<T>)System.Array.Empty<T>()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
