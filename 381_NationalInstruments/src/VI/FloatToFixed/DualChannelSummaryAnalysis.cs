/*
 * Pairs the values of each terminal in a data set with those of a golden reference data set and
 * feeds every pair into one summary object per terminal, reporting progress as values are
 * consumed. Execute first resets all summaries. It then makes one counting pass to learn how many
 * values each terminal should yield, and a second pass that zips the matching groups of both sets
 * and adds each pair to the summary. UpdateProgress turns the running count into a percentage,
 * raising ProgressChanged on each change and ProgressCompleted when 100 is reached. Only
 * FileDataSet inputs are analysed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;

namespace NationalInstruments.VI.FloatToFixed
{
    /// <summary>
    /// Encapsulates the analysis performed on two datasets, collecting as much data as possible in T.
    /// </summary>
    public sealed class DualChannelSummaryAnalysis<T> : INumericAnalysis<T>, INotifyProgress where T : IDualChannelSummary, new()
    {
        public DualChannelSummaryAnalysis(INumericProfileDataSet dataSet,
                                          INumericProfileDataSet dataSetGolden)
        {
            DataSet = dataSet;
            DataSetGolden = dataSetGolden;

            // Summaries are keyed by terminal sequential id and created only for terminals of
            // DataSet, so a terminal found only in DataSetGolden never gets one.
            _summaries = new Dictionary<int, T>(dataSet.TerminalCount);
            foreach (var terminalId in dataSet.TerminalSequentialIds)
                _summaries.Add(terminalId, new T());
        }

        /// <summary>
        /// The set of data whose DualChannelSummaries are collected.
        /// </summary>
        public INumericProfileDataSet DataSet { get; private set; }

        /// <summary>
        /// The set of data that is considered to be the "golden" reference.
        /// </summary>
        public INumericProfileDataSet DataSetGolden { get; private set; }

        /// <summary>
        /// Whether the analysis contains data for nodeId and terminalName.
        /// </summary>
        public bool Contains(ContentId nodeId, String terminalName)
        {
            return Contains(new TerminalInformation(nodeId, terminalName));
        }

        /// <summary>
        /// Whether the analysis contains data for the given terminalInformation.
        /// </summary>
        public bool Contains(TerminalInformation terminalInformation)
        {
            // Both tests are needed because GetFor indexes the dictionary directly and throws
            // KeyNotFoundException for a terminal without a summary.
            return DataSet.Contains(terminalInformation) && _summaries.ContainsKey(DataSet.GetTerminalSequentialId(terminalInformation));
        }

        /// <summary>
        /// Returns the datasummary for the given node and terminal name.
        /// </summary>
        public T GetFor(ContentId nodeId, String terminalName)
        {
            return GetFor(new TerminalInformation(nodeId, terminalName));
        }

        /// <summary>
        /// Returns the datasummary for the given terminal information.
        /// </summary>
        public T GetFor(TerminalInformation terminalInformation)
        {
            var terminalId = DataSet.GetTerminalSequentialId(terminalInformation);
            return _summaries[terminalId];
        }

        public Boolean IsComplete
        {
            get { return (_percentage >= 100); }
        }

        public Int32 ProgressPercentage
        {
            get { return _percentage; }
        }

        /// <summary>
        /// Handlers run synchronously on the thread that calls Execute, once per change of the
        /// percentage.
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        private void OnProgressChanged(ProgressChangedEventArgs e)
        {
            var handler = ProgressChanged;
            if (handler != null)
                handler(this, e);
        }

        public event EventHandler ProgressCompleted;
        private void OnProgressCompleted()
        {
            var handler = ProgressCompleted;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
        /// <summary>
        /// Set at each percentage change and at the end of Execute, so during a run it holds the
        /// elapsed time at the last change.
        /// </summary>
        public Double TimeTakenInSeconds { get; private set; }

        private void UpdateProgress()
        {
            // The percentage uses long integer division and so rounds down: with 400 expected
            // values it stays 0 until the fourth pair. While _expectedNumberOfDoubles still holds
            // its initial -1, neither branch runs and the result is 0.
            var newPercentage = 0;
            if (_expectedNumberOfDoubles > 0)
                newPercentage = Convert.ToInt32(100 * _numberOfDoubles / _expectedNumberOfDoubles);
            else if (_expectedNumberOfDoubles == 0) // If there are no doubles to process, report as complete.
                newPercentage = (_numberOfDoubles >= 0) ? 100 : -100;

            // Events fire only when the whole-number percentage changes, not once per value.
            if (newPercentage != _percentage)
            {
                TimeTakenInSeconds = _stopwatch.Elapsed.TotalSeconds;
                _percentage = newPercentage;

                OnProgressChanged(new ProgressChangedEventArgs(newPercentage, null));
                // Reaching 100 stops the stopwatch, which keeps the final check in Execute from
                // raising ProgressCompleted a second time.
                if (IsComplete)
                {
                    _stopwatch.Stop();
                    OnProgressCompleted();
                }
            }
        }

        private static IEnumerable<Tuple<Datum, Datum>> ZipDataSets(IEnumerable<IGroupedDatum> first, IEnumerable<IGroupedDatum> second, CancellationToken cancellationToken)
        {
            // Groups are paired by position, and datums are paired by position inside each group
            // pair. Zip stops at the shorter side, so surplus values in either set are skipped,
            // matching the minimum counts taken in the counting pass. The method is a lazy
            // iterator, so no data is read until the caller enumerates it.
            var groupQuery = first.Zip(second, (groupOne, groupTwo) => new { GroupOne = groupOne, GroupTwo = groupTwo });
            foreach (var group in groupQuery)
            {
                var dataOne = group.GroupOne.Data(cancellationToken);
                var dataTwo = group.GroupTwo.Data(cancellationToken);
                var dataQuery = dataOne.Zip(dataTwo, (datumOne, datumTwo) => new { DatumOne = datumOne, DatumTwo = datumTwo });
                foreach (var pair in dataQuery)
                    yield return Tuple.Create(pair.DatumOne, pair.DatumTwo);
            }
        }

        public void Execute(CancellationToken cancellationToken)
        {
            // Cancellation is checked before any state is touched and again between terminals and
            // values; a cancelled run throws OperationCanceledException and leaves the summaries
            // partly filled.
            cancellationToken.ThrowIfCancellationRequested();
            _stopwatch = new Stopwatch();
            _stopwatch.Start();
            // Each summary is replaced by a fresh T so a repeated Execute starts from empty
            // summaries; the keys are copied first so the dictionary is not written while its own
            // key collection is being enumerated.
            foreach (var summaryTerminalId in _summaries.Keys.ToList())
                _summaries[summaryTerminalId] = new T();

            // If either set is not a FileDataSet, zero expected and zero processed values make
            // UpdateProgress compute 100 percent, so the analysis reads as complete with every
            // summary left new.
            if (!(DataSet is FileDataSet) || !(DataSetGolden is FileDataSet)) // For now, we only support FileDataSet
            {
                TimeTakenInSeconds = 0;
                _expectedNumberOfDoubles = 0;
                _numberOfDoubles = 0;
                UpdateProgress();
                return;
            }
            var dataSetFile = DataSet as FileDataSet;
            var dataSetGoldenFile = DataSetGolden as FileDataSet;

            // Precalculate the total number of data descriptors to process, in order
            // to report progress percent.
            long numberOfDoublesToProcess = 0;
            // The counting pass visits the same terminals, under the same tests, as the processing
            // pass below, so the expected total matches the pairs that pass can produce; each
            // terminal's own expectation is also stored on its summary.
            foreach (var terminalInformation in dataSetFile.Terminals)
            {
                cancellationToken.ThrowIfCancellationRequested();
                if (dataSetGoldenFile.Contains(terminalInformation))
                {
                    ushort terminalId = DataSet.GetTerminalSequentialId(terminalInformation);
                    T summary;
                    if (_summaries.TryGetValue(terminalId, out summary))
                    {

                        long expectedNumberOfDoublesForTerminal = 0;

                        // A constant golden terminal counts the smaller of the two sets' counts,
                        // doubled when DataSet marks the terminal as complex; otherwise the
                        // smaller count is summed over each hierarchy id that the golden set also
                        // contains.
                        if (dataSetGoldenFile.IsConstant(terminalId))
                        {
                            var actualCount = Math.Min(dataSetFile.CountFor(terminalInformation), dataSetGoldenFile.CountFor(terminalInformation));
                            expectedNumberOfDoublesForTerminal = dataSetFile.IsComplex(terminalId)
                                                                     ? 2 * actualCount
                                                                     : actualCount;
                        }
                        else
                        {
                            var list = dataSetFile.GetHierarchyIdListFromTerminal(terminalInformation);
                            foreach (var hierarchyId in list)
                            {
                                if (dataSetGoldenFile.Contains(hierarchyId))
                                {
                                    var minimumCountFor = Math.Min(dataSetFile.CountFor(terminalInformation, hierarchyId), dataSetGoldenFile.CountFor(terminalInformation, hierarchyId));
                                    expectedNumberOfDoublesForTerminal += minimumCountFor;
                                }
                            }
                        }

                        summary.ExpectedNumberOfValues = expectedNumberOfDoublesForTerminal;
                        numberOfDoublesToProcess += expectedNumberOfDoublesForTerminal;
                        cancellationToken.ThrowIfCancellationRequested();
                    }
                }
            }
            _expectedNumberOfDoubles = numberOfDoublesToProcess;
            _numberOfDoubles = 0;
            cancellationToken.ThrowIfCancellationRequested();
            UpdateProgress();

            // Select each terminal information
            foreach (var terminalInformation in dataSetFile.Terminals)
            {
                cancellationToken.ThrowIfCancellationRequested();
                if (dataSetGoldenFile.Contains(terminalInformation))
                {
                    ushort terminalId = DataSet.GetTerminalSequentialId(terminalInformation);
                    T summary;
                    // Select a dual channel summary analysis
                    if (_summaries.TryGetValue(terminalId, out summary))
                    {
                        if (dataSetGoldenFile.IsConstant(terminalId))
                        {
                            var enumerableGroup = dataSetGoldenFile.EnumerateConstantsByGroup(terminalInformation);
                            var enumerableGroupGolden = dataSetFile.EnumerateConstantsByGroup(terminalInformation);
                            // The first sequence comes from dataSetGoldenFile, so Item1 of each
                            // pair is the golden value and Item2 the DataSet value, whatever the
                            // local names suggest; summary.Add takes the DataSet value first.
                            var dataset = ZipDataSets(enumerableGroup, enumerableGroupGolden, cancellationToken);
                            foreach (var tuple in dataset)
                            {
                                Datum golden = tuple.Item1;
                                Datum datum = tuple.Item2;
                                summary.Add(datum, golden);
                                _numberOfDoubles++;
                                UpdateProgress();
                            }
                        }
                        else
                        {
                            // Evaluate each hierarchy id from terminal information
                            foreach (var hierarchyId in dataSetFile.GetHierarchyIdListFromTerminal(terminalInformation))
                            {
                                // If the golden dataset contains the terminal for the desired hierarchy id
                                if (dataSetGoldenFile.Contains(hierarchyId))
                                {
                                    // Enumerate
                                    var enumerableGroup = dataSetGoldenFile.EnumerateByGroup(terminalInformation, hierarchyId, cancellationToken);
                                    var enumerableGroupGolden = dataSetFile.EnumerateByGroup(terminalInformation, hierarchyId, cancellationToken);
                                    // As in the constant branch, the golden set supplies the first
                                    // sequence, so Item1 is again the golden value.
                                    var dataset = ZipDataSets(enumerableGroup, enumerableGroupGolden, cancellationToken);
                                    foreach (var tuple in dataset)
                                    {
                                        Datum golden = tuple.Item1;
                                        Datum datum = tuple.Item2;
                                        summary.Add(datum, golden);
                                        _numberOfDoubles++;
                                        UpdateProgress();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The stopwatch is still running here only if the percentage never reached 100.
            // Stopping it and raising ProgressCompleted tells listeners that the run ended, while
            // a run that already hit 100 percent skips this and raises no second event.
            if (_stopwatch.IsRunning)
            {
                TimeTakenInSeconds = _stopwatch.Elapsed.TotalSeconds;
                _stopwatch.Stop();
                OnProgressCompleted();
            }
        }



        /// <summary>
        /// The expected number of values to process.
        /// </summary>
        private long _expectedNumberOfDoubles = -1;
        /// <summary>
        /// The current stage in iterating through data.
        /// </summary>
        private long _numberOfDoubles;
        /// <summary>
        /// The current percentage we carry out through the loop.
        /// </summary>
        private Int32 _percentage;
        /// <summary>
        /// A timing device.
        /// </summary>
        private Stopwatch _stopwatch;
        /// <summary>
        /// Summaries per terminal.
        /// </summary>
        private readonly Dictionary<Int32, T> _summaries;
    }
}
