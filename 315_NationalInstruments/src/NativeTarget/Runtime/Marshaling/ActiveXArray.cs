using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    /// <summary>
    /// Helpers for converting ActiveX array payloads element by element while preserving every
    /// dimension.
    /// </summary>
    internal static class ActiveXArray
    {
        /// <summary>
        /// Creates an array with the same dimensions as the input array whose elements are the input elements passed through the given transform.
        /// This is used to convert between DateTime data and its OLE Automation date representation (double) in both directions.
        /// </summary>
        public static Array TransformToArrayWithSameDimensionsOfType<T>(this Array dataArrayInput, Func<object, T> transform)
        {
            // Rank comes from the runtime type, so any number of dimensions is handled.
            var rank = dataArrayInput.GetType().GetArrayRank();
            var dimensions = CreateArrayOfDimensions(rank, dataArrayInput);
            var resultArray = Array.CreateInstance(typeof(T), dimensions);
            // An array with any zero-length dimension has no elements; returning early keeps the
            // loop below from reading index 0 of an empty dimension.
            if (resultArray.Length == 0)
            {
                return resultArray;
            }

            var indices = new int[rank];
            int index;
            do
            {
                // SPECIAL NOTE: This chunk of code iterating is the equivalent of an odometer iterating over all its digits.
                //               We do that to accommodate for Arrays with an arbitrary amounts of dimensions.

                // First set the data for the element:
                var singleElement = dataArrayInput.GetValue(indices);
                // Indices are zero-based, so arrays with non-zero lower bounds would be read out
                // of range.
                resultArray.SetValue(transform(singleElement), indices);

                // Now prepare for the next iteration
                index = rank;
                // Advances the last index first and carries leftward, like an odometer: for
                // dimensions [2,3], indices go [0,0],[0,1],[0,2],[1,0]... When the first index
                // wraps, index drops to -1 and the outer loop ends.
                while (--index >= 0 && ++indices[index] == dimensions[index])
                {
                    indices[index] = 0;
                }
            }
            while (index >= 0);

            return resultArray;
        }

        /// <summary>
        /// Returns the length of each dimension in order, e.g. a 2x3 array gives [2,3].
        /// </summary>
        private static int[] CreateArrayOfDimensions(int rank, Array dataArray)
        {
            var dimensions = new List<int>();
            for (var i = 0; i < rank; ++i)
            {
                dimensions.Add(dataArray.GetLength(i));
            }

            return dimensions.ToArray();
        }

        /// <summary>
        /// Matches arrays of any rank whose element type is exactly the given type; data must not
        /// be null.
        /// </summary>
        public static bool IsArrayOfTypeAnyDimensions(Type type, object data)
        {
            Type myType = data.GetType();

            return myType.IsArray && myType.GetElementType() == type;
        }
    }
}
