using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Inclusive range of row indices. It is empty when EndIndex is below StartIndex. Create only
    /// produces that with EndIndex -1, so an empty range still carries a StartIndex marking a
    /// position, for example (5, -1).
    /// </summary>
    public sealed class DataRowRange
    {
        /// <summary>
        /// Returns an empty range
        /// </summary>
        public static DataRowRange EmptyRange => _emptyRange ?? (_emptyRange = new DataRowRange(0, -1));

        /// <summary>
        /// Gets the start index of the range.
        /// </summary>
        /// <value>The start index.</value>
        public int StartIndex { get; }

        /// <summary>
        /// Gets an <see cref="IEnumerable{T}"/> of all the indices in this range.
        /// </summary>
        /// <value>The indices.</value>
        public IEnumerable<int> Indices
        {
            get
            {
                // An empty range yields nothing because the loop never runs.
                for (var i = StartIndex; i <= EndIndex; i++)
                {
                    yield return i;
                }
            }
        }

        /// <summary>
        /// Gets the end index of the range.
        /// </summary>
        /// <value>The end index.</value>
        public int EndIndex { get; }

        /// <summary>
        /// Gets the length of the range.
        /// </summary>
        /// <value>The length.</value>
        public int Length
        {
            get
            {
                // For example, [3, 7] has length 5.
                return IsEmpty ? 0 : EndIndex - StartIndex + 1;
            }
        }

        public bool IsEmpty
        {
            get
            {
                return EndIndex < StartIndex;
            }
        }

        /// <summary>
        /// Gets the single index if the range is a single index.
        /// </summary>
        /// <value>The single index.</value>
        public int SingleIndex
        {
            get
            {
                // An empty range passes this check and returns its StartIndex.
                if (Length > 1)
                {
                    throw new InvalidOperationException("This range is not a Single value");
                }
                return StartIndex;
            }
        }

        private DataRowRange(int startIndex, int endIndex)
        {
            StartIndex = startIndex;
            EndIndex = endIndex;
        }

        /// <summary>
        /// Creates a data row range with the given start and end indices.
        /// </summary>
        /// <param name="startIndex">The start row index.</param>
        /// <param name="endIndex">The ending row index.</param>
        /// <returns>New data row range.</returns>
        public static DataRowRange Create(int startIndex, int endIndex)
        {
            if (startIndex < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(startIndex), "startIndex must be greater than or equal to zero.");
            }
            // (0, -1) always returns the shared instance.
            if (startIndex == 0 && endIndex == -1)
            {
                return EmptyRange;
            }
            // -1 is the only end index allowed below the start. It marks an empty range positioned
            // at startIndex.
            if (endIndex < startIndex && endIndex != -1)
            {
                throw new ArgumentOutOfRangeException(nameof(endIndex), "endIndex must be greater than or equal to startIndex.");
            }

            return new DataRowRange(startIndex, endIndex);
        }

        /// <summary>
        /// Creates a data row range with the given start index and length.
        /// </summary>
        /// <param name="startIndex">The start row index.</param>
        /// <param name="length">The length.</param>
        /// <returns>New data row range.</returns>
        public static DataRowRange CreateWithLength(int startIndex, int length)
        {
            // A length of 0 keeps the start position. For example, (10, 3) gives [10, 12].
            return length == 0
                ? CreateEmptyWithStartIndex(startIndex)
                : Create(startIndex, startIndex + length - 1);
        }

        /// <summary>
        /// Creates a data row range that only has the given index.
        /// </summary>
        /// <param name="index">The single row index.</param>
        /// <returns>New data row range.</returns>
        public static DataRowRange CreateSingleRange(int index)
        {
            return Create(index, index);
        }

        /// <summary>
        /// Creates a new offset data row range of the given data row range.
        /// </summary>
        /// <param name="rowRange">The row range to create an offset range of.</param>
        /// <param name="startIndexOffset">Amount to offset the start index by.</param>
        /// <param name="lengthOffset">Amount to offset the length by.</param>
        /// <returns>New data row range with the offsets applied.</returns>
        public static DataRowRange CreateOffsetRange(DataRowRange rowRange, int startIndexOffset, int lengthOffset)
        {
            // The offset applies to the length, not the end. For example, [2, 5] with offsets (1,
            // -2) has length 2 from start 3, giving [3, 4].
            var newRange = rowRange.Length + lengthOffset;
            return newRange == 0
                ? CreateEmptyWithStartIndex(rowRange.StartIndex + startIndexOffset)
                : CreateWithLength(rowRange.StartIndex + startIndexOffset, newRange);
        }

        /// <summary>
        /// Creates a new empty row range.
        /// </summary>
        /// <param name="startIndex">The start index.</param>
        /// <returns>A new empty range.</returns>
        public static DataRowRange CreateEmptyWithStartIndex(int startIndex)
        {
            // A start of 0 maps to the shared EmptyRange instance.
            return startIndex == 0
                ? EmptyRange
                : Create(startIndex, -1);
        }

        /// <summary>
        /// Checks whether this range is a single index and that one index is the given index.
        /// </summary>
        /// <returns>True if this range is a single index and is the given index, False otherwise.</returns>
        public bool IsSingleIndex(int index)
        {
            return StartIndex == index && EndIndex == index;
        }

        /// <summary>
        /// Returns a data row rang with all the indices offset by an amount.
        /// </summary>
        /// <returns>The new range.</returns>
        public DataRowRange Offset(int offsetAmount)
        {
            // An empty range offsets to EmptyRange and loses its StartIndex. A result below zero
            // throws from Create.
            return IsEmpty ? EmptyRange : Create(StartIndex + offsetAmount, EndIndex + offsetAmount);
        }

        /// <summary>
        /// Checks whether this range intersects with the given range.
        /// </summary>
        /// <param name="other">The other range to test if it intersects.</param>
        /// <returns>New data row range with the intersection.</returns>
        public DataRowRange Intersection(DataRowRange other)
        {
            // For example, [2, 8] and [5, 12] give [5, 8]. Any empty input has EndIndex -1, so the
            // result is empty.
            var newStart = Math.Max(StartIndex, other.StartIndex);
            var newEnd = Math.Min(EndIndex, other.EndIndex);
            return newEnd < newStart ? EmptyRange : Create(newStart, newEnd);
        }

        /// <summary>
        /// Checks whether this range intersects with the given range.
        /// </summary>
        /// <param name="list">The list of integers to test if they intersect.</param>
        /// <returns>New data row range with the intersection.</returns>
        public IEnumerable<int> Intersection(IEnumerable<int> list)
        {
            return list.Where(this.Contains);
        }

        /// <summary>
        /// Checks whether an index is contained within this data row range.
        /// </summary>
        /// <param name="index">The index to test.</param>
        /// <returns>True if the index is contained, False otherwise.</returns>
        public bool Contains(int index)
        {
            // This is always false for an empty range.
            return (StartIndex <= index) && (index <= EndIndex);
        }

        public override bool Equals(object obj)
        {
            var other = obj as DataRowRange;
            // Empty ranges at different start positions are not equal.
            return other != null && (other.StartIndex == StartIndex && other.EndIndex == EndIndex);
        }

        public override int GetHashCode()
        {
            int hash = 17;
            hash = hash * 23 + StartIndex.GetHashCode();
            hash = hash * 23 + EndIndex.GetHashCode();
            return hash;
        }

        public static bool operator ==(DataRowRange first, DataRowRange second)
        {
            // The reference check also makes two nulls equal.
            return ReferenceEquals(first, second) || (first?.Equals(second) ?? false);
        }

        public static bool operator !=(DataRowRange first, DataRowRange second)
        {
            return !(first == second);
        }

        public override string ToString()
        {
            return IsEmpty ? $"({StartIndex}) |Empty|" : $"[{StartIndex}, {EndIndex}] |{Length}|";
        }

        private static DataRowRange _emptyRange;
    }
}
