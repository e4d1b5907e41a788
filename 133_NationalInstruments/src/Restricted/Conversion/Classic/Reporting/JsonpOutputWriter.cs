/*
 * Gathers each package's conversion messages into a report storage that is saved when the whole
 * conversion ends. Each logged file passes through OutputMessageLogInPackage, where the base class
 * queues it and this class records the converted file path and the elapsed time. When the package
 * completes, the base drains the queue through ConversionReportStorageOutputEntryWriter into
 * Output, which drops duplicate messages and appends the rest with running ids and one note each;
 * then the elapsed time and file count are stored. OnAllConversionEntriesComplete may add
 * pass/fail rows, and OnConversionComplete saves every storage.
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
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Reporting
{
    // the reporting writers' base (the automated-testing manager's writer base of the same name stands in NationalInstruments.Restricted.Conversion.Classic)
    using BaseOutputWriter = NationalInstruments.Conversion.Classic.Reporting.BaseOutputWriter;

    /// <summary>
    /// One shared instance serves every package, so per-package state lives in the dictionaries
    /// below, keyed by package or by storage.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    //This class is internal. It needs to be hooked into the ConversionManager via publicly exported static methods
    [Export(typeof(BaseOutputWriter))]
    [Export(typeof(JsonpOutputWriter))]
    internal class JsonpOutputWriter : OutputEntryQueueOutputWriter
    {
        #region members

        /// <summary>
        /// Status given to every note created in Output, one note per stored message.
        /// </summary>
        internal const string Normal = "open";

        /// <summary>
        /// Start time of the first logged file of each package; later logs leave it unchanged, so
        /// the elapsed time is measured from that first start.
        /// </summary>
        private readonly Dictionary<ConversionPackage, DateTime> _conversionStartTime = new Dictionary<ConversionPackage, DateTime>();
        /// <summary>
        /// Time from that first start to the end time of the most recently logged file. It is read
        /// when the package completes.
        /// </summary>
        private readonly Dictionary<ConversionPackage, TimeSpan> _totalConversionTime = new Dictionary<ConversionPackage, TimeSpan>();

        // The idea here is that a project that has multiple MessageLog objects
        // sent to it will be multiple items in the ConversionManager's queue of logs. This helps us re-merge all
        // of the conversion messages of a single project so that it can be output in one block
        // This is also useful so we know how every VI was written

        private readonly Dictionary<ConversionPackage, HashSet<LVPath>> _packageConversionEntryPaths = new Dictionary<ConversionPackage, HashSet<LVPath>>();

        /// <summary>
        /// Storage per package, created on first use by GetOrCreateReportStorage or supplied by
        /// RegisterProjectReportStorage.
        /// </summary>
        private readonly Dictionary<ConversionPackage, ConversionReportStorage> _reportStorages = new Dictionary<ConversionPackage, ConversionReportStorage>();
        /// <summary>
        /// Number of messages already held by each storage. Output uses it as the next unique id
        /// and advances it by the number of messages it adds.
        /// </summary>
        private readonly Dictionary<ConversionReportStorage, int> _noOfMessagesProcessed = new Dictionary<ConversionReportStorage, int>();

        /// <summary>
        /// Host of the last package that logged a file. It stays null until a log arrives, and
        /// while it is null the pass/fail setting is not checked.
        /// </summary>
        private ICompositionHost _host;

        #endregion

        #region .ctor

        public JsonpOutputWriter()
        {
        }

        #endregion

        #region High level members

        /// <summary>
        /// Returns false and a null storage when the package has no storage yet.
        /// </summary>
        public bool TryGetConversionReportStorage(ConversionPackage package, out ConversionReportStorage conversionReportStorage)
        {
            return _reportStorages.TryGetValue(package, out conversionReportStorage);
        }

        /// <summary>
        /// Replaces any storage already mapped to the package. Unlike GetOrCreateReportStorage, it
        /// records no start information.
        /// </summary>
        public void RegisterProjectReportStorage(ConversionPackage package, ConversionReportStorage reportStorage)
        {
            _reportStorages[package] = reportStorage;
            // Registering continues the id counter after the messages already stored.
            _noOfMessagesProcessed[reportStorage] = reportStorage.ConversionResults.Messages.Count();
        }

        #endregion

        #region Members overridden from ConversionReportStorage
        ///<inheritdoc />      
        public override float WeightForProgressInformation => 0.1f;

        /// <summary>
        /// Only the storage map is cleared; the id counters and the timing and path maps keep their
        /// entries.
        /// </summary>
        public override void CleanUp()
        {
            _reportStorages.Clear();
        }

        /// <summary>
        /// This always succeeds, so every queued entry of a completed package reaches Output, and
        /// the package's storage is created here if it has none.
        /// </summary>
        protected override bool TryCreateWriter(ConversionPackage package, out IOutputEntryWriter writer)
        {
            writer = new ConversionReportStorageOutputEntryWriter(this, GetOrCreateReportStorage(package));
            return true;
        }

        /// <summary>
        /// The base drains the queued logs first, so the stop data is written after all of the
        /// package's messages. RecordStopInformation reads maps that only OutputMessageLogInPackage
        /// fills, so the package must have logged at least one file.
        /// </summary>
        protected override void OnConversionPackageComplete(ConversionPackage package)
        {
            //First of all, we set the messages
            base.OnConversionPackageComplete(package);

            //Then record that this project has ended
            RecordStopInformation(GetOrCreateReportStorage(package), package);
        }

        public override void OnAllConversionEntriesComplete(IEnumerable<ConversionEntry> allEntries)
        {
            // Rows are skipped only when a host is known and its settings turn them off; without a
            // host they are always added.
            if (_host != null && !_host.GetSharedExportedValue<ConvertSettings>().AddPassFailEntriesToJsonReport)
                return;

            var reportStorages = _reportStorages.Values.WhereNotNull();
            foreach (var reportStorage in reportStorages)
            {
                var cr = reportStorage.ConversionResults;

                // Every entry goes into every storage, so each report lists all entries rather
                // than just its own package's. For example, three entries and two storages give
                // six rows.
                foreach (var entry in allEntries)
                {
                    // Status is the entry's phase name, and Count is the number of messages in its
                    // error log, written in invariant culture.
                    var passFailEntry = new PassFailEntry
                    {
                        File_Name = LVPathHelper.LVPathToString(entry.ClassicFileDiskPath),
                        Status = entry.Phase.ToString(),
                        Count = entry.ErrorLog.Messages.Count().ToString(CultureInfo.InvariantCulture)
                    };
                    cr.Pass_Fail.Add(passFailEntry);
                }
            }
        }


        public override void OnConversionComplete()
        {
            // The base completion runs first, then each non-null storage writes its results and
            // notes.
            base.OnConversionComplete();
            var reportStorages = _reportStorages.Values.WhereNotNull();
            foreach (var reportStorage in reportStorages)
            {
                reportStorage.SaveResultsAndNotes();
            }
        }


        /// <summary>
        /// Construct the message to write to jsonp for one conversion package entry
        /// </summary>
        /// <param name="package"></param>
        /// <param name="path"></param>
        /// <param name="nextGenFilePath"></param>
        /// <param name="nextGenFileQualifiedName"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="messageLog"></param>
        public override void OutputMessageLogInPackage(
            ConversionPackage package,
            LVPath path,
            LVPath nextGenFilePath,
            QualifiedName nextGenFileQualifiedName,
            DateTime startTime,
            DateTime endTime,
            IMessageLog messageLog)
        {
            // The base queues this log for writing when the package completes, and the bookkeeping
            // below runs for the same call.
            base.OutputMessageLogInPackage(package, path, nextGenFilePath, nextGenFileQualifiedName, startTime, endTime, messageLog);

            // Overwritten on each call, so the last package to log decides which settings
            // OnAllConversionEntriesComplete reads.
            _host = package.Host;

            HashSet<LVPath> conversionEntryPaths;
            if (!_packageConversionEntryPaths.TryGetValue(package, out conversionEntryPaths))
            {
                _packageConversionEntryPaths[package] = conversionEntryPaths = new HashSet<LVPath>();
            }

            // Add conversion entry even when it fails - Adding failed conversion also so that the full list of files considered can be obtained at the end
            if (!nextGenFilePath.IsNullOrEmpty())
            {
                // The set holds each converted path once, so logging the same file twice counts
                // once in Converted_VIs. Logs without a converted path are not counted.
                conversionEntryPaths.Add(nextGenFilePath);
            }

            if (!_conversionStartTime.ContainsKey(package))
            {
                _conversionStartTime[package] = startTime;
            }
            // Example: logs spanning 10:00–10:02 and then 10:01–10:05 give five minutes. The end
            // time of the latest call is used, not the largest end time seen.
            _totalConversionTime[package] = endTime.Subtract(_conversionStartTime[package]);
        }

        #endregion

        #region Internal members

        private ConversionReportStorage GetOrCreateReportStorage(ConversionPackage package)
        {
            ConversionReportStorage reportStorage;
            if (!_reportStorages.TryGetValue(package, out reportStorage))
            {
                // Loading existing storage lets a rerun into the same report directory extend it,
                // and the id counter continues after the messages already stored.
                reportStorage = ConversionReportStorage.CreateOrLoad(ConversionReportHelper.GetConversionReportDirectory(package));
                // Start_Time comes from the clock when the storage is first created, not from the
                // logged start times.
                RecordStartInformation(reportStorage, LVPathHelper.LVPathToString(package.NextGenProjectPath));
                _reportStorages[package] = reportStorage;
                _noOfMessagesProcessed[reportStorage] = reportStorage.ConversionResults.Messages.Count();
            }
            return reportStorage;
        }


        /// <summary>
        /// Record misc information for json report
        /// </summary>
        /// <param name="reportStorage"></param>
        /// <param name="packagePath"></param>
        private void RecordStartInformation(ConversionReportStorage reportStorage, string packagePath)
        {
            var cr = reportStorage.ConversionResults;
            // Keeps only the file name of the converted project path.
            cr.Converted_Project = LongPath.GetFileName(packagePath); //Package name for Jsonp report
            cr.Start_Time = DateTime.Now.ToString(CultureInfo.InvariantCulture);
            // The process's command-line arguments are joined with single spaces, without quoting.
            cr.Arguments = String.Join(" ", Environment.GetCommandLineArgs());
        }


        private void RecordStopInformation(ConversionReportStorage reportStorage, ConversionPackage package)
        {
            // Both lookups throw if the package never logged a file, since only
            // OutputMessageLogInPackage adds these keys.
            reportStorage.ConversionResults.Time_To_Convert = FormatTotalConversionTime(_totalConversionTime[package]);
            reportStorage.ConversionResults.Converted_VIs = _packageConversionEntryPaths[package].Count.ToString(CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// Removes duplicate conversion messages
        /// </summary>
        private static List<ConversionMessage> RemoveDuplicateConversionMessages(
            IEnumerable<ConversionMessage> conversionMessages)
        {
            // Distinct keeps the first of each group of equal messages in their original order, so
            // ids follow the log order.
            var comparer = new ConversionMessageComparer();

            // We should do a distinct test to remove duplicates
            return conversionMessages.Distinct(comparer).ToList();
        }

        private void Output(ConversionReportStorage reportStorage, string path, QualifiedName nextGenAbsoluteQualifiedName, IMessageLog messageLog)
        {
            var uniqueMessages = RemoveDuplicateConversionMessages(messageLog.Messages);
            // When the log holds no messages, nothing is added and the id counter stays the same.
            if (!uniqueMessages.Any())
            {
                return;
            }
            // Example: with an offset of 5 and three unique messages, the ids are 5, 6 and 7, and
            // the counter becomes 8 for the next entry.
            var offset = _noOfMessagesProcessed[reportStorage];
            var i = 0;
            var messageCount = uniqueMessages.Count;
            foreach (var message in uniqueMessages)
            {
                i++;
                var messageId = offset + i-1; // 0 based index in ConversionResults and the Notes.txt file. So decrement 1.
                var crmsg = CreateConversionReportMessage(message, path, nextGenAbsoluteQualifiedName, messageId);
                reportStorage.ConversionResults.Messages.Add(crmsg);
                // Adding one blank note per message keeps the notes list aligned by index with the
                // message ids.
                reportStorage.ConversionNotes.Add(new NotesInfo() { Value=  string.Empty, Status = Normal });
            }
            _noOfMessagesProcessed[reportStorage] += messageCount;           
        }

        /// <summary>
        /// Tags are joined with commas here, while the CSV writer joins them with semicolons.
        /// </summary>
        private static ConversionReportMessage CreateConversionReportMessage(ConversionMessage message, string path, QualifiedName nextGenAbsoluteQualifiedName, int id)
        {
            var crmsg = new ConversionReportMessage()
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
            // The new object's name and id are filled only while the content is still reachable;
            // otherwise they keep their defaults.
            if (message.NextGenContent != null && message.NextGenContent.TryGetTarget(out nextGenContent))
            {
                // Uses the runtime type name of the content object.
                crmsg.NewObjectName = nextGenContent.GetType().Name;
                crmsg.NewObjectId = nextGenContent.Identifier;
            }

            // Empty or null source names and ids leave the report fields unset.
            if (!string.IsNullOrEmpty(message.CurrentGenObjectName))
            {
                crmsg.SourceObjectName = message.CurrentGenObjectName;
            }

            if (!string.IsNullOrEmpty(message.CurrentGenObjectId))
            {
                crmsg.SourceObjectId = message.CurrentGenObjectId;
            }

            return crmsg;
        }

        /// <summary>
        /// Once a larger unit is written, every smaller unit is written too, even when it is zero.
        /// Milliseconds are dropped, and each part ends with a space. For example, one day and 5
        /// seconds gives "1 days 0 hours 0 minutes 5 seconds ", three minutes gives "3 minutes 0
        /// seconds ", and anything under a second gives an empty string.
        /// </summary>
        private static string FormatTotalConversionTime(TimeSpan conversionTime)
        {
            int sec = conversionTime.Seconds;
            int min = conversionTime.Minutes;
            int hrs = conversionTime.Hours;
            int day = conversionTime.Days;

            StringBuilder sb = new StringBuilder();

            bool wroteDay = false;
            if (day != 0)
            {
                sb.Append(day + " days ");
                wroteDay = true;
            }

            bool wroteHour = wroteDay;
            if (wroteHour || hrs != 0)
            {
                sb.Append(hrs + " hours ");
                wroteHour = true;
            }

            bool wroteMin = wroteHour;
            if (wroteMin || min != 0)
            {
                sb.Append(min + " minutes ");
                wroteMin = true;
            }

            bool wroteSec = wroteMin;
            if (wroteSec || sec != 0)
            {
                sb.Append(sec + " seconds ");
            }
            return sb.ToString();
        }
        #endregion

        /// <summary>
        /// Writes the queued output entries into the conversion report storage of a package.
        /// </summary>
        private class ConversionReportStorageOutputEntryWriter : IOutputEntryWriter
        {
            private readonly JsonpOutputWriter _jsonpOutputWriter;

            private readonly ConversionReportStorage _conversionReportStorage;

            /// <summary>
            /// Binds one storage to the writer made for a completed package, so each entry is
            /// written into that package's report.
            /// </summary>
            public ConversionReportStorageOutputEntryWriter(JsonpOutputWriter jsonpOutputWriter, ConversionReportStorage conversionReportStorage)
            {
                _jsonpOutputWriter = jsonpOutputWriter;
                _conversionReportStorage = conversionReportStorage;
            }

            public void WriteOutputEntry(OutputEntry outputEntry)
            {
                // Calls the outer class's private Output, which removes duplicates and assigns ids
                // from that storage's counter.
                _jsonpOutputWriter.Output(_conversionReportStorage, outputEntry.Path, outputEntry.AbsoluteQualifiedName, outputEntry.MessageLog);
            }
        }

    }

}
