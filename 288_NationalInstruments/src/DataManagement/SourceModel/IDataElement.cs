using System;
using System.Collections.Generic;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.Shell;
using NationalInstruments.Composition;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Exposes the file path and file size for data types that use a file as their storage format
    /// </summary>
    public interface IFileBackedData
    {
        /// <summary>
        /// Gets the full path to the file.
        /// </summary>
        string FilePath { get; }

        /// <summary>
        /// Gets the size of the file (in bytes).
        /// </summary>
        ulong FileSize { get; }
    }

    /// <summary>
    /// Provides the <see cref="SampleRange"/> to <see cref="IDataElement"/> wrapper binding
    /// </summary>
    public interface ISubRangeData
    {
        /// <summary>
        /// Creates a <see cref="IDataElement"/> data element represents a subrange of this data element.
        /// This data element has adjusted properties so that the bit buckets will manifest the desired data range.
        /// This also applies a plotfilter which does not actually create a data element, rather it exposes a filter
        /// which skips the values in plot groups and plot indexes
        /// </summary>
        /// <param name="desiredRange">A range that is a sub-range of the original data of interest.</param>
        /// <param name="ignoreStartTime">Calculate the offset based on the <paramref name="desiredRange"/> being relative
        /// to zero always, not data start time.</param>
        /// <param name="plotFilter">Function that takes index and the plot attribute type as a string and returns true
        /// if the index should be shown in the plot.</param>
        /// <returns>A data element with sub-range of accessible data.</returns>
        IDataElement CreateSubDataElement(IRange desiredRange, bool ignoreStartTime, Func<int, string, bool> plotFilter);

        /// <summary>
        /// Creates a <see cref="IDataElement"/> data element represents a subrange of this data element.
        /// This data element has adjusted properties so that the bit buckets will manifest the desired data range.
        /// This also applies a plotfilter which does not actually create a data element, rather it exposes a filter
        /// which skips the values in plot groups and plot indexes
        /// </summary>
        /// <param name="sampleRange">A range that is a sub-range of the original data of interest.</param>
        /// <param name="plotFilter">Function that takes index and the plot attribute type as a string and returns true
        /// if the index should be shown in the plot.</param>
        /// <returns>A data element with sub-range of accessible data.</returns>
        IDataElement CreateSubDataElement(SampleRange sampleRange, Func<int, string, bool> plotFilter);
    }

    /// <summary>
    /// Provides a reader for decimated data within a range of the data
    /// </summary>
    public interface IDecimatedRangeData
    {
        /// <summary>
        /// Creates a reader that provides decimated blocks of data for the desired range.
        /// </summary>
        /// <param name="desiredRange">A range that is a sub-range of the original data of interest.</param>
        /// <param name="ignoreStartTime">Calculate the offset based on the <paramref name="desiredRange"/> being relative
        /// to zero always, not data start time.</param>
        /// <param name="screenSize">The size of the screen area the data is displayed in.</param>
        /// <returns>A reader for the decimated data.</returns>
        DecimatedDataBlockReader CreateDecimatedDataReader(IRange desiredRange, bool ignoreStartTime, SMSize screenSize);
    }

    /// <summary>
    /// Link between a client and range data decimation
    /// </summary>
    internal interface IRangeDataDecimationClientLink
    {
        /// <summary>
        /// Attaches the link.
        /// </summary>
        void Attach();

        /// <summary>
        /// Detaches the link.
        /// </summary>
        void Detach();
    }

    /// <summary>
    /// Interface for getting the raw data transform needed in defining capture properties
    /// for a data capture type. 
    /// 
    /// For example, PSD data types will need to convert complex to real/imag
    /// for defining type specific properties, but preserve the original complex
    /// type in the <see cref="IDataElement"/>.
    /// </summary>
    public interface IDataCaptureTypeTransform
    {
        /// <summary>
        /// Replaces the original data type with a data type to be used for type specific properties
        /// </summary>
        /// <param name="type">Original data type</param>
        /// <returns>A data type used to define capture properties</returns>
        ValriTor ReplaceType(ValriTor type);
    }

    /// <summary>
    /// Provides support for data that has specific names for channel-specific data
    /// </summary>
    public interface IChannelBasedData : IDataGroupName
    {
        /// <summary>
        /// Gets a list of names for data that is channel specific
        /// </summary>
        /// <remarks>
        /// If names are not available for the given set of channel indices, they are omitted.
        /// For e.g., if this data element has 5 channels (indices 0 through 4), and names are only available
        /// for channel indices 1 and 3, this function will return a collection of size 2.
        /// </remarks>
        IEnumerable<string> ChannelNames { get; }
    }
}
