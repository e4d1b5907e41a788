/*
 * Gathers usage statistics over a conversion run and logs them when the run ends. Every package
 * gets a writer that forwards each message of each output entry to CollateConversionMessage. That
 * method counts messages per tag and per level, both in total and per current-gen object name. The
 * completion callbacks and OutputMessageLogInPackage supply per-package conversion time, completed
 * package count, entries in loose-file packages and the total entry count. OnConversionComplete
 * logs one classification per tag and per level, then the statistics, and then clears all state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Restricted.Conversion.ConversionReport;
using NationalInstruments.Restricted.Conversion.Classic.Runner;

namespace NationalInstruments.Restricted.Conversion.Classic.Reporting
{
    // the reporting writers' base (the automated-testing manager's writer base of the same name stands in NationalInstruments.Restricted.Conversion.Classic)
    using BaseOutputWriter = NationalInstruments.Conversion.Classic.Reporting.BaseOutputWriter;

    /// <summary>
    /// Collates conversion messages into usage data
    /// </summary>
    [Export(typeof(BaseOutputWriter))]
    [PartNotDiscoverable]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    class UsageDataOutputWriter : OutputEntryQueueOutputWriter
    {
        /// <summary>
        /// _totalProjects counts completed packages of every kind, while _totalFiles is overwritten
        /// rather than summed by OnAllConversionEntriesComplete.
        /// </summary>
        private int _totalProjects;
        private int _totalFiles;
        private int _totalFilesInLooseProject;

        private readonly Dictionary<ConversionPackage, Queue<OutputEntry>> _errorLogsToOutput = new Dictionary<ConversionPackage, Queue<OutputEntry>>();
        /// <summary>
        /// Holds one summed elapsed time per package, built from every message log reported in that
        /// package.
        /// </summary>
        private readonly Dictionary<ConversionPackage, TimeSpan> _totalConversionTime = new Dictionary<ConversionPackage, TimeSpan>();
        
        /// <summary>
        /// Caps how many object names are logged per tag; GetMaxMessageTagMessages chooses which
        /// tags get the larger cap.
        /// </summary>
        private const int MaxMessageTagMessages = 10;
        private const int MaxMessageTagMessagesImportant = 40;
        /// <summary>
        /// Per tag, counts messages by current-gen object name; CollateConversionMessageProperty
        /// always sets the matching total in _messageMessageTagToCount, so every key here also
        /// exists there.
        /// </summary>
        private readonly Dictionary<MessageTag, Dictionary<string, int>> _messageMessageTagToCurrentGenObject = new Dictionary<MessageTag, Dictionary<string, int>>();
        private readonly Dictionary<MessageTag, int> _messageMessageTagToCount = new Dictionary<MessageTag, int>();

        /// <summary>
        /// The same scheme keyed by level, where GetMaxLevelMessages gives ManualFix the larger
        /// cap.
        /// </summary>
        private const int MaxLevelMessages = 10;
        private const int MaxLevelMessagesImportant = 40;
        private readonly Dictionary<MessageLevel, Dictionary<string, int>> _messageLevelToCurrentGenObject = new Dictionary<MessageLevel, Dictionary<string, int>>();
        private readonly Dictionary<MessageLevel, int> _messageLevelToCount = new Dictionary<MessageLevel, int>();

        public override void OutputMessageLogInPackage(ConversionPackage package, LVPath path, LVPath nextGenFilePath, NationalInstruments.Core.QualifiedName nextGenFileQualifiedName,
            DateTime startTime, DateTime endTime, IMessageLog messageLog)
        {
            base.OutputMessageLogInPackage(package, path, nextGenFilePath, nextGenFileQualifiedName, startTime, endTime, messageLog);

            // Keyed by package, so each log in the same package adds to that package's time and
            // each package counts once in the average.
            TimeSpan existingTime;
            // TryGetValue leaves existingTime at zero for a package not yet seen, so the first log
            // starts that package's sum.
            _totalConversionTime.TryGetValue(package, out existingTime);
            _totalConversionTime[package] = existingTime + endTime.Subtract(startTime);
        }

        public override float WeightForProgressInformation => 0.1f;

        /// <summary>
        /// Never declines, so every package gets a writer, and all writers feed the shared counters
        /// of this one instance.
        /// </summary>
        protected override bool TryCreateWriter(ConversionPackage package, out IOutputEntryWriter writer)
        {
            writer = new OutputEntryWriter(this);
            return true;
        }

        private class OutputEntryWriter : IOutputEntryWriter
        {
            private readonly UsageDataOutputWriter _usageDataOutputWriter;

            public OutputEntryWriter(UsageDataOutputWriter usageDataOutputWriter)
            {
                _usageDataOutputWriter = usageDataOutputWriter;
            }

            public void WriteOutputEntry(OutputEntry outputEntry)
            {
                // Only the entry's messages are read; its paths play no part in the usage data.
                outputEntry.MessageLog.Messages.SafeForEach(_usageDataOutputWriter.CollateConversionMessage);
            }
        }

        protected override void OnConversionPackageComplete(ConversionPackage package)
        {
            base.OnConversionPackageComplete(package);
            
            _totalProjects++;
            // Entries are added only for loose-file packages, as each one completes.
            if (package is LooseFilesConversionPackage)
                _totalFilesInLooseProject += package.AllEntries.Count();
        }

        public override void OnAllConversionEntriesComplete(IEnumerable<ConversionEntry> allEntries)
        {
            _totalFiles = allEntries.Count();
        }

        public override void OnConversionComplete()
        {
            // Logging must come before ResetCounters, because ResetCounters empties every
            // dictionary and counter that UsageLog reads.
            UsageLog();

            ResetCounters();
        }

        private void UsageLog()
        {
            foreach (var pair in _messageMessageTagToCurrentGenObject)
            {
                var tag = pair.Key;
                // The total for a tag always exists here, because collation sets the total before
                // it creates the per-name dictionary.
                ConversionUsageMessage.LogErrorClassification("Tag", tag.ToString(), _messageMessageTagToCount[tag], GetUsageNameValuePairs(pair, GetMaxMessageTagMessages(tag)));
            }

            foreach (var pair in _messageLevelToCurrentGenObject)
            {
                var level = pair.Key;
                ConversionUsageMessage.LogErrorClassification("Level", level.ToString(), _messageLevelToCount[level], GetUsageNameValuePairs(pair, GetMaxLevelMessages(level)));
            }

            ConversionUsageMessage.LogConversionStatistics(GetStatistics());
        }

        /// <summary>
        /// Broken connections, missing connections and incompatible types keep up to 40 object
        /// names, and every other tag keeps 10.
        /// </summary>
        private int GetMaxMessageTagMessages(MessageTag messageTag)
        {
            switch (messageTag)
            {
                case MessageTag.BrokenConnection:
                case MessageTag.MissingConnection:
                case MessageTag.IncompatibleType:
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
            var nameValuePairs = new List<Tuple<string, object>>();

            // Averages per package, not per log: package A with logs of 100 ms and 300 ms plus
            // package B with 200 ms give (400 + 200) / 2 = 300.0, shown with one decimal in
            // invariant culture.
            var averageConversionTimeMs = _totalConversionTime.Sum(conversionTime => conversionTime.Value.TotalMilliseconds);
            averageConversionTimeMs /= _totalConversionTime.Count();
            nameValuePairs.Add(new Tuple<string, object>("AvgConversionTime", averageConversionTimeMs.ToString("0.0", CultureInfo.InvariantCulture)));

            nameValuePairs.Add(new Tuple<string, object>("TotalProjects", _totalProjects.ToString(CultureInfo.InvariantCulture)));
            nameValuePairs.Add(new Tuple<string, object>("TotalFiles", _totalFiles.ToString(CultureInfo.InvariantCulture)));
            nameValuePairs.Add(new Tuple<string, object>("TotalFilesInLooseProject", _totalFilesInLooseProject.ToString(CultureInfo.InvariantCulture)));

            return nameValuePairs;
        }

        /// <summary>
        /// Sorts object names by descending count and keeps the first maxCount, or all of them when
        /// maxCount is zero or less; for {X:5, Y:2, Z:9} with maxCount 2 the result is Z 9, X 5.
        /// List.Sort is not stable, so names with equal counts can come in any order where the cap
        /// cuts between them.
        /// </summary>
        private static List<Tuple<string, object>> GetUsageNameValuePairs<T>(KeyValuePair<T, Dictionary<string, int>> objectCounterPair, int maxCount)
        {
            var nameValuePairs = new List<Tuple<string, object>>();

            var sortedList = objectCounterPair.Value.ToList();
            sortedList.Sort((pair1, pair2) => pair2.Value.CompareTo(pair1.Value));

            var topItems = maxCount <= 0
                ? sortedList
                : sortedList.Take(maxCount);

            topItems.SafeForEach(f => nameValuePairs.Add(new Tuple<string, object>(f.Key, f.Value.ToString(CultureInfo.InvariantCulture))));

            return nameValuePairs;
        }

        private void CollateConversionMessage(ConversionMessage message)
        {
            // A message adds one under each of its tags and one under its level: tags A and B with
            // level Warning on object X give totals A, B and Warning of 1, with X counted 1 under
            // each.
            message.MessageTags.SafeForEach(tag =>
                    CollateConversionMessageProperty(tag, message.CurrentGenObjectName, _messageMessageTagToCurrentGenObject,
                        _messageMessageTagToCount));
            CollateConversionMessageProperty(message.Level, message.CurrentGenObjectName, _messageLevelToCurrentGenObject, _messageLevelToCount);
        }

        /// <summary>
        /// Increments the total for the key, then the count for the object name under that key, and
        /// creates the inner dictionary on first use.
        /// </summary>
        private static void CollateConversionMessageProperty<T>(T itemToCollate, string objectName, Dictionary<T, Dictionary<string, int>> collatedCountDictionary, Dictionary<T, int> totalCountDictionary)
        {
            int totalCount;
            totalCountDictionary.TryGetValue(itemToCollate, out totalCount);
            totalCountDictionary[itemToCollate] = totalCount + 1;

            Dictionary<string, int> nameCountDictionary;
            if (!collatedCountDictionary.TryGetValue(itemToCollate, out nameCountDictionary))
            {
                nameCountDictionary = new Dictionary<string, int>();
                collatedCountDictionary[itemToCollate] = nameCountDictionary;
            }

            int currentCount;
            nameCountDictionary.TryGetValue(objectName, out currentCount);
            nameCountDictionary[objectName] = currentCount + 1;
        }

        /// <summary>
        /// Resets the counters.
        /// </summary>
        private void ResetCounters()
        {
            _errorLogsToOutput.Clear();
            _totalConversionTime.Clear();

            _messageMessageTagToCurrentGenObject.Clear();
            _messageMessageTagToCount.Clear();

            _messageLevelToCurrentGenObject.Clear();
            _messageLevelToCount.Clear();

            _totalProjects = 0;
            _totalFiles = 0;
            _totalFilesInLooseProject = 0;
        }
    }
}
