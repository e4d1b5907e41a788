using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataTypes;

// ReSharper disable once CheckNamespace
namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Build Datum from tdms record group.
    /// </summary>
    public sealed class TdmsGroupedDatum : IGroupedDatum
    {
        /// <summary>
        /// The buffer size to prefetch data from tdms as possible.
        /// </summary>
        /// <remarks>
        /// In each prefetch we use a blocking collection with 6 blocks, each block contains 256 * 1024 Datums.
        /// Datum is an in-memory data struct of 16 bytes. This means a buffer of 24 MB.
        /// </remarks>
        private const long BufferSize = 256 * 1024;

        /// <summary>
        /// The block count of the blocking collection.
        /// </summary>
        private const int BlockCount = 6;

        /// <summary>
        /// The number of datums yielded between cancellation checks.
        /// </summary>
        private const uint CancellationInterval = 100;

        private readonly System.Threading.AutoResetEvent _backgroundFinishedEvent = new System.Threading.AutoResetEvent(false);
        private readonly int _id;
        private readonly string _tdmsFileName;
        private readonly IDataIOProvider _tdmsProvider;

        /// <summary>
        /// Converts the id to the duplicate record index if applicable.
        /// </summary>
        private readonly Func<int, int> _map;

        /// <summary>
        /// Recreated on every call to Data, so only one enumeration of Data may be active at a
        /// time.
        /// </summary>
        private BlockingCollection<Datum[]> _prefetchDatumCollection;

        /// <summary>
        /// Id of the data.
        /// </summary>
        /// <remarks>
        /// If ids of records are duplicate, for example a record sequence of:
        /// 1, 2, 3, 1, 2, they are mapped to: 1, 2, 3, 4, 5.
        /// </remarks>
        public int Id
        {
            get
            {
                // null means no mapping is need.
                return _map?.Invoke(_id) ?? _id;
            }
        }

        /// <summary>
        /// Constructor for given id and TDMS file name.
        /// </summary>
        public TdmsGroupedDatum(int id, string fileName, IDataIOProvider tdmsProvider, Func<int, int> map)
        {
            Log.Assert(
                0xbd91010b,
                !string.IsNullOrWhiteSpace(fileName),
                "No tdms filename provided");

            Log.Assert(
                0x544d7f1f,
                tdmsProvider != null,
                "tdms provider cannot be null");

            _id = id;
            _tdmsFileName = fileName;
            _tdmsProvider = tdmsProvider;
            _map = map;
        }

        /// <summary>
        /// Constructor for given id and TDMS file name.
        /// </summary>
        public TdmsGroupedDatum(int id, string fileName, IDataIOProvider tdmsProvider) 
            : this(id, fileName, tdmsProvider, null)
        {
        }

        /// <summary>
        /// Implementing a thread based producer-consumer pattern for fetching data,
        /// this method is for the producer (background thread).
        /// </summary>
        /// <remarks>
        /// This method reads .tdms file chunk by chunk, with a buffer size determined by a constant.
        /// The fetched data buffer is added to a BlockingCollection, and blocks on the add operation
        /// until there is an empty block. When there is an empty block, the next chunk of data will be fetched,
        /// until the record group has been fully fetched.
        /// The reason we apply a BlockingCollection is to avoid low buffer efficiency. For example, when
        /// the consuming side is very slow, our .tdms reader would be free to read more chunks in
        /// SequenceRepository.GetSequence() until the buffer is full.
        /// </remarks>
        /// <param name="cancellationToken">The cancellation token.</param>
        private void BackgroundTdmsReader(CancellationToken cancellationToken)
        {
            try
            {
                var session = TdmsDatasetHelper.CreateSession(_tdmsFileName, _tdmsProvider);
                if (session == null)
                {
                    return;
                }

                using (session)
                {
                    var group = _id.ToString(CultureInfo.InvariantCulture);
                    // The group name is the unmapped id, because the file stores records under
                    // their original ids.
                    var totalCount = (long)TdmsDatasetHelper.GetGroupCount(_tdmsProvider, session, group);
                    long offset = 0;

                    // Each pass reads up to BufferSize items; with 600,000 items the offsets are
                    // 0, 262144 and 524288.
                    while (offset < totalCount)
                    {
                        if (cancellationToken.IsCancellationRequested)
                        {
                            return;
                        }

                        bool dataWasConverted;
                        // Both channels are read at the same offset and length so that each value
                        // pairs with its overflow flag.
                        var value = _tdmsProvider.ReadData(session, group, TdmsDatasetHelper.ValueChannelName, PFTypes.DoubleArray1D, offset, BufferSize, out dataWasConverted) as double[];
                        var overflow = _tdmsProvider.ReadData(session, group, TdmsDatasetHelper.OverflowChannelName, PFTypes.Int32Array1D, offset, BufferSize, out dataWasConverted) as int[];

                        // A failed or mistyped read ends production early; the finally block still
                        // completes the collection, so the consumer simply sees fewer items.
                        if (value == null || overflow == null)
                        {
                            return;
                        }

                        // Zip pairs values with overflow flags; if one array is shorter, the extra
                        // items of the longer one are presumably dropped.
                        var datumsBuffer = EnumerableHelper.Zip(value, overflow)
                            .Select(v => Datum.Create(v.Key, v.Value))
                            .ToArray();

                        // A second check avoids blocking on Add once cancellation has been
                        // requested during the read.
                        if (cancellationToken.IsCancellationRequested)
                        {
                            return;
                        }

                        // Blocks while BlockCount chunks are waiting; cancellation throws
                        // OperationCanceledException, which is caught below.
                        _prefetchDatumCollection.Add(datumsBuffer, cancellationToken);

                        // Advances by the number of items actually read, so a short final chunk
                        // still moves the offset to the end.
                        offset += value.Length;
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // Do nothing if the collection was closed before the data fetch was completed.
            }
            catch (Exception ex) when (ExceptionHelper.ShouldUnhandledThreadExceptionBeCaught(ex))
            {
                // Records the background exception as an unhandled thread exception.
                ExceptionHelper.RecordUnhandledThreadException(ex);
            }
            finally
            {
                // CompleteAdding runs on every exit path so that the consumer's foreach ends
                // instead of waiting forever.
                _prefetchDatumCollection.CompleteAdding();
                // Signals the consumer's finally block that the collection can be disposed now
                // that this thread no longer uses it.
                _backgroundFinishedEvent.Set();
            }
        }

        /// <summary>
        /// Gets the sequence of Datum along with the ability to cancel the operation.
        /// </summary>
        /// <remarks>
        /// Implementing a thread based producer-consumer pattern for fetching data,
        /// this method is for the consumer (UI thread).
        /// </remarks>
        /// <param name="cancellationToken">The cancellation token.</param>
        public IEnumerable<Datum> Data(CancellationToken cancellationToken)
        {
            var producerCancellation = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            try
            {
                // Bounded to BlockCount chunks, which caps memory at about 24 MB while the
                // consumer lags behind.
                _prefetchDatumCollection = new BlockingCollection<Datum[]>(BlockCount);

                // A background thread is created
                var thread = new Thread(() => BackgroundTdmsReader(producerCancellation.Token)) { IsBackground = true };
                // The background thread does not keep the process alive if enumeration is
                // abandoned.
                thread.Start();

                // Cancelling the token throws here while waiting for a chunk; the producer
                // observes the same token and stops.
                foreach (var chunk in _prefetchDatumCollection.GetConsumingEnumerable(cancellationToken))
                {
                    // The counter resets for each chunk, so a chunk shorter than the interval
                    // never triggers a check.
                    var currentCount = CancellationInterval;

                    foreach (var datum in chunk)
                    {
                        yield return datum;

                        // Check cancellation after a while of processing.
                        if (--currentCount == 0)
                        {
                            cancellationToken.ThrowIfCancellationRequested();
                            currentCount = CancellationInterval;
                        }
                    }
                }
            }
            finally
            {
                // Waiting for the producer prevents disposing the collection while it is still
                // calling Add or CompleteAdding; the producer exits quickly only when the token is
                // cancelled or the data runs out.
                producerCancellation.Cancel();
                _backgroundFinishedEvent.WaitOne();
                _prefetchDatumCollection.Dispose();
                producerCancellation.Dispose();
            }
        }
    }
}
