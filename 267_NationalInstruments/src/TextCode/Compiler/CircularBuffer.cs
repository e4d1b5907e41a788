using System.Collections;
using System.Collections.Generic;
using System;
using System.Diagnostics;

namespace NationalInstruments.TextCode.Compiler
{
    /// <summary>
    /// A circular buffer that stores a fixed number of items.
    /// Oldest elements are overwritten when new elements are added.
    /// </summary>
    [DebuggerDisplay("Count = {Count}, Current = {Current}")]
    public class CircularBuffer<T> : IEnumerable<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CircularBuffer&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="size">Number of items stored.</param>
        public CircularBuffer(int size)
        {
            // Zero is rejected because Add takes the position modulo the array length.
            if (size < 1)
            {
                throw new ArgumentOutOfRangeException("size", "must be larger than 0");
            }

            _items = new T[size];
            // This counts down to zero as the buffer fills, and from then on Count stays at
            // capacity.
            _emptySlots = size;
        }

        /// <summary>
        /// Gets the item at the specified position.
        /// </summary>
        /// <param name="index">Index of item. Index 0 is the newest added item.</param>
        public T this[int index]
        {
            get
            {
                // An empty buffer has Count 0, so every index throws, including the one Current
                // uses.
                if (index < 0 || index > Count - 1)
                {
                    throw new ArgumentOutOfRangeException("index", "index must be positive, and less than the Count");
                }

                // This wraps to the end of the array. With size 4, _insertPosition 1 and index 2,
                // 1 - 1 - 2 = -2, which reads _items[2].
                if (_insertPosition - 1 - index < 0)
                {
                    return _items[_items.Length + (_insertPosition - 1 - index)];
                }

                return _items[_insertPosition - 1 - index];
            }
        }

        /// <summary>
        /// Gets the number of items in the buffer.
        /// </summary>
        public int Count
        {
            get
            {
                if (_emptySlots <= 0)
                {
                    return _items.Length;
                }
                else
                {
                    // Until the first wrap, the insert position equals the number of items added.
                    return _insertPosition;
                }
            }
        }

        /// <summary>
        /// Gets the last added item to the buffer.
        /// </summary>
        public T Current => this[0];

        /// <summary>
        /// Adds the specified item to the buffer. If the buffer is full, the oldest item will be overwritten.
        /// </summary>
        /// <param name="item">Item to add.</param>
        public void Add(T item)
        {
            _items[_insertPosition] = item;
            // With size 3, the third Add moves the position back to 0, and the next Add overwrites
            // the oldest item.
            _insertPosition = (_insertPosition + 1) % _items.Length;

            if (_emptySlots > 0)
            {
                _emptySlots--;
            }
        }

        /// <inheritdoc />
        public IEnumerator<T> GetEnumerator()
        {
            // first item is the newest, and last item is the oldest,
            for (int i = 1; i <= Count; i++)
            {
                // The order is newest to oldest, the same as the indexer.
                int index = _insertPosition - i;
                T item = index < 0 ? _items[_items.Length + index] : _items[index];
                yield return item;
            }
        }

        /// <inheritdoc />
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private readonly T[] _items;
        private int _emptySlots;
        private int _insertPosition = 0;
    }
}
