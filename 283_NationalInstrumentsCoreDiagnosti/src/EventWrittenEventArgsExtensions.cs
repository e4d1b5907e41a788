using System;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Practices.EnterpriseLibrary.SemanticLogging.EventListeners;
using Microsoft.Practices.EnterpriseLibrary.SemanticLogging.Schema;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Core.Diagnostics
{
    /// <summary>
    /// Class that helps working with <see cref="EventWrittenEventArgs"/> and <see cref="EventEntry"/>.
    /// </summary>
    public static class EventWrittenEventArgsExtensions
    {
        /// <summary>
        /// Writes the specified <see cref="EventWrittenEventArgs"/> collection to the file represented by <paramref name="path"/>.
        /// </summary>
        /// <param name="eventData">The event data to write to file.</param>
        /// <param name="path">The location of the file.</param>
        /// <remarks>
        /// The contents of the file is a zip archive that contains a single file: EventData.xml. This XML file contains a serialized
        /// List of EventEntry
        /// </remarks>
        public static void WriteToFile(this IReadOnlyCollection<EventWrittenEventArgs> eventData, string path)
        {
            // The extension check ignores case, so "trace.NIETW" is accepted; any other ending
            // throws before the directory or file is touched.
            if (!path.EndsWith(s_applicationExtension, StringComparison.InvariantCultureIgnoreCase))
            {
                throw new ArgumentException("Path should end with the .nietw extension", nameof(path));
            }

            // Every entry is converted up front, so a failure in message formatting throws before
            // the file is created.
            var assembledEventEntries = eventData.Select(ed => ed.ToEventEntry()).ToList();
            WriteToFileCore(assembledEventEntries, path);
        }

        /// <summary>
        /// Writes the specified <see cref="EventEntry"/> collection to the file represented by <paramref name="path"/>.
        /// </summary>
        /// <param name="eventEntries">The event entries to write to file.</param>
        /// <param name="path">The location of the file.</param>
        /// <remarks>
        /// The contents of the file is a zip archive that contains a single file: EventData.xml. This XML file contains a serialized
        /// List of EventEntry
        /// </remarks>
        public static void WriteToFile(this IReadOnlyCollection<EventEntry> eventEntries, string path)
        {
            if (!path.EndsWith(s_applicationExtension, StringComparison.InvariantCultureIgnoreCase))
            {
                throw new ArgumentException("Path should end with the .nietw extension", nameof(path));
            }

            // The entries are copied into a List, since the serializer is built for List of
            // EventEntry.
            WriteToFileCore(eventEntries.ToList(), path);
        }

        /// <summary>
        /// Converts the <see cref="EventWrittenEventArgs"/> to <see cref="EventEntry"/>.
        /// </summary>
        /// <param name="eventData">the event data to convert</param>
        /// <returns>equivalent <see cref="EventEntry"/></returns>
        public static EventEntry ToEventEntry(this EventWrittenEventArgs eventData)
        {
            // Create a schema with available data
            var entrySchema = new EventSchema(
                eventData.EventId,
                eventData.EventSource.Guid,             // Provider Id
                eventData.EventSource.Name,             // Provider Name
                eventData.Level,
                eventData.Task,
                string.Empty,                           // Task Name (not available)
                eventData.Opcode,
                eventData.EventName,                    // Opcode Name
                eventData.Keywords,
                string.Empty,                           // Keyword Name (not available)
                0,                                      // Version (not available)
                eventData.PayloadNames);

            // Format event message
            string message = eventData.FormatEventMessage();

            // The timestamp is taken at conversion time, not when the event was raised, so entries
            // converted together share nearly the same time.
            return new EventEntry(
                eventData.EventSource.Guid,         // Provider Id
                eventData.EventId,
                message,
                eventData.Payload.ToList(),
                DateTime.Now,
                entrySchema,
                eventData.ActivityId,
                eventData.RelatedActivityId,
                eventData.Opcode
                );
        }

        /// <summary>
        /// Formats the event message.
        /// </summary>
        /// <param name="eventData">The event data.</param>
        /// <returns>The event message</returns>
        public static string FormatEventMessage(this EventWrittenEventArgs eventData)
        {
            // A message template is filled positionally from the payload, so "{0} of {1}" takes
            // the first two payload values; a placeholder beyond the payload count throws
            // FormatException.
            if (!string.IsNullOrEmpty(eventData.Message))
            {
                return string.Format(CultureInfo.InvariantCulture, eventData.Message, eventData.Payload.ToArray());
            }
            else
            {
                // Without a template the message becomes name=value pairs, for example "Count=3,
                // Name=x".
                return string.Join(", ", FormatPayloads(eventData));
            }
        }

        /// <summary>
        /// Writes the specified event entries to the specified file. If the file location already exists, it will be overwritten.
        /// </summary>
        /// <param name="eventEntries">The event entries.</param>
        /// <param name="path">The path to the file to write.</param>
        private static void WriteToFileCore(this IReadOnlyCollection<EventEntry> eventEntries, string path)
        {
            // Ensure that the target directory exists.
            LongPathDirectory.CreateDirectory(LongPath.GetDirectoryName(path));

            // Perform a zip file write operation.
            using (var zipFile = LongPathFile.Create(path))
            using (var zip = new ZipArchive(zipFile, ZipArchiveMode.Create))
            {
                // The archive always holds exactly one entry with this fixed name, and an existing
                // file at the path is replaced.
                var archiveEntry = zip.CreateEntry(s_eventDataFileName);

                var serializer = new XmlSerializer(typeof(List<EventEntry>));
                using (var stream = archiveEntry.Open())
                {
                    // The entry stream must be closed before the archive is disposed so the
                    // compressed data is complete.
                    serializer.Serialize(stream, eventEntries);
                }
            }
        }

        /// <summary>
        /// Formats the payloads.
        /// </summary>
        /// <param name="eventData">The event data.</param>
        /// <returns>The list of formatted strings</returns>
        private static IEnumerable<string> FormatPayloads(EventWrittenEventArgs eventData)
        {
            // Names and values are paired by position; if the counts differ, the extra items on
            // the longer side are dropped.
            var payloadInfo = eventData.PayloadNames.Zip(eventData.Payload);
            return payloadInfo.Select(kvp => $"{kvp.Key}={kvp.Value}");
        }

        #region Fields

        private const string s_applicationExtension = ".nietw";
        private const string s_eventDataFileName = "EventData.xml";

        #endregion
    }
}
