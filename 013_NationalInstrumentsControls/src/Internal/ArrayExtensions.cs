using System;
using System.Collections.Generic;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Provides a set of extension methods for <see cref="Array"/>.
    /// </summary>
    internal static class ArrayExtensions
    {
        /// <summary>
        /// Get the number of rows in the array with any number of dimensions.
        /// </summary>
        /// <param name="array"><see cref="Array"/> to operate on.</param>
        /// <returns>Number of rows.</returns>
        public static int Rows(this Array array)
        {
            // For rank 2 or higher, rows are the second-to-last dimension; a one-dimensional array
            // counts each element as a row.
            return array.Rank != 1
                ? array.GetLength(array.Rank - 2)
                : array.Length;
        }

        /// <summary>
        /// Get the number of columns in the array with any number of dimensions.
        /// </summary>
        /// <param name="array"><see cref="Array"/> to operate on.</param>
        /// <returns>Number of columns.</returns>
        public static int Columns(this Array array)
        {
            // Columns are the last dimension; a one-dimensional array has one column, so a length
            // 5 array is 5 rows by 1 column.
            return array.Rank != 1
                ? array.GetLength(array.Rank - 1)
                : 1;
        }

        /// <summary>
        /// Get the number of indices in the array along each dimension.
        /// </summary>
        /// <param name="array"><see cref="Array"/> to operate on.</param>
        /// <returns>Array of indices.</returns>
        public static int[] Cardinality(this Array array)
        {
            var rank = array.Rank;
            var indices = new int[rank];
            for (int i = 0; i < rank; i++)
            {
                indices[i] = array.GetLength(i);
            }

            return indices;
        }

        /// <summary>
        /// Gets the flattened index for the supplied multidimensional indices for the supplied array.
        /// </summary>
        /// <param name="array"><see cref="Array"/> to operate on.</param>
        /// <param name="indices">Multidimensional index.</param>
        /// <returns>Flattened index.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Array dimensions not matching indices dimensions.</exception>
        public static int GetFlattenedIndex(this Array array, params int[] indices)
        {
            // The rank check comes first because GetFlattenedArrayIndex reads cardinality by index
            // and would go out of range or give a wrong offset for a mismatched count.
            if (array.Rank != indices.Length)
            {
                throw ExceptionBuilder.InvalidArgument("indices", "Incorrect number of array indices supplied for the given array.");
            }

            return GetFlattenedArrayIndex(indices, Cardinality(array));
        }

        /// <summary>
        /// Copies as much of the source to the destination as fits.
        /// </summary>
        /// <param name="src">Source array.</param>
        /// <param name="dst">Destination array.</param>
        public static void CopyTo(this Array src, Array dst)
        {
            var srcRank = src.Rank;
            var dstRank = dst.Rank;

            // Only equal ranks are supported; a shape mismatch inside a rank is handled by copying
            // the overlapping part.
            if (srcRank != dstRank)
            {
                throw ExceptionBuilder.InvalidOperation("Source and destination arrays must have the same Rank");
            }

            CopyToCore(src, dst, srcRank);
        }

        private static int GetFlattenedArrayIndex(IReadOnlyList<int> index, IReadOnlyList<int> cardinality)
        {
            // Row-major fold, for example index {1,2} in a 3 by 4 array gives 2 + 4 * 1 = 6. Index
            // 0 is never multiplied by cardinality[0], so only trailing dimensions act as strides.
            var result = index[0];
            for (int i = 1; i < index.Count; i++)
            {
                var lhs = index[i];
                var stride = cardinality[i];
                // Stride-based indexing.
                // https://en.wikipedia.org/wiki/Row-_and_column-major_order#Address_calculation_in_general
                result = lhs + stride * result;
            }

            return result;
        }

        private static void CopyToCore(Array src, Array dst, int rank)
        {
            if (rank == 1)
            {
                // Rank one copies the shorter length, so a larger destination keeps its tail and a
                // smaller one truncates the source.
                var length = Math.Min(src.Length, dst.Length);
                Array.Copy(src, 0, dst, 0, length);
                return;
            }

            var srcCardinality = Cardinality(src);
            var dstCardinality = Cardinality(dst);
            // A block starts as one row of the common column count; when the trailing dimensions
            // match in both arrays, each outer dimension folds into one contiguous block. For 2 by
            // 3 into 4 by 3 the columns match, giving one block of 6 elements.
            var blockSize = Math.Min(Columns(src), Columns(dst));
            var blockRank = 1;
            for (int i = rank - 2; i >= 0 && srcCardinality[i + 1] == dstCardinality[i + 1]; i--)
            {
                blockRank++;
                blockSize *= Math.Min(srcCardinality[i], dstCardinality[i]);
            }

            // The same multi-index is flattened against each array's own shape because the strides
            // differ when trailing dimensions differ.
            foreach (var index in src.EnumerateBlockIndices(blockRank))
            {
                if (!IsIndexInRange(index, dstCardinality))
                {
                    continue;
                }

                var srcIndex = GetFlattenedArrayIndex(index, srcCardinality);
                var dstIndex = GetFlattenedArrayIndex(index, dstCardinality);
                Array.Copy(src, srcIndex, dst, dstIndex, blockSize);
            }
        }

        private static bool IsIndexInRange(IReadOnlyList<int> index, IReadOnlyList<int> cardinality)
        {
            for (int i = 0; i < index.Count; i++)
            {
                if (index[i] >= cardinality[i])
                {
                    return false;
                }
            }

            return true;
        }

        private static IEnumerable<int[]> EnumerateBlockIndices(this Array array, int blockRank)
        {
            var arrayRank = array.Rank;
            var cardinality = Cardinality(array);
            var currentIndex = new int[array.Rank];

            // When the block covers every dimension, the single zero index is the only block.
            var allBlocksEnumerated = arrayRank <= blockRank;

            // The same array instance is yielded each time and mutated afterwards, so callers must
            // use each index before advancing.
            yield return currentIndex;

            while (!allBlocksEnumerated)
            {
                // Notice, the index does not start at 0. We need to increment block dimensions.
                for (int i = arrayRank - blockRank - 1; i >= 0; i--)
                {
                    if (currentIndex[i] < cardinality[i] - 1)
                    {
                        currentIndex[i]++;
                        yield return currentIndex;
                        break;
                    }
                    currentIndex[i] = 0;
                    allBlocksEnumerated = i == 0;
                }
            }
        }
    }
}
