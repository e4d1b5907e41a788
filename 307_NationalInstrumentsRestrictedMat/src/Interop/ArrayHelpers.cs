using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NationalInstruments.Restricted.Matlab.Interop
{
    /// <summary>
    /// Collection of methods for handling array colleciton issues for the MATLAB node.
    /// </summary>
    public static class ArrayHelpers
    {
        /// <summary>
        /// Merges two arrays together elementwise using the merge methdod given.
        /// </summary>
        /// <typeparam name="TResult">Value to store in result array.</typeparam>
        /// <param name="a">First array</param>
        /// <param name="b">Second array</param>
        /// <param name="merger">Method taking ech element of each array as input and return the value to save in the result array</param>
        /// <returns>Merged array</returns>
        public static Array MergeTwoArrays<TResult>(Array a, Array b, Func<object, object, TResult> merger)
        {
            // Keeps the rank of a. The overload below covers how b and the result are walked.
            return MergeTwoArrays(a, b, merger, a.Rank);
        }

        /// <summary>
        /// Merges two arrays together elementwise using the merge methdod given.
        /// </summary>
        /// <typeparam name="TResult">Value to store in result array.</typeparam>
        /// <param name="a">First array</param>
        /// <param name="b">Second array</param>
        /// <param name="merger">Method taking ech element of each array as input and return the value to save in the result array</param>
        /// <param name="newRank">Rank of array to return</param>
        /// <returns>Merged array</returns>
        public static Array MergeTwoArrays<TResult>(Array a, Array b, Func<object, object, TResult> merger, int newRank)
        {
            // newRank must be at least a.Rank, and extra leading dimensions get length 1. Example:
            // a 3x4 array with newRank 3 gives 1x3x4.
            var c = CreateArrayOfSameShape<TResult>(a, newRank);

            // Merge array
            var aEnumerator = a.GetEnumerator();
            var bEnumerator = b.GetEnumerator();
            // Array.GetEnumerator visits a multi-dimensional array with the last index fastest,
            // and ArrayEnumerator uses the same order, so element k of a and b lands in element k
            // of c.
            var cEnumerator = new ArrayEnumerator(c);
            while (aEnumerator.MoveNext())
            {
                // The result is not checked, so b must hold at least as many elements as a or
                // reading Current throws. Extra elements of b are ignored.
                bEnumerator.MoveNext();
                cEnumerator.MoveNext();

                cEnumerator.Current = merger(aEnumerator.Current, bEnumerator.Current);
            }

            return c;
        }

        /// <summary>
        /// Splits complex array into two arrays.
        /// </summary>
        /// <typeparam name="T">Type of new arrays.</typeparam>
        /// <param name="data">Array given to split</param>
        /// <param name="split">Method taking each value from given array and returns a pair of the split value</param>
        /// <returns>Pair of arrays.</returns>
        public static Tuple<Array, Array> SplitComplexArray<T>(Array data, Func<object, Tuple<T, T>> split)
        {
            // Both outputs share the shape and rank of data, so r and i line up index for index
            // with it.
            var r = CreateArrayOfSameShape<T>(data, data.Rank);
            var i = CreateArrayOfSameShape<T>(data, data.Rank);

            // Split array
            var dataEnumerator = data.GetEnumerator();
            var rEnumerator = new ArrayEnumerator(r);
            var iEnumerator = new ArrayEnumerator(i);
            while (dataEnumerator.MoveNext())
            {
                rEnumerator.MoveNext();
                iEnumerator.MoveNext();

                // split runs once per element. Item1 goes to r and Item2 goes to i.
                var pair = split(dataEnumerator.Current);
                rEnumerator.Current = pair.Item1;
                iEnumerator.Current = pair.Item2;
            }

            return Tuple.Create(r, i);
        }

        /// <summary>
        /// Converts the elements in the current array to another type, and returns an array that contains the newly converted elements.
        /// </summary>
        /// <typeparam name="TOutput">The type of the elements of target array.</typeparam>
        /// <param name="array">The one-dimensional, zero-based System.Array to convert to a target type.</param>
        /// <param name="converter">A System.Converter`2 that converts each element from one type to another type.</param>
        /// <returns></returns>
        public static Array ConvertAll<TOutput>(Array array, Converter<object, TOutput> converter)
        {
            return ConvertAll(array, converter, array.Rank);
        }

        /// <summary>
        /// Converts the elements in the current array to another type, and returns an array that contains the newly converted elements.
        /// </summary>
        /// <typeparam name="TOutput">The type of the elements of target array.</typeparam>
        /// <param name="array">The one-dimensional, zero-based System.Array to convert to a target type.</param>
        /// <param name="converter">A System.Converter`2 that converts each element from one type to another type.</param>
        /// <param name="newRank">The desired rank of output array. 
        /// Should be no less that 2, because Dimgram does not support 1-D array.</param>
        /// <returns></returns>
        public static Array ConvertAll<TOutput>(Array array, Converter<object, TOutput> converter, int newRank)
        {
            // Any rank is accepted. newRank must be at least array.Rank, and leading dimensions
            // are padded with length 1.
            var result = CreateArrayOfSameShape<TOutput>(array, newRank);

            var arrEnumerator = array.GetEnumerator();
            // Walked in the same last-index-fastest order as the source enumerator, so positions
            // correspond one to one.
            var resultEnumerator = new ArrayEnumerator(result);
            while (arrEnumerator.MoveNext())
            {
                resultEnumerator.MoveNext();

                resultEnumerator.Current = converter(arrEnumerator.Current);
            }
            return result;
        }

        /// <summary>
        /// Unflatten the given "1-D Column Vector" of Matlab to some n-D array of LabVIEW.
        /// </summary>
        /// <param name="matlabColumnVector">The flatten "1-D Column Vector" with data in column-major order.</param>
        /// <param name="matlabSize">The size of the returning n-D array, which may be more than 2-D.</param>
        /// <param name="rank">The rank of the returning LabVIEW data array.</param>
        /// <returns>An n-D array.</returns>
        public static Array UnflattenMatlabArray(Array matlabColumnVector, double[,] matlabSize, int rank)
        {
            // Only row 0 of matlabSize is read, with each column holding one dimension length
            // truncated to long. Example: {{2, 3, 4}} gives [2, 3, 4].
            var matlabSizeLong = new long[matlabSize.GetLength(1)];
            for (int i = 0; i < matlabSizeLong.Length; ++i)
            {
                matlabSizeLong[i] = (long)matlabSize[0, i];
            }

            // Needs at least two MATLAB dimensions, and rank no smaller than their count.
            var adapter = new MatlabIndexAdapter(matlabSizeLong, rank);

            var matlabEnumerator = matlabColumnVector.GetEnumerator();
            var result = Array.CreateInstance(ListHelper.GetElementType(matlabColumnVector), adapter.LVSize);
            // The vector must hold exactly the product of the sizes. The adapter visits result
            // indices in column-major order, matching the order of the vector's elements.
            while (matlabEnumerator.MoveNext())
            {
                adapter.MoveNext();

                result.SetValue(matlabEnumerator.Current, adapter.LVIndex);
            }

            return result;
        }

        /// <summary>
        /// Flatten the given data (can be n-D) to column-major order and wrap it in a new "1-D column Vector".
        /// </summary>
        /// <param name="ndArray">An n-D Array</param>
        /// <returns>
        /// The first item is the size of the given n-D array, which is in column-major order;
        /// The second item is the new "1-D Column Vector" with data flatten in column-major order.
        /// </returns>
        public static Tuple<long[], Array> FlattenNDArray(Array ndArray)
        {
            var rank = ndArray.Rank;
            var lvIndex = new long[rank];
            for (int i = 0; i < rank; ++i)
            {
                // These are the lengths in the array's own dimension order; the adapter derives
                // the column-major size from them.
                lvIndex[i] = ndArray.GetLongLength(i);
            }
            var result = Array.CreateInstance(ListHelper.GetElementType(ndArray), new long[] { (Int64)ndArray.LongLength });

            // The rank must be at least 2 because the translator addresses two dimensions.
            // Example: a 2x3x4 array gives MatlabSize [3, 4, 2], with its first dimension moved
            // last.
            var adapter = new MatlabIndexAdapter(lvIndex);
            var j = 0;
            while (adapter.MoveNext())
            {
                // The adapter yields indices with the MATLAB row index fastest, so writing
                // sequentially builds column-major data.
                result.SetValue(ndArray.GetValue(adapter.LVIndex), j++);
            }

            return Tuple.Create(adapter.MatlabSize, result);
        }

        /// <summary>
        /// Constructs an n-dimensional array with all dimensions been one, and pushes the given scalar into it.
        /// </summary>
        /// <param name="scalar">A scalar value to be put into an n-dimensional array of </param>
        /// <param name="rank"></param>
        /// <returns></returns>
        public static Array ElevateScalarToArray(object scalar, int rank)
        {
            // The zeroed indices address the single element. rank must be at least 1, and scalar
            // must be non-null because its runtime type becomes the element type. Example: rank 2
            // gives a 1x1 array.
            var indices = new long[rank];
            var lengths = Enumerable.Repeat((long)1, rank).ToArray();
            var result = Array.CreateInstance(scalar.GetType(), lengths);
            result.SetValue(scalar, indices);

            return result;
        }


        // Extract the first item in the column-based array into a new array.
        public static T[] MatlabColumnVectorToArray<T>(object[,] cellArray)
        {
            // Reads column 0 of every row and ignores other columns. The (T) cast unboxes, so a
            // value type must be stored as exactly T.
            var iMax = cellArray.GetLongLength(0);
            var resultArray = new T[iMax];

            for (long i = 0; i < iMax; ++i)
            {
                resultArray[i] = (T)cellArray[i, 0];
            }

            return resultArray;
        }

        // Extract the first item in the row-based array into a new array.
        public static T[] MatlabRowVectorToArray<T>(this object[,] cellArray)
        {
            // Reads row 0 of every column and ignores other rows. The same exact-type cast rule
            // applies.
            var iMax = cellArray.GetLongLength(1);
            var resultArray = new T[iMax];

            for (long i = 0; i < iMax; ++i)
            {
                resultArray[i] = (T)cellArray[0, i];
            }

            return resultArray;
        }

        private static Array CreateArrayOfSameShape<T>(Array a, int newRank)
        {
            var sizes = new long[newRank];

            // The padding comes first so the source dimensions keep their order at the end.
            for (int i = 0; i < newRank - a.Rank; ++i)
            {
                sizes[i] = 1;
            }
            for (int i = 0; i < a.Rank; ++i)
            {
                sizes[newRank - a.Rank + i] = a.GetLongLength(i);
            }

            return Array.CreateInstance(typeof(T), sizes);
        }

        /// <summary>
        /// A writable enumerator over any rank that advances the last index fastest, matching
        /// Array.GetEnumerator. Example for 2x3: (0,0), (0,1), (0,2), (1,0).
        /// </summary>
        private class ArrayEnumerator : IEnumerator
        {
            private readonly Array _a;
            private readonly long[] _indices;
            private bool _overflow;
            private readonly long[] _bounds;

            public ArrayEnumerator(Array a)
            {
                _a = a;
                _indices = new long[a.Rank];
                // Starting the last index at -1 makes the first MoveNext land on all zeros.
                _indices[a.Rank - 1] = -1;
                _overflow = false;
                _bounds = new long[a.Rank];
                for (int i = 0; i < a.Rank; ++i)
                {
                    _bounds[i] = a.GetLongLength(i);
                }
            }

            #region IEnumerator Members

            public object Current
            {
                get
                {
                    return _a.GetValue(_indices);
                }
                set
                {
                    _a.SetValue(value, _indices);
                }
            }

            public bool MoveNext()
            {
                if (_overflow)
                {
                    return false;
                }

                // Odometer step that carries into the next-lower dimension when one reaches its
                // length.
                for (var d = _bounds.Length - 1; d >= 0; --d)
                {
                    ++_indices[d];
                    if (_indices[d] < _bounds[d])
                    {
                        return true;
                    }
                    _indices[d] = 0;
                }
                // Once past the end it keeps returning false until Reset.
                _overflow = true;
                return false;
            }

            public void Reset()
            {
                for (var i = 0; i < _indices.Length - 1; ++i)
                {
                    _indices[i] = 0;
                }
                _indices[_indices.Length - 1] = -1;
                _overflow = false;
            }

            #endregion
        }

        /// <summary>
        /// Walks result indices in MATLAB column-major order and converts sizes between the two
        /// layouts.
        /// </summary>
        private class MatlabIndexAdapter
        {
            public MatlabIndexAdapter(long[] matlabSize, int lvDim)
            {
                var matlabDim = matlabSize.Length;
                _subscriptTranslator = CreateTranslator(lvDim, matlabDim);

                LVSize = new long[lvDim];
                // MoveNext never advances these dimensions and their index stays 0, so they must
                // have length 1.
                for (int i = 0; i < lvDim - matlabDim; ++i)
                {
                    // LabVIEW ND array may have higher rank than MATLAB ND array.
                    LVSize[i] = 1;
                }
                for (int i = 0; i < matlabDim; ++i)
                {
                    LVSize[_subscriptTranslator[i]] = matlabSize[i];
                }

                MatlabSize = matlabSize;

                LVIndex = new long[lvDim];
                Reset();
            }

            public MatlabIndexAdapter(long[] lvSizes)
            {
                var rank = lvSizes.Length;
                _subscriptTranslator = CreateTranslator(rank, rank);

                LVSize = lvSizes;
                MatlabSize = new long[rank];
                for (int i = 0; i < rank; ++i)
                {
                    MatlabSize[i] = LVSize[_subscriptTranslator[i]];
                }

                LVIndex = new long[rank];
                Reset();
            }

            private static int[] CreateTranslator(int lvDim, int matlabDim)
            {
                var subscriptTranslator = new int[matlabDim];
                // Entry i is the result dimension that holds MATLAB dimension i. Rows and columns
                // go to the last two dimensions, and later MATLAB dimensions count down from lvDim
                // - 3. Example: lvDim 3 with matlabDim 3 gives [1, 2, 0], so MATLAB r x c x p
                // becomes p x r x c.
                subscriptTranslator[0] = lvDim - 2;
                subscriptTranslator[1] = lvDim - 1;
                for (int i = 2; i < matlabDim; ++i)
                {
                    subscriptTranslator[i] = lvDim - 1 - i;
                }

                return subscriptTranslator;
            }

            private void Reset()
            {
                LVIndex.Initialize();
                // -1 on the fastest dimension makes the first MoveNext land on all zeros.
                LVIndex[_subscriptTranslator[0]] = -1;
                _overflow = false;
            }

            public bool MoveNext()
            {
                if (_overflow || LVSize.Contains(0L)) return false;

                // MATLAB dimension 0 advances fastest, then dimension 1, and so on, which gives
                // column-major order.
                for (var d = 0; d < _subscriptTranslator.Length; ++d)
                {
                    ++LVIndex[_subscriptTranslator[d]];
                    if (LVIndex[_subscriptTranslator[d]] < LVSize[_subscriptTranslator[d]])
                    {
                        return true;
                    }
                    LVIndex[_subscriptTranslator[d]] = 0;
                }
                _overflow = true;
                return false;
            }

            public long[] LVIndex { get; }

            public long[] LVSize { get; }

            public long[] MatlabSize { get; }

            private readonly int[] _subscriptTranslator;

            private bool _overflow;
        }
    }
}
