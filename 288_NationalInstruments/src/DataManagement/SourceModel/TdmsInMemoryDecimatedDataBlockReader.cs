using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
	/// <summary>Provides an in-memory reader that supplies a single range of TDMS data grouped into a data block.</summary>
	internal sealed class TdmsInMemoryDecimatedDataBlockReader : DecimatedDataBlockReader
	{
		/// <summary>
		/// Set only at the end of ReadNextDataBlockAsync, once the output buffer reports no more
		/// output; until then it stays false.
		/// </summary>
		bool _endOfData = false;
	
		/// <summary>Gets the <see cref="TDMSDecimationEngine"/> used to decimate data.</summary>
		/// <value>The <see cref="TDMSDecimationEngine"/>.</value>
		private TDMSDecimationEngine DecimationEngine { get; }

		/// <summary>Gets the output buffer that the <see cref="TDMSDecimationEngine"/> will populate with decimated data sets.</summary>
		/// <value>The production output buffer.</value>
		private BufferBlock<Collection<BufferCollection>> ProductionOutputBuffer { get; }

		/// <summary>Gets the range of the data desired in the supplied data block.</summary>
		/// <value>The desired range of data.</value>
		private IRange DesiredRange { get; }

		/// <summary>Gets whether the reader is ignoring zero time when identifying data in the desired range.</summary>
		/// <value>
		/// true if the reader is ignoring zero time when identifying data in the desired range; otherwise, returns false.
		/// </value>
		private bool IgnoreStartTime { get; }

		/// <summary>Gets the total time range of the valid data associated with the data container.</summary>
		/// <value>The total range of valid data in the data container.</value>
		private IRange TotalRange { get; }
	
		/// <summary>Initializes an instance of the <see cref="TdmsInMemoryDecimatedDataBlockReader"/> class.</summary>
		/// <param name="decimationEngine">The <see cref="TDMSDecimationEngine"/> used to decimate TDMS data files.</param>
		/// <param name="productionOutputBuffer">The in-memory output buffer populated with the decimated data sets.</param>
		/// <param name="desiredRange">The range of data to read.</param>
		/// <param name="ignoreStartTime">True to ignore the start time of the waveform; otherwise, false.</param>
		/// <param name="level">The level of decimation.</param>
		public TdmsInMemoryDecimatedDataBlockReader(TDMSDecimationEngine decimationEngine, BufferBlock<Collection<BufferCollection>> productionOutputBuffer, IRange desiredRange, bool ignoreStartTime, int level)
		{
			if (productionOutputBuffer == null)
			{
				throw new ArgumentException("Output buffer can not be null");
			}
			// An empty or infinite range has no finite bounds to compare timestamps against in
			// ReadNextDataBlockAsync.
			if ((desiredRange == null) || desiredRange.IsEmpty || desiredRange.IsInfinite)
			{
				throw new ArgumentException("Desired range must be a valid range of at least one element");
			}

			DecimationEngine = decimationEngine;
			// Captured once, so every read takes its origin from the total range as it stood when
			// the reader was created.
			TotalRange = decimationEngine.GetTotalRange(ignoreStartTime);
			ProductionOutputBuffer = productionOutputBuffer;
			DesiredRange = desiredRange;
			IgnoreStartTime = ignoreStartTime;
			IsPlotDataDecimated = DecimationEngine.GetPlotDecimationStatus(level);
		}

		public override bool EndOfData => _endOfData;

		/// <summary>Gets status of plot data decimation.</summary>
		/// <returns>Collection of Boolean values. If true then the plot data was decimated, not raw data.</returns>
		public override Collection<bool> IsPlotDataDecimated { get; }

		protected override void Dispose(bool disposing)
		{
			// Completing the buffer makes OutputAvailableAsync return false once queued batches
			// are drained, which ends a pending read and sets EndOfData.
			ProductionOutputBuffer.Complete();
		}

		public override async Task<Collection<BufferCollection>> ReadNextDataBlockAsync()
		{
			Collection<BufferCollection> plotsToReturn = new Collection<BufferCollection>();
			bool dataReceived = false;
			bool outputAvailable;
			// OutputAvailableAsync is awaited before dataReceived is tested, so even after a batch
			// with data the loop waits for another batch or for completion before returning;
			// outputAvailable always holds the latest answer.
			while ((outputAvailable = await ProductionOutputBuffer.OutputAvailableAsync()) && (!dataReceived))
			{
				Collection<BufferCollection> inData = await ProductionOutputBuffer.ReceiveAsync();
				int index = 0;
				foreach (BufferCollection data in inData)
				{
					// Plots in each batch are matched to SourcePlotProperties by position, so the
					// engine must emit them in that order.
					PlotMetadata metadata = DecimationEngine.SourcePlotProperties[index++];
					Range<double> relativeRange;
					double offset;
					// TotalRange is cast to the same range type as DesiredRange, so both must use
					// the same data type.
					if (DesiredRange.DataType == typeof(PrecisionDateTime))
					{
						PrecisionDateTime? origin = null;
						// With the start time honoured, the desired range is made relative to the
						// first sample of the whole data set; offset carries that shift back onto
						// the returned timestamps.
						if (!IgnoreStartTime)
						{
							origin = ((Range<PrecisionDateTime>)TotalRange).Minimum;
						}
						relativeRange = metadata.GetRelativeRangeAndOffset((Range<PrecisionDateTime>)DesiredRange, origin, out offset);
					}
					else
					{
						double? origin = null;
						if (!IgnoreStartTime)
						{
							origin = ((Range<double>)TotalRange).Minimum;
						}
						relativeRange = metadata.GetRelativeRangeAndOffset((Range<double>)DesiredRange, origin, out offset);
					}

					// Only logged; the code below still reads data[0] and data[1].
					if (data.Count != 2)
					{
						Log.ReportErrorInternal(4164849670, "Decimation engine returned an invalid plot that did not contain 2 channels");
					}

					Buffer<double> timestamps = (Buffer<double>)data[0];
					if ((timestamps.Size == 0)  // Empty data is never decimated though it might not be the same type
						|| (timestamps.Last() < relativeRange.Minimum) || (timestamps.First() > relativeRange.Maximum))
					{
						/* Case 1: No decimated data in the desired range. Pass back empty data with the right type which we can cache */
						var timestampType = PFTypes.TypeToValriTor(data[0].DataType);
						var dataType = PFTypes.TypeToValriTor(data[1].DataType);
						var groupTimestamps = OffsettingBufferPool.Default.CreateBuffer(GraphDataHelper.CreateEmptyBuffer(timestampType), offset);
						// Keeps one entry per plot so positions still match SourcePlotProperties;
						// this entry alone does not count as data received.
						plotsToReturn.Add(new BufferCollection(new List<IBuffer>() { groupTimestamps, GraphDataHelper.CreateEmptyBuffer(dataType) }));
					}
					else if ((timestamps.First() >= relativeRange.Minimum) && (timestamps.Last() <= relativeRange.Maximum))
					{
						/* Case 2:  Completely interior of the desired range, simply return the desired data */
						var groupTimestamps = OffsettingBufferPool.Default.CreateBuffer(data[0], offset);
						plotsToReturn.Add(new BufferCollection(groupTimestamps, data[1]));
						dataReceived = true;
					}
					else
					{
						/* Case 3: Some or all of the data is within the desired range */
						int start = 0;
						var enumerator = timestamps.GetEnumerator();
						// start counts leading samples below the range minimum; finish then
						// advances while samples stay below the maximum; the slice covers indices
						// from start up to finish, excluding finish.
						while ((enumerator.Current < relativeRange.Minimum) && enumerator.MoveNext())
						{
							start++;
						}
						int finish = start;
						while ((enumerator.Current < relativeRange.Maximum) && enumerator.MoveNext())
						{
							finish++;
						}
						var groupTimestamps = OffsettingBufferPool.Default.CreateBuffer(data[0].Slice(start, finish - start), offset);
						plotsToReturn.Add(new BufferCollection(groupTimestamps, data[1].Slice(start, (finish - start))));
						dataReceived = true;
					}
				}
				// No plot in this batch overlapped the range, so the empty placeholders are
				// dropped and the next batch is read.
				if (!dataReceived)
				{
					plotsToReturn = new Collection<BufferCollection>();
				}

			}
			// True only when the buffer has been completed and drained.
			_endOfData = !outputAvailable;
			return plotsToReturn;
		}
	}
}
