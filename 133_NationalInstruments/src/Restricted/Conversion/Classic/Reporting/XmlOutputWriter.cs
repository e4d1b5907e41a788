/*
 * Writes each package's conversion messages to an XML results file in that package's conversion
 * report directory. The first time a package needs a writer, GetOrCreateXmlTextWriter opens a file
 * stream through FileStreamCache and wraps it in a UTF-8 XmlTextWriter. It stores the writer per
 * package and writes the document start with the ConversionReport and ConversionMessages elements.
 * Each output entry then appends one Message element per message and flushes. When a package
 * completes, its writer is flushed and closed, and CleanUp drops the cached streams and writers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Restricted.Conversion.ConversionReport;
    
namespace NationalInstruments.Restricted.Conversion.Classic.Reporting
{
    // the reporting writers' base (the automated-testing manager's writer base of the same name stands in NationalInstruments.Restricted.Conversion.Classic)
    using BaseOutputWriter = NationalInstruments.Conversion.Classic.Reporting.BaseOutputWriter;

    /// <summary>
    /// This is an Xml writer for output
    /// </summary>
    [Export(typeof(BaseOutputWriter))]
    [PartNotDiscoverable]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    class XmlOutputWriter : OutputEntryQueueOutputWriter
    {
        private readonly FileStreamCache _fileStreamCache = new FileStreamCache();
        /// <summary>
        /// Writers are kept per package so that all entries of a package append to one open
        /// document.
        /// </summary>
        private readonly Dictionary<ConversionPackage, XmlTextWriter> _writers = new Dictionary<ConversionPackage, XmlTextWriter>();
        
        /// <summary>
        /// Emptying the writer map means a later GetOrCreateXmlTextWriter call for any package
        /// builds a new writer.
        /// </summary>
        public override void CleanUp()
        {
            _fileStreamCache.Clear();
            _writers.Clear();
        }

        public override float WeightForProgressInformation => 0.05f;

        protected override bool TryCreateWriter(ConversionPackage package, out IOutputEntryWriter writer)
        {
            writer = null;

            // A package with no next-gen project path, or with a path whose length reaches
            // LVPathHelper.MaxPathLength, gets no XML writer.
            if (package.NextGenProjectPath == null ||
                package.NextGenProjectPath.Length() >= LVPathHelper.MaxPathLength)
            {
                return false;
            }

            var xmlTextWriter = GetOrCreateXmlTextWriter(package);
            // A null writer here means no file stream could be opened for the results path.
            if (xmlTextWriter == null)
                return false;

            writer = new XmlOutputEntryWriter(xmlTextWriter);
            return true;
        }

        private class XmlOutputEntryWriter : IOutputEntryWriter
        {
            private readonly XmlTextWriter _xmlTextWriter;

            public XmlOutputEntryWriter(XmlTextWriter xmlTextWriter)
            {
                _xmlTextWriter = xmlTextWriter;
            }

            public void WriteOutputEntry(OutputEntry outputEntry)
            {
                Output(_xmlTextWriter, outputEntry.Path, outputEntry.NextGenFilePath, outputEntry.MessageLog);
            }
        }

        protected override void OnConversionPackageComplete(ConversionPackage package)
        {
            base.OnConversionPackageComplete(package);

            // Matches by PackageId rather than by key, so a package object other than the stored
            // key but with the same id still finds its writer; with no match, FirstOrDefault
            // returns a default pair whose Value is null.
            var match = _writers.FirstOrDefault(pair => pair.Value != null && pair.Key.PackageId == package.PackageId);
            if (match.Value == null)
                return;
            // Flushing before Close pushes buffered output into the file.
            match.Value.Flush();
            match.Value.Close();
        }

        private XmlTextWriter GetOrCreateXmlTextWriter(ConversionPackage package)
        {
            XmlTextWriter writer;
            // Nothing is stored when the stream is null, so a later call for the same package
            // tries to open it again.
            if (!_writers.TryGetValue(package, out writer))
            {
                string resultsFilePath = ComputeResultsFilePath(package);
                FileStream fileStream = _fileStreamCache.GetOrCreateFileStream(package, resultsFilePath);
                if (fileStream != null)
                {
                    writer = new XmlTextWriter(fileStream, Encoding.UTF8);
                    _writers[package] = writer;
                    // The declaration and the two opening elements are written only once per
                    // writer, right after it is created.
                    WriteFirstEntry(writer);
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
            var outputDirectory = ConversionReportHelper.GetConversionReportDirectory(package);
            return ConversionReportHelper.GetXmlResultsFilePath(outputDirectory);
        }

        private static void Output(XmlTextWriter writer, string path, string nextGenFilePath, IMessageLog messageLog)
        {
            // An empty log writes nothing and skips the flush.
            if (!messageLog.Messages.Any())
                return;

            // Each message becomes a Message element with six children in fixed order; tags are
            // joined with commas, so a message without tags gets an empty Category.
            foreach (ConversionMessage message in messageLog.Messages)
            {
                writer.WriteStartElement("Message");
                CreateMessageEntry(writer, message.Level.ToString(), message.MessageId, message.Text, path, nextGenFilePath,
                    string.Join(",", message.MessageTags));
                writer.WriteEndElement();
            }

            // Flushing after every entry keeps the file up to date while the writer stays open
            // between entries.
            writer.Flush();
        }

        private static void CreateMessageEntry(XmlTextWriter writer, string severity, string id, string message,
            string originalFile, string convertedFile, string category)
        {
            writer.WriteStartElement("Severity");
            writer.WriteString(severity);
            writer.WriteEndElement();

            writer.WriteStartElement("Id");
            writer.WriteString(id);
            writer.WriteEndElement();

            // The Object element holds the message text.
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

        private static void WriteFirstEntry(XmlTextWriter writer)
        {
            // WriteStartDocument(true) writes the XML declaration with standalone set to yes.
            writer.WriteStartDocument(true);
            writer.WriteStartElement(ConversionReportHelper.ConversionReport);
            writer.WriteStartElement("ConversionMessages");
        }

        /// <summary>
        /// Closes ConversionMessages and then ConversionReport, the reverse of the order
        /// WriteFirstEntry opened them, before ending the document.
        /// </summary>
        private static void WriteLastEntry(XmlTextWriter writer)
        {
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }
    }
}
