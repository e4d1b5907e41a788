using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// Represents a collection of objects of type <see cref="T"/> that are referenced
    /// weakly. For all intents and purposes, the items in this collection can be added
    /// and removed as if this was a <see cref="System.Collections.Generic.List{T}"/>.
    /// </summary>
    /// <typeparam name="T">The type of the weak items.</typeparam>
    public class WeakCollection<T> : IEnumerable<T> where T : class
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WeakCollection{T}"/> class.
        /// </summary>
        public WeakCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeakCollection{T}"/> class.
        /// </summary>
        /// <param name="items">The items.</param>
        public WeakCollection(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Add(T item)
        {
            // Only a weak reference is held, so adding never keeps the item alive. A null item is
            // stored but never enumerated.
            _weakList.Add(new WeakReference<T>(item));
        }

        /// <summary>
        /// Removes an item from the collection.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Remove(T item)
        {
            // The loop walks backwards so RemoveAt does not shift entries still to be visited.
            // Every reference-equal entry is removed, not just the first.
            for (int i = _weakList.Count - 1; i >= 0; i--)
            {
                if (_weakList[i].TryGetTarget(out var target) && target == item)
                {
                    _weakList.RemoveAt(i);
                }
            }
        }

        /// <inheritdoc />
        [SuppressMessage("Interoperability", "CA1416:Validate platform compatibility", Justification = "upgrade framework")]
        public IEnumerator<T> GetEnumerator()
        {
            // Count is re-read each pass because collected entries are pruned during enumeration.
            // index-- makes the loop revisit the slot that moved down. For example, with entries
            // [a, dead, b], a is yielded, dead is removed, then b is found at index 1.
            for (var index = 0; index < _weakList.Count; index++)
            {
                // the following code converts the WeakReference to a T
                // this is done by checking if 'target' is not null after checking and returning the TryGetTarget method
                if (_weakList[index].TryGetTarget(out var target))
                    yield return target;
                else
                    _weakList.RemoveAt(index--);
            }
        }

        public void Clear()
        {
            _weakList.Clear();
        }
    
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private readonly IList<WeakReference<T>> _weakList = new List<WeakReference<T>>();
    }
}
