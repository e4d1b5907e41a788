using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VI.FloatToFixed
{
    /// <summary>
    /// Represents a sequence of adjacent indices that are associated with values.
    /// </summary>
    public class BoundedSequence<T>
    {
        /// <summary>
        /// Construct a sequence with a constant lower and upper end at index zero
        /// </summary>
        public BoundedSequence(T lowerEnd, T upperEnd)
            : this(lowerEnd, 0, upperEnd)
        {
        }

        public BoundedSequence(T lowerEnd, int stepIndex, T upperEnd)
        {
            _array = new T[0];
            _offset = stepIndex;
            LowerEnd = lowerEnd;
            UpperEnd = upperEnd;
        }

        /// <summary>
        /// The value at the smallest index before the sequence.
        /// </summary>
        public T LowerEnd { get; set; }

        /// <summary>
        /// The value at the first index of the sequence.
        /// </summary>
        public T UpperEnd { get; set; }

        /// <summary>
        /// Accessor to the underlying data, indexed by the associated index.
        /// These values are the "inside" values, for indices that are LowestIndex to Uppermost Index inclusive.
        /// </summary>
        public T this[int index]
        {
            get
            {
                // Indices below the stored range return LowerEnd and indices above it return
                // UpperEnd, so every integer index has a value.
                var normalisedPosition = index - _offset;
                if (normalisedPosition < 0)
                    return LowerEnd;
                if (normalisedPosition > _array.Length - 1)
                    return UpperEnd;
                return _array[normalisedPosition];
            }

            set
            {
                // Writing outside the stored range grows the array first, filling new slots with
                // the end values.
                if (!IsValid(index))
                    AddIndices(index, index);
                var normalisedPosition = index - _offset;
                _array[normalisedPosition] = value;
            }
        }

        /// <summary>
        /// A listing of the underlying data from the lowermost to
        /// the uppermost index.
        /// </summary>
        public IEnumerable<T> Values
        {
            get { return _array.Select(v => v); }
        }
        /// <summary>
        /// The number of values in the underlying data.
        /// </summary>
        public int Count
        {
            get { return _array.Length; }
        }
        /// <summary>
        /// Whether the sequence holds no inner values.
        /// <remarks>
        /// Note that this is not necessarily a empty list as the upper end
        /// value of the sequence may or may not have been initialised.
        /// </remarks>
        /// </summary>
        public bool IsEmpty
        {
            get { return Count == 0; }
        }

        /// <summary>
        /// Whether every index of the sequence has an identical value. 
        /// </summary>
        public bool IsConstant
        {
            get
            {
                // A non-empty sequence is never reported constant, even if every stored value is
                // equal.
                if (IsEmpty)
                    return UpperEnd.Equals(LowerEnd);
                return false;
            }
        }


        /// <summary>
        /// The smallest valid index in the sequence.
        /// </summary>
        public int LowermostIndex
        {
            get { return _offset; }
            set { _offset = value; }
        }

        /// <summary>
        /// The largest valid index in the sequence.
        /// </summary>
        public int UppermostIndex
        {
            // An empty sequence has UppermostIndex one below LowermostIndex, so IsValid is false
            // for every index.
            get { return LowermostIndex + Count - 1; }
            set
            {
                // Moves the whole range so that its top lands on the given index; the count is
                // unchanged.
                LowermostIndex = value - Count + 1;
            }
        }
        /// <summary>
        /// Whether a given index lies within the index bounds of the underlying data.
        /// </summary>
        public bool IsValid(int index)
        {
            return index >= LowermostIndex && index <= UppermostIndex;
        }

        /// <summary>
        /// Adds the indices bounded by fromIndex and toIndex inclusive. 
        /// </summary>
        public void AddIndices(int fromIndex, int toIndex)
        {
            var smallerIndex = fromIndex < toIndex ? fromIndex : toIndex;
            var largerIndex = fromIndex < toIndex ? toIndex : fromIndex;

            var originalSize = Count;
            // When no values are stored, the requested range itself is the starting range rather
            // than the old offset.
            var lower = IsConstant ? smallerIndex : LowermostIndex;
            var upper = IsConstant ? largerIndex : UppermostIndex;
            var lowerEndValue = LowerEnd;
            var upperEndValue = UpperEnd;

            var minIndex = smallerIndex < lower ? smallerIndex : lower;
            var maxIndex = largerIndex > upper ? largerIndex : upper;

            var requiredArrayLength = maxIndex - minIndex + 1;
            // Returns without change when the array already covers the required span, so calling
            // with a range already present is harmless.
            if (requiredArrayLength <= originalSize)
                return; // No need to expand, as the array is already large enough

            // Expand the buffer to accommodate the larger region of data
            var newArray = new T[requiredArrayLength];

            // Pad the area below the lowermost index, up to minimum index
            for (var index = minIndex; index < lower; ++index)
                newArray[index - minIndex] = lowerEndValue;

            // Move the old data to the new array
            if (IsEmpty)
            {
                // Constant resolves to upper or lower based on the old indexing
                for (var index = lower; index <= upper; ++index)
                    newArray[index - minIndex] = index < lower ? lowerEndValue : upperEndValue;
            }
            else
            {
                // Copy the old data across
                for (var index = lower; index <= upper; ++index)
                    newArray[index - minIndex] = _array[index - lower];
            }

            // Pad the area above the uppermost index, up to maximum index
            for (var index = upper + 1; index <= maxIndex; ++index)
                newArray[index - minIndex] = upperEndValue;

            // Store the new array to the object
            _array = newArray;
            // The new array starts at the smallest required index.
            _offset = minIndex;
        }
        private T[] _array;
        private int _offset;
    }
}
