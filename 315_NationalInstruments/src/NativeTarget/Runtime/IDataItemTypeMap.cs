using NationalInstruments.Core;
using System.Collections.Generic;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// An interface that maps DCO indexes to native datatypes. It provides two methods that, given a DCO index, return either
    /// the datatype in its main buffer, or the datatypes in the history buffers (historical data only applies to charts).
    /// </summary>
    public interface IDataItemTypeMap
    {
        /// <summary>
        /// Method that provides the native datatype of a DCO with the given index.
        /// </summary>
        /// <param name="index">The DCO index.</param>
        /// <returns>The native datatype.</returns>
        NativeDataType GetDataItemNativeDataType(DcoIndex index);

        /// <summary>
        /// Method that provides the native datatypes of the chart history buffers of a DCO with the given index.
        /// </summary>
        /// <param name="index">The DCO index.</param>
        /// <returns>A list of the history buffer native datatypes. This list is in the exact order the history buffers need to be passed in.
        /// There should be one for each index in the history method, from old to newest. Could be empty.
        /// </returns>
        IReadOnlyList<NativeDataType> GetChartHistoricalDataType(DcoIndex index);
    }
}
