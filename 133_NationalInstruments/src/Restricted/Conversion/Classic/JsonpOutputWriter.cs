/*
 * Gathers conversion message logs per package and stores them as messages, notes, timing and
 * pass/fail data in a ConversionReportStorage loaded or created in the package's report directory.
 * Output queues each log, counts distinct converted files and tracks the span from the first start
 * time to the latest end time, all in static per-package tables. EndTestResults turns the queued
 * logs into numbered report messages and clears the queue. EndTestRun records the time and item
 * count and saves the storage. A storage can also be supplied through RegisterProjectReportStorage
 * and read back through TryGetConversionReportStorage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.Conversion.ConversionReport;
using NationalInstruments.Restricted.Conversion.Classic.Reporting;
using NationalInstruments.SourceModel;
using System.IO;

namespace NationalInstruments.Restricted.Conversion.Classic
{
    [Export(typeof(BaseOutputWriter))]
    [Export(typeof(JsonpOutputWriter))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class JsonpOutputWriter : BaseOutputWriter
    {
        /// <summary>
        /// Taken from the package of the latest Output call. OutputPassFailEntries reads
        /// ConvertSettings through it and skips that check while it is still null.
        /// </summary>
        private ICompositionHost _host;
        /// <summary>
        /// Per-instance storages, emptied by CleanUp. The static tables below keep their values
        /// across CleanUp.
        /// </summary>
        private readonly Dictionary<ConversionPackage, ConversionReportStorage> _reportStorages = new Dictionary<ConversionPackage, ConversionReportStorage>();
        /// <summary>
        /// Status given to every note created alongside a report message.
        /// </summary>
        internal const string Normal = "open";

        // Record the information from each worker thread conversion use the conversion start time that beginning the conversion process for all the worker threads. 
        private static readonly Dictionary<ConversionPackage, DateTime> _conversionStartTime = new Dictionary<ConversionPackage, DateTime>();
        /// <summary>
        /// Span from the package's first recorded start time to the end time of the most recent
        /// Output call.
        /// </summary>
        private static readonly Dictionary<ConversionPackage, TimeSpan> _totalConversionTime = new Dictionary<ConversionPackage, TimeSpan>();
        /// <summary>
        /// Number of distinct non-empty converted file paths seen by Output, written out with the
        /// invariant culture.
        /// </summary>
        private static readonly Dictionary<ConversionPackage, double> _totalItemsConverted = new Dictionary<ConversionPackage, double>();
        private static readonly Dictionary<ConversionPackage, Queue<OutputEntry>> _errorLogsToOutput = new Dictionary<ConversionPackage, Queue<OutputEntry>>();
        /// <summary>
        /// Next unique message id per package, seeded from the storage's existing message count and
        /// advanced by the static Output.
        /// </summary>
        private static readonly Dictionary<ConversionPackage, int> _noOfMessagesProcessed = new Dictionary<ConversionPackage, int>();

        public JsonpOutputWriter()
        {
        }

        public bool TryGetConversionReportStorage(ConversionPackage package, out ConversionReportStorage conversionReportStorage)
        {
            return _reportStorages.TryGetValue(package, out conversionReportStorage);
        }

        public void RegisterProjectReportStorage(ConversionPackage package, ConversionReportStorage reportStorage)
        {
            _reportStorages[package] = reportStorage;
            // Seeds the id counter from the messages already in the supplied storage, so new ids
            // follow them. Unlike a storage created here, no start information is recorded.
            _noOfMessagesProcessed[package] = reportStorage.ConversionResults.Messages.Count;
        }

        public override void BeginTestRun()
        {
        }

        public override float GetWeightForProgressInformation()
        {
            return 0.1f;
        }

        public override void CleanUp()
        {
            _reportStorages.Clear();
        }

        public override void EndTestRun(ConversionPackage package)
        {
            // RecordStopInformation reads the static time and item tables by key. Output must
            // therefore have been called for this package first, or the lookup throws
            // KeyNotFoundException.
            var reportStorage = GetOrCreateReportStorage(package);
            RecordStopInformation(reportStorage, package);
            reportStorage.SaveResultsAndNotes();
        }

        public override void EndTestResults()
        {
            foreach (var entry in _errorLogsToOutput)
            {
                var package = entry.Key;
                var outputEntries = entry.Value;
                     
                // Entries of packages with no project path, or with one at or above the maximum
                // length, are not written, but the Clear below still drops them.
                if (package.NextGenProjectPath != null && package.NextGenProjectPath.Length() < LVPathHelper.MaxPathLength)
                {
                    // Getting the storage here also seeds the id counter that the static Output
                    // reads.
                    var reportStorage = GetOrCreateReportStorage(package);
                    foreach (OutputEntry outputEntry in outputEntries)
                    {
                        Output(package, reportStorage, outputEntry.Path, outputEntry.AbsoluteQualifiedName , outputEntry.MessageLog);
                    }
                }
            }

            _errorLogsToOutput.Clear();
        }

        public override void Output(ConversionPackage package, LVPath path, LVPath nextGenFilePath, QualifiedName nextGenFileQualifiedName, DateTime startTime, DateTime endTime, IMessageLog messageLog)
        {
            _host = package.Host;

            if (!_totalItemsConverted.ContainsKey(package))
            {
                _totalItemsConverted[package] = 0;
            }
            if (!_errorLogsToOutput.ContainsKey(package))
            {
                _errorLogsToOutput[package] = new Queue<OutputEntry>();
            }

            // Only increment total if the filePath is not null or empty and does not have already been converted
            if (!LVPathHelper.IsNullOrEmpty(nextGenFilePath) && _errorLogsToOutput[package].All(x => x.NextGenFilePath != LVPathHelper.LVPathToString(nextGenFilePath)))
            {
                // If queued entries arrive for A, A and then B, the count rises for the first A
                // and for B only, ending at 2. The check runs against the queue, which
                // EndTestResults empties, so a path seen before that clear is counted again if it
                // comes back.
                _totalItemsConverted[package]++;
            }

            _errorLogsToOutput[package].Enqueue(new OutputEntry(LVPathHelper.LVPathToString(path), LVPathHelper.LVPathToString(nextGenFilePath), nextGenFileQualifiedName, messageLog));

            // Only the first start time per package is kept, and each call overwrites the total
            // using its own end time. For example, a first start of 10:00:00 and a latest end of
            // 10:02:30 give 2 minutes 30 seconds.
            if (!_conversionStartTime.ContainsKey(package))
            {
                _conversionStartTime[package] = startTime;
            }
            _totalConversionTime[package] = endTime.Subtract(_conversionStartTime[package]);
        }

        private ConversionReportStorage GetOrCreateReportStorage(ConversionPackage package)
        {
            ConversionReportStorage reportStorage;

            if (!_reportStorages.TryGetValue(package, out reportStorage))
            {
                var reportDirectory = ConversionReportHelper.GetConversionReportDirectory(package);
                // The storage comes from the package's report directory and may already hold
                // messages from a loaded report.
                reportStorage = ConversionReportStorage.CreateOrLoad(reportDirectory);
                RecordStartInformation(reportStorage, LVPathHelper.LVPathToString(package.NextGenProjectPath));
                _reportStorages[package] = reportStorage;
                // Continues the id numbering after the messages already stored when a storage is
                // created or registered for the package.
                _noOfMessagesProcessed[package] = reportStorage.ConversionResults.Messages.Count;
            }

            return reportStorage;
        }

        private static void RecordStartInformation(ConversionReportStorage reportStorage, string packagePath)
        {
            var info = reportStorage.ConversionResults;
            info.Converted_Project = LongPath.GetFileName(packagePath);
            // The start time comes from the clock when the storage is first obtained here, not
            // from the start time passed to Output.
            info.Start_Time = DateTime.Now.ToString(CultureInfo.InvariantCulture);
            info.Arguments = string.Join(" ", Environment.GetCommandLineArgs());
        }

        private static void RecordStopInformation(ConversionReportStorage reportStorage, ConversionPackage package)
        {
            var info = reportStorage.ConversionResults;
            info.Time_To_Convert = FormatTotalConversionTime(_totalConversionTime[package]);
            info.Converted_VIs = _totalItemsConverted[package].ToString(CultureInfo.InvariantCulture);
        }

        private static string FormatTotalConversionTime(TimeSpan conversionTime)
        {
            // These are TimeSpan components, so milliseconds are dropped and the days part holds
            // everything beyond 24 hours.
            var remainingSecs = conversionTime.Seconds;
            var remainingMins = conversionTime.Minutes;
            var remainingHours = conversionTime.Hours;
            var remainingDays = conversionTime.Days;
            var durationStringBuilder = new StringBuilder();

            // Once a larger unit is non-zero, every smaller unit is written, even at zero. One day
            // and 5 seconds gives "1 days 0 hours 0 minutes 5 seconds ", 2 minutes gives "2
            // minutes 0 seconds ", and a zero span gives an empty string.
            bool writtenInfo = remainingDays != 0;
            if (remainingDays != 0)
            {
                durationStringBuilder.Append(remainingDays + " days ");
            }

            writtenInfo |= remainingHours != 0;
            if (writtenInfo)
            {
                durationStringBuilder.Append(remainingHours + " hours ");
            }

            writtenInfo |= remainingMins != 0;
            if (writtenInfo)
            {
                durationStringBuilder.Append(remainingMins + " minutes ");
            }

            if (writtenInfo || remainingSecs != 0)
            {
                durationStringBuilder.Append(remainingSecs + " seconds ");
            }

            return durationStringBuilder.ToString();
        }

        public override void OutputPassFailEntries(IEnumerable<ConversionEntry> allEntries)
        {
            // Entries are added unless a host is known and its setting turns them off. Before any
            // Output call the host is null, and entries are added.
            if (_host != null && !_host.GetSharedExportedValue<ConvertSettings>().AddPassFailEntriesToJsonReport)
            {
                return;
            }

            // Every entry is added to every non-null storage, with its phase as the status and the
            // number of messages in its error log as the count.
            foreach (var reportStoragePair in _reportStorages.Where(s => s.Value != null))
            {
                var conversionResults = reportStoragePair.Value.ConversionResults;

                foreach (var entry in allEntries)
                {
                    var passFailEntry = new PassFailEntry()
                    {
                        File_Name = LVPathHelper.LVPathToString(entry.ClassicFileDiskPath),
                        Status = entry.Phase.ToString(),
                        Count = entry.ErrorLog.Messages.Count().ToString(CultureInfo.InvariantCulture)
                    };

                    conversionResults.Pass_Fail.Add(passFailEntry);
                }
            }
        }

        private static List<ConversionMessage> RemoveDuplicateConversionMessages(IEnumerable<ConversionMessage> conversionMessages)
        {
            // Distinct keeps the first of each group that the comparer treats as equal, in the
            // original order, so ids follow message order.
            var cmc = new ConversionMessageComparer();
            return conversionMessages.Distinct(cmc).ToList();
        }

        private static void Output(ConversionPackage package, ConversionReportStorage reportStorage, string path, QualifiedName nextGenAbsoluteQualifiedName, IMessageLog messageLog)
        {
            var conversionMessages = RemoveDuplicateConversionMessages(messageLog.Messages);
            if (!conversionMessages.Any())
            {
                return;
            }

            // Ids continue from the package counter. A storage holding 5 messages that receives 3
            // distinct new ones gives ids 5, 6 and 7 and leaves the counter at 8. The indexer
            // throws KeyNotFoundException unless the counter was seeded first.
            var initialUniqueMessageCounter = _noOfMessagesProcessed[package];
            var messageCounter = 0;

            var numberOfConversionMessages = conversionMessages.Count;
            foreach (var message in conversionMessages)
            {
                messageCounter++;
                var uniqueMessageId = initialUniqueMessageCounter + messageCounter - 1;    // Need to start uniqueMessagId from zero
                var conversionReportMessage = CreateConversionReportMessage(message, path, nextGenAbsoluteQualifiedName, uniqueMessageId);
                reportStorage.ConversionResults.Messages.Add(conversionReportMessage);
                // One note is appended for each message added, keeping each new note in step with
                // its message.
                reportStorage.ConversionNotes.Add(new NotesInfo() { Value = string.Empty, Status = Normal });
            }

            _noOfMessagesProcessed[package] += numberOfConversionMessages;
        }

        private static ConversionReportMessage CreateConversionReportMessage(ConversionMessage message, string path, QualifiedName nextGenAbsoluteQualifiedName, int id)
        {
            // Tags are joined with commas here, whereas the CSV writer uses semicolons.
            var conversionReportMessage = new ConversionReportMessage()
            {
                MessageId = message.MessageId,
                SourceFilePath = path,
                AbsoluteQualifiedName = nextGenAbsoluteQualifiedName,
                MessageDescription = message.Text,
                Severity = message.Level.ToString(),
                UniqueId = id.ToString(CultureInfo.InvariantCulture),
                Category = string.Join(",", message.MessageTags)
            };

            Content nextGenContent;
            // NextGenContent is held only weakly. If its target has been collected, the new object
            // name and id stay unset.
            if (message.NextGenContent != null && message.NextGenContent.TryGetTarget(out nextGenContent))
            {
                // The new object name is the runtime type name of the content.
                conversionReportMessage.NewObjectName = nextGenContent.GetType().Name;
                conversionReportMessage.NewObjectId = nextGenContent.Identifier;
            }

            // Source object fields stay unset when the message has no value for them.
            if (!String.IsNullOrEmpty(message.CurrentGenObjectName))
            {
                conversionReportMessage.SourceObjectName = message.CurrentGenObjectName;
            }

            if (!String.IsNullOrEmpty(message.CurrentGenObjectId))
            {
                conversionReportMessage.SourceObjectId = message.CurrentGenObjectId;
            }

            return conversionReportMessage;
        }
    }
}
