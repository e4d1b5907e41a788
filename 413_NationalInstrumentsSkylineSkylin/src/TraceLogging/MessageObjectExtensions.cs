/*
 * Turns a LogEntry into the two forms the trace logging code uses: a single text line for console
 * and stream output, and an AuditEntry for the audit trail. Both add an error marker only for
 * LogType.Error and leave the trace point out when its name is null or empty.
 */
using NationalInstruments.Skyline.SkylineMessageLibrary.AuditTrailMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.TraceLoggerMessages;
using NationalInstruments.Skyline.MessageBus;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace NationalInstruments.Skyline.SkylineUtilities.TraceLogging
{
    public static class MessageObjectExtensions
    {
        [SuppressMessage("Globalization", "CA1305:Specify IFormatProvider", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        public static string Dump(this LogEntry entry)
        {
            string formattedTimeStamp;
            // The timestamp is converted to local time and formatted with the invariant culture as
            // year-month-day, two dashes, then the time down to five decimal places of a second.
            formattedTimeStamp = entry.Timestamp.ToLocalTime().ToString("yyyy-MM-dd--HH:mm:ss.fffff", CultureInfo.InvariantCulture);

            // With a trace point, a line reads "time | Module | Point | ERROR - text"; without
            // one, the Point column is dropped and only three columns remain.
            if (!string.IsNullOrEmpty(entry.TracePointName))
            {
                return string.Format("{0} | {1} | {2} | {3}{4}{5}",
                    formattedTimeStamp,
                    entry.ModuleName,
                    entry.TracePointName,
                    entry.Type == LogType.Error ? "ERROR - " : string.Empty,
                    entry.Text,
                    Environment.NewLine);
            }

            return string.Format("{0} | {1} | {2}{3}{4}",
                formattedTimeStamp,
                entry.ModuleName,
                entry.Type == LogType.Error ? "ERROR - " : string.Empty,
                entry.Text,
                Environment.NewLine);
        }

        public static AuditEntry ToAuditTrailEntry(this LogEntry entry)
        {
            // Every entry becomes a "TraceLogged" audit entry whose level is "Error" for error
            // entries and "Info" for all other log types.
            AuditEntry auditEntry = new AuditEntry(entry.Timestamp, "TraceLogged", entry.Type == LogType.Error ? "Error" : "Info");
            // Module "Store" with trace point "Save" gives the originator "Store:Save"; with no
            // trace point it is just "Store".
            auditEntry.Originator = !string.IsNullOrEmpty(entry.TracePointName) ? string.Join(":", entry.ModuleName, entry.TracePointName) : entry.ModuleName;
            auditEntry.Detail = entry.Text;

            return auditEntry;
        }

    }
}
