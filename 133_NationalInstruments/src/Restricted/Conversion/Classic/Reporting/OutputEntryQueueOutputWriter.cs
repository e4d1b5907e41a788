using System;
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Reporting
{
    // the reporting writers' base (the automated-testing manager's writer base of the same name stands in NationalInstruments.Restricted.Conversion.Classic)
    using BaseOutputWriter = NationalInstruments.Conversion.Classic.Reporting.BaseOutputWriter;

    /// <summary>
    /// Holds each package's logs until the package completes, then writes them in arrival order
    /// through a writer made by the subclass.
    /// </summary>
    internal abstract class OutputEntryQueueOutputWriter : BaseOutputWriter
    {
        private readonly Dictionary<ConversionPackage, Queue<OutputEntry>> _errorLogsToOutput = new Dictionary<ConversionPackage, Queue<OutputEntry>>();
        protected abstract bool TryCreateWriter(ConversionPackage package, out IOutputEntryWriter writer);

        /// <summary>
        /// Stores the error logs because at this point we cannot ensure the CSV Stream ends up in the correct folder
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
            Queue<OutputEntry> errorLogs;
            if (!_errorLogsToOutput.TryGetValue(package, out errorLogs))
            {
                _errorLogsToOutput[package] = errorLogs = new Queue<OutputEntry>();
            }
            errorLogs.Enqueue(new OutputEntry(LVPathHelper.LVPathToString(path), LVPathHelper.LVPathToString(nextGenFilePath), nextGenFileQualifiedName, messageLog));
        }

        protected override void OnConversionPackageComplete(ConversionPackage package)
        {
            Queue<OutputEntry> errorLogs;
            if (_errorLogsToOutput.TryGetValue(package, out errorLogs))
            {
                IOutputEntryWriter writer;
                // When no writer can be made the queued logs are dropped, not retried.
                if (TryCreateWriter(package, out writer))
                {
                    foreach (var log in errorLogs)
                    {
                        writer.WriteOutputEntry(log);
                    }
                }
                // Removed either way, so a later log for the same package starts a fresh queue.
                _errorLogsToOutput.Remove(package);
            }
        }
    }
}
