using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Helper methods for creating NativeDataWrapper instances from arrays.
    /// </summary>
    public static class NativeDataWrapperArrayHelper
    {
        /// <summary>
        /// Creates a NativeDataWrapper from an array.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <returns></returns>
        public static NativeDataWrapper Create(Array array)
        {
            // Only ranks 1 and 2 have a wrapper type, so a null array or a higher rank returns
            // null rather than throwing.
            if (array == null || array.Rank > 2)
            {
                return null;
            }

            var type = array.Rank == 1 ? typeof(NativeDataWrapperArray1D<>) : typeof(NativeDataWrapperArray2D<>);
            // Builds the closed generic type from the element type, so for example an int[,]
            // becomes NativeDataWrapperArray2D<int>, and passes the array in without copying it.
            return (NativeDataWrapper)Activator.CreateInstance(type.MakeGenericType(ListHelper.GetElementType(array)), array);
        }

        /// <summary>
        /// Unwraps a single value from a one-element array.
        /// </summary>
        /// <param name="readView">The read view.</param>
        /// <returns></returns>
        public static object UnwrapSingleItem(this IReadLockedArrayView readView) => UnwrapSingleItemCore(readView?.Value);

        /// <summary>
        /// Unwraps a single value from a one-element array.
        /// </summary>
        /// <param name="writeView">The write view.</param>
        /// <returns></returns>
        public static object UnwrapSingleItem(this IWriteLockedArrayView writeView) => UnwrapSingleItemCore(writeView?.Value);

        /// <summary>
        /// Any length other than exactly 1, including an empty array, gives null, as does a null
        /// view. A null return does not tell these apart from a single null element.
        /// </summary>
        private static object UnwrapSingleItemCore(Array array) => array?.Length == 1 ? array.GetValue(0) : null;

        /// <summary>
        /// Returns an IList containing the items in the input value, while holding a lock if the provided value is backed by an
        /// NativeDataWrapperArray1D or NativeDataWrapperArray2D.
        /// </summary>
        /// <remarks>
        /// If the passed value is backed by an NativeDataWrapperArray1D or NativeDataWrapperArray2D, then the list is only
        /// valid while the method caller holds a read lock by synchronously using the returned object.
        /// The returned IList may be backed by the value argument, if value is not backed by an
        /// NativeDataWrapperArray1D or NativeDataWrapperArray2D.
        /// </remarks>
        /// <param name="value">The value that contains the IList.</param>
        /// <param name="list">The list that should be accessed inside the lock.</param>
        /// <returns></returns>
        public static IDisposable LockForReading(object value, out IList list)
        {
            // Values that are not wrappers are returned as they are with no lock, so the caller
            // gets null back and must allow for disposing null.
            if (!(value is IReadLockedArrayViewProvider dataWrapper))
            {
                list = value as IList;
                return null;
            }
            else
            {
                // Synchronously pass around the lock.
                var readView = dataWrapper.GetReadLockedDataView();
                // The caller must dispose the returned view to release the read lock, and must not
                // use the list after that.
                list = readView.Value;
                return readView;
            }
        }
    }
}
