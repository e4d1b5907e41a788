/*
 * Presents range data as a table whose rows are samples and whose columns are plots, with a Time
 * column before each plot when the element type is an analog waveform. The constructor builds the
 * column headers and, for waveforms, four metadata rows per plot. ViewportRangeChanged then reads
 * a buffered window of samples around the viewport and passes it to the shared table collection,
 * skipping the read while the viewport stays inside the last window. Capture turns the table
 * selection into a sub-range element through the ISubRangeData service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Resources;
using DataManagementStrings = NationalInstruments.Resources.DataDepotStrings;

namespace NationalInstruments.DataManagement.Design
{
	internal sealed class RangeDataTableViewModel : DataTableViewModel
	{
		private readonly RangeData _rangeData;

		public RangeDataTableViewModel(IDataElement dataElement, RangeData rangeData, PlatformVisual dataView)
			: base(dataElement, isOneBasedMode: false, CreateTableCollection(rangeData, dataElement.DataType.GetElementTypeIfArray().IsAnalogWaveform()))
		{
			BindToView(dataView);
			_rangeData = rangeData;
		}

		private static FormattedTableDataCollection CreateTableCollection(RangeData rangeData, bool isWaveform)
		{
			var columns = new List<string>();
			// Row count starts at MaxSamples; waveforms add four rows for the timestamp, interval,
			// channel name and unit entries filled in below.
			var columnSize = (int)rangeData.MaxSamples;
			foreach (var plotMetadata in rangeData.PlotProperties)
			{
				if (isWaveform)
				{
					columns.Add(DataManagementStrings.Time);
				}
				// A plot without a name gets an empty header rather than being dropped, so column
				// positions stay aligned with plot indexes.
				columns.Add(plotMetadata.TryGetName(out string name) ? name : string.Empty);
			}
			if (isWaveform)
			{
				columnSize += 4; // Add room for the metadata
			}

			List<List<string>> metadata = null;
			if (isWaveform)
			{
				metadata = new List<List<string>>();
				foreach (var plotMetadata in rangeData.PlotProperties)
				{
					var labels = new List<string>();
					// Each plot contributes two lists, labels first and values second, in the same
					// order as its Time and name column pair.
					metadata.Add(labels);
					var rows = new List<string>();
					metadata.Add(rows);

					// The Try results are not checked, so a missing value leaves whatever the out
					// variable holds, and a missing unit becomes an empty string.
					plotMetadata.TryGetStartTime(out var startTime);
					rows.Add(DataSerializationHelper.ScalarToString(SolvaNia.Timestamp, startTime, true));
					labels.Add(DataManagementStrings.Timestamp);

					rows.Add(DataSerializationHelper.ScalarToString(SolvaNia.Double, plotMetadata.Increment, true));
					labels.Add(DataManagementStrings.Interval);

					plotMetadata.TryGetName(out var name);
					rows.Add(name);
					labels.Add(DataManagementStrings.ChannelName);

					plotMetadata.TryGetUnit(out var unit);
					rows.Add(unit?.Name ?? string.Empty);
					labels.Add(DataManagementStrings.Unit);
				}
			}
			return new RangeDataTableCollection(columns, columnSize, metadata);
		}

		/// <inheritdoc />
		public override void ViewportRangeChanged(TableIndex viewportIndex, int viewportRowCount, int viewportColumnCount)
		{
			LoadDataAsync(viewportIndex, viewportRowCount, viewportColumnCount).IgnoreAwait();
		}

		private async Task LoadDataAsync(TableIndex viewportIndex, int viewportRowCount, int viewportColumnCount)
		{
			var rowStart = viewportIndex.RowIndex;
			var columnStart = viewportIndex.ColumnIndex;

			// The viewport counts as cached only when its end lies strictly before the end of the
			// loaded window, so reaching the last loaded row or column triggers a reload.
			var oldRowRange = ((RangeDataTableCollection)TableData).RowRange;
			var oldColumnRange = ((RangeDataTableCollection)TableData).ColumnRange;
			// No need to refresh, the range doesn't change
			if (oldRowRange.Offset <= rowStart &&
				rowStart + viewportRowCount < oldRowRange.Offset + oldRowRange.Count &&
				oldColumnRange.Minimum <= columnStart &&
				columnStart + viewportColumnCount < oldColumnRange.Maximum)
			{
				return;
			}

			// Keep up to 50 items buffer on top (none at the first row), and 100 items buffer at the bottom
			var startOffset = Math.Max(0, rowStart - 50);
			// SampleRange takes an offset and a count: rowStart 200 with 30 visible rows loads
			// offset 150, count 130, and at rowStart 20 the offset clamps to 0.
			var endOffset = viewportRowCount + 100;
			var rowRange = new SampleRange(startOffset, endOffset);
			var columnRange = new Range<int>(columnStart, columnStart + viewportColumnCount);
			if (IsWaveformType)
			{
				// Waveform tables show two columns per plot, so table columns are halved into plot
				// indexes before reading (columns 4 to 8 become plots 2 to 4) and doubled back
				// after the Time columns are inserted.
				columnRange = new Range<int>(columnRange.Minimum / 2, columnRange.Maximum / 2);
			}

			var newData = new List<IList>();
			using (var reader = _rangeData.CreateReader(rowRange, columnRange))
			{
				while (!reader.EndOfData)
				{
					// Every block is awaited to drain the reader, though AppendData keeps only the
					// first.
					var buffers = await reader.ReadNextBlockAsync();
					AppendData(newData, buffers);
				}
			}
			if (IsWaveformType)
			{
				// For waveform, need to add timestamp for each time series
				InsertTimestampColumns(newData, rowRange, columnRange);
				columnRange = new Range<int>(columnRange.Minimum * 2, columnRange.Maximum * 2);
			}

			((RangeDataTableCollection)TableData).UpdateRangeAndData(newData, rowRange, columnRange);
		}

		private void AppendData(List<IList> data, BufferCollection buffers)
		{
			// Only the first block read is kept
			if (data.Count == 0)
			{
				data.AddRange(buffers.Select(GraphDataHelper.BufferToList));
			}
		}

		private void InsertTimestampColumns(List<IList> data, SampleRange rowRange, Range<int> columnRange)
		{
			// count is the plot count before any insertion; after i insertions the values of plot
			// i sit at index i * 2, so each Time list lands directly before its plot.
			var count = data.Count;
			for (var i = 0; i < count; i++)
			{
				var index = i * 2;
				var indexData = data[index];
				var newData = new List<string>(indexData.Count);
				data.Insert(index, newData);
				// data holds only the plots inside columnRange, so the metadata index is shifted
				// by the first plot read.
				var metadata = _rangeData.PlotProperties[i + columnRange.Minimum];
				for (var j = 0; j < indexData.Count; j++)
				{
					// Times are relative to the first sample, not the start timestamp: an
					// increment of 0.001 at row offset 150 gives 0.15 for the first loaded row.
					var time = metadata.Increment * (rowRange.Offset + j);
					newData.Add(time.ToString(CultureInfo.CurrentCulture));
				}
			}
		}

		/// <inheritdoc />
		public override bool CanCapture => _rangeData.QueryService<ISubRangeData>().FirstOrDefault() != null;

		/// <summary>
		/// Yields at most one element, and none when the range data offers no ISubRangeData
		/// service, matching CanCapture.
		/// </summary>
		public override IEnumerable<IDataElement> DataElementsForCapture
		{
			get
			{
				var subRangeData = _rangeData.QueryService<ISubRangeData>().FirstOrDefault();
				var data = new List<IDataElement>();
				if (subRangeData != null)
				{
					data.Add(GetSelectedData(subRangeData));
				}
				return data;
			}
		}

		private IDataElement GetSelectedData(ISubRangeData subRangeData)
		{
			// If no selection in the table, select all
			if (SelectedRange.IsEmpty)
			{
				// Returning false for every plot matches what IsVisible returns for selected
				// plots, so an empty selection captures all plots over every sample.
				bool SelectAll(int i, string name) => false;
				return subRangeData.CreateSubDataElement(new SampleRange(0, _rangeData.MaxSamples), SelectAll);
			}

			// If selection is larger than data, limit to existing data
			var minTrim = Math.Max((int) SelectedRange.Top - HeaderOffset, 0);
			var maxTrim = (int) SelectedRange.Bottom - HeaderOffset;
			if (maxTrim < 0)
			{
				minTrim = 0;
				maxTrim = TableData.Count - HeaderOffset - 1;
			}

			// Get the list of selected columns
			bool IsVisible(int i, string name) => !IsPlotSelected(i);

			return subRangeData.CreateSubDataElement(new SampleRange(minTrim, maxTrim - minTrim + 1), IsVisible);
		}

		private bool IsPlotSelected(int plotIndex)
		{
			var left = (int)SelectedRange.Left;
			var right = (int)SelectedRange.Right;

			// Have to adjust for expect table only has one row per plot because of metadata,
			// (number of columns passed out of table is double the number of plots)
			if (IsWaveformType)
			{
				// Plot p occupies columns 2p and 2p+1, so it counts as selected when the column
				// selection overlaps either one; for plot 1, a selection from 3 to 5 matches.
				return left <= plotIndex * 2 + 1 && right >= plotIndex * 2;
			}

			return left <= plotIndex && right >= plotIndex;
		}
	}
}
