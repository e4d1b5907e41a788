using System;
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    struct Array2DSegment<T>
    {
        private readonly T[,] array;
        private readonly int offset0;
        private readonly int offset1;
        private readonly int count0;
        private readonly int count1;

        /// <summary>
        /// Creates a new segment of this array.
        /// </summary>
        /// <param name="array">The array</param>
        public Array2DSegment(T[,] array)
        {
            if (array == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("array");
            }
            this.array = array;
            offset0 = 0;
            offset1 = 0;
            count0 = array.GetLength(0);
            count1 = array.GetLength(1);
        }

        /// <summary>
        /// Creates a new segment of this array.
        /// </summary>
        /// <param name="array">The array</param>
        /// <param name="offset0">The offset into the first dimension.</param>
        /// <param name="count0">The number of elements to copy of the first dimension.</param>
        /// <param name="offset1">The offset into the second dimension.</param>
        /// <param name="count1">The number of elements to copy of the second dimension.</param>
        public Array2DSegment(T[,] array, int offset0, int count0, int offset1, int count1)
        {
            if (array == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("array");
            }
            if (count0 < 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("count0");
            }
            if (count1 < 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("count1");
            }
            if (offset0 < 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("offset0");
            }
            if (offset1 < 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("offset1");
            }
            // Written as count versus length minus offset so that large offset plus count values
            // cannot overflow int.
            if (count0 > array.GetLength(0) - offset0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("Offset and count for dimension 0 must be within the bounds of the array.");
            }
            if (count1 > array.GetLength(1) - offset1)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("Offset and count for dimension 1 must be within the bounds of the array.");
            }
            this.array = array;
            this.offset0 = offset0;
            this.offset1 = offset1;
            this.count0 = count0;
            this.count1 = count1;
        }
        
        /// <summary>
        /// Exposes the underlying array scoped to this Segment.
        /// </summary>
        public T[,] Array
        {
            // This is the whole backing array, not a copy; indexing it directly ignores the
            // segment bounds.
            get { return array; }
        }

        /// <summary>
        /// The offset into the Array on the first dimension.
        /// </summary>
        public int Offset0
        {
            get { return offset0; }
        }

        /// <summary>
        /// The count of elements in the first dimension of the Array.
        /// </summary>
        public int Count0
        {
            get { return count0; }
        }

        /// <summary>
        /// The offset into the Array on the second dimension.
        /// </summary>
        public int Offset1
        {
            get { return offset1; }
        }

        /// <summary>
        /// The count of elements in the second dimension of the Array.
        /// </summary>
        public int Count1
        {
            get { return count1; }
        }

        /// <summary>
        /// Retrieves a value from the Array based on the scope provided for this Segment.
        /// </summary>
        /// <param name="index0">The index into the first dimension { 0, Count0 - 1}</param>
        /// <param name="index1">The index into the second dimension { 0, Count1 - 1}</param>
        /// <returns>The value at the specified location.</returns>
        public T this[int index0, int index1]
        {
            get
            {
                // Indexes are relative to the segment; for example, with offset0 2, index0 0
                // refers to array row 2.
                if (index0 < 0 || index0 >= count0)
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("index0");
                }
                if (index1 < 0 || index1 >= count1)
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("index1");
                }
                return array[offset0 + index0, offset1 + index1];
            }
            set
            {
                if (index0 < 0 || index0 >= count0)
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("index0");
                }
                if (index1 < 0 || index1 >= count1)
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("index1");
                }
                // Writes go through to the shared backing array, so every segment over the same
                // array sees the change.
                array[offset0 + index0, offset1 + index1] = value;
            }
        }
        
        #region Deprecated helpers
        
        /// <summary>
        /// Deprecated. Use <see cref="Offset0"/>
        /// </summary>
        internal int SampleOffset
        {
            get { return this.offset0; }
        }

        /// <summary>
        /// Deprecated. Use <see cref="Offset1"/>
        /// </summary>
        internal int SignalOffset
        {
            get { return this.offset1; }
        }

        /// <summary>
        /// Deprecated. Use <see cref="Count0"/>
        /// </summary>
        internal int SampleCount
        {
            get { return this.count0; }
        }

        /// <summary>
        /// Deprecated. Use <see cref="Count1"/>
        /// </summary>
        internal int SignalCount
        {
            get { return this.count1; }
        }
        #endregion
    }
}
