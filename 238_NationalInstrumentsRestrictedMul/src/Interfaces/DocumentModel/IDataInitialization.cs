using System.Collections.Generic;
using NationalInstruments.ComponentModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;


namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel
{
    /// <summary>
    /// Invalid is member zero, so an unset data source reads as Invalid.
    /// </summary>
    public enum DataSourceType
    {
        Invalid,
        Manual,
        DataFile,
        Random,
        // Named by the data initialization's callers (next free value, number not in the tree)
        Default = 4,
        Explicit = 5,
    }

    /// <summary>
    /// OneDimensional is the default. Per the NumberOfTokens remarks, it yields one token, while
    /// TwoDimensional yields one token per row of Data; for example, a 4-row matrix gives 4 tokens.
    /// </summary>
    public enum DataDimension
    {
        OneDimensional,
        TwoDimensional
    }

    /// <summary>
    /// Interface for Data Implementation
    /// </summary>
    public interface IDataInitialization : IElement
    {
        bool Active { get; set; }
        
        DataSourceType DataSource { get; set; }

        string FormattedData { get; }

        string ToolTip { get; }

        #region Plotting data

        /// <summary>
        /// Plot data for Display
        /// </summary>
        IMultipleFormatPlotData PreviewData { get; }

        #endregion

        /// <summary>
        /// May hold a relative path; DataFileAbsolutePath gives the resolved location.
        /// </summary>
        string DataFile { get; set; }

        /// <summary>
        /// Returns the absolute path to the data file.
        /// </summary>
        string DataFileAbsolutePath { get; }

        string Data { get; set; }

        /// <summary>
        /// Type of Data.
        /// ValriTor.Numeric, ValriTor.Boolean.
        /// NOTE: every time this is set, a plot preview refresh must occur.
        /// </summary>
        ValriTor DataType { get; set; }

        DataDimension DataDimension { get; set; }

        /// <summary>
        /// By default, this is the number of elements in the last iteration of data; this should be thought of at the length of the vector token.
        /// For complex or boolean, an IEnumerable of the corresponding DataTypes must be provided.
        /// </summary>
        int NumberOfElements { get; set; }

        /// <summary>
        /// Count of tokens in the <see cref="FormattedData"/>.
        /// </summary>
        /// <remarks>
        /// This is currently calculated in the <see cref="IDataInitialization"/> implementation as 1 for
        /// DataDimention==DataDimension.OneDimensional, and the number of rows in the two
        /// dimension matrix in Data is used as the data token count when DataDimensionType==DataDimension.TwoDimensional.
        /// </remarks>
        int NumberOfTokens { get; }

        int MaxNumberOfElements { get; }

        string ValidNumberOfElementsRange { get; }

        /// <summary>
        /// Read only property - useful for informing the user of data size
        /// </summary>
        int DataSizeInBytes { get; }

        int MaxSizeInBytes { get; set; }

        bool FixedSize { get; set; }

        /// <summary>
        /// For this data source type, refresh the data once. This is simply wrapping the DispatchWork as currently seen
        /// in the CS payload editor to provide a simple mechanism for achieving a data refresh.
        /// </summary>
        void RefreshData();

        /// <summary>
        /// Copies settings in one direction, from this instance onto the destination argument.
        /// </summary>
        void TransferProperties(IDataInitialization destination);
    }
}
