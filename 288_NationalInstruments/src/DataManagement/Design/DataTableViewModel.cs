using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.DataManagement.Resources;

namespace NationalInstruments.DataManagement.Design
{
	/// <summary>
	/// View model for the DataTableViewer.
	/// </summary>
	public class DataTableViewModel : ViewModelBase, IDataViewerViewModel, IDataCaptureSource
	{
		#region Internal Data Members

		/// <summary>
		/// Source dataElement.
		/// </summary>
		private readonly IDataElement _dataElement;

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="DataTableViewModel"/> class.
		/// </summary>
		/// <param name="dataElement">Source data element.</param>
		/// <param name="isOneBasedMode">A value indicating whether or not to show the table with a one-based index.</param>
		public DataTableViewModel(IDataElement dataElement, bool isOneBasedMode)
			: this(dataElement, isOneBasedMode, new FormattedTableDataCollection(dataElement.Value, isOneBasedMode))
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataTableViewModel"/> class.
		/// </summary>
		/// <param name="dataElement">The data element.</param>
		/// <param name="isOneBasedMode">A value indicating whether or not to show the table with a one-based index.</param>
		/// <param name="getFormattedValue">Optional customer-provided method to return a formated value based on a raw
		/// value.  If not specified, the value is the result of calling ToString() on it.</param>
		public DataTableViewModel(IDataElement dataElement, bool isOneBasedMode, Func<object, string> getFormattedValue)
			: this(dataElement, isOneBasedMode, new FormattedTableDataCollection(dataElement.Value, isOneBasedMode, getFormattedValue))
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataTableViewModel"/> class.
		/// </summary>
		protected DataTableViewModel(
			IDataElement dataElement,
			bool isOneBasedMode,
			FormattedTableDataCollection tableData)
		{
			_dataElement = dataElement;
			IsOneBasedMode = isOneBasedMode;

			TableData = tableData;
			SelectedRange = Rect.Empty;
		}

		#endregion

		#region Public Members

		/// <summary>
		/// Gets the table data.
		/// </summary>
		/// <value>The table data.</value>
		public FormattedTableDataCollection TableData { get; }

		/// <summary>
		/// Gets the element being visualized.
		/// </summary>
		public IDataElement TableDataElement => _dataElement;

		/// <summary>
		/// Indicates if data is available.
		/// </summary>
		public bool IsDataAvailable => TableData.Count != 0;

		/// <summary>
		/// Gets a value indicating whether this instance is one based mode.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is one based mode; otherwise, <c>false</c>.
		/// </value>
		public bool IsOneBasedMode { get; }

		/// <summary>
		/// Gets a value indicating whether this DataTableViewModel instance is a Waveform.
		/// </summary>
		public bool IsWaveformType
		{
			get
			{
				if (_dataElement == null)
				{
					return false;
				}

				var elementType = ValriTorExtensions.GetElementTypeIfArray(_dataElement.DataType);
				return elementType.IsAnalogWaveform();
			}
		}

		/// <summary>
		/// Overridden by the probe data view to provide additional changed events whenever the range changes
		/// </summary>
		/// <param name="viewportIndex">Index of the top row of data that is visible</param>
		/// <param name="viewportRowCount">Number of rows visible.</param>
		/// <param name="viewportColumnCount">Number of columns visible.</param>
		public virtual void ViewportRangeChanged(TableIndex viewportIndex, int viewportRowCount, int viewportColumnCount)
		{

		}

		/// <summary>
		/// Value that is used to offset rows and columns based on state of WDT/ZDT control
		/// indicators.
		/// </summary>
		public int HeaderOffset
		{
			get
			{
				if (!IsWaveformType)
				{
					return 0;
				}

				// Waveform tables reserve four leading rows for header information, so data row
				// indices start four rows down.
				return 4;
			}
		}

		object IDataViewerViewModel.Data => TableData;

		/// <summary>
		/// Creates the document command content.
		/// </summary>
		/// <param name="context">The context.</param>
		public void CreateDocumentCommandContent(ICommandPresentationContext context)
		{
		}

		/// <summary>
		/// Activates this instance.
		/// </summary>
		public void Activate()
		{
		}

		/// <summary>
		/// Gets or sets the currently selected range of data, specified in column/row indicies.
		/// </summary>
		public Rect SelectedRange { get; set; }

		/// <summary>
		/// The dataContext can fully implement the IDataCaptureSource interface so it
		/// can customize how it's data is captured.  If it doesn't, the content is in a
		/// a generic DataElement that provides access to the data context.
		/// </summary>
		public virtual bool CanCapture => true;

		/// <summary>
		/// Gets the data element that should be captured when the user clicks the capture button.
		/// </summary>
		public virtual System.Collections.Generic.IEnumerable<IDataElement> DataElementsForCapture
		{
			get
			{
				// With no selection, or one the data type cannot subset, the whole value is
				// captured.
				var captureData = GetSelectedData() ?? TableDataElement.Value;
				return new List<IDataElement>
				{
					new NativeDataElement(
						() => captureData,
						TableDataElement.Name,
						LocalizedStrings.DataViewer_SourceName,
						TableDataElement.DataType)
				};
			}
		}

		/// <summary>
		/// Gets the capture command which will be used with the capture button.
		/// </summary>
		public ICommandEx CaptureCommand => RecordingDataCommands.CaptureSelectionFromDocumentCommand;

		#endregion

		private object GetSelectedData()
		{
			if (SelectedRange.IsEmpty)
			{
				return null;
			}
			// Selection coordinates are grid rows, so the header offset is removed and the top row
			// is clamped at 0. A selection lying entirely in the header rows falls back to every
			// row.
			var topRow = Math.Max((int)SelectedRange.Top - HeaderOffset, 0);
			var bottomRow = (int)SelectedRange.Bottom - HeaderOffset;
			var left = (int)SelectedRange.Left;
			var right = (int)SelectedRange.Right;
			if(bottomRow < 0)
			{
				topRow = 0;
				bottomRow = TableData.Count;
			}
			if (IsWaveformType)
			{
				// Each cell in the DataViewer represents two values in the 
				// FormattedTableDataCollection (one for the time, the other for the cell).  Calculate
				// the right time stamp column of the selection by cutting the number of columns in half.
				left /= 2;
				right /= 2;
				if (TableDataElement.DataType.IsArray())
				{
					var waveforms = (ITimedWaveform[]) TableDataElement.Value;
					var trimmedWaveforms = new ITimedWaveform[right - left + 1];
					for (var i = left; i <= right; i++)
					{
						trimmedWaveforms[i - left] = TrimWaveformToRowRange(waveforms[i], topRow, bottomRow);
					}
					return trimmedWaveforms;
				}
				else
				{
					return TrimWaveformToRowRange((ITimedWaveform) TableDataElement.Value, topRow, bottomRow);
				}
			}
			else if (TableDataElement.DataType.IsArray())
			{
				var obj = TableDataElement.Value;
				if (obj is Array arr)
				{
					if (arr.Rank == 2)
					{
						return GetSubsetOf2DArray(arr, topRow, left, bottomRow - topRow + 1, right - left + 1);
					}
					else if (arr.Rank == 1)
					{
						return GetSubsetOf1DArray(arr, topRow, bottomRow - topRow + 1);
					}
				}
				else if (obj is ClusterFieldCollection collect && GraphDataTypesHelper.IsClusterBasedNumericJaggedArray(TableDataElement.DataType))
				{
					return GetSubsetOfJaggedArray(collect, topRow, left, bottomRow - topRow + 1, right - left + 1);
				}
			}
			return null;
		}

		private static ITimedWaveform TrimWaveformToRowRange(ITimedWaveform waveform, int topRow, int bottomRow)
		{
			var precTiming = waveform.PrecisionTiming;
			PrecisionDateTime start = precTiming.TimeStamp;
			PrecisionTimeSpan deltaT = precTiming.SampleInterval;

			// Rows become a time range from start + dt*top to start + dt*(bottom + 1), so the subset is
			// chosen by timestamps rather than sample indices; the subset ends before the range's end,
			// so the bottom row is kept.
			var range = Controls.Range.Create(start.Add(deltaT.Multiply(topRow)), start.Add(deltaT.Multiply(bottomRow + 1)));
			return (ITimedWaveform)WaveformDataHelpers.GetSubsetOfWaveformArray(waveform, range);
		}

		private static object[,] GetSubsetOf2DArray(Array originalArray, int startRow, int startColumn, int rows, int columns)
		{
			// The result is indexed [column, row], as is the source array, because values are read
			// as GetValue(column, row).
			object[,] subArray = new object[columns, rows];
			for (int x = 0; x < columns; x++)
			{
				for (int y = 0; y < rows; y++)
				{
					subArray[x, y] = originalArray.GetValue(x + startColumn, y + startRow);
				}
			}
			return subArray;
		}

		private static object[] GetSubsetOf1DArray(Array originalArray, int start, int count)
		{
			object[] subArray = new object[count];
			for (var x = 0; x < count; x++)
			{
				subArray[x] = originalArray.GetValue(x + start);
			}
			return subArray;
		}

		private static ClusterFieldCollection GetSubsetOfJaggedArray(
			ClusterFieldCollection originalCollection,
			int startRow,
			int startColumn,
			int rows,
			int columns)
		{
			var subArray = new ClusterFieldCollection(columns);
			for (var x = 0; x < columns; x++)
			{
				var subColumn = (Array)originalCollection.GetFieldForCluster(0, startColumn + x);
				if (subColumn != null)
				{
					// Columns can differ in length: a column shorter than the start row yields an
					// empty array, and a column that ends early is cut at its end.
					var subSubArraySize = subColumn.Length > startRow ? Math.Min(subColumn.Length - startRow, rows) : 0;
					var subSubArray = Array.CreateInstance(
						ListHelper.GetElementType(subColumn),
						subSubArraySize);
					if (subSubArraySize > 0)
					{
						Array.Copy(subColumn, startRow, subSubArray, 0, subSubArraySize);
					}
					subArray[x] = new DynamicCluster(new[]{x.ToString(CultureInfo.InvariantCulture)},new[]{subSubArray});
				}
				else
				{
					// A missing column still takes its slot, so column positions keep their order.
					subArray[x] = new DynamicCluster(new[] { x.ToString(CultureInfo.InvariantCulture) }, new object[1]);
				}
			}
			return subArray;
		}
	}
}
