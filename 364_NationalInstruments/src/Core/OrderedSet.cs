using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Represents an ordered set of unique items.
    /// This is a combination of a HashSet and a LinkedList (where each node in the LinkedList points to an item)
    /// that is used to store items in the order that they were added.
    /// </summary>
    /// <typeparam name="T">The type of the elements in this OrderedSet.</typeparam>
    public class OrderedSet<T> : ICollection<T>
    {
        /// <summary>
        /// The dictionary gives O(1) lookup and removal of a node; the linked list keeps insertion
        /// order. The two must always hold the same items.
        /// </summary>
        private readonly Dictionary<T, LinkedListNode<T>> _dictionary;
        private readonly LinkedList<T> _linkedList;

        /// <summary>
        /// Initializes a new instance of the OrderedSet class that uses the default equality comparer for the set type.
        /// </summary>
        public OrderedSet() : this(EqualityComparer<T>.Default)
        {
        }

        /// <summary>
        /// Initializes a new instance of the OrderedSet class that uses the specified equality comparer for the set type.
        /// </summary>
        /// <param name="comparer">The IEqualityComparer{T} object that defines the equality rules for the set.</param>
        public OrderedSet(IEqualityComparer<T> comparer)
        {
            _dictionary = new Dictionary<T, LinkedListNode<T>>(comparer);
            _linkedList = new LinkedList<T>();
        }

        /// <inheritdoc />
        public int Count
        {
            get { return _dictionary.Count; }
        }

        /// <inheritdoc />
        public bool IsReadOnly
        {
            // This is always false for a Dictionary, so the set is always writable.
            get { return ((IDictionary<T, LinkedListNode<T>>)_dictionary).IsReadOnly; }
        }

        void ICollection<T>.Add(T item)
        {
            Add(item);
        }

        /// <summary>
        /// Adds the specified element at the end of the OrderedSet object.
        /// </summary>
        /// <param name="item">The element to add to the OrderedSet.</param>
        /// <returns>True if the element was added, false if the element was already in the set.</returns>
        public bool Add(T item)
        {
            // Re-adding an existing item leaves its position unchanged; it does not move to the
            // end.
            if (_dictionary.ContainsKey(item))
            {
                return false;
            }
            // The list is appended before the dictionary. If the dictionary add threw, for example
            // on a null key, the list would keep an orphan node.
            var node = _linkedList.AddLast(item);
            _dictionary.Add(item, node);
            return true;
        }

        /// <summary>
        /// Removes the first occurrence of a specific element from the OrderedSet object.
        /// </summary>
        /// <param name="item">The element to remove.</param>
        /// <returns>True if the item was found and removed, false if the item was not found.</returns>
        public bool Remove(T item)
        {
            LinkedListNode<T> node;
            if (!_dictionary.TryGetValue(item, out node))
            {
                return false;
            }
            _dictionary.Remove(item);
            _linkedList.Remove(node);
            return true;
        }

        /// <summary>
        /// Removes all items from the OrderedSet object.
        /// </summary>        
        public void Clear()
        {
            _linkedList.Clear();
            _dictionary.Clear();
        }

        /// <inheritdoc />
        public IEnumerator<T> GetEnumerator()
        {
            // Enumeration follows insertion order. Modifying the set during enumeration throws
            // from the list's enumerator.
            return _linkedList.GetEnumerator();
        }

        /// <inheritdoc />
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Determines whether OrderedSet object contains a specific item.
        /// </summary>
        /// <param name="item">The item to locate in the OrderedSet.</param>
        /// <returns>True iff item is element is set.</returns>
        public bool Contains(T item)
        {
            return _dictionary.ContainsKey(item);
        }

        /// <summary>
        /// Copies the OrderedSet object into an array starting at a particular index..
        /// </summary>
        /// <param name="array">The one-dimensional array that is the destination of the elements copied from the OrderedSet.</param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            _linkedList.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gets the item located after the specified item. If the specified item is already last, will return the first item.
        /// </summary>
        /// <param name="item">The element to find the next item of.</param>
        /// <returns>The next item in the OrderedSet.</returns>
        public T Next(T item)
        {
            LinkedListNode<T> node;
            if (!_dictionary.TryGetValue(item, out node))
            {
                // An item that isn't in the set gives default(T), which is indistinguishable from
                // a stored default value.
                return default(T);
            }
            var next = node.Next;
            if (next != null)
            {
                return next.Value;
            }
            // If the item is already last, this will return the first item in the set.
            T firstItem = _linkedList.FirstOrDefault();
            // The list is non-empty here because item is in it. For a single-item set, Next
            // returns the item itself.
            return ((object)firstItem != null) ? firstItem : item;
        }

        /// <summary>
        /// Gets the item located before the specified item. If the specified item is already first, will return the last item.
        /// </summary>
        /// <param name="item">The element to find the previous item of.</param>
        /// <returns>The previous item in the OrderedSet.</returns>
        public T Previous(T item)
        {
            LinkedListNode<T> node;
            if (!_dictionary.TryGetValue(item, out node))
            {
                return default(T);
            }
            var previous = node.Previous;
            if (previous != null)
            {
                return previous.Value;
            }
            // If the item is already first, this will return the last item in the set.
            T lastItem = _linkedList.LastOrDefault();
            // For a single-item set, Previous likewise returns the item itself, wrapping around to
            // the last.
            return ((object)lastItem != null) ? lastItem : item;
        }
    }
}
