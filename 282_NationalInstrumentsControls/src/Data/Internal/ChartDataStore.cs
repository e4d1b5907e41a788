using System;
using System.Collections.Generic;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.Controls.Data.Internal
{
    /// <summary>
    /// Implements a double-buffered data store for use with a <see cref="ChartCollection{TIndexData,TData}"/>. 
    /// </summary>
    /// <typeparam name="TData">The type of data (double, Point3D, etc.) stored in each element of the collection.</typeparam>
    internal sealed class ChartDataStore<TData> : RawDataStore<TData>
    {
        /// <summary>
        /// This is a ring buffer. Logical element i lives at (i + _beginIndex) % Capacity. _size
        /// grows until it reaches Capacity; after that the oldest element is overwritten and
        /// _beginIndex moves forward.
        /// </summary>
        private TData[] _array;

        /// <summary>
        /// Holds the value of the first value. With the ring buffer we need to recalculate the index base 
        /// on this value if a valid index is used.
        /// </summary>
        private int _beginIndex;

        private int _size;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartDataStore{TData}"/> class to
        /// the specified capacity.
        /// </summary>
        /// <param name="capacity">The initial number of elements the store can contain.</param>
        public ChartDataStore(int capacity)
        {
            // A capacity of zero would make the modulo in the indexer divide by zero.
            // ChartCollection rejects values that are not positive only in its Capacity setter.
            _array = new TData[capacity];
        }

        /// <summary>
        /// Resets the insert position of the collection to 0 and marks it invalid.
        /// </summary>
        public void Clear()
        {
            // The array contents are kept. Only the logical view is reset, so earlier values
            // become unreachable rather than erased.
            _beginIndex = 0;
            _size = 0;

            Invalidate();
        }

        /// <summary>
        /// Gets or sets the the item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the data element to get or set.</param>
        /// <returns>
        /// The item at the specified index.
        /// </returns>
        public override TData this[int index]
        {
            get
            {
                // For example, with Capacity 100, _beginIndex 97 and index 5, this reads slot 2.
                // The index is not range-checked against _size.
                int bufferIndex = (index + _beginIndex) % Capacity;
                return _array[bufferIndex];
            }

            set
            {
                int bufferIndex = (index + _beginIndex) % Capacity;
                _array[bufferIndex] = value;
            }
        }

        /// <inheritdoc />
        public override int Size
        {
            get { return _size; }
        }

        /// <inheritdoc />
        public override BufferPool BufferPool
        {
            // This store is not pooled, so no owning pool is reported.
            get { return null; }
        }

        /// <summary>
        /// Gets the number of elements the <see cref="DataStore{T}"/> can contain.
        /// </summary>
        public int Capacity
        {
            get { return _array.Length; }
        }

        /// <inheritdoc />
        public override void AddReference()
        {
        }

        /// <inheritdoc />
        public override void RemoveReference()
        {
        }

        /// <inheritdoc />
        public override RawDataStore<TData> Copy()
        {
            // The copy has the same capacity and wrap position, so logical indexes map to the same
            // elements as in the source.
            ChartDataStore<TData> copy = new ChartDataStore<TData>(Capacity);
            Array.Copy(_array, 0, copy._array, 0, Capacity);
            copy._beginIndex = _beginIndex;
            copy._size = _size;
            return copy;
        }

        /// <summary>
        /// Adds <paramref name="value"/> to the collection.
        /// </summary>
        /// <param name="value">value to add to the collection.</param>
        public void Add(TData value)
        {
            // We are overriding a value
            this[_size] = value;
            // When the buffer is full, the write above has just landed on the oldest slot, at
            // logical index Capacity, which maps back to _beginIndex. Moving _beginIndex forward
            // makes that slot the newest one.
            if (_size < Capacity)
            {
                // Continue adding to the buffer until it is full.
                _size++;
            }
            else
            {
                // If we are full then simply recycle the buffer.
                _beginIndex = ++_beginIndex % Capacity;
            }
        }

        /// <summary>
        /// Converts the specified <see cref="IList{T}"/> into a buffer and replaces the current buffer.
        /// </summary>
        /// <param name="values">The collection to set the buffer.</param>
        public void AddValues(IList<TData> values)
        {
            int otherCount = values.Count;

            // If we are already full, then we need to move to the begin value.
            int beginIndex = _size < Capacity ? _size : _beginIndex;

            if (otherCount >= Capacity)
            {
                // We've been asked to overwrite everything, so no need to keep track of _beginIndex
                _beginIndex = 0;

                // Only the newest Capacity values are kept. For example, 150 values into a
                // capacity of 100 keeps values[50] through values[149].
                int otherStart = otherCount - Capacity;

                for (int i = 0; i < Capacity; i++)
                {
                    _array[i] = values[otherStart];
                    otherStart++;
                }
                _size = Capacity;
            }
            else
            {
                // This also covers a buffer that is not yet full but overflows: the wrap
                // overwrites the oldest values and the buffer ends up full.
                if (beginIndex + otherCount > Capacity)
                {
                    // We've been asked to insert new values that will require a break into the buffer detection
                    // eg: Capacity = 100, beginIndex is presently 97, and we've been asked to insert 10 values, 
                    // thus we need to end up with:
                    // beginIndex = 7
                    // [8] -- [97] = old values
                    // [98] -- [100], [0] -- [6] = new values   

                    // Write from beginIndex to the end of the array
                    int otherStart = 0;
                    for (int i = beginIndex; i < Capacity; i++)
                    {
                        _array[i] = values[otherStart];
                        otherStart++;
                    }

                    // Write the rest back at the beginning of the array
                    int startIndex = 0;
                    for (; otherStart < otherCount; otherStart++)
                    {
                        _array[startIndex] = values[otherStart];
                        startIndex++;
                    }
                    // After the wrap, the slot after the last value written holds the oldest
                    // value, so it becomes the new start. With Capacity 100, start 97 and 10
                    // values, _beginIndex becomes 7.
                    _beginIndex = startIndex;
                    _size = Capacity;
                }
                else
                {
                    // We've been asked to insert new values that will fit in the current buffer size
                    // eg: Capacity = 100, beginIndex = 77, data to insert = 11, 
                    // thus we need to end up with:
                    // beginIndex = 77
                    // [77] -- [87] = new values
                    // [88] -- [100] = old values
                    // or in the case that we're not yet full:
                    // Size = some value < 100, beginIndex = 0
                    // [0] -- [Size] = old values
                    // [Size + 1] -- [Capacity] = something else
                    // write the new values:
                    // [Size + 1] -- [Size + new values] = new values
                   
                    int otherStart = 0;
                    for (int i = beginIndex; otherStart < otherCount; i++)
                    {
                        _array[i] = values[otherStart];
                        otherStart++;
                    }
                    // While not full, this branch leaves _size + otherCount within Capacity, so no
                    // wrap is needed.
                    if (_size < Capacity)
                    {
                        _size += otherCount;
                    }
                    else
                    {
                        // When the buffer is full, the new values overwrote the oldest ones, so
                        // the start moves forward past them.
                        _beginIndex = (_beginIndex + otherCount) % Capacity;
                    }
                }
            }
        }

        /// <summary>
        /// Modifies the capacity of the underlying store.
        /// </summary>
        /// <param name="newCapacity">The new capacity of the data store.</param>
        public void UpdateCapacity(int newCapacity)
        {
            TData[] newArray = new TData[newCapacity];

            // When shrinking, the newest values are kept and the oldest are dropped.
            if (newCapacity < Capacity)
            {
                if (Size < newCapacity)
                {
                    // This branch assumes that no wrap has happened yet, so logical order matches
                    // physical order.
                    Array.Copy(_array, newArray, Size);
                }
                else
                {
                    // This is the difficult case of copying values from our ring buffer to a smaller one
                    // where we haven't yet populated the buffer.
                    int sourceIndex = (_beginIndex + _size - 1) % Capacity;
                    for (int i = newCapacity - 1; i >= 0; i--)
                    {
                        TData value = _array[sourceIndex];
                        newArray[i] = value;
                        sourceIndex--;
                        if (sourceIndex < 0)
                        {
                            sourceIndex = _size - 1;
                        }
                    }

                    // Because we are copying values backward, we need to invert the 
                    // _size and beginIndex values.
                    _size = newCapacity;
                    // The copied data starts at slot 0 in the new array, so no offset remains.
                    _beginIndex = 0;
                }
            }
            else
            {
                // When growing, the data is unrolled into logical order starting at slot 0.
                CopyToNewBuffers(_array, newArray);

                _beginIndex = 0;
            }

            _array = newArray;
        }

        private void CopyToNewBuffers(TData[] oldData, TData[] newData)
        {
            // This is the run from _beginIndex to the end of the array. The second copy then takes
            // the wrapped part from slot 0.
            int beginToEnd = Size - _beginIndex;
            Array.Copy(oldData, _beginIndex, newData, 0, beginToEnd);
            Array.Copy(oldData, 0, newData, beginToEnd, _beginIndex);
        }

        // This is available so that ChartCollection can forward the method call. 
        // Doing this in the collection provides the consumer control of which collection change triggeres the invalidate, 
        // and avoid invalidating the data stores multiple times.
        internal void InvalidateDataStore()
        {
            Invalidate();
        }
    }
}
