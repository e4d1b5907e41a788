using System;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;


namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// A data viewer view model for displaying a data table as a 2d or milti dimensional object.
    /// </summary>
    public class DataTableViewModel : ViewModelBase, IDataViewerViewModel, IProvideValidCaptureData
    {
        private readonly IDataElement _dataElement;
        private readonly bool _isOneBasedMode;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTableViewModel"/> class.
        /// </summary>
        /// <param name="dataElement">The data element associated with the data viewer.</param>
        /// <param name="isOneBasedMode">If the row index are displayed as 1 based indexes</param>
        public DataTableViewModel(IDataElement dataElement, bool isOneBasedMode) : this(dataElement, isOneBasedMode, new DataDepotTableCollection(dataElement.Value, isOneBasedMode))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTableViewModel"/> class.
        /// </summary>
        /// <param name="dataElement">The data element associated with the data viewer.</param>
        /// <param name="isOneBasedMode">If the row index are displayed as 1 based indexes</param>
        /// <param name="tableData">The table data.</param>
        protected DataTableViewModel(IDataElement dataElement, bool isOneBasedMode, DataDepotTableCollection tableData)
        {
            _dataElement = dataElement;
            _isOneBasedMode = isOneBasedMode;
            TableData = tableData;
            ValidCaptureData = true;
            SelectedRange = Rect.Empty;
        }

        /// <summary>
        /// Gets the table model.
        /// </summary>
        public DataDepotTableCollection TableData { get; }

        /// <summary>
        /// Gets the data element.
        /// </summary>
        public IDataElement TableDataElement
        {
            get { return _dataElement; }
        }

        /// <summary>
        /// Gets a value indicating if data is available.
        /// </summary>
        public bool IsDataAvailable
        {
            get { return TableData.Count > 0; }
        }

        /// <summary>
        /// Gets a value indicating if the data is displayed with 1-based indexes, else 0-based indexes.
        /// </summary>
        public bool IsOneBasedMode
        {
            get { return _isOneBasedMode; }
        }

        /// <summary>
        /// Returns true if the data type is a waveform.
        /// </summary>
        public bool IsWaveformType => (_dataElement != null) && _dataElement.DataType.GetElementTypeIfArray().IsAnalogWaveform();

        /// <summary>
        /// Called when the viewport range changes.
        /// </summary>
        /// <param name="viewportIndex">The index of the top left cell in the viewport.</param>
        /// <param name="viewportRowCount">The count of the number rows in the viewport.</param>
        /// <param name="viewportColumnCount">The count of the number columns in the viewport.</param>
        public virtual void ViewportRangeChanged(TableIndex viewportIndex, int viewportRowCount, int viewportColumnCount)
        {
        }

        /// <summary>
        /// Header offset used to adjust for waveform header data in the displayed data
        /// </summary>
        public int HeaderOffset => IsWaveformType ? 4 : 0;

        #region IDataViewerViewModel Members
        object IDataViewerViewModel.Data => TableData;
        #endregion

        /// <summary>
        /// Adds view model specific document commands.
        /// </summary>
        /// <param name="context">The command context.</param>
        public void CreateDocumentCommandContent(ICommandPresentationContext context)
        {
        }

        /// <summary>Invoked when the data is being viewed</summary>
        public void Activate()
        {
        }

        #region IProvideCaptureData Members

        /// <summary>Gets or sets the data selection.</summary>
        /// <value>The data selection.</value>
        public Rect SelectedRange { get; set; }

        /// <summary>Creates a new data element for the current type and value.</summary>
        public virtual IEnumerable<IDataElement> GetDataElements()
        {
            // With no selection, or a data type none of the subset paths handle, the capture holds
            // the whole value instead.
            var selectedData = GetSelectedData() ?? TableDataElement.Value;
            return new List<IDataElement>
            {
                new NativeDataElement(() => selectedData, TableDataElement.Name, PlatformFramework.Resources.LocalizedStrings.DataViewer_SourceName, TableDataElement.DataType)
            };
        }

        /// <summary>Determines if captured data is valid</summary>
        public bool ValidCaptureData { get; }

        private object GetSelectedData()
        {
            // An empty rectangle means nothing is selected; the caller then falls back to the full
            // value.
            if (SelectedRange.IsEmpty)
            {
                return null;
            }
            var headerOffset = HeaderOffset;
            // selection indexes account for waveform header, which isn't part of data, subtract Header Offset.
            var characteristicStartRow = Math.Max((int)SelectedRange.Top - headerOffset, 0); 
            // Bottom is kept inclusive, so every row count below adds one. Rows 6 to 9 with offset
            // 4 give data rows 2 to 5, which is 4 rows.
            var characteristicEndRow = (int)SelectedRange.Bottom - headerOffset;
            var startColumn = (int)SelectedRange.Left;
            var endColumn = (int)SelectedRange.Right;
            // if we only choose the header column...then store the whole thing.
            if (characteristicEndRow < 0)
            {
                // A selection that lies entirely in the header rows leaves the end row negative,
                // so the whole row range is taken instead.
                characteristicStartRow = 0;
                characteristicEndRow = TableData.Count;
            }

            if (IsWaveformType)
            {
                // Each waveform takes two display columns, so halving maps a display column to a
                // waveform index. Columns 4 and 5 both map to waveform 2.
                startColumn /= 2;
                endColumn /= 2;
                if (TableDataElement.DataType.IsArray())
                {
                    var originalWaveforms = (ITimedWaveform[]) TableDataElement.Value;
                    // The size is endColumn - startColumn + 1 because both column bounds are
                    // inclusive.
                    var subsetWaveforms = new ITimedWaveform[endColumn - startColumn + 1];
                    for (var i = startColumn; i <= endColumn; i++)
                    {
                        subsetWaveforms[i - startColumn] = TrimWaveformToRowRange(originalWaveforms[i], characteristicStartRow, characteristicEndRow);
                    }
                    return subsetWaveforms;
                }
                // A single waveform has no columns to pick, so only the row range is applied.
                return TrimWaveformToRowRange((ITimedWaveform)TableDataElement.Value, characteristicStartRow, characteristicEndRow);
            }

            if (TableDataElement.DataType.IsArray())
            {
                var arrayData = TableDataElement.Value;
                if (arrayData is Array)
                {
                    var castArray = (Array)arrayData;
                    if (castArray.Rank == 2)
                    {
                        // The start row and column offsets are passed as Array.GetValue indexes,
                        // so the selected range has to lie inside the array bounds.
                        return GetSubsetOf2DArray(castArray, characteristicStartRow, startColumn, characteristicEndRow - characteristicStartRow + 1, endColumn - startColumn + 1);
                    }
                    if (castArray.Rank == 1)
                    {
                        return GetSubsetOf1DArray(castArray, characteristicStartRow, characteristicEndRow - characteristicStartRow + 1);
                    }
                }
                else if (arrayData is ClusterFieldCollection && (TableDataElement.DataType.IsClusterBasedNumericJaggedArray()))
                {
                    return GetSubsetOfJaggedArray((ClusterFieldCollection)arrayData, characteristicStartRow, startColumn, characteristicEndRow - characteristicStartRow + 1, endColumn - startColumn + 1);
                }
            }
            // Any array shape or type not matched above returns null, and the caller treats null
            // as "capture everything".
            return null;
        }

        private static ITimedWaveform TrimWaveformToRowRange(ITimedWaveform waveform, int topRow, int bottomRow)
        {
            var waveformTiming = waveform.PrecisionTiming;
            var startTime = waveformTiming.TimeStamp;
            var dt = waveformTiming.SampleInterval;
            // The end time is taken at bottomRow + 1 so that the last selected sample is part of
            // the range. At t0 = 0 and dt = 1 ms, rows 2 to 5 give the range 2 ms to 6 ms.
            var range = Range.Create(startTime.Add(dt.Multiply(topRow)), startTime.Add(dt.Multiply(bottomRow + 1)));
            return (ITimedWaveform)waveform.GetSubsetOfWaveformArray(range);
        }

        /// <summary>
        /// The source array is indexed as [column, row], so the result keeps that order, with
        /// columns as the first dimension.
        /// </summary>
        private static object[,] GetSubsetOf2DArray(Array originalArray, int startRow, int startColumn, int rows, int columns)
        {
            var subset = new object[columns, rows];
            for (var i = 0; i < columns; i++)
            {
                for (var j = 0; j < rows; j++)
                {
                    subset[i, j] = originalArray.GetValue(i + startColumn, j + startRow);
                }
            }
            return subset;
        }

        private static object[] GetSubsetOf1DArray(Array originalArray, int start, int count)
        {
            var subset = new object[count];
            for (var i = 0; i < count; i++)
            {
                subset[i] = originalArray.GetValue(i + start);
            }
            return subset;
        }

        private static ClusterFieldCollection GetSubsetOfJaggedArray(ClusterFieldCollection originalCollection, int startRow, int startColumn, int rows, int columns)
        {
            var subset = new ClusterFieldCollection(columns);
            for (var i = 0; i < columns; i++)
            {
                var array = originalCollection.GetFieldForCluster(0, startColumn + i) as Array;
                // Columns in a jagged array can be shorter than the selection. A column of length
                // 3 with startRow 5 yields an empty array, and one of length 10 with startRow 5
                // and 8 rows yields 5 elements.
                var length = array.Length > startRow ? Math.Min(array.Length - startRow, rows) : 0;
                var resultingArray = Array.CreateInstance(ListHelper.GetElementType(array), length);
                // Array.Copy is skipped for an empty result, so a start row past the end of a
                // short column is never used as an index.
                if (length > 0)
                {
                    Array.Copy(array, startRow, resultingArray, 0, length);
                }
                // Each resulting cluster is named by its position in the subset, written with the
                // invariant culture so the name does not vary with locale.
                subset[i] = new DynamicCluster(new[] { i.ToString(System.Globalization.CultureInfo.InvariantCulture) }, resultingArray.ToEnumerable<object>());
            }
            return subset;
        }
        #endregion
    }
}
