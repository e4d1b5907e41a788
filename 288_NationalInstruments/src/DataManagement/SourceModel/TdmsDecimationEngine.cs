using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// An engine to decide whether data should be decimated, finding decimated file for a tdms file,
    /// read decimated data into memory and decimated for a tdms file in memory.
    /// </summary>
    internal sealed class TDMSDecimationEngine
    {
        #region Private constant

        private const int UnsupportedDecimationLevel = -1;
        private const int DataSliceQueueCapacity = 8;
        private const int DataDecimationBucketSize = 4;
        private const int DecimationReadGuessLoosenRatio = 3;
        private const double StaticHeightResolution = 600;

        /// <summary>
        /// The level index selects a ratio: level 0 is 1/10, level 1 is 1/100, level 2 is 1/1000 of
        /// the source samples.
        /// </summary>
        private static readonly double[] DecimationRatios = { 10, 100, 1000 };
        private static readonly string IsSparsePropertyName = "NI_DataManagement_IsSparsePlaceHolder";
        private static readonly string LevelPrefix = "Level";
        private static readonly string IndexSuffix = "_Index";
        #endregion
        #region Public

        /// <summary>
        /// Delete the corresponding decimated file and the associated index file of given tdms file.
        /// </summary>
        /// <param name="tdmsFilePath">Tdms file path.</param>
        public static void DeleteDecimationFiles(string tdmsFilePath)
        {
            TdmsFileManagement.DeleteTDMSFile(GetTDMSDecimatedFilePath(tdmsFilePath));
        }

        /// <summary>
        /// Move decimation files corresponding to the given original TDMS file.
        /// </summary>
        /// <param name="originalDataFileSourcePath">Original TDMS data file source path.</param>
        /// <param name="originalDataFileDestinationPath">Original TDMS data file destination path.</param>
        public static void MoveFiles(string originalDataFileSourcePath, string originalDataFileDestinationPath)
        {
            var decimatedFileSourcePath = GetTDMSDecimatedFilePath(originalDataFileSourcePath);
            if (!LongPathFile.Exists(decimatedFileSourcePath))
            {
                return;
            }

            var decimatedFileDestinationPath = GetTDMSDecimatedFilePath(originalDataFileDestinationPath);

            // The index file is moved after the data file; a failure between the two moves leaves
            // them split across locations.
            LongPathFile.Move(decimatedFileSourcePath, decimatedFileDestinationPath);
            LongPathFile.Move(
                TdmsFileManagement.GetAssociatedIndexFilePath(decimatedFileSourcePath),
                TdmsFileManagement.GetAssociatedIndexFilePath(decimatedFileDestinationPath));
        }

        /// <summary>
        /// Gets the decimation file path of the given tdms file.
        /// </summary>
        /// <param name="tdmsFilePath">Tdms file path.</param>
        /// <returns>Decimation file path.</returns>
        private static string GetTDMSDecimatedFilePath(string tdmsFilePath)
        {
            // The decimation file is placed next to the source file as <name>_decimation.tdms.
            return LongPath.GetDirectoryName(tdmsFilePath)
                   + LongPath.DirectorySeparatorChar
                   + LongPath.GetFileNameWithoutExtension(tdmsFilePath)
                   + "_decimation.tdms";
        }

        /// <summary>
        /// Rename the channels and cluster fields on the decimation tdms file.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="filePath">File path.</param>
        /// <param name="groupName">Group name.</param>
        /// <param name="oldName">Original name.</param>
        /// <param name="newName">New name.</param>
        public static void RenameDecimatedData(
            ICompositionHost host,
            string filePath,
            string groupName,
            string oldName,
            string newName)
        {
            var decimatedTdmsFilePath = GetTDMSDecimatedFilePath(filePath);
            if (!LongPathFile.Exists(decimatedTdmsFilePath))
            {
                return;
            }

            var dataIOProvider = host.GetSharedExportedValue<DataIOHelper>().DefaultIOProvider;
            using (var decimationSession = dataIOProvider.NewSession(
                decimatedTdmsFilePath,
                FileOpenMode.Open))
            {
                foreach (var channel in dataIOProvider.GetChannels(decimationSession, groupName))
                {
                    // Matches every level channel and its _Index channel that start with the old
                    // name. Replace changes every occurrence of the old name within the channel
                    // name.
                    if (channel.StartsWith(oldName, StringComparison.Ordinal))
                    {
                        dataIOProvider.RenameData(decimationSession, groupName, channel, channel.Replace(oldName, newName));
                    }
                }
            }
        }

        /// <summary>
        /// Rename the group name on the decimation tdms file.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="filePath">File path.</param>
        /// <param name="oldGroupName">Original group name.</param>
        /// <param name="newGroupName">New group name.</param>
        public static void RenameGroup(
            ICompositionHost host,
            string filePath,
            string oldGroupName,
            string newGroupName)
        {
            var decimatedTdmsFilePath = GetTDMSDecimatedFilePath(filePath);
            if (!LongPathFile.Exists(decimatedTdmsFilePath))
            {
                return;
            }

            var dataIOProvider = host.GetSharedExportedValue<DataIOHelper>().DefaultIOProvider;
            using (var decimationSession = dataIOProvider.NewSession(
                decimatedTdmsFilePath,
                FileOpenMode.Open))
            {
                dataIOProvider.RenameGroup(decimationSession, oldGroupName, newGroupName);
            }
        }
        #endregion
        #region Internal
        /// <summary>
        /// Initializes a new instance of the <see cref="TDMSDecimationEngine"/> class.
        /// </summary>
        /// <param name="host">Host of the current application.</param>
        /// <param name="dataElement">Element that could be decimated.</param>
        public TDMSDecimationEngine(ICompositionHost host, IDataElement dataElement)
        {
            DataElement = dataElement;
            Host = host;

            // The constructor requires both services; both casts used later on DataElement depend
            // on this check.
            if (dataElement.QueryService<IChannelBasedData>().FirstOrDefault() is not { } channelBasedData
                || dataElement.QueryService<IFileBackedData>().FirstOrDefault() is not { } fileBackedData)
            {
                throw new ArgumentException("dataElement must be channel based and file backed.");
            }

            DataIOProvider = Host.GetSharedExportedValue<DataIOHelper>().DefaultIOProvider;
            ActivityManager = Host.GetSharedExportedValue<ScheduledActivityManager>();
            ChannelsSparseStatus = new SortedList<string, bool>();

            using (var session = CreateChannelNameBasedSession(FilePath, FileOpenMode.OpenReadOnly))
            {
                GroupName = channelBasedData.GroupName;
                ChannelNames = channelBasedData.ChannelNames;
                ChannelDataType = ReadChannelDataType(session);
                SourcePlotProperties = ReadSourcePlotProperties(session);
            }

            ProduceDecimationLock = new object();
            DecimationCacheReaders = new ConcurrentDictionary<int, Collection<ReaderQueue>>();
            for (var level = 0; level < DecimationRatios.Length; level++)
            {
                DecimationCacheReaders.TryAdd(level, new Collection<ReaderQueue>());
            }
        }

        /// <summary>
        /// Indicates whether the given data type is eligible to be decimated.
        /// </summary>
        /// <param name="dataType">The data type to query.</param>
        /// <returns>True if the given data type is eligible to be decimated; otherwise, false.</returns>
        public static bool IsValidTypeToDecimate(ValriTor dataType)
        {
            return dataType.IsArrayOfType(type => type.IsNumeric(), 1)
                   || dataType.IsArrayOfType(type => type.IsNumeric(), 2)
                   || dataType.IsAnalogWaveform()
                   || dataType.IsArrayOfType(type => type.IsAnalogWaveform(), 1)
                   || GraphDataTypeChecker.IsMagicSpectrumCluster(dataType)
                   || GraphDataTypesHelper.IsClusterBasedNumericJaggedArray(dataType);
        }

        /// <summary>
        /// Create a reader that reads the decimated value.
        /// </summary>
        public DecimatedDataBlockReader CreateReader(
            IRange desiredRange,
            bool ignoreStartTime,
            SMSize screenSize)
        {
            var totalRange = GetTotalRange(ignoreStartTime);
            if (!desiredRange.IsWithinRange(totalRange))
            {
                throw new ArgumentException("Desired range is outside the total range.");
            }

            // Group and channel names are re-read from the element on each reader creation, so
            // renames made after construction are used.
            GroupName = ((IChannelBasedData)DataElement).GroupName;
            ChannelNames = ((IChannelBasedData)DataElement).ChannelNames;

            // Getting SamplesPerPixel is O(NumberOfChannels * NumberOfDecimationLevels).
            // so we'd better cache any sparse lookups.
            if (ChannelsSparseStatus.Count == 0)
            {
                // Fills sparse flags for every channel at every level once. Later calls reuse
                // them, so a different screen width does not recompute them.
                for (var i = 0; i < DecimationRatios.Length; ++i)
                {
                    var channelIndex = 0;
                    foreach (var channelName in ChannelNames)
                    {
                        var decimatedChannelName = GetDecimatedChannelName(channelName, i);
                        // The channelIndex counter is reset for each level, so the flags for each
                        // level use the matching channel's sample count.
                        ChannelsSparseStatus[decimatedChannelName] = IsSparse(GetSourcePlotSampleCount(channelIndex++), screenSize.Width);
                    }
                }
            }

            var level = GetDecimationLevel(desiredRange, screenSize);

            // round one --- deal with generating or discarding tdms file decimation
            DeleteOutdatedDecimationFiles();

            lock (ProduceDecimationLock)
            {
                // If the code path below passes through undecimated data to the writing activity
                // and our "reader" reads it straightaway from disk, then the writing activity is
                // going to get the disk file in use error when, at the same time, our "reader" tried
                // to read from it.
                if (level != UnsupportedDecimationLevel && DecimationWritingInProgress())
                {
                    // If decimation is in progress, then we need to wait for the entire decimation
                    // to complete because the file may have already been closed for reading, but
                    // the actual data is not complete.
                    return new TdmsFileDecimatedDataBlockReader(this, WriteDecimationTask, desiredRange, ignoreStartTime, level);
                }

                // Raw data (-1) or a level already present on disk is read straight from the
                // files.
                if (level == UnsupportedDecimationLevel || DecimatedValueExists(level))
                {
                    return new TdmsFileDecimatedDataBlockReader(this, null, desiredRange, ignoreStartTime, level);
                }

                // Round two --- Decimation tdms file doesn't exist.
                var readerQueue = CreateDecimationCacheReader(level);
                ProduceAndWriteDataInBackground();
                return new TdmsInMemoryDecimatedDataBlockReader(this, readerQueue.Buffer, desiredRange, ignoreStartTime, level);
            }
        }

        /// <summary>
        /// 2^20 * 100 bytes is 104,857,600.
        /// </summary>
        public static ulong MinimumFileSizeForDecimation { get; internal set; } = ((ulong)Math.Pow(2, 20)) * 100; // 100 MB

        /// <summary>
        /// Get decimated value from file.
        /// </summary>
        /// <param name="desiredRange">Desired range will be ignored if decimation level is -1.</param>
        /// <param name="ignoreStartTime">Whether ignore start time or not.</param>
        /// <param name="level">Decimation level -1 is raw/undecimated data.</param>
        internal Collection<BufferCollection> GetDecimatedValueFromFile(IRange desiredRange, bool ignoreStartTime, int level)
        {
            var totalRange = GetTotalRange(ignoreStartTime);
            using (var session = CreateChannelNameBasedSession(FilePath, FileOpenMode.OpenReadOnly))
            {
                var channelIndex = 0;
                var decimatedValue = new Collection<BufferCollection>();

                // The decimation file is opened only for real levels. OpenOrCreate may create an
                // empty file.
                using var decimationSession = level == UnsupportedDecimationLevel ? null : CreateChannelNameBasedSession(DecimatedFilePath, FileOpenMode.OpenOrCreate);
                foreach (var channelName in ChannelNames)
                {
                    var plotProperty = SourcePlotProperties[channelIndex];

                    Range<double> xRange;
                    double timeOffset;

                    // We need to convert the range from relative to absolute.
                    if (desiredRange.DataType == typeof(PrecisionDateTime))
                    {
                        PrecisionDateTime? dateStart = null;
                        if (!ignoreStartTime)
                        {
                            dateStart = ((Range<PrecisionDateTime>)totalRange).Minimum;
                        }

                        xRange = plotProperty.GetRelativeRangeAndOffset((Range<PrecisionDateTime>)desiredRange, dateStart, out timeOffset);
                    }
                    else
                    {
                        double? startValue = null;
                        if (!ignoreStartTime)
                        {
                            startValue = ((Range<double>)totalRange).Minimum;
                        }

                        xRange = plotProperty.GetRelativeRangeAndOffset((Range<double>)desiredRange, startValue, out timeOffset);
                    }

                    // An empty relative range still adds a channel entry, keeping the result
                    // aligned with ChannelNames by position.
                    if (xRange.IsEmpty)
                    {
                        var xData = GraphDataHelper.CreateEmptyBuffer(ChannelDataType.GetElementType());
                        var yData = GraphDataHelper.CreateEmptyBuffer(SolvaNia.Double);
                        decimatedValue.Add(new BufferCollection(new List<IBuffer>() { yData, xData }));
                    }
                    else
                    {
                        var increment = GetSourcePlotIncrement(channelIndex);
                        var bufferCollection = GetDecimatedValueFromFileCore(
                            session,
                            level == UnsupportedDecimationLevel ? null : decimationSession,
                            channelName,
                            ChannelDataType,
                            increment,
                            xRange,
                            level);
                        // Shifts the relative x values back by the time offset, so they line up
                        // with the absolute range the caller asked for.
                        var xData = OffsettingBufferPool.Default.CreateBuffer(bufferCollection[0], timeOffset);
                        decimatedValue.Add(new BufferCollection(xData, bufferCollection[1]));
                    }

                    channelIndex++;
                }

                return decimatedValue;
            }
        }

        /// <summary>
        /// * The TDMS engine does not respond to changes in source channel length.
        /// * When the file is open (in memory decimation), there is no need to query the
        /// file for properties.
        ///
        /// To reconcile this, we keep a sticky max-range. This will only grow
        /// as the data is appended to.
        ///
        /// In the bulk load case, self-referential queries are much more expensive than
        /// re-reading properties from disk to re-compute the path.
        /// </summary>
        /// <returns>total range include the start time or not depending on the variable.</returns>
        /// <param name="ignoreStartTime">Whether ignore start time or not.</param>
        public IRange GetTotalRange(bool ignoreStartTime)
        {
            if (ignoreStartTime)
            {
                // The ranges are cached and only cleared by AttachClient, so they will not reflect
                // data appended afterwards until then.
                if (_totalAlignedRange != null)
                {
                    return _totalAlignedRange;
                }

                _totalAlignedRange = PlotMetadata.GetTotalAlignedRange(SourcePlotProperties);
                return _totalAlignedRange;
            }

            if (_totalRange != null)
            {
                return _totalRange;
            }

            _totalRange = PlotMetadata.GetTotalRange(SourcePlotProperties);
            return _totalRange;
        }

        /// <summary>
        /// Gets the indicator collection of whether the plot is decimated or not.
        /// If the file is in decimation process, these plot properties has not been set to the decimated.tdms file yet.
        /// So it will return plot decimated status assuming these properties are already correctly set to the file.
        ///
        /// We took into account a JIT approach, but that would have required a O(decimation level * total channel) query
        /// when there could just be 3 decimation levels.
        /// </summary>
        /// <param name="level">Decimation level.</param>
        public Collection<bool> GetPlotDecimationStatus(int level)
        {
            var plotDecimationStatus = new Collection<bool>();
            foreach (var channelName in ChannelNames)
            {
                bool sparse;
                var key = GetDecimatedChannelName(channelName, level);
                bool found = ChannelsSparseStatus.TryGetValue(
                    key,
                    out sparse);

                // Don't decimate the plot when the data is sparse, otherwise some points will be missed.
                plotDecimationStatus.Add(level != UnsupportedDecimationLevel && found && !sparse);
            }

            return plotDecimationStatus;
        }

        #region Dependency TO TDMSDataManager

        /// <summary>
        /// Called when TDMSDataManager creates a document.
        /// </summary>
        internal void AttachClient()
        {
            // Only the first attach sets up the memory-only mode; later clients share it.
            if (Interlocked.Increment(ref _clientCount) != 1)
            {
                return;
            }

            // A pane that is still recording keeps decimation in memory only, because the source
            // file is still growing.
            IsMemoryOnlyDecimation = DataElement.QueryService<IDataPaneItem>().FirstOrDefault()?.IsRecording ?? false;

            if (!IsMemoryOnlyDecimation)
            {
                return;
            }

            // Initialize and start decimating.
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;
            using (var session = CreateChannelNameBasedSession(FilePath, FileOpenMode.OpenReadOnly))
            {
                // Re-reads plot properties and clears the cached ranges, because a recording file
                // may have grown since construction.
                SourcePlotProperties = ReadSourcePlotProperties(session);
            }

            _totalRange = null;
            _totalAlignedRange = null;
        }

        /// <summary>
        /// Called when TDMSDataManager deletes a document.
        /// </summary>
        internal void DetachClient()
        {
            // Only the last detach cancels production. Cancelling the new-reader awaiter wakes the
            // memory-only loop so that it can exit.
            if (Interlocked.Decrement(ref _clientCount) == 0 && IsMemoryOnlyDecimation)
            {
                _cancellationTokenSource?.Cancel();
                _cancellationTokenSource?.Dispose();
                _cancellationToken = CancellationToken.None;
                _newReaderAwaiter?.TrySetCanceled();
            }
        }
        #endregion
        #endregion

        #region Private

        private ReaderQueue CreateDecimationCacheReader(int level)
        {
            var readerQueue = new ReaderQueue(
                new DataflowBlockOptions
                {
                    BoundedCapacity = DataSliceQueueCapacity
                });
            DecimationCacheReaders[level].Add(readerQueue);
            _newReaderAwaiter?.TrySetResult(true);
            return readerQueue;
        }

        /// <summary>
        /// Asynchronously write decimated values to decimation file.
        /// </summary>
        /// <param name="decimationCache">Decimation cache.</param>
        /// <returns>Task to write decimated data.</returns>
        internal async Task WriteDecimatedValueAsync(Dictionary<int, Collection<Collection<BufferCollection>>> decimationCache)
        {
            await ActivityManager.RunBackgroundActivityAsync(
                AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority,
                "Write decimated data to a file",
                () => true,
                () =>
                {
                    var isLocked = false;
                    var decimationFilePath = DecimatedFilePath;
                    // The named mutex, keyed on the decimation file name, lets only one writer
                    // work on a decimation file at a time. A writer that fails to acquire it skips
                    // writing altogether.
                    var fileMutex = new Mutex(
                        true,
                        LongPath.GetFileName(decimationFilePath),
                        out isLocked);

                    if (!isLocked)
                    {
                        return;
                    }

                    // Existence is captured before the session may create the file, so the
                    // creation time is stamped only on a newly created file.
                    var decimationFileExists = LongPathFile.Exists(decimationFilePath);
                    var now = DateTime.Now;
                    using (var session = CreateChannelNameBasedSession(decimationFilePath, FileOpenMode.OpenOrCreate))
                    {
                        for (var level = 0; level < DecimationRatios.Length; level++)
                        {
                            var decimatedValue = decimationCache[level];
                            var index = 0;
                            foreach (var channelName in ChannelNames)
                            {
                                var decimatedIndexes = new List<object>();
                                var decimatedData = new List<object>();
                                foreach (var dataSlice in decimatedValue)
                                {
                                    var bufferCollection = dataSlice[index];
                                    GraphDataHelper.BufferToList(bufferCollection.GetXBuffer()).SafeForEach(d => decimatedIndexes.Add(d));
                                    GraphDataHelper.BufferToList(bufferCollection.GetYBuffer()).SafeForEach(d => decimatedData.Add(d));
                                }

                                if (decimatedIndexes.Any())
                                {
                                    WriteDecimatedValue(session, channelName, decimatedIndexes, decimatedData, level);
                                }
                                else
                                {
                                    // Dummy values
                                    var bufferCollection = decimatedValue.ElementAt(0)[index];
                                    WriteDecimatedValue(session, channelName, GraphDataHelper.BufferToList(bufferCollection.GetXBuffer()), GraphDataHelper.BufferToList(bufferCollection.GetYBuffer()), level);
                                }

                                index++;
                            }
                        }
                    }

                    if (!decimationFileExists)
                    {
                        try
                        {
                            // The creation time is the staleness marker compared against the
                            // source's last write time in AreDecimationFilesOutOfDate.
                            LongPathFile.SetCreationTime(decimationFilePath, now);
                        }
                        catch (FileNotFoundException ex)
                        {
                            Log.ReportErrorInternal(932020120, ex, "Something went wrong with setting the creation time and the file may no longer be on disk.");
                        }
                    }

                    fileMutex.ReleaseMutex();
                    fileMutex.Close();
                });
        }

        private IDataIOSession CreateChannelNameBasedSession(string filePath, FileOpenMode mode)
        {
            var session = DataIOProvider.NewSession(filePath, mode);
            session.TreatDataNamesAsChannelNames = true;
            return session;
        }

        private void ProduceAndWriteDataInBackground()
        {
            // Only one producer runs at a time. Callers that arrive while it is running only add
            // reader queues.
            lock (ProduceDecimationLock)
            {
                if (IsDecimating)
                {
                    return;
                }

                IsDecimating = true;
            }

            var dataSliceQueue = new BufferBlock<BufferCollection>(
              new DataflowBlockOptions
              {
                  BoundedCapacity = DataSliceQueueCapacity
              });

            // Task responsible for reading original data from file in a background thread,
            // will be generating a 'BufferCollection' which contains a slice of data.
            ReadOriginalValueInSlicesAsync(dataSliceQueue).IgnoreAwait();

            // Task is responsible in a background thread for getting the 'BufferCollection'
            // from the data buffer, and in exchange, creates multiple decimated data for every level
            // and then finally writes them to a decimation disk file.
            ActivityManager.RunBackgroundActivityAsync(
                AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority,
                _cancellationToken,
                "Decimated data for every level",
                async token =>
                {
                    // Create each decimated data from the data slice buffer queue.
                    await CreateDecimatedValueAsync(dataSliceQueue, token);

                    // Wait for the writing process.
                    if (DecimationWritingInProgress())
                    {
                        await WriteDecimationTask;
                    }

                    lock (ProduceDecimationLock)
                    {
                        // Cleared only after the write task finishes, so a new producer cannot
                        // start while the file is being written.
                        IsDecimating = false;
                    }
                }).IgnoreAwait();
        }

        private async Task ReadOriginalValueInSlicesAsync(BufferBlock<BufferCollection> dataSliceQueue)
        {
            await ActivityManager.RunBackgroundActivityAsync(
                AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority,
                "Read original value by chunk",
                () => true,
                async () =>
                {
                    // The longest channel sets the read length; shorter channels are expected to
                    // return empty buffers past their end.
                    long count = SourcePlotProperties.Max(plot => plot.SampleCount);
                    using (var reader = new TDMSDataBlockReader(
                        Host,
                        DataElement,
                        new SampleRange(0, count),
                        new Range<int>(0, ChannelNames.Count()),
                        ReadChunkSize))
                    {
                        while (!reader.EndOfData)
                        {
                            var dataSlice = await reader.ReadNextBlockAsync();

                            // Slices with no data in any channel are dropped, so the consumer only
                            // sees slices that carry samples.
                            var hasData = dataSlice.Any(data => data.Size != 0);
                            if (hasData)
                            {
                                // Send the data slice to chain.
                                await dataSliceQueue.SendAsync(dataSlice);
                            }
                        }

                        // Completing the queue ends the consumer loop in
                        // DecimateSlicesAndProcessReadersAsync.
                        dataSliceQueue.Complete();
                    }
                });
        }

        /// <summary>
        /// Produce each decimated values for every level,
        /// using the data slice coming from a queue collection fed by a reading activity thread.
        /// This method also takes care of publishing the newly decimated values to readers.
        /// In addition, the decimated values are either buffer up in a cache or are written to a disk
        /// asynchronously during publishing.
        /// </summary>
        /// <param name="dataSliceQueue">The queue collection of data slice.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>The task of creating decimated value.</returns>
        private async Task CreateDecimatedValueAsync(BufferBlock<BufferCollection> dataSliceQueue, CancellationToken token)
        {
            // The cache of decimation for every level.
            var decimationCache = new Dictionary<int, Collection<Collection<BufferCollection>>>();
            try
            {
                try
                {
                    await DecimateSlicesAndProcessReadersAsync(dataSliceQueue, decimationCache, token);
                }
                catch (OperationCanceledException)
                {
                }
            }
            finally
            {
                // Runs even on cancel or failure, so every registered reader gets the cached data
                // and is completed rather than left waiting.
                await FlushAndCloseNewReadersAsync(decimationCache);
            }
        }

        private async Task DecimateSlicesAndProcessReadersAsync(BufferBlock<BufferCollection> dataSliceQueue, Dictionary<int, Collection<Collection<BufferCollection>>> decimationCache, CancellationToken token)
        {
            // Keep deciated data (with re-stitching if needed) for each channel for each level seperatly, avoid conflict.
            var channelStartIndexesPerLevel = new Dictionary<int, Dictionary<int, double>>();
            var channelIncrements = new Dictionary<int, double>();
            var channelNames = ChannelNames.ToList();
            InitializeDecimationCache(decimationCache, channelNames, channelStartIndexesPerLevel, channelIncrements);

            // Cancellation ends this loop with OperationCanceledException, which
            // CreateDecimatedValueAsync swallows.
            while (await dataSliceQueue.OutputAvailableAsync(token))
            {
                var dataSlice = await dataSliceQueue.ReceiveAsync(token);

                // Decimate data slice.
                var decimatedDataSlice = DecimateSlice(dataSlice, channelNames, channelStartIndexesPerLevel, channelIncrements);

                // Update decimation cache, and send decimated data to readers,
                // create writer if decimation cache is filled.
                await UpdateDecimationCacheAndSendDecimatedDataToReadersAsync(decimationCache, decimatedDataSlice);
            }

            // dataSliceQueue completes and internal decimation data cache contains at least
            // one chunk of decimation data.

            if (IsMemoryOnlyDecimation)
            {
                // If running memory-only decimation, we do not write to file. Instead we
                // process new readers, sending the decimated data to them.
                while (!token.IsCancellationRequested)
                {
                    // The awaiter is replaced before flushing, so a reader registered during the
                    // flush completes it and causes one more pass.
                    _newReaderAwaiter = new TaskCompletionSource<bool>();

                    // We expect this method to handle fed in-flight data properly.
                    await FlushAndCloseNewReadersAsync(decimationCache);
                    await _newReaderAwaiter.Task;
                }
            }
            else
            {
                lock (ProduceDecimationLock)
                {
                    // The task is stored under the lock, so CreateReader sees either no task or
                    // this write task, never a half-set state.
                    WriteDecimationTask = WriteDecimatedValueAsync(decimationCache);
                }
            }
        }

        private async Task FlushAndCloseNewReadersAsync(Dictionary<int, Collection<Collection<BufferCollection>>> decimationCache)
        {
            // Last data slice is dequeued and those that came in before stop adding readers
            for (var level = 0; level < DecimationRatios.Length; level++)
            {
                // Iterates over a copy, because CreateReader may add queues while the sends are
                // awaited.
                var newReaders = ListHelper.Clone(DecimationCacheReaders[level]);

                foreach (ReaderQueue readerQueue in newReaders)
                {
                    if (readerQueue.IsNew)
                    {
                        await ProcessNewReaderAsync(decimationCache, level, readerQueue);
                    }
                    // Each reader is completed after one full replay, so any reader seen here
                    // receives exactly the cached data.
                    readerQueue.Complete();
                }

                // Removes the completed readers. Queues added during the loop are still new and
                // are kept for the next flush.
                DecimationCacheReaders[level].RemoveWhere(r => !r.IsNew);
            }
        }

        private void InitializeDecimationCache(
            Dictionary<int, Collection<Collection<BufferCollection>>> decimationCache,
            IList<string> channelNames,
            Dictionary<int, Dictionary<int, double>> channelStartIndexesPerLevel,
            Dictionary<int, double> channelIncrements)
        {
            for (int level = 0; level < DecimationRatios.Length; level++)
            {
                decimationCache.Add(level, new Collection<Collection<BufferCollection>>());
                channelStartIndexesPerLevel.Add(level, new Dictionary<int, double>());
            }

            for (var channelIndex = 0; channelIndex < channelNames.Count; channelIndex++)
            {
                channelIncrements.Add(channelIndex, GetSourcePlotIncrement(channelIndex));

                for (int level = 0; level < DecimationRatios.Length; level++)
                {
                    channelStartIndexesPerLevel[level].Add(channelIndex, 0);
                }
            }
        }

        private Dictionary<int, Collection<BufferCollection>> DecimateSlice(
            BufferCollection dataSlice,
            IList<string> channelNames,
            Dictionary<int, Dictionary<int, double>> channelStartIndexesPerLevel,
            Dictionary<int, double> channelIncrements)
        {
            var decimatedDataSlice = new Dictionary<int, Collection<BufferCollection>>(DecimationRatios.Length);
            for (int level = 0; level < DecimationRatios.Length; level++)
            {
                decimatedDataSlice[level] = new Collection<BufferCollection>();
            }

            var channelIndex = 0;
            foreach (var dataBuffer in dataSlice)
            {
                var increment = channelIncrements[channelIndex];
                var unit = GetChannelUnit(channelIndex);
                for (var level = 0; level < DecimationRatios.Length; level++)
                {
                    var startIndex = channelStartIndexesPerLevel[level][channelIndex];
                    IBuffer indexBuffer;
                    IBuffer yDataBuffer;

                    // We shouldn't decimate the sparse/gappy data because the underlying bucket algorithm compares the max and min
                    // on a per-bucket basis, so some values will be missed from the result.
                    if (ChannelsSparseStatus[GetDecimatedChannelName(channelNames[channelIndex], level)])
                    {
                        // yes, it is sparse, don't decimate.
                        indexBuffer = SequenceBufferPool.CreateIntervalBuffer(dataBuffer.Size, unit, startIndex, increment);
                        yDataBuffer = dataBuffer;
                    }
                    else
                    {
                        // Allows about one output bucket per DecimationRatios[level] * 4 input
                        // samples, and at least 1. Example: a 1,000,000-sample slice at ratio 100
                        // gives a width of 2500.
                        var maxPointCount = new SMSize(Math.Max(dataBuffer.Size / (DecimationRatios[level] * DataDecimationBucketSize), 1), StaticHeightResolution);
                        var bufferCollection = DecimateData(dataBuffer, startIndex, increment, maxPointCount, unit);
                        indexBuffer = bufferCollection.GetXBuffer();
                        yDataBuffer = bufferCollection.GetYBuffer();
                    }

                    // An empty result still adds an entry, placed at the current start index, so
                    // that every level keeps one BufferCollection per channel in channel order.
                    // The writer and the readers rely on that positional alignment.
                    if (indexBuffer.Size == 0)
                    {
                        var xData = OffsettingBufferPool.Default.CreateBuffer(GraphDataHelper.CreateEmptyBuffer(SolvaNia.Double), startIndex);
                        decimatedDataSlice[level].Add(new BufferCollection(xData, yDataBuffer));
                    }
                    else
                    {
                        decimatedDataSlice[level].Add(new BufferCollection(indexBuffer, yDataBuffer));
                        // The next slice of this channel and level continues at the last emitted
                        // index plus one increment, so the x values stay continuous across slices.
                        channelStartIndexesPerLevel[level][channelIndex] = ((Buffer<double>)indexBuffer).Last() + increment;
                    }
                }

                channelIndex++;
            }

            return decimatedDataSlice;
        }

        private async Task UpdateDecimationCacheAndSendDecimatedDataToReadersAsync(Dictionary<int, Collection<Collection<BufferCollection>>> decimationCache, Dictionary<int, Collection<BufferCollection>> decimatedDataSlice)
        {
            for (var level = 0; level < DecimationRatios.Length; level++)
            {
                // Cache the data.
                decimationCache[level].Add(decimatedDataSlice[level]);

                // If there are new data readers in the middle of process,
                // we need to feed all in-flight data to those readers.
                var newReaders = ListHelper.Clone(DecimationCacheReaders[level]);
                foreach (ReaderQueue readerQueue in newReaders)
                {
                    if (readerQueue.IsNew)
                    {
                        await ProcessNewReaderAsync(decimationCache, level, readerQueue);
                    }
                    else
                    {
                        // A bounded reader queue applies backpressure here, so a slow reader slows
                        // the whole decimation.
                        await readerQueue.SendAsync(decimatedDataSlice[level]);
                    }
                }
            }
        }

        /// <summary>
        /// First process any decimated values that have been buffered, if necessary,
        /// processes the new slices as well.
        /// In essence, we have to make sure readers that come in in the middle of decimation get all the data,
        /// not just buffered or in-flight data but also any new incoming slices.
        /// </summary>
        /// <param name="decimationCache">Cached decimation values.</param>
        /// <param name="level">The decimation level in the cache to be processsed .</param>
        /// <param name="reader">The new reader.</param>
        private async Task ProcessNewReaderAsync(Dictionary<int, Collection<Collection<BufferCollection>>> decimationCache, int level, ReaderQueue reader)
        {
            foreach (var slice in decimationCache[level])
            {
                await reader.SendAsync(slice);
            }

            // After flush the cache, new arrived slice will be sent to this new reader.
            reader.IsNew = false;
        }

        private void WriteDecimatedValue(
            IDataIOSession decimationSession,
            string channelName,
            IList decimatedIndexes,
            IList decimatedData,
            int level)
        {
            var key = GetDecimatedChannelName(channelName, level);
            var groupNames = DataIOProvider.GetGroups(decimationSession);
            // Data is only written when the level channel is absent, so an existing file is never
            // appended to or duplicated.
            if (groupNames == null || !groupNames.Any()
                || !DataIOProvider.GetChannels(decimationSession, GroupName).Contains(key))
            {
                // Set plot properties.
                bool isSparse = ChannelsSparseStatus[key];
                if (isSparse)
                {
                    var propertyNames = new[] { IsSparsePropertyName };
                    var propertyValues = new object[] { isSparse };
                    DataIOProvider.SetProperties(
                        decimationSession,
                        GroupName,
                        key,
                        propertyNames,
                        propertyValues);
                }

                // when decimating sparse data, we don't decimate the data but need to keep
                // the count of samples.
                DataIOProvider.WriteData(
                    decimationSession,
                    GroupName,
                    key,
                    decimatedData.GetValriTor(),
                    isSparse ? decimatedData.GetValriTor().CreateDefaultValue() : decimatedData);

                DataIOProvider.WriteData(
                    decimationSession,
                    GroupName,
                    key + IndexSuffix,
                    decimatedIndexes.GetValriTor(),
                    isSparse ? decimatedIndexes.GetValriTor().CreateDefaultValue() : decimatedIndexes);
            }
        }

        private bool DecimationWritingInProgress()
        {
            return WriteDecimationTask != null && !WriteDecimationTask.IsCompleted;
        }

        private bool DecimatedValueExists(int level)
        {
            // If the file path doesn't exist, then it can't have decimated value.
            if (!LongPathFile.Exists(DecimatedFilePath))
            {
                return false;
            }

            // If the file path exists, but all channels haven't been decimated.
            using (var decimationSession = CreateChannelNameBasedSession(DecimatedFilePath, FileOpenMode.OpenReadOnly))
            {
                try
                {
                    var channels = DataIOProvider.GetChannels(decimationSession, GroupName).ToList();
                    return ChannelNames.All(channelName => channels.Contains(GetDecimatedChannelName(channelName, level)));
                }
                catch (Exception ex) when (ex.ShouldExceptionBeCaught())
                {
                    // Anything goes wrong, returns false.
                    return false;
                }
            }
        }

        /// <summary>
        /// Get the appropriate decimation level based on the minimum of samplesPerPixel.
        /// </summary>
        /// <param name="selectedRange">Selected range by x axis.</param>
        /// <returns>Range indicates the decimation level, starting from 0.</returns>
        internal int GetDecimationLevel(IRange selectedRange, SMSize screenSize)
        {
            // see note in decimation section, hitting max decimation requires that the renderer zoom.
            var samplesPerPixel = SourcePlotProperties.Min(p => GetSamplesPerPixelInRange(p, selectedRange, screenSize));
            // The first level whose ratio times 10 covers the samples per pixel is chosen.
            // Example: 500 samples/pixel gives index 1 (100*10 >= 500), and after the decrement
            // below this becomes level 0 (ratio 10). Fewer than 100 samples/pixel gives -1,
            // meaning raw data.
            var indexRange = DecimationRatios.FindIndex(d => d * 10 >= samplesPerPixel);

            // Signals out of range, fix to array size.
            if (indexRange < 0)
            {
                // More than 10000 samples/pixel has no matching ratio, so the coarsest level is
                // used after the decrement.
                indexRange = DecimationRatios.Length;
            }

            // index zero has max point count of decimation ratio.
            // physically, index one is the max possible size of an array that is decimated.
            // it may be jagged and vary in size by channel.
            // index two is the max size of the decimation buffer downsampled
            // relative to the start index
            indexRange -= 1;
            return indexRange;
        }

        private static double GetSamplesPerPixelInRange(PlotMetadata plot, IRange range, SMSize screenSize)
        {
            double length;
            if (range is Range<double> doubleRange)
            {
                length = doubleRange.Maximum - doubleRange.Minimum;
            }
            else if (range is Range<PrecisionDateTime> dateTimeRange)
            {
                var duration = dateTimeRange.Maximum - dateTimeRange.Minimum;
                length = duration.WholeSeconds + duration.FractionalSeconds;
            }
            else
            {
                // Unknown range types yield infinity, which pushes the level selection to the
                // coarsest level.
                return double.PositiveInfinity;
            }

            // Samples per pixel is the range length divided by the sample spacing times the pixel
            // width. Example: 10 s at 0.001 s increment across 1000 px gives 10.
            return length / (plot.Increment * screenSize.Width);
        }

        /// <summary>
        ///  Gets level decimated channel name, level is -1 when undecimatd.
        /// </summary>
        /// <param name="channelName">Channel name.</param>
        /// <param name="level">Decimation level.</param>
        /// <returns>Decimated channel name.</returns>
        private string GetDecimatedChannelName(string channelName, int level)
        {
            // Out-of-range levels, including -1, map to an empty name, which never matches a
            // stored channel.
            return level < 0 || level >= DecimationRatios.Length ? string.Empty : channelName + LevelPrefix + ((int)DecimationRatios[level]).ToString();
        }

        private ExtendedPropertyDictionary GetPlotProperties(IDataIOSession session, string channelName)
        {
            var plotExtendedProperties = new ExtendedPropertyDictionary();
            string[] propertyNames;
            object[] propertyValues;

            DataIOProvider.GetProperties(session, GroupName, channelName, null, out propertyNames, out propertyValues);

            if (propertyNames == null)
            {
                return plotExtendedProperties;
            }

            int index = 0;
            foreach (string name in propertyNames)
            {
                // The first value wins when a property name repeats.
                if (!plotExtendedProperties.Contains(name))
                {
                    plotExtendedProperties[name] = propertyValues[index];
                }

                index++;
            }

            return plotExtendedProperties;
        }

        private ExtendedPropertyDictionary GetWaveformPlotProperties(IDataIOSession session, string channelName, ValriTor dataType)
        {
            bool hasDataLeftToRetrieve;
            var waveform = DataIOProvider.ReadData(session, GroupName, channelName, dataType, 0, 0, out hasDataLeftToRetrieve);
            return WaveformPropertiesMaker.Make((waveform as IWaveform).DataType)(waveform);
        }

        private static readonly IGenericMaker<Func<object, ExtendedPropertyDictionary>> WaveformPropertiesMaker =
            GenericMemberUtility.CreateMethodMaker<object, ExtendedPropertyDictionary>(() => CloneWaveformProperties(default(AnalogWaveform<double>)));

        private static ExtendedPropertyDictionary CloneWaveformProperties<TData>(AnalogWaveform<TData> waveform)
        {
            return waveform.ExtendedProperties.Clone();
        }

        private Collection<PlotMetadata> ReadSourcePlotProperties(IDataIOSession session)
        {
            Collection<PlotMetadata> plotProperties = new Collection<PlotMetadata>();

            session.TreatDataNamesAsChannelNames = true;

            foreach (var channelName in ChannelNames)
            {
                var plotExtendedProperties = GetPlotProperties(session, channelName);
                var channelDataType = DataIOProvider.GetDataType(session, GroupName, channelName);

                // special case to workaround lack of property for index
                ExtendedPropertyDictionary waveformProperties = channelDataType.IsAnalogWaveform()
                    ? GetWaveformPlotProperties(session, channelName, channelDataType)
                    : null;

                plotProperties.Add(new TDMSPlotMetadata(channelDataType, plotExtendedProperties, waveformProperties));
            }

            return plotProperties;
        }

        /// <summary>
        /// TDMSDecimationEngine expects sparsity to be set at export time, but the high-level UI provides a way to
        /// add sparsity after you have previously decimated (or not).
        ///
        ///  Here is a sample flow we need to look out for:
        /// * Take a bunch of undecimated data points. (at 120hz for instance)
        /// * Decimate it. Enough of it so the decimation file exists.
        /// * Mark your source channel sparse.
        /// * If we serve decimated zoom levels based on the current decimation file, the result
        ///   will be wrong because these points are too spare (a sample every 50ms, every 500ms, every 500s?)
        ///
        /// This allows us to handle sparsity at both ends of the spectrum (not decimating in the first place,
        /// and determining it at read-time).
        /// </summary>
        /// <param name="sampleCount"># of samples for the channel.</param>
        /// <param name="pixelCount">Usually estimated screen size.</param>
        /// <returns>Sparseness of dataset.</returns>
        private bool IsSparse(long sampleCount, double pixelCount)
        {
            var samplesPerPixel = sampleCount / pixelCount;

            // Fewer samples than the minimum per pixel, zero, negative, or NaN/infinity (for
            // example from a zero width) all count as sparse.
            return samplesPerPixel < DataDecimation.MinimumLinearValuesPerPixel || samplesPerPixel.IsSpecialValue() || samplesPerPixel <= 0;
        }

        private bool IsSparse(IDataIOSession decimationSession, string decimatedChannelName)
        {
            string[] propertyNames;
            object[] propertyValues;
            var findProperties = new[] { IsSparsePropertyName };
            DataIOProvider.GetProperties(decimationSession, GroupName, decimatedChannelName, findProperties, out propertyNames, out propertyValues);
            // A missing property means the channel is not sparse.
            if (propertyNames == null || propertyValues == null || propertyNames.IsEmpty())
            {
                return false;
            }

            return Convert.ToBoolean(propertyValues[0], CultureInfo.CurrentCulture);
        }

        private ValriTor ReadChannelDataType(IDataIOSession session)
        {
            session.TreatDataNamesAsChannelNames = true;
            var channelDataType = DataIOProvider.GetDataType(session, GroupName, ChannelNames.First());

            if (!channelDataType.IsAnalogWaveform())
            {
                return channelDataType;
            }

            // special case for analog waveforms
            // for reasons unknown, you can't just call WriteData with data that forwards the AnalogWaveformDescriptor interface for the **element** of a 1D array.
            // So the islands of decimation data will always be of the underlying sample data type.
            return channelDataType.GetAnalogWaveformSampleType().MakeArray();
        }

        private double GetSourcePlotIncrement(int index)
        {
            return SourcePlotProperties.ElementAt(index).Increment;
        }

        private long GetSourcePlotSampleCount(int index)
        {
            // Each channel has its own sample count only for arrays of waveforms. In other cases
            // all channels use the first plot's count.
            var sparseArray = DataElement.DataType.IsArrayOfType(type => type.IsAnalogWaveform(), 1);
            // Huge, 60k * ChannelCount index optimization:
            // Doesn't affect scalar channels, enables normalization for analog waveforms.
            var adjustedIndex = sparseArray ? index : 0;
            var plot = SourcePlotProperties.ElementAt(adjustedIndex);
            return plot.SampleCount;
        }

        private BufferCollection GetOriginalDataFromFile(
            IDataIOSession session,
            string channelName,
            ValriTor dataType,
            long offset,
            long count,
            double increment)
        {
            bool hasDataLeftToRetrieve;
            var channelLength = TdmsHelper.GetChannelLength(DataIOProvider, session, GroupName, channelName);
            // Clamps the offset to the channel length, so a range past the end produces an empty
            // read rather than an out-of-range offset.
            offset = offset > channelLength ? channelLength : offset;
            var data = DataIOProvider.ReadData(session, GroupName, channelName, dataType, offset, count, out hasDataLeftToRetrieve) as Array;
            var indexesBuffer = SequenceBufferPool.CreateIntervalBuffer(
                count == -1 ? (int)(channelLength - offset) : (int)Math.Min(channelLength - offset, count),
                GetChannelUnit(ChannelNames.IndexOf(channelName)),
                offset * increment,
                increment);
            var yDataBuffer = GraphDataHelper.ArrayToBuffer(data, ReadChannelDataType(session).GetElementType());
            return new BufferCollection(indexesBuffer, yDataBuffer);
        }

        /// <summary>
        /// Must avoid delivering NotAnIndex or unsorted (such as empty) buffers.
        /// Channels Y#_Index | Y#
        /// index is jagged because a channel that is mostly stale has outlier points scattered all over.
        /// Hence the index decimation:
        /// .T0Y0:
        /// ----... 6.8m
        ///     --.. 7.3m
        ///      ..- 7.5m (last deterministic point (?) 40%)
        ///      .-. 7.7m (max, 58%)
        ///      ... 7.95m (nearly equal, -- dominant)
        ///
        ///      make the best query possible:
        ///
        /// Therefore, the only fair query we can make is of proportionate chunk size:
        /// Since decimation is @ 4x points per pixel, we want 4x length queries.
        ///
        /// Read chunk size will usually be <= min indexes per rendered chunk.
        /// (Indexes in a bucket of Y map 1:1 with the decimated width, y variablility
        /// affects the membership of those buckets)
        ///
        /// However, differing update rates per channel make the zoom length for
        /// one channel take up a tiny percentage of another's.
        ///
        /// Since you may get a bucket of answers and need at least one index after the max value,
        /// we use a slightly larger coverage factor to ensure accuracy:
        /// take DecimationChunk * Y indexes/Decimation index
        /// and multiply it by 3 to 'loosen' the Decimationchunk zoom depth.
        /// </summary>
        private BufferCollection GetDecimatedValueFromFileCore(
            IDataIOSession session,
            IDataIOSession decimationSession,
            string channelName,
            ValriTor dataType,
            double increment,
            Range<double> xRange,
            int level)
        {
            var key = GetDecimatedChannelName(channelName, level);
            var offset = (long)Math.Floor(xRange.Minimum / increment);
            // Inclusive count of source samples covering the range. Example: range 0..1 s at
            // increment 0.001 gives ceil(1000) + 1 = 1001 samples.
            var count = (long)Math.Ceiling((xRange.Maximum - xRange.Minimum) / increment) + 1;

            // Returns an original buffer of data slice.
            if (level == UnsupportedDecimationLevel || IsSparse(decimationSession, key))
            {
                return GetOriginalDataFromFile(session, channelName, dataType, offset, count, increment);
            }

            var indexes = new List<double>();

            // Fetch indexes in chunks based on the read chunk.
            var yChannelLength = TdmsHelper.GetChannelLength(DataIOProvider, session, GroupName, channelName);
            var decimatedChannelLength = TdmsHelper.GetChannelLength(DataIOProvider, decimationSession, GroupName, key);
            // Scales the source sample count to the decimated channel's length. Example: 1001
            // requested samples, 2,000,000 source samples and 20,000 decimated points give about
            // 10 decimated points.
            var decimationReadChunkLength = count *
                decimatedChannelLength /
                yChannelLength;

            // Increase this fetch size to allow the zoom window to permeate the stale segments.
            // It needs to be proportional because there could be uniform variability in the index & value channel sizes.
            // This puts us at an advantage until the original decimation tells us how to fetch with minimal waste.
            var fetchSize = (decimationReadChunkLength * 2) / 2;
            // Proportional guess of where the range starts in the decimated index channel.
            // Decimated points are not evenly spaced, so this is only an estimate and is checked
            // after the read.
            var guessedPosition = (offset * decimatedChannelLength) / yChannelLength;
            guessedPosition = guessedPosition - fetchSize;

            // Reads three times the proportional chunk so that uneven point density and the point
            // after the range end are still covered by one read.
            decimationReadChunkLength = decimationReadChunkLength * DecimationReadGuessLoosenRatio;
            if (guessedPosition < 0)
            {
                guessedPosition = 0;
            }

            // The offset came from the undecimated index values - we don't read the index first.
            // Therefore, precision's limit is the underlying data format of the index channel we blindly fetch.
            // If the asking for undecimated zoom indexes that are beyond that channel length (larger than value at length - 1)
            // This is not folded into to our bounds checking like the other queries.
            if (guessedPosition + decimationReadChunkLength >= decimatedChannelLength)
            {
                decimationReadChunkLength = -1; // Read all
            }

            bool hasDataLeftToRetrieve;
            indexes.AddRange(
                (IEnumerable<double>)DataIOProvider.ReadData(
                decimationSession,
                GroupName,
                key + IndexSuffix,
                SolvaNia.DoubleArray1D,
                guessedPosition,
                decimationReadChunkLength,
                out hasDataLeftToRetrieve));
            int off;
            int cnt;
            GetOffsetCountInfo(indexes, xRange, out off, out cnt);
            // If the window began after the range minimum, or stopped before the range maximum,
            // the guess missed. The whole index channel is read again from 0 and guessedPosition
            // is reset, so that off is relative to the full read.
            if ((guessedPosition > 0 && xRange.Minimum < indexes.First())
                || (decimationReadChunkLength != -1 && xRange.Maximum > indexes.Last()))
            {
                // Shift by a large chunk, read the _entire_ file
                indexes.Clear();
                indexes.AddRange(
                    (IEnumerable<double>)DataIOProvider.ReadData(
                    decimationSession,
                    GroupName,
                    key + IndexSuffix,
                    SolvaNia.DoubleArray1D,
                    0,
                    -1,
                    out hasDataLeftToRetrieve));
                GetOffsetCountInfo(indexes, xRange, out off, out cnt);
                guessedPosition = 0;
            }

            // Reads the values at the same positions as the selected indexes. Index and value
            // channels of one level are written together, so they line up one to one.
            var data = DataIOProvider.ReadData(
                decimationSession,
                GroupName,
                key,
                dataType,
                guessedPosition + off,
                cnt,
                out hasDataLeftToRetrieve) as Array;

            var yDataBuffer = GraphDataHelper.ArrayToBuffer(data, ReadChannelDataType(session).GetElementType());
            var indexesBuffer = BufferPool.Default.GetBuffer<double>(
                indexes.GetRange(off, cnt),
                GetChannelUnit(ChannelNames.IndexOf(channelName)));
            return new BufferCollection(indexesBuffer, yDataBuffer);
        }

        private void GetOffsetCountInfo(List<double> indexes, Range<double> xRange, out int offset, out int count)
        {
            // Returns -1 for both offset and count when there are no indexes.
            if (indexes == null || indexes.Count == 0)
            {
                offset = -1;
                count = -1;
                return;
            }

            // all indexes are smaller than the visible range, it is possible if value has all the stale points.
            if (indexes.Last() <= xRange.Minimum)
            {
                // Every index lies before the range. Keeps the last point only when it sits
                // exactly on the minimum; otherwise the count is 0.
                offset = indexes.Count - 1;
                count = indexes.Last() < xRange.Minimum ? 0 : 1;
                return;
            }

            if (indexes.First() >= xRange.Maximum)
            {
                offset = 0;
                count = indexes.First() > xRange.Maximum ? 0 : 1;
                return;
            }

            // determine the offset of the buffer in indexes and value buffers
            var offset0 = indexes.First() >= xRange.Minimum ? 0 : indexes.FindIndex(i => i > xRange.Minimum) - 1;
            // Includes the first point at or past the maximum, or the last point, so that the line
            // leaves the range at its right edge.
            var offset1 = indexes.Last() < xRange.Maximum ? indexes.Count - 1 : indexes.FindIndex(i => i >= xRange.Maximum);

            offset = offset0;
            count = offset1 - offset0 + 1;
        }

        private static BufferCollection DecimateData(IBuffer dataBuffer, double startIndex, double increment, SMSize screenSize, Unit unit)
        {
            var xDataBuffer = SequenceBufferPool.CreateIntervalBuffer(dataBuffer.Size, unit, startIndex, increment);

            // Zero or one sample cannot form a range for the mapper, so the data is returned as
            // is.
            if (dataBuffer.Size == 0 || dataBuffer.Size == 1)
            {
                return new BufferCollection(xDataBuffer, dataBuffer);
            }

            var range = new Range<double>(xDataBuffer[0], xDataBuffer[xDataBuffer.Size - 1]);
            var buffers = new BufferCollection(xDataBuffer, dataBuffer);
            var mapper = new LinearRangeDataMapper<double, double, DoubleDescriptor> { Range = range };
            return DataDecimation.Linear.Decimate(buffers, new[] { 0 }, new[] { 1 }, mapper, (System.Windows.Size)screenSize);
        }

        private Unit GetChannelUnit(int channelIndex)
        {
            SourcePlotProperties.ElementAt(channelIndex).TryGetUnit(out var unit);
            return unit ?? Unit.None;
        }

        private void DeleteOutdatedDecimationFiles()
        {
            if (AreDecimationFilesOutOfDate())
            {
                DeleteDecimationFiles(FilePath);
            }
        }

        private bool AreDecimationFilesOutOfDate()
        {
            // Don't try to operate on non-existent files.
            if (!LongPathFile.Exists(DecimatedFilePath))
            {
                return false;
            }

            // The source tdms file is the authority on what will be in the decimation file. If the source is newer, the decimation file is stale.
            var fileModifiedTime = LongPathFile.GetLastWriteTime(FilePath);
            var decimatedTime = LongPathFile.GetCreationTime(DecimatedFilePath);
            return fileModifiedTime > decimatedTime;
        }

        /// <summary>
        /// The data element.
        /// </summary>
        private IDataElement DataElement { get; }

        /// <summary>
        /// DataIOProvider is not thread safe, two io operation should not run concurrently.
        /// </summary>
        private IDataIOProvider DataIOProvider { get; }

        private CancellationTokenSource _cancellationTokenSource;
        private TaskCompletionSource<bool> _newReaderAwaiter;
        private int _clientCount;
        private CancellationToken _cancellationToken = CancellationToken.None;
        private IRange _totalRange;
        private IRange _totalAlignedRange;
        private ScheduledActivityManager ActivityManager { get; }

        private Task WriteDecimationTask { get; set; }

        private string FilePath => ((IFileBackedData)DataElement).FilePath;

        /// <summary>
        /// Gets cached readers for each decimation level.
        /// </summary>
        private ConcurrentDictionary<int, Collection<ReaderQueue>> DecimationCacheReaders { get; }

        /// <summary>
        /// Locked for all reader operations.
        /// </summary>
        private object ProduceDecimationLock { get; }

        private ValriTor ChannelDataType { get; }

        private string GroupName { get; set; }
        private IEnumerable<string> ChannelNames { get; set; }
        private bool IsMemoryOnlyDecimation { get; set; }

        private long _readChunkSize = 1000000;

        internal long ReadChunkSize
        {
            private get => _readChunkSize;
            set => _readChunkSize = value;
        }

        internal ICompositionHost Host { get; }

        public bool IsDecimating { get; internal set; }

        public Collection<PlotMetadata> SourcePlotProperties { get; private set; }

        /// <summary>
        /// Gets the path of the decimation file.
        /// </summary>
        internal string DecimatedFilePath => GetTDMSDecimatedFilePath(FilePath);

        /// <summary>
        /// Gets or sets the sparse status of each decimated channel.
        /// </summary>
        internal SortedList<string, bool> ChannelsSparseStatus { private get; set; }
        #endregion

        #region Intenal classes
        /// <summary>
        /// Keeps a record of whether the reader queue is newly created or is already existed.
        /// </summary>
        private sealed class ReaderQueue
        {
            public ReaderQueue(DataflowBlockOptions options)
            {
                Buffer = new BufferBlock<Collection<BufferCollection>>(options);
                IsNew = true;
            }

            /// <summary>
            /// Gets or sets a value indicating whether the reader queue is new.
            /// </summary>
            public bool IsNew { get; set; }

            /// <summary>
            /// Gets the data buffer under the reader queue.
            /// </summary>
            public BufferBlock<Collection<BufferCollection>> Buffer { get; }

            /// <summary>
            /// Send a slice of decimated data to the buffer.
            /// </summary>
            /// <param name="slice">Slice of data.</param>
            /// <returns>The sending task.</returns>
            public Task SendAsync(Collection<BufferCollection> slice)
            {
                return Buffer.SendAsync(slice);
            }

            /// <summary>
            /// Complete the buffer.
            /// </summary>
            public void Complete()
            {
                Buffer.Complete();
            }
        }

        #endregion
    }
}
