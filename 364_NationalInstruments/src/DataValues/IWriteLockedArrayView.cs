using System;
using System.Collections.Generic;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Provides safe read-write access to the values of an array.
    /// </summary>
    public interface IWriteLockedArrayView : IWriteLockedDataView<Array>
    {
        /// <summary>
        /// The type of array element.  All elements in the array have this type.
        /// </summary>
        Type ElementType { get; }

        /// <summary>
        /// The rank (number of dimensions) of the array.
        /// </summary>
        int ArrayRank { get; }

        /// <summary>
        /// Gets the length of each dimension.
        /// </summary>
        IReadOnlyList<int> GetLengths();
    }
}
