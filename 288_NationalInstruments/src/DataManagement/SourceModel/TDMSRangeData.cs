using System;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.DataManagement.SourceModel
{
	/// <summary>Provides access to the decimation levels associated with a particular TDMS data set.</summary>
	internal sealed class TDMSRangeData : RangeData, IDecimatedRangeData, ISubRangeData, IRangeDataDecimationClientLink
	{
		/// <summary>
		/// Samples per block for readers returned by CreateReader.
		/// </summary>
		internal readonly static long DefaultBlockSize = 100000;

		/// <summary>Gets or sets the <see cref="ICompositionHost"/> object with which this instance is associated.</summary>
		/// <value>The <see cref="ICompositionHost"/> object associated with this instance.</value>
		ICompositionHost Host { get; set; }

		/// <summary>Gets or sets the data element with which this instance is associated.</summary>
		/// <value>The <see cref="IDataElement"/> object associated with this instance.</value>
		IDataElement DataElement { get; set; }

		/// <summary>
		/// Created on first use through DecimationEngine, so constructing this class does not
		/// create the engine.
		/// </summary>
		private TDMSDecimationEngine _decimationEngine = null;

		/// <summary>Initializes an instance of the <see cref="TDMSRangeData"/> class.</summary>
		/// <param name="host">The composition host.</param>
		/// <param name="dataElement">The source data element.</param>
		public TDMSRangeData(ICompositionHost host, IDataElement dataElement)
		{
			Host = host;
			this.DataElement = dataElement;

			// DataElement must implement IQueryService or this cast throws; later members
			// dereference FirstOrDefault on these services without checking and rely on this
			// validation.
			IChannelBasedData channelData = ((IQueryService)this.DataElement).QueryService<IChannelBasedData>().FirstOrDefault();
			IFileBackedData fileData = ((IQueryService)this.DataElement).QueryService<IFileBackedData>().FirstOrDefault();
			if ((channelData == null) || (fileData == null))
			{
				throw new ArgumentException("dataElement must be channel based and file backed.");
			}
		}

		/// <summary>
		/// -1 means not yet computed; any computed value, including 0, is cached and never
		/// refreshed.
		/// </summary>
		private long _maxSamples = -1;

		/// <summary>Gets the maximum number of samples in all plots.</summary>
		/// <value>The maximum number of samples in all plots or <c>-1</c> if the plot data cannot be accessed.</value>
		public override long MaxSamples
		{
			get
			{
				if (_maxSamples < 0)
				{
					_maxSamples = CalculateMaxSamples();
				}
				return _maxSamples;
			}
		}

		/// <summary>Gets the number of plots contained in this data set.</summary>
		/// <value>The plot count.</value>
		public override long PlotCount => this.DataElement.QueryService<IChannelBasedData>().FirstOrDefault().ChannelNames.Count();

		/// <summary>Gets the time range of the valid data associated with this data container.</summary>
		/// <param name="ignoreStartTime">If true, ignore the set start time in the returned range.</param>
		/// <returns>The range of valid data in the data container.</returns>
		public override IRange GetTotalRange(bool ignoreStartTime)
		{
			// Creates the decimation engine if it does not exist yet.
			return DecimationEngine.GetTotalRange(ignoreStartTime);
		}

		/// <summary>Gets a collection of <see cref="PlotMetadata"/> objects representing the plots in the data set.</summary>
		/// <value>The <see cref="PlotMetadata"/> collection.</value>
		public override Collection<PlotMetadata> PlotProperties => DecimationEngine.SourcePlotProperties;

		/// <summary>Returns a <see cref="DataBlockReader"/> object for the given range, or null if no reader is available.</summary>
		/// <param name="sampleRange">The range of samples to return.</param>
		/// <param name="plotRange">The range of plots to read.</param>
		/// <returns>A <see cref="DataBlockReader"/> object that can retrieve portions of the data set.</returns>
		public override DataBlockReader CreateReader(SampleRange sampleRange, NationalInstruments.Controls.Range<int> plotRange)
		{
			return new TDMSDataBlockReader(Host, DataElement, sampleRange, plotRange, DefaultBlockSize);
		}

		/// <summary>Gets a <see cref="DecimatedDataBlockReader"/> that reads the given range.</summary>
		/// <param name="desiredRange">A <see cref="Range{T}"/> that identifies the portion of the data range to be read.</param>
		/// <param name="ignoreStartTime">true or false, depending on whether or not to ignore the waveform start time in the supplied range.</param>
		/// <param name="screenSize">The size to which the returned plots will be decimated.</param>
		/// <returns>A <see cref="DecimatedDataBlockReader"/> that reads the given range, or null if a reader is not available.</returns>
		public DecimatedDataBlockReader CreateDecimatedDataReader(IRange desiredRange, bool ignoreStartTime, SMSize screenSize)
		{
			// Returns null for data types the engine cannot decimate, so callers must handle a
			// missing reader.
			if (TDMSDecimationEngine.IsValidTypeToDecimate(DataElement.DataType))
			{
				return DecimationEngine.CreateReader(desiredRange, ignoreStartTime, screenSize);
			}
			return null;
		}

		/// <summary>Creates a new sub data element.</summary>
		/// <param name="desiredRange">The desired range to be read.</param>
		/// <param name="ignoreStartTime">true or false, depending on whether or not to ignore the waveform start time in the supplied time.</param>
		/// <param name="plotFilter">Filter applied to only take a subset of the plots.</param>
		/// <returns>The new data element.</returns>
		public IDataElement CreateSubDataElement(IRange desiredRange, bool ignoreStartTime, Func<int, string, bool> plotFilter)
		{
			TDMSSubRangeData subRangeData = new TDMSSubRangeData(Host, this, this.DataElement, desiredRange, ignoreStartTime, plotFilter);
			return CreateSubDataElementForRange(subRangeData, plotFilter);
		}

		/// <summary>Creates a new sub data element.</summary>
		/// <param name="sampleRange">The desired range to be read.</param>
		/// <param name="plotFilter">Filter applied to only take a subset of the plots.</param>
		/// <returns>The new data element.</returns>
		public IDataElement CreateSubDataElement(SampleRange sampleRange, Func<int, string, bool> plotFilter)
		{
			TDMSSubRangeData subRangeData = new TDMSSubRangeData(Host, this, this.DataElement, sampleRange, false, plotFilter);
			return CreateSubDataElementForRange(subRangeData, plotFilter);
		}

		/// <summary>
		/// A grouped element whose sub-range keeps no plots falls back to its first child; First
		/// throws if the group has no children.
		/// </summary>
		IDataElement CreateSubDataElementForRange(TDMSSubRangeData subRangeData, Func<int, string, bool> plotFilter)
		{
			IGroupedDataElement groupedElement = this.DataElement as IGroupedDataElement;
			if (groupedElement != null)
			{
				return subRangeData.PlotCount != 0
					? (IDataElement)new TDMSGroupedSubRangeDataElement(subRangeData, this.DataElement, plotFilter)
					: new TDMSSubRangeDataElement(subRangeData, groupedElement.ChildDataElements.First());
			}
			return new TDMSSubRangeDataElement(subRangeData, this.DataElement);
		}

		/// <summary>Indicates whether this reader is still decimating and loading data into memory.</summary>
		/// <value>Returns true if the reader is still decimating, false otherwise.</value>
		public bool IsBusy => _decimationEngine != null && DecimationEngine.IsDecimating;

		/// <summary>Gets the <see cref="TDMSDecimationEngine"/> object associated with this instance.</summary>
		/// <value>The <see cref="TDMSDecimationEngine"/> object associated with this instance.</value>
		internal TDMSDecimationEngine DecimationEngine
		{
			get
			{
				if (_decimationEngine == null)
				{
					_decimationEngine = new TDMSDecimationEngine(Host, DataElement);
				}
				return _decimationEngine;
			}
		}

		/// <summary>Deletes any decimated data associated with the given file.</summary>
		/// <param name="tdmsFilePath">The full path to the TDMS file to delete decimated data from.</param>
		internal static void DeleteRangeDataFiles(string tdmsFilePath)
		{
			TDMSDecimationEngine.DeleteDecimationFiles(tdmsFilePath);
		}

		/// <summary>Determines whether the supplied data element is capable of virtualization.</summary>
		/// <param name="dataElement">The element to test.</param>
		/// <returns>true if the data element is capable of virtualization; otherwise, false.</returns>
		internal static bool CanProvideRangeData(IDataElement dataElement)
		{
			IFileBackedData fileData = dataElement.QueryService<IFileBackedData>().FirstOrDefault();

			// Only an existing file of at least MinimumFileSizeForDecimation, holding a
			// decimatable data type, is virtualized.
			if (fileData == null || !NationalInstruments.Core.IO.LongPathFile.Exists(fileData.FilePath) || fileData.FileSize < TDMSDecimationEngine.MinimumFileSizeForDecimation)
			{
				return false;
			}
			return TDMSDecimationEngine.IsValidTypeToDecimate(dataElement.DataType);
		}

		internal static void RenameData(ICompositionHost host, string filePath, string groupName, string oldName, string newName)
		{
			TDMSDecimationEngine.RenameDecimatedData(host, filePath, groupName, oldName, newName);
		}

		internal static void RenameGroup(ICompositionHost host, string filePath, string oldName, string newName)
		{
			TDMSDecimationEngine.RenameGroup(host, filePath, oldName, newName);
		}

		long CalculateMaxSamples()
		{
			// Channels without NI_ChannelLength are skipped, and the result is 0 when no channel
			// has it. For lengths 10, 250 and 40 the result is 250.
			long maxLength = 0;
			IDataIOProvider provider = Host.GetSharedExportedValue<DataIOHelper>().DefaultIOProvider;
			IFileBackedData fileData = DataElement.QueryService<IFileBackedData>().FirstOrDefault();
			IChannelBasedData channelData = DataElement.QueryService<IChannelBasedData>().FirstOrDefault();
			// The session is disposed before returning, even if a lookup throws.
			using (var session = provider.NewSession(fileData.FilePath, FileOpenMode.Read))
			{
				// Set before the lookups, which address channels by the names taken from
				// IChannelBasedData.
				session.TreatDataNamesAsChannelNames = true;
				foreach (string channel in channelData.ChannelNames)
				{
					var channelCount = provider.GetValueProperty<UInt64>(session, channelData.GroupName, channel, "NI_ChannelLength");
					maxLength = channelCount.HasValue ? Math.Max(maxLength, (long)channelCount.Value) : maxLength;
				}
			}
			return maxLength;
		}

		public void Attach()
		{
			// Attach and Detach forward to the engine and create it if it does not exist yet.
			DecimationEngine.AttachClient();
		}

		public void Detach()
		{
			DecimationEngine.DetachClient();
		}
	}
}
