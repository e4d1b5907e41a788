using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.ConversionReport;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Xml;

namespace NationalInstruments.Restricted.Conversion.Classic
{
    /// <summary>
    /// Outputter only for SCARS. Outputs resuls along with conversion file paths rather than the .nextgen.llb path.
    /// </summary>
    [Export(typeof(BaseOutputWriter))]
    [PartNotDiscoverable]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    class XmlOutputWriter : BaseOutputWriter
    {
        private readonly Dictionary<ConversionPackage, FileStream> _fileStreams = new Dictionary<ConversionPackage, FileStream>();
        private readonly Dictionary<ConversionPackage, XmlTextWriter> _writers = new Dictionary<ConversionPackage, XmlTextWriter>();

        // This dictionary is static so that it doesn't get reset every time this class
        // instantiates. We need another way to know the ConversionControl has finished its
        // job that doesn't involve depending on the automation task.
        // If this changes, make sure to maintain the ConversionReport.xml assumption with this wizard version and report version
        private static readonly Dictionary<ConversionPackage, Queue<OutputEntry>> _errorLogsToOutput = new Dictionary<ConversionPackage, Queue<OutputEntry>>();

        public override void BeginTestRun()
        {
        }

        /// <summary>
        /// Clears the writers without closing them; EndTestRun must have closed each one already,
        /// and the file streams are left in their dictionary.
        /// </summary>
        public override void CleanUp()
        {
            _writers.Clear();
        }

        public override float GetWeightForProgressInformation()
        {
            return 0.05f;
        }

        /// <summary>
        /// Flush and close the writer of the given package.
        /// </summary>
        public override void EndTestRun(ConversionPackage package)
        {
            // Matches on PackageId rather than the key instance, so another object for the same
            // package still finds its writer.
            var package2XmlWriterPair = _writers.FirstOrDefault(pair => pair.Value != null && (pair.Key.PackageId == package.PackageId));
            if (package2XmlWriterPair.Value != null)
            {
                // The closing elements are not written here, so the file ends with its root and
                // list elements still open.
                package2XmlWriterPair.Value.Flush();
                package2XmlWriterPair.Value.Close();
            }
        }

        /// <summary>
        /// Method that is called after all of the results have finished conversion and are in the Write pool.
        /// </summary>
        public override void EndTestResults()
        {
            // Runs over every queued package, including those queued by earlier instances, because
            // the queue is static.
            foreach (var pair in _errorLogsToOutput)
            {
                // Packages with no project path or a path at or over the limit are skipped, and
                // their queued entries are dropped by the Clear below.
                if ((pair.Key.NextGenProjectPath == null) ||
                    (LVPathHelper.Length(pair.Key.NextGenProjectPath) >= LVPathHelper.MaxPathLength))
                {
                    continue;
                }

                foreach (var entry in pair.Value)
                {
                    var writer = GetOrCreateXmlTextWriter(pair.Key);
                    // If no writer can be made, the rest of this package's entries are skipped,
                    // but later packages are still tried.
                    if (writer == null)
                    {
                        break;
                    }
                    Output(writer, entry.Path, entry.NextGenFilePath, entry.MessageLog);
                }
            }
            // Emptied so a later call does not write the same entries twice.
            _errorLogsToOutput.Clear();
        }

        /// <summary>
        /// Queues the message log of a converted file for output.
        /// </summary>
        /// <param name="package">The conversion package of the file.</param>
        /// <param name="path">The path to the original file.</param>
        /// <param name="nextGenFilePath">The path to the converted file.</param>
        /// <param name="nextGenFileQualifiedName">The qualified name of the converted file.</param>
        /// <param name="startTime">Start time of the conversion.</param>
        /// <param name="endTime">End time of the conversion.</param>
        /// <param name="messageLog">The message log of the conversion.</param>
        public override void Output(ConversionPackage package, LVPath path, LVPath nextGenFilePath, QualifiedName nextGenFileQualifiedName, DateTime startTime, DateTime endTime, IMessageLog messageLog)
        {
            // Only queues the entry; nothing reaches disk until EndTestResults runs.
            if (!_errorLogsToOutput.ContainsKey(package))
            {
                _errorLogsToOutput[package] = new Queue<OutputEntry>();
            }
            _errorLogsToOutput[package].Enqueue(new OutputEntry(LVPathHelper.LVPathToString(path), LVPathHelper.LVPathToString(nextGenFilePath), nextGenFileQualifiedName, messageLog));
        }

        /// <summary>
        /// Utility method that creates and writes output into an xml file.
        /// </summary>
        /// <param name="writer">Writer into which the contents will be written.</param>
        /// <param name="path">The server path to the converted file.</param>
        /// <param name="nextGenFilePath">The path to the converted file.</param>
        /// <param name="messageLog">The message log.</param>
        private static void Output(XmlTextWriter writer, string path, string nextGenFilePath, IMessageLog messageLog)
        {
            // Files with no messages add nothing to the report.
            if (!messageLog.Messages.Any())
            {
                return;
            }

            foreach (var messageEntry in messageLog.Messages)
            {
                // start message entry
                writer.WriteStartElement("Message");

                // write out properties
                CreateMessageEntry(writer,
                    messageEntry.Level.ToString(),
                    messageEntry.MessageId,
                    messageEntry.Text,
                    path,
                    nextGenFilePath,
                    string.Join(",", messageEntry.MessageTags));

                // end message entry

                writer.WriteEndElement();
            }

            // Flushed after each file so written entries reach the stream even if the run stops
            // early.
            writer.Flush();
        }

        /// <summary>
        /// Writes out the properties of the conversion runner to a xml
        /// </summary>
        private static void CreateMessageEntry(XmlTextWriter writer, string severity, string id, string message, string originalFile, string convertedFile, string category )
        {
            // Child element order is fixed; readers of ConversionReport.xml expect this layout.
            writer.WriteStartElement("Severity");
            writer.WriteString(severity);
            writer.WriteEndElement();

            writer.WriteStartElement("Id");
            writer.WriteString(id);
            writer.WriteEndElement();

           

            // The message text goes into the element named Object.
            writer.WriteStartElement("Object");
            writer.WriteString(message);
            writer.WriteEndElement();

            writer.WriteStartElement("OriginalFile");
            writer.WriteString(originalFile);
            writer.WriteEndElement();

            writer.WriteStartElement("ConvertedFile");
            writer.WriteString(convertedFile);
            writer.WriteEndElement();

            writer.WriteStartElement("Category");
            writer.WriteString(category);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Write the first two critical element entries in the XML document.
        /// </summary>
        /// <param name="writer"> Writer into which the elements go. </param>
        private static void WriteFirstEntry(XmlTextWriter writer)
        {
            // The standalone declaration is written before the root element and the message list,
            // which every entry is nested inside.
            writer.WriteStartDocument(true);
            writer.WriteStartElement(ConversionReportHelper.ConversionReport);
            writer.WriteStartElement("ConversionMessages");
        }

        /// <summary>
        /// Last element that we want to write out in the test.
        /// </summary>
        /// <param name="writer">Writer to write to.</param>
        private static void WriteLastEntry(XmlTextWriter writer)
        {
            // Closes the message list, then the root, in reverse of WriteFirstEntry.
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        private XmlTextWriter GetOrCreateXmlTextWriter(ConversionPackage package)
        {
            XmlTextWriter writer = null;

            // The first request for a package opens the file and writes the document header, so
            // the header is written once per package.
            if (!_writers.TryGetValue(package, out writer))
            {
                var fileName = ComputeResultsFilePath(package);
                // Get a valid file stream or back out.
                var fileStream = GetOrCreateFileStream(package, _fileStreams, fileName);
                if (fileStream != null)
                {
                    writer = new XmlTextWriter(fileStream, System.Text.Encoding.UTF8);
                    _writers[package] = writer;
                    WriteFirstEntry(writer);
                }
                else
                {
                    // Can't get a File Stream, back out.
                    return null;
                }
            }

            return writer;
        }

        private string ComputeResultsFilePath(ConversionPackage package)
        {
            return ConversionReportHelper.GetXmlResultsFilePath(ConversionReportHelper.GetConversionReportDirectory(package));
        }
    }
}
