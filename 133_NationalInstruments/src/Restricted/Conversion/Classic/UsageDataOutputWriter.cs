/*
 * Gathers conversion results per package and turns them into usage telemetry. Output queues each
 * file's message log and adds up conversion time per package. EndTestResults collates the queued
 * logs into counters keyed by message tag and by message level, each split by current object name.
 * OutputPassFailEntries counts entries per ConversionError. EndTestRun logs the tag and level
 * classifications and the summary statistics through ConversionUsageMessage, then clears all
 * state. UsageLog reads only the collated counters, so EndTestResults must run before EndTestRun
 * for queued messages to be reported.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion.Classic
{
    [Export(typeof(BaseOutputWriter))]
    [PartNotDiscoverable]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    class UsageDataOutputWriter : BaseOutputWriter
    {
        /// <summary>
        /// Queue of entries per package, filled by Output and drained by EndTestResults.
        /// </summary>
        readonly Dictionary<ConversionPackage, Queue<OutputEntry>> _errorLogsToOutput = new Dictionary<ConversionPackage, Queue<OutputEntry>>();
        /// <summary>
        /// Summed durations per package; its key count is the divisor for the average conversion
        /// time.
        /// </summary>
        readonly Dictionary<ConversionPackage, TimeSpan> _totalConversionTime = new Dictionary<ConversionPackage, TimeSpan>();
        /// <summary>
        /// For each message tag, how many messages were seen per current object name; the next
        /// dictionary holds the total per tag, and the level pair below works the same way.
        /// </summary>
        readonly Dictionary<MessageTag, Dictionary<string, int>> _messageMessageTagToCurrentGenObject = new Dictionary<MessageTag, Dictionary<string, int>>();
        readonly Dictionary<MessageTag, int> _messageMessageTagToCount = new Dictionary<MessageTag, int>();
        readonly Dictionary<MessageLevel, Dictionary<string, int>> _messageLevelToCurrentGenObject = new Dictionary<MessageLevel, Dictionary<string, int>>();
        readonly Dictionary<MessageLevel, int> _messageLevelToCount = new Dictionary<MessageLevel, int>();
        /// <summary>
        /// Filled by OutputPassFailEntries, one count per ConversionError value.
        /// </summary>
        readonly Dictionary<ConversionError, int> _conversionErrorToCount = new Dictionary<ConversionError, int>();
        int _totalProjects;
        int _totalFiles;
        int _totalFilesInLooseProject;

        /// <summary>
        /// Caps on how many object names are reported per tag or level; the Important caps apply to
        /// the Error, Placeholder and NotConverted tags and to the ManualFix level.
        /// </summary>
        private const int MaxMessageTagMessages = 10;
        private const int MaxMessageTagMessagesImportant = 40;
        private const int MaxLevelMessages = 10;
        private const int MaxLevelMessagesImportant = 40;

        public override void Output(ConversionPackage package, LVPath path, LVPath nextGenFilePath, QualifiedName nextGenFileQualifiedName, DateTime startTime, DateTime endTime, IMessageLog messageLog)
        {
            // The queue is created on the first output for a package.
            if (!_errorLogsToOutput.ContainsKey(package))
            {
                _errorLogsToOutput[package] = new Queue<OutputEntry>();
            }
            _errorLogsToOutput[package].Enqueue(new OutputEntry(path.LVPathToString(), nextGenFilePath.LVPathToString(), nextGenFileQualifiedName, messageLog));
            // Added up on each call, so a package keeps the sum of the durations of all its
            // Output calls.
            TimeSpan previousTime;
            // For a new package TryGetValue leaves previousTime as TimeSpan.Zero, so the first
            // call stores only its own duration.
            _totalConversionTime.TryGetValue(package, out previousTime);
            _totalConversionTime[package] = previousTime + endTime.Subtract(startTime);
        }

        public override float GetWeightForProgressInformation()
        {
            return 0.1f; // Just 10% for this writer, since it does so little work
        }

        public override void EndTestResults()
        {
            // Counts every queued package, including those skipped below, so TotalProjects can
            // exceed the number of collated packages.
            _totalProjects = _errorLogsToOutput.Count();
            foreach (KeyValuePair<ConversionPackage, Queue<OutputEntry>> entry in _errorLogsToOutput)
            {
                ConversionPackage package = entry.Key;

                // Ignore content which we will not/cannot convert
                if (package.NextGenProjectPath == null || package.NextGenProjectPath.Length() >= LVPathHelper.MaxPathLength)
                    continue;

                // Only packages with a next-gen project path shorter than
                // LVPathHelper.MaxPathLength reach the message counters.
                Collate(package, entry.Value);
            }

            // After clearing, a second call with no new Output calls collates nothing and sets
            // _totalProjects to 0.
            _errorLogsToOutput.Clear();
        }

        public override void OutputPassFailEntries(IEnumerable<ConversionEntry> allEntries)
        {
            // The value is overwritten, not added, on each call, and allEntries is enumerated
            // twice.
            _totalFiles = allEntries.Count();
            foreach (ConversionEntry conversionEntry in allEntries)
            {
                int count;
                // A missing key yields 0, so the first occurrence of an error stores 1.
                _conversionErrorToCount.TryGetValue(conversionEntry.Error, out count);
                _conversionErrorToCount[conversionEntry.Error] = count + 1;
            }
        }

        public override void EndTestRun(ConversionPackage package)
        {
            // Logging comes before the reset, so the report covers everything gathered since the
            // previous EndTestRun.
            UsageLog();
            ResetCounters();
        }

        private void UsageLog()
        {
            // Error tags
            foreach (KeyValuePair<MessageTag, Dictionary<string, int>> journalLineToGenObject in _messageMessageTagToCurrentGenObject)
            {
                MessageTag journalLine = journalLineToGenObject.Key;
                // The total-count indexer cannot miss, because Collate<T> always writes the total
                // and the per-object counter together.
                ConversionUsageMessage.LogErrorClassification("Tag", journalLine.ToString(), _messageMessageTagToCount[journalLine], GetUsageNameValuePairs(journalLineToGenObject, GetMaxMessageTagMessages(journalLine)));
            }

            foreach (KeyValuePair<MessageLevel, Dictionary<string, int>> messageLevelToGenObject in _messageLevelToCurrentGenObject)
            {
                MessageLevel messageLevel = messageLevelToGenObject.Key;
                ConversionUsageMessage.LogErrorClassification("Level", messageLevel.ToString(), _messageLevelToCount[messageLevel], GetUsageNameValuePairs(messageLevelToGenObject, GetMaxLevelMessages(messageLevel)));
            }

            ConversionUsageMessage.LogConversionStatistics(GetStatistics());
        }

        /// <summary>
        /// Returns 40 for the Error, Placeholder and NotConverted tags and 10 for any other tag.
        /// </summary>
        private int GetMaxMessageTagMessages(MessageTag messageTag)
        {
            switch (messageTag)
            {
                case MessageTag.Error:
                case MessageTag.Placeholder:
                case MessageTag.NotConverted:
                    return MaxMessageTagMessagesImportant;
                default:
                    return MaxMessageTagMessages;
            }
        }

        private int GetMaxLevelMessages(MessageLevel level)
        {
            if (level == MessageLevel.ManualFix)
                return MaxLevelMessagesImportant;
            return MaxLevelMessages;
        }

        private IEnumerable<Tuple<string, object>> GetStatistics()
        {
            List<Tuple<string, object>> statistics = new List<Tuple<string, object>>();

            // Example: two packages taking 300 ms and 500 ms give 800 / 2 = 400.0.
            double averageTime = _totalConversionTime.Sum(conversionTime => conversionTime.Value.TotalMilliseconds);
            averageTime = averageTime / _totalConversionTime.Count();

            statistics.Add(new Tuple<string, object>("AvgConversionTime", averageTime.ToString("0.0", CultureInfo.InvariantCulture)));
            statistics.Add(new Tuple<string, object>("TotalProjects", _totalProjects.ToString(CultureInfo.InvariantCulture)));
            statistics.Add(new Tuple<string, object>("TotalFiles", _totalFiles.ToString(CultureInfo.InvariantCulture)));
            statistics.Add(new Tuple<string, object>("TotalFilesInLooseProject", _totalFilesInLooseProject.ToString(CultureInfo.InvariantCulture)));

            return statistics;
        }

        private void Collate(ConversionPackage package, Queue<OutputEntry> outputEnties)
        {
            // All entries of the package are counted, but they are added to the loose-file total
            // only for a LooseFilesConversionPackage.
            int filesConverted = package.AllEntries.ToArray().Count();
            if (package is Runner.LooseFilesConversionPackage)
            {
                _totalFilesInLooseProject += filesConverted;
            }
            
            foreach (OutputEntry outputEntry in outputEnties)
            {
                // The method group resolves to the Collate(ConversionMessage) overload, which
                // updates both the tag and the level counters.
                outputEntry.MessageLog.Messages.SafeForEach(Collate);
            }
        }

        private static List<Tuple<string, object>> GetUsageNameValuePairs<T>(KeyValuePair<T, Dictionary<string, int>> objectCounterPair, int maxCount)
        {
            List<Tuple<string, object>> nameValuePairs = new List<Tuple<string, object>>();

            // Sort GenObjects by number of occurance in descending order.
            List<KeyValuePair<string, int>> topXCounterPair = objectCounterPair.Value.ToList();
            // The comparison is reversed so higher counts come first; List.Sort is not stable, so
            // names with equal counts may appear in any order.
            topXCounterPair.Sort((pair1, pair2) => { return pair2.Value.CompareTo(pair1.Value); });
            // A maxCount of zero or less keeps every name; otherwise, for example, 15 names with a
            // cap of 10 keep the 10 most frequent.
            topXCounterPair = maxCount > 0 ? topXCounterPair.Take(maxCount).ToList() : topXCounterPair;

            topXCounterPair.SafeForEach(f => nameValuePairs.Add(new Tuple<string, object>(f.Key, f.Value.ToString(CultureInfo.InvariantCulture))));

            return nameValuePairs;
        }

        private void Collate(ConversionMessage message)
        {
            // A message with several tags counts once under each tag but only once under its
            // level; for example, two tags add two tag counts and one level count.
            message.MessageTags.SafeForEach(tag => Collate(tag, message.CurrentGenObjectName, _messageMessageTagToCurrentGenObject, _messageMessageTagToCount));
            Collate(message.Level, message.CurrentGenObjectName, _messageLevelToCurrentGenObject, _messageLevelToCount);
        }

        /// <summary>
        /// Increments the total for the item, creating the per-object dictionary on the first use
        /// of that item, then increments the count for the object name, with any missing entry
        /// starting from 0.
        /// </summary>
        private static void Collate<T>(T itemToCollate, string objectName, Dictionary<T, Dictionary<string, int>> collatedCountDictionary, Dictionary<T, int> totalCountDictionary)
        {
            int totalCount;
            totalCountDictionary.TryGetValue(itemToCollate, out totalCount);
            totalCountDictionary[itemToCollate] = totalCount + 1;

            Dictionary<string, int> currentGenObjectNamesToCounter;
            if (!collatedCountDictionary.TryGetValue(itemToCollate, out currentGenObjectNamesToCounter))
            {
                collatedCountDictionary[itemToCollate] = currentGenObjectNamesToCounter = new Dictionary<string, int>();
            }

            int currentCount;
            currentGenObjectNamesToCounter.TryGetValue(objectName, out currentCount);
            currentGenObjectNamesToCounter[objectName] = currentCount + 1;
        }

        /// <summary>
        /// The queues are cleared too, so outputs not yet collated by EndTestResults are dropped
        /// from the report.
        /// </summary>
        private void ResetCounters()
        {
            _errorLogsToOutput.Clear();
            _totalConversionTime.Clear();
            _messageMessageTagToCurrentGenObject.Clear();
            _messageMessageTagToCount.Clear();
            _messageLevelToCurrentGenObject.Clear();
            _messageLevelToCount.Clear();
            _conversionErrorToCount.Clear();
            _totalProjects = 0;
            _totalFiles = 0;
            _totalFilesInLooseProject = 0;
        }
    }
}
