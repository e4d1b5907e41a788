/*
 * Keeps the newest values of a chart series in a fixed-capacity ring buffer. _beginIndex marks the
 * slot of the oldest value, _size counts the valid values, and the indexer maps logical index i to
 * slot (i + _beginIndex) % Capacity. Add and AddValues write after the newest value; once the
 * array is full they overwrite the oldest slots and move _beginIndex forward. AppendCount keeps
 * counting every value appended. UpdateCapacity rebuilds the array with the newest values and
 * resets _beginIndex to 0.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class ChartDataStore<TData> : DataInfrastructure.Primitives.RawDataStore<TData>
    {
        private TData[] _array;
        /// <summary>
        /// Only moves while the store is full. The constructor, Clear and UpdateCapacity leave it
        /// at 0, so whenever _size &lt; Capacity the data starts at slot 0.
        /// </summary>
        private int _beginIndex;
        private int _size;

        public ChartDataStore(int capacity)
        {
            _array = new TData[capacity];
        }

        /// <summary>
        /// Total of all values appended, not capped by Capacity. Only Clear and
        /// PrepareForCloneAppend reset it.
        /// </summary>
        public ulong AppendCount { get; private set; }

        public override int Size
        {
            get { return _size; }
        }

        public override DataInfrastructure.BufferPool BufferPool
        {
            get { return null; }
        }

        public int Capacity
        {
            get { return _array.Length; }
        }

        public override TData this[int index]
        {
            get { return _array[(index + _beginIndex) % Capacity]; }
            set { _array[(index + _beginIndex) % Capacity] = value; }
        }

        public override void AddReference()
        {
        }

        public override void RemoveReference()
        {
        }

        /// <summary>
        /// Copies in up to two runs: from the physical start slot to the array end, then from slot
        /// 0. Example: Capacity 5, _beginIndex 3, sourceIndex 1, length 3 starts at slot 4, copies
        /// one value from there and then two from slots 0 and 1.
        /// </summary>
        public override void CopyTo(int sourceIndex, DataInfrastructure.Primitives.RawDataStore<TData> destination, int destinationIndex, int length)
        {
            int effectiveSourceIndex = (sourceIndex + _beginIndex) % Capacity;
            int copy1Length = Math.Min(length, Capacity - effectiveSourceIndex);

            for (int i = 0; i < copy1Length; i++)
            {
                destination[i + destinationIndex] = _array[i + effectiveSourceIndex];
            }

            int copy2Length = length - copy1Length;
            int effectiveDestinationIndex = copy1Length + destinationIndex;

            for (int i = 0; i < copy2Length; i++)
            {
                destination[i + effectiveDestinationIndex] = _array[i];
            }
        }

        public override DataInfrastructure.Primitives.RawDataStore<TData> Copy()
        {
            ChartDataStore<TData> copy = new ChartDataStore<TData>(Capacity);
            Array.Copy(_array, 0, copy._array, 0, Capacity);
            copy._beginIndex = _beginIndex;
            copy._size = _size;

            return copy;
        }

        /// <summary>
        /// Example: 100 and 10 give 90, so appending the source's last ten values brings
        /// AppendCount back to 100.
        /// </summary>
        public void PrepareForCloneAppend(ulong sourceAppendCount, int sourceCount)
        {
            AppendCount = sourceAppendCount - (ulong)sourceCount;
        }

        public void Clear()
        {
            AppendCount = 0;
            _beginIndex = 0;
            _size = 0;
            Invalidate();
        }

        public void Add(TData value)
        {
            // Logical index _size is the next free slot or, when the store is full, the oldest
            // slot at _beginIndex, which is overwritten.
            this[_size] = value;
            AppendCount++;
            UpdatePositionWithoutWraparound(1);
        }

        public void AddValues(IList<TData> values)
        {
            int valuesLength = values.Count;
            AppendCount += (ulong)valuesLength;

            int effectiveIndex = (_beginIndex + _size) % Capacity;

            // Only the last Capacity values can survive, so they fill slots 0 onward and the ring
            // restarts at 0.
            if (valuesLength >= Capacity)
            {
                CopyData(values, valuesLength - Capacity, _array, 0, Capacity);
                _beginIndex = 0;
                _size = Capacity;
            }
            else
            {
                // Example: Capacity 5, full, _beginIndex 3, four values. Slots 3 and 4 get the
                // first two values and slots 0 and 1 the rest, and _beginIndex becomes 2, the
                // oldest survivor.
                if (effectiveIndex + valuesLength > Capacity)
                {
                    int copy1Length = Capacity - effectiveIndex;
                    int copy2Length = valuesLength - copy1Length;

                    CopyData(values, 0, _array, effectiveIndex, copy1Length);
                    CopyData(values, copy1Length, _array, 0, copy2Length);

                    _beginIndex = copy2Length;
                    _size = Capacity;
                    return;
                }

                CopyData(values, 0, _array, effectiveIndex, valuesLength);
                UpdatePositionWithoutWraparound(valuesLength);
            }
        }

        /// <summary>
        /// When shrinking below Size, copying starts at the oldest of the newest newCapacity
        /// values. Example: Capacity 5, full, _beginIndex 3, newCapacity 3 gives (3 + 5 - 3 + 5) %
        /// 5 = 0, so slots 0 to 2 (logical 2 to 4) are kept.
        /// </summary>
        public void UpdateCapacity(int newCapacity)
        {
            TData[] newArray = new TData[newCapacity];

            if (Size <= newCapacity)
            {
                CopyDataWithSourceWraparound(_beginIndex, _array, Size, newArray, Size);
            }
            else
            {
                CopyDataWithSourceWraparound((_beginIndex + _size - newCapacity + Capacity) % Capacity, _array, Size, newArray, newCapacity);
                _size = newCapacity;
            }

            _beginIndex = 0;
            _array = newArray;
        }

        internal void InvalidateDataStore()
        {
            Invalidate();
        }

        /// <summary>
        /// While the store is not full it starts at slot 0 and the caller has checked that the
        /// values fit, so only _size grows. When it is full, the new values replaced the oldest
        /// ones, so the start moves forward instead.
        /// </summary>
        private void UpdatePositionWithoutWraparound(int count)
        {
            if (_size < Capacity)
            {
                _size += count;
            }
            else
            {
                _beginIndex = (_beginIndex + count) % Capacity;
            }
        }

        private static void CopyDataWithSourceWraparound(int firstIndex, IList<TData> source, int oldSize, TData[] target, int newSize)
        {
            int copy1Length = Math.Min(newSize, oldSize - firstIndex);
            int copy2Length = newSize - copy1Length;

            CopyData(source, firstIndex, target, 0, copy1Length);
            CopyData(source, 0, target, copy1Length, copy2Length);
        }

        private static void CopyData(IList<TData> source, int sourceIndex, TData[] target, int targetIndex, int length)
        {
            if (length == 0)
            {
                return;
            }

            TData[] srcArray = source as TData[];
            List<TData> srcList = source as List<TData>;
            DataInfrastructure.Buffer<TData> srcBuffer = source as DataInfrastructure.Buffer<TData>;

            if (srcArray != null)
            {
                Array.Copy(srcArray, sourceIndex, target, targetIndex, length);
            }
            else if (srcList != null)
            {
                srcList.CopyTo(sourceIndex, target, targetIndex, length);
            }
            else if (srcBuffer != null)
            {
                srcBuffer.CopyTo(sourceIndex, target, targetIndex, length);
            }
            else
            {
                for (int i = 0; i < length; i++)
                {
                    target[i + targetIndex] = source[i + sourceIndex];
                }
            }
        }
    }
}
