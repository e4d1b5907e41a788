/*
 * Reads one group's channels from a TDMS file a block at a time. Every constructor ends in
 * Initialize, which opens a read-only session, settles the channel list and caches each channel's
 * data type through TDMSDataBlockReaderHelper. Each ReadNextBlockAsync call reads the next slice
 * of every channel's remaining range and moves that range forward. It returns one buffer per
 * channel, in ChannelNames order. EndOfData turns true once all ranges are used up, and Dispose
 * closes the session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// DataBlockReader implementation for TDMS File
    /// </summary>
    internal sealed class TDMSDataBlockReader : DataBlockReader
    {
        /// <summary>
        /// The group name from which we are reading the data.
        /// </summary>
        private string GroupName { get; set; }

        /// <summary>
        /// The channel name from which we are reading the data.
        /// </summary>
        private List<string> ChannelNames { get; set; }

        private IDataIOProvider DataIOProvider { get; set; }

        private IDataIOSession Session { get; set; }

        private long BlockSize { get; set; }

        private Dictionary<string, ValriTor> ChannelTypeMap { get; set; }

        private ICompositionHost Host { get; set; }

        private IList<SampleRange> RemainingRanges { get; set; }

        /// <summary>
        /// Lower limit on the samples read per channel in each block, so a large channel count
        /// cannot shrink each read below this.
        /// </summary>
        private readonly long _minReadSizePerChannel = 1000 * 4;

        /// <summary>
        /// Constructor for the reader.
        /// </summary>
        public TDMSDataBlockReader(ICompositionHost host, string filePath, string groupName, IEnumerable<string> channelNames, SampleRange range, long blockSize)
        {
            // Every channel gets the same starting offset and count.
            Initialize(host, filePath, groupName, channelNames, channelNames.Select(c => range), blockSize);
        }

        /// <summary>
        /// Constructor for the reader.
        /// </summary>
        public TDMSDataBlockReader(ICompositionHost host, string filePath, string groupName, IEnumerable<string> channelNames, IEnumerable<SampleRange> ranges, long blockSize)
        {
            Initialize(host, filePath, groupName, channelNames, ranges, blockSize);
        }

        /// <summary>
        /// Constructor for the reader.
        /// </summary>
        public TDMSDataBlockReader(ICompositionHost host, IDataElement dataElement, SampleRange range, Range<int> channelRange, long blockSize)
        {
            // The element must supply both services: names and group come from one, the file path
            // from the other.
            var channelBased = dataElement.QueryService<IChannelBasedData>().FirstOrDefault();
            var fileBacked = dataElement.QueryService<IFileBackedData>().FirstOrDefault();
            if (channelBased == null || fileBacked == null)
            {
                throw new ArgumentException("dataElement must be channel based and file backed.");
            }

            // Maximum is exclusive. For example, Minimum 2 and Maximum 5 select the channels at
            // positions 2, 3 and 4.
            var channelNames = channelBased.ChannelNames.Skip(channelRange.Minimum)
                                                        .Take(channelRange.Maximum - channelRange.Minimum);

            Initialize(host, fileBacked.FilePath, channelBased.GroupName, channelNames, channelNames.Select(c => range), blockSize);
        }

        /// <summary>
        /// Gets the local copy offsets for all remaining channels.
        /// </summary>
        internal IList<long> CurrentOffsets => RemainingRanges.Select(r => r.Offset).ToList();

        /// <summary>
        /// Gets a value indicating whether the data is exhausted.
        /// </summary>
        public override bool EndOfData => RemainingRanges.All(s => s.Count == 0);

        /// <summary>
        /// Reads the next block of samples.
        /// </summary>
        /// <returns>A <see cref="BufferCollection"/> containing results.</returns>
        public override Task<BufferCollection> ReadNextBlockAsync()
        {
            // One buffer per channel, including exhausted channels, so buffer positions always
            // match ChannelNames.
            List<IBuffer> buffers = new List<IBuffer>(ChannelNames.Count);
            
            // The block size is split evenly across channels but not below the minimum. For
            // example, 10000 over 5 channels gives 2000, which is raised to 4000. So one call can
            // read more than BlockSize samples in total.
            long blockSize = Math.Max(BlockSize / ChannelNames.Count, _minReadSizePerChannel);

            // RemainingRanges contains global offsets
            for (int i = 0; i < ChannelNames.Count; i++)
            {
                string channelName = ChannelNames[i];
                ValriTor type = ChannelTypeMap[channelName];
                IBuffer buffer;

                // An empty buffer of the channel's type keeps the slot filled without calling the
                // provider.
                if (RemainingRanges[i].Count == 0)  // this channel has run out of data
                {
                    buffer = GraphDataHelper.CreateEmptyBuffer(type);
                    buffers.Add(buffer);
                    continue;
                }

                // Takes the smaller of the remaining count and the per-channel block. For example,
                // with Count 9000 and blockSize 4000, calls read 4000, 4000 and then 1000 samples,
                // after which the count is 0.
                long readSize = RemainingRanges[i].Count > blockSize ? blockSize : RemainingRanges[i].Count;
                long currentOffset = RemainingRanges[i].Offset;

                // Offsets are global sample positions in the channel. The range moves forward
                // here, and currentOffset keeps the start of this read.
                RemainingRanges[i] = new SampleRange(RemainingRanges[i].Offset + readSize, RemainingRanges[i].Count - readSize);

                var data = DataIOProvider.ReadData(Session, GroupName, channelName, type, currentOffset, readSize, out bool fault) as Array;
                // For analog waveform channels the cached type is already an array of the sample
                // type, so its element type is the sample type.
                buffer = GraphDataHelper.ArrayToBuffer(data, type.GetElementType());
                buffers.Add(buffer);
            }

            return Task.FromResult(new BufferCollection(buffers));
        }

        /// <summary>
        /// Dispose method(s).
        /// </summary>
        /// <param name="disposing">Indicates whether the method has been called by the user (true) or the finalizer (false).</param>
        protected override void Dispose(bool disposing)
        {
            // Nulling Session makes a second Dispose call do nothing.
            if (disposing && Session != null)
            {
                Session.Dispose();
                Session = null;
            }
        }

        private void Initialize(ICompositionHost host, string filePath, string groupName, IEnumerable<string> channelNames, IEnumerable<SampleRange> ranges, long blockSize)
        {
            Host = host;
            GroupName = groupName;
            // The ranges are copied into a list because ReadNextBlockAsync replaces entries by
            // index. There must be one range per channel, in channel order.
            RemainingRanges = ranges.Select(r => new SampleRange(r.Offset, r.Count)).ToList();
            BlockSize = blockSize;

            // A block size of zero or less is rejected before any session is opened.
            if (BlockSize <= 0)
            {
                throw new ArgumentException("blockSize should be greater than zero");
            }

            DataIOProvider = host.GetSharedExportedValue<DataIOHelper>().DefaultIOProvider;

            Session = DataIOProvider.NewSession(filePath, FileOpenMode.ReadOnly);

            // The session is already open here, so any failure below disposes it and rethrows. A
            // failed constructor therefore leaves no file session behind.
            try
            {
                // Null means every channel in the group. Only the constructor taking explicit
                // ranges can pass null, because the others call Select on the names first.
                if (channelNames == null)
                {
                    channelNames = DataIOProvider.GetChannels(Session, GroupName);
                }

                ChannelNames = channelNames.ToList();
                int channelCount = ChannelNames.Count;

                // cache data type of all channels. 
                ChannelTypeMap = new Dictionary<string, ValriTor>(channelCount);
                foreach (string channelName in ChannelNames)
                {
                    ChannelTypeMap[channelName] = TDMSDataBlockReaderHelper.GetChannelDataType(DataIOProvider, Session, GroupName, channelName);
                }
            }
            catch
            {
                Session.Dispose();
                Session = null;
                throw;
            }
        }
    }

    /// <summary>
    /// A helper class used for TDMSDataBlockReader.
    /// </summary>
    internal static class TDMSDataBlockReaderHelper
    {
        public static ValriTor GetChannelDataType(IDataIOProvider dataIOProvider, IDataIOSession session, string groupName, string channelName)
        {
            // This flag is set on the shared session and stays set for the reads that follow.
            session.TreatDataNamesAsChannelNames = true;
            ValriTor type = dataIOProvider.GetDataType(session, groupName, channelName);

            if (!type.IsAnalogWaveform())
            {
                return type;
            }

            // An analog waveform channel is reported as an array of its sample type, and that
            // array type is what ReadData is later given.
            return type.GetAnalogWaveformSampleType().MakeArray();
        }
    }
}
