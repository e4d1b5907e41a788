/*
 * Keeps a growable array of T whose backing Array is exposed directly. Count is the number of
 * leading slots in use, and Capacity is the allocated length. The Add and CopyFrom paths first
 * reserve room through EnsureCapacity, which reallocates to the size
 * MathUtility.NextHighestPowerOfTwo returns and copies the old contents. AddUnsafe skips that
 * check, so callers must reserve space first. Trim shrinks the backing array when it is much
 * larger than needed, and the struct Enumerator walks the first Count items.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class ResizableArray<T> : IResizableArray
    {
        private int _count;

        public ResizableArray(int minimumSize = 0)
        {
            Array = (minimumSize == 0) ? Default<T>.EmptyArray : new T[minimumSize];
            Capacity = minimumSize;
        }

        Type IResizableArray.DataType => typeof(T);

        public T[] Array { get; private set; }

        public int Capacity { get; private set; }

        public int Count
        {
            get { return _count; }

            set
            {
                // Raising Count exposes slots as they stand: default(T) where the array was just
                // grown, or earlier values left behind by Clear or by a lower Count.
                _count = value;
                EnsureCapacity(value);
            }
        }

        public override string ToString()
        {
            return "{0}: Count={1}, Capacity={2}".FormatWithCurrentCulture(GetType().GetDisplayName(), Count, Capacity);
        }

        public void Add(T item)
        {
            EnsureAdditionalSpace(1);
            AddUnsafe(item);
        }

        /// <summary>
        /// Writes without any capacity check, so Array must already have a slot at index Count, as
        /// Add ensures through EnsureAdditionalSpace(1).
        /// </summary>
        public void AddUnsafe(T item)
        {
            Array[_count] = item;
            _count += 1;
        }

        public void AddRange(T[] items)
        {
            EnsureAdditionalSpace(items.Length);
            AddRangeUnsafe(items, items.Length);
        }

        public void AddRange(ResizableArray<T> items)
        {
            EnsureAdditionalSpace(items.Count);
            AddRangeUnsafe(items.Array, items.Count);
        }

        private void AddRangeUnsafe(T[] items, int length)
        {
            System.Array.Copy(items, 0, Array, _count, length);
            _count += length;
        }

        public void CopyFrom(Buffer<T> buffer)
        {
            // Replaces the contents rather than appending: items are copied from index 0 and Count
            // becomes the buffer size.
            EnsureCapacity(buffer.Size);
            buffer.CopyTo(Array, 0);
            _count = buffer.Size;
        }

        public void Clear()
        {
            // Only resets Count; the old elements stay referenced by Array until
            // ClearUnusedReferences runs.
            _count = 0;
        }

        public void ClearUnusedReferences()
        {
            System.Array.Clear(Array, _count, Array.Length - _count);
        }

        public void EnsureAdditionalSpace(int newElementCount)
        {
            EnsureCapacity(_count + newElementCount);
        }

        public void EnsureCapacity(int requiredSize)
        {
            if (requiredSize > Capacity)
            {
                int newSize = MathUtility.NextHighestPowerOfTwo(requiredSize);
                // Copies the full old Capacity, so every existing slot survives the reallocation,
                // used or not.
                ReallocateArray(newSize, Capacity);
            }
        }

        public void Trim(int minimumTrimFactor, int minimumArraySize = 0)
        {
            int trimmedLength = MathUtility.NextHighestPowerOfTwo(Math.Max(minimumArraySize, _count));

            // A zero target drops the backing array entirely instead of allocating an empty one.
            if (trimmedLength == 0)
            {
                Array = Default<T>.EmptyArray;
                Capacity = 0;
                return;
            }

            // Shrinks only when Capacity is at least minimumTrimFactor times the target. For
            // example, Capacity 64 with factor 4 and a target of 8 gives 16 >= 8, so the array
            // drops to 8 slots and keeps the first 8.
            if ((Capacity / minimumTrimFactor) >= trimmedLength)
            {
                ReallocateArray(trimmedLength, trimmedLength);
            }
        }

        private void ReallocateArray(int newSize, int copyLength)
        {
            T[] current = Array;
            T[] reallocation = new T[newSize];
            Array = reallocation;
            System.Array.Copy(current, reallocation, copyLength);
            Capacity = newSize;
        }

        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        public struct Enumerator
        {
            private ResizableArray<T> _parent;
            private int _index;

            public Enumerator(ResizableArray<T> parent)
            {
                _parent = parent;
                _index = 0;
                Current = default(T);
            }

            public void Reset()
            {
                _index = 0;
                Current = default(T);
            }

            public T Current { get; private set; }

            public bool MoveNext()
            {
                // Count is read on every step, so items added or cleared during enumeration change
                // what remains, and no modification check is made.
                if (_index >= _parent.Count)
                {
                    Current = default(T);
                    return false;
                }

                Current = _parent.Array[_index];
                _index += 1;
                return true;
            }
        }
    }
}
