using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{
    /// <summary>
    /// This interface represents a 2D history buffer.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "Buffer is a synonym of Collection in this case")]
    public interface I2DHistoryBuffer : IHistoryBuffer
    {
        /// <summary>
        /// Gets the width of the 2D History Buffer
        /// </summary>
        int Width { get; }

        /// <summary>
        /// This is the untyped counterpart of the typed indexer, so non-generic code can read an
        /// element; the value comes back boxed as object.
        /// </summary>
        object GetValue(int index1, int index2);
    }

    /// <summary>
    /// This interface represents a Typed 2D history buffer.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "Buffer is a synonym of Collection in this case")]
    public interface I2DHistoryBuffer<T> : I2DHistoryBuffer, IEnumerable<T[]>
    {
        /// <summary>
        /// helper function to get the element in the 2D array. We can't use this[] since we want to have this function calls
        /// in non-generic code.
        /// </summary>
        /// <param name="index1"></param>
        /// <param name="index2"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1023:IndexersShouldNotBeMultidimensional", Justification = "The purpose is to hold 2 dimensional data.")]
        T this[int index1, int index2] { get; }

        /// <summary>
        /// Will update this instance from the source instance
        /// </summary>
        /// <param name="source"></param>
        void UpdateFrom(I2DHistoryBuffer<T> source);

        /// <summary>
        /// Will append a new set of data to the end of the buffer.  If the buffer will overflow, data will 
        /// be shifted out.
        /// </summary>
        /// <param name="values"></param>
        [SuppressMessage("Microsoft.Performance", "CA1814:PreferJaggedArraysOverMultidimensional", MessageId = "0#", Justification = "This is non-jagged 2D data so 2D array is appropriate")]
        void Append(T[,] values);
    }
}
