/*
 * Collects conversion message logs per package and writes them as rows of a CSV results file in
 * the package's conversion report directory. Output only queues entries in a static per-package
 * table. EndTestResults later opens one UTF-8 writer per package, writes a header row and one row
 * per message, then empties the table. EndTestRun flushes and closes a package's writer, so it
 * only has something to close after EndTestResults has created that writer. CleanUp then drops the
 * cached writers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Restricted.Conversion.Classic
{
    [Export(typeof(BaseOutputWriter))]
    [PartNotDiscoverable]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class CsvOutputWriter : BaseOutputWriter
    {
        /// <summary>
        /// File streams keyed by package, handed to the base class's GetOrCreateFileStream when a
        /// package first needs a writer.
        /// </summary>
        private readonly Dictionary<ConversionPackage, FileStream> _fileStreams = new Dictionary<ConversionPackage, FileStream>();
        private readonly Dictionary<ConversionPackage, StreamWriter> _writers = new Dictionary<ConversionPackage, StreamWriter>();
        /// <summary>
        /// Static, so entries queued through any instance of this writer are written by whichever
        /// instance runs EndTestResults.
        /// </summary>
        private static readonly Dictionary<ConversionPackage, Queue<OutputEntry>> _errorLogsToOutput = new Dictionary<ConversionPackage, Queue<OutputEntry>>();
        private const string Delimiter = ",";

        public override void BeginTestRun()
        {
        }

        public override void CleanUp()
        {
            // Only the writer table is emptied here; the writers are not disposed and the file
            // stream table is kept.
            _writers.Clear();
        }

        public override float GetWeightForProgressInformation()
        {
            return 0.01f;
        }

        public override void EndTestRun(ConversionPackage package)
        {
            // Matches on PackageId rather than on the package key itself. When nothing matches,
            // FirstOrDefault yields a default pair whose Value is null, which the check below
            // catches.
            var pair = _writers.FirstOrDefault(
                pair1 => pair1.Value != null && pair1.Key.PackageId == package.PackageId);

            if (pair.Value == null)
            {
                return;
            }

            pair.Value.Flush();
            pair.Value.Close();
        }

        public override void EndTestResults()
        {
            foreach (var entry in _errorLogsToOutput)
            {
                var package = entry.Key;
                // Packages with no project path, or with a path at or above the maximum length,
                // are not written, but their entries are still discarded by the Clear below.
                if (package.NextGenProjectPath != null && package.NextGenProjectPath.Length() < LVPathHelper.MaxPathLength)
                {
                    foreach (var outputEntry in entry.Value)
                    {
                        var writer = GetOrCreateStreamWriter(package);
                        if (writer == null)
                        {
                            // A null writer means no file stream could be opened, so the rest of
                            // this package's entries are not written.
                            break;
                        }
                        Output(writer, outputEntry.Path, outputEntry.NextGenFilePath, outputEntry.MessageLog);
                    }
                }
            }

            _errorLogsToOutput.Clear();
        }

        public override void Output(ConversionPackage package, LVPath path, LVPath nextGenFilePath, QualifiedName nextGenFileQualifiedName, DateTime startTime, DateTime endTime, IMessageLog messageLog)
        {
            if (!_errorLogsToOutput.ContainsKey(package))
            {
                _errorLogsToOutput[package] = new Queue<OutputEntry>();
            }
            _errorLogsToOutput[package].Enqueue(new OutputEntry(LVPathHelper.LVPathToString(path), LVPathHelper.LVPathToString(nextGenFilePath), nextGenFileQualifiedName, messageLog));
        }

        private StreamWriter GetOrCreateStreamWriter(ConversionPackage package)
        {
            StreamWriter writer;

            if (!_writers.TryGetValue(package, out writer))
            {
                var resultsPath = ComputeResultsFilePath(package);
                var fileStream = GetOrCreateFileStream(package, _fileStreams, resultsPath);
                if (fileStream != null)
                {
                    // UTF8Encoding(false) writes no byte order mark. The header row is written
                    // once, right after the writer is cached. If no stream could be opened,
                    // nothing is cached, so a later call tries again.
                    writer = new StreamWriter(fileStream, new UTF8Encoding(false));

                    _writers[package] = writer;
                    OutputMessage(writer, "Severity", "Object", "Original File", "Converted File", "Category", "Id");
                }
                else
                {
                    return null;
                }
            }

            return writer;
        }

        private string ComputeResultsFilePath(ConversionPackage package)
        {
            return ConversionReport.ConversionReportHelper.GetCsvResultsFilePath(ConversionReport.ConversionReportHelper.GetConversionReportDirectory(package));
        }

        private static void Output(StreamWriter writer, string path, string nextGenFilePath, IMessageLog messageLog)
        {
            // An empty log writes nothing and skips the flush.
            if (!messageLog.Messages.Any())
            {
                return;
            }

            foreach (var message in messageLog.Messages)
            {
                // Only the first line of the text goes into the Object column. Platform newlines
                // become \n and the text is split on it, so "Cannot convert\r\nDetails" on Windows
                // yields "Cannot convert". Tags are joined with semicolons.
                var messageParts = Regex.Replace(message.Text, Environment.NewLine, "\n").Split('\n');
                OutputMessage(writer, message.Level.ToString(), messageParts[0], path, nextGenFilePath, string.Join(";", message.MessageTags), message.MessageId);
            }

            writer.Flush();
        }

        private static void OutputMessage(StreamWriter streamWriter, string status, string message, string originalFile, string convertedFile, string category, string messageId)
        {
            // Quotes are doubled, so a "b" is written as "a ""b""" in its quoted field. The
            // severity and id columns are written as they are, unquoted and unescaped.
            message = message.Replace("\"", "\"\"");
            originalFile = originalFile?.Replace("\"", "\"\"");
            convertedFile = convertedFile?.Replace("\"", "\"\"");
            category = category?.Replace("\"", "\"\"");
            // Columns are written as Id, Severity, Object (quoted), Converted File, Original File,
            // Category, which matches the header order in GetOrCreateStreamWriter. The message,
            // paths and category are quoted and have their quotes doubled, so a comma in them does
            // not shift the later columns.
            streamWriter.WriteLine("{1}{0}{2}{0}\"{3}\"{0}\"{4}\"{0}\"{5}\"{0}\"{6}\"",
                Delimiter, messageId, status, message, convertedFile, originalFile, category);
        }
    }
}
