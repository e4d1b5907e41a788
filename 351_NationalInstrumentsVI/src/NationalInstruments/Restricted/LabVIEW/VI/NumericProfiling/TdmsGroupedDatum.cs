/*
 * Streams one record's values and overflow flags from a TDMS file as Datum items, reading on a
 * background thread while the caller consumes. Each call to Data creates a bounded
 * BlockingCollection and starts a thread running BackgroundTdmsReader, then yields items from the
 * arrays that thread adds. The reader reads both channels of the record's group in chunks, pairs
 * them into Datum arrays, and marks the collection complete when it finishes or stops. Data's
 * finally cancels the reader, waits on the event the reader sets, and only then disposes the
 * collection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Implementation of Grouped Datum that works with Tdms Dataset
    /// </summary>
    public sealed class TdmsGroupedDatum : IGroupedDatum
    {
        /// <summary>
        /// When a map was given, the reported id is mapped, but the file group is still looked up
        /// by the unmapped _id.
        /// </summary>
        public RecordId Id
        {
            get
            {
                if (_map != null)
                {
                    return _map(_id);
                }
                return _id;
            }
        }

        public TdmsGroupedDatum(RecordId id, string fileName, IDataIOProvider tdmsProvider, Func<RecordId, RecordId> map)
        {
            Log.Assert(3180396811, !string.IsNullOrWhiteSpace(fileName), "No tdms filename provided");
            Log.Assert(1414364959, tdmsProvider != null, "tdms provider cannot be null");
            _id = id;
            _tdmsFileName = fileName;
            _tdmsProvider = tdmsProvider;
            _map = map;
        }

        public TdmsGroupedDatum(RecordId id, string fileName, IDataIOProvider tdmsProvider)
            : this (id, fileName, tdmsProvider, null)
        { }

        private void BackgroundTdmsReader(CancellationToken cancellationToken)
        {
            try
            {
                using (var session = TdmsDatasetHelper.CreateSession(_tdmsFileName, _tdmsProvider))
                {
                    if (session == null)
                    {
                        return;
                    }

                    // The group name is the decimal form of the combined int: VI instance 1 and
                    // terminal 2 give (1 << 16) ^ 2 = 65538, so the group is "65538".
                    string groupName = _id.ToString();

                    // GetGroupCount returns 0 when the length property cannot be read, so the loop
                    // is skipped and the collection is simply completed.
                    long totalCount = (long)TdmsDatasetHelper.GetGroupCount(_tdmsProvider, session, groupName);
                    long offset = 0;

                    while (offset < totalCount)
                    {
                        if (cancellationToken.IsCancellationRequested)
                        {
                            break;
                        }

                        bool bRepeat;
                        // Both channels are read at the same offset and size so their chunks line
                        // up. A null from either read ends reading.
                        var valuesArray =
                            _tdmsProvider.ReadData(session, groupName, TdmsDatasetHelper.ValueChannelName,
                                PFTypes.DoubleArray1D, offset, BufferSize, out bRepeat) as double[];
                        var overflowArray =
                            _tdmsProvider.ReadData(session, groupName, TdmsDatasetHelper.OverflowChannelName,
                                PFTypes.Int32Array1D, offset, BufferSize, out bRepeat) as int[];
                        if (valuesArray == null || overflowArray == null)
                            break;

                        // Zip pairs overflow and value by index and stops at the shorter array.
                        Datum[] buffer = overflowArray.Zip(valuesArray, (overflow, value) => Datum.Create(value, overflow)).ToArray();

                        if (cancellationToken.IsCancellationRequested)
                        {
                            break;
                        }

                        // Add blocks while BlockCount arrays are queued, so the reader stays at
                        // most six chunks ahead of the consumer. If the token is cancelled while
                        // it waits, Add throws OperationCanceledException, which is caught below.
                        _prefetchDatumCollection.Add(buffer, cancellationToken);
                        // Advancing by the number of values actually read lets a short final chunk
                        // bring offset up to totalCount and end the loop.
                        offset += valuesArray.Length;
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // Cancelled. So this is a tolerated exception
                return;
            }
            catch (Exception e) when (ExceptionHelper.ShouldUnhandledThreadExceptionBeCaught(e))
            {
                // Something went wrong with the file
                ExceptionHelper.RecordUnhandledThreadException(e); 
            }
            finally
            {
                // Runs on every exit, including the early return for a null session. The
                // consumer's GetConsumingEnumerable can therefore end, and Data's finally stops
                // waiting.
                _prefetchDatumCollection.CompleteAdding();
                _backgroundFinishedEvent.Set();
            }
        }

        #region IGroupedDatum implementation

        /// <summary>
        /// Description of <see cref="IGroupedDatum.Data(CancellationToken)"/>
        /// </summary>
        public IEnumerable<Datum> Data(CancellationToken cancellationToken)
        {
            // A linked source lets Data's finally stop the reader even when the caller's token is
            // never cancelled, for example when the consumer abandons enumeration early.
            var readerCancellation = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            try
            {
                _prefetchDatumCollection = new BlockingCollection<Datum[]>(BlockCount);

                // A background thread does not keep the process alive if the reader is still
                // blocked.
                var backgroundReaderThread = new Thread(() =>
                {
                    BackgroundTdmsReader(readerCancellation.Token);
                    return;
                }) { IsBackground = true };
                backgroundReaderThread.Start();

                // Enumeration ends once the reader calls CompleteAdding and the queue drains. It
                // throws OperationCanceledException if the caller's token is cancelled while
                // waiting.
                foreach (var datumArray in _prefetchDatumCollection.GetConsumingEnumerable(cancellationToken))
                {
                    // Check cancellation every 100 values.
                    uint currentCount = 100;

                    foreach (var value in datumArray)
                    {
                        yield return value;
                        // Checking only every 100 items keeps the per-item cost low while still
                        // reacting to cancellation inside a large chunk.
                        if (--currentCount == 0)
                        {
                            cancellationToken.ThrowIfCancellationRequested();
                            currentCount = 100;
                        }
                    }
                }
            }
            finally
            {
                // The order matters. Cancelling first wakes a reader blocked in Add. Waiting on
                // the event ensures the reader has finished, and only then is the collection it
                // uses disposed.
                readerCancellation.Cancel();
                _backgroundFinishedEvent.WaitOne();
                _prefetchDatumCollection.Dispose();
                readerCancellation.Dispose();
            }
        }
        #endregion

        #region members

        private const Int64 BufferSize = 1 << 18; // 256K values (2 M)
        private const Int32 BlockCount = 6;

        private readonly RecordId _id;
        private readonly string _tdmsFileName;
        private readonly IDataIOProvider _tdmsProvider;
        private readonly Func<RecordId, RecordId> _map;

        private BlockingCollection<Datum[]> _prefetchDatumCollection;
        /// <summary>
        /// The single WaitOne in Data consumes the signal and resets the event, so the next call
        /// waits for its own reader.
        /// </summary>
        private readonly AutoResetEvent _backgroundFinishedEvent = new AutoResetEvent(false);

        #endregion
    }
}
