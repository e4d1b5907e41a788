using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Restricted.Conversion.Classic.Reporting
{
    // the reporting writers' base (the automated-testing manager's writer base of the same name stands in NationalInstruments.Restricted.Conversion.Classic)
    using BaseOutputWriter = NationalInstruments.Conversion.Classic.Reporting.BaseOutputWriter;

    /// <summary>
    /// Not shared and not discoverable, so each manager that hooks it in gets its own writers and
    /// file streams.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [PartNotDiscoverable]
    //This class is internal. It needs to be hooked into the ConversionManager via publicly exported static methods
    [Export(typeof(BaseOutputWriter))]
    internal class CsvOutputWriter : OutputEntryQueueOutputWriter
    {
        private readonly FileStreamCache _fileStreamCache = new FileStreamCache();

        private readonly Dictionary<ConversionPackage, StreamWriter> _writers = new Dictionary<ConversionPackage, StreamWriter>();

        public override void CleanUp()
        {
            _fileStreamCache.Clear();
            _writers.Clear();
        }

        #region Constants

        private const string Delimiter = ",";

        #endregion

        /// <summary>
        /// Small share of overall progress, as CSV writing is cheap next to conversion.
        /// </summary>
        public override float WeightForProgressInformation => 0.01f;

        protected override bool TryCreateWriter(ConversionPackage package, out IOutputEntryWriter writer)
        {
            writer = null;  
            // No CSV is written for a package without a project path or whose path already reaches
            // the maximum length, since the results file sits below it.
            if (package.NextGenProjectPath == null || package.NextGenProjectPath.Length() >= LVPathHelper.MaxPathLength)
            {
                return false;
            }
            var sw = GetOrCreateStreamWriter(package);
            if (sw == null)
            {
                return false;
            }
            writer = new StreamOutputEntryWriter(sw);
            return true;
        }

        /// <summary>
        /// I don't know exactly when our code finishes running. We don't directly expose a notification for when this is finished.
        /// But it seems to work fine if we Close and Save the StreamWriter after every ConversionPackage has been converted.
        /// Sadly if we cache the Stream and save it until the very end of our conversion, we may lose all the results, because
        /// sometimes the app closes before we get the chance to save this.
        /// </summary>
        /// <param name="package"></param>
        protected override void OnConversionPackageComplete(ConversionPackage package)
        {
            base.OnConversionPackageComplete(package);
            StreamWriter sw;
            if (_writers.TryGetValue(package, out sw))
            {
                // Null only if a null writer was stored; removal keeps a later entry for the same
                // package from using a closed stream.
                sw?.Flush();
                sw?.Close();
                _writers.Remove(package);
            }
        }

        private class StreamOutputEntryWriter : IOutputEntryWriter
        {
            private readonly StreamWriter _streamWriter;

            public StreamOutputEntryWriter(StreamWriter streamWriter)
            {
                _streamWriter = streamWriter;
            }

            public void WriteOutputEntry(OutputEntry outputEntry)
            {
                OutputMessagesForConversionPackage(_streamWriter, outputEntry.Path, outputEntry.NextGenFilePath, outputEntry.MessageLog);
            }
        }

        /// <summary>
        /// The header row is written only when a package's writer is first created, so each CSV
        /// starts with exactly one header.
        /// </summary>
        private StreamWriter GetOrCreateStreamWriter(ConversionPackage package)
        {
            StreamWriter sw;
            if (!_writers.TryGetValue(package, out sw))
            {
                var csvFilePath = ComputeResultsFilePath(package);
                var fs = _fileStreamCache.GetOrCreateFileStream(package, csvFilePath);
                if (fs != null)
                {
                    // UTF-8 without a byte order mark, so the first header cell is read cleanly by
                    // CSV consumers.
                    var utf8WithoutBom = new UTF8Encoding(false);
                    sw = new StreamWriter(fs, utf8WithoutBom);
                    _writers[package] = sw;
                    OutputMessage(sw, "Severity", "Object",  "Original File", "Converted File", "Category", "Id");
                }
                else
                {
                    return null;
                }
            }
            return sw;
        }

        private string ComputeResultsFilePath(ConversionPackage package)
        {
            var resultsDir = Restricted.Conversion.ConversionReport.ConversionReportHelper.GetConversionReportDirectory(package);
            var csvFilePath = Restricted.Conversion.ConversionReport.ConversionReportHelper.GetCsvResultsFilePath(resultsDir);
            return csvFilePath;
        }

        private static void OutputMessagesForConversionPackage(StreamWriter writer,
            string path,
            string nextGenFilePath,
            IMessageLog messageLog
        )
        {
            foreach (var message in messageLog.Messages)
            {
                // Only the first line of a multi-line message goes into the row, keeping one row
                // per message; CRLF is normalised first so no stray carriage return remains.
                var messageText = Regex.Replace(message.Text, "\r\n", "\n");
                var messageLines = messageText.Split('\n');
                var category = string.Join(";", message.MessageTags);
                OutputMessage(writer, message.Level.ToString(), messageLines[0], path, nextGenFilePath, category, message.MessageId);
            }
            writer.Flush();
        }

        private static void OutputMessage(StreamWriter streamWriter,
            string status, string message, string originalFile, string convertedFile, string category, string messageId)
        {            
        // Column order is id, severity, message, converted file, original file, category, while
        // the header reads Severity, Object, Original File, Converted File, Category, Id. Only the
        // message, file paths and category are quoted, with inner quotes doubled: say "a" becomes
        // ""say ""a""""; the other fields are written raw.
        streamWriter.WriteLine("{1}{0}{2}{0}\"{3}\"{0}\"{4}\"{0}\"{5}\"{0}\"{6}\"",
                Delimiter,
                messageId,
                status,
                message.Replace("\"", "\"\""),
                (convertedFile ?? string.Empty).Replace("\"", "\"\""),
                (originalFile ?? string.Empty).Replace("\"", "\"\""),
                (category ?? string.Empty).Replace("\"", "\"\"")
            );        
        }
    }
}
