using System.Diagnostics;

namespace NationalInstruments.MeasurementStudio.Win32
{
    /// <summary>
    /// Writes entries to the Windows application event log.
    /// </summary>
    public static class EventLog
    {
        /// <summary>
        /// Writes an error entry under the Measurement Studio source.
        /// </summary>
        public static void Write(string message)
        {
            Write(PublicResources.MeasurementStudio, message, EventLogEntryType.Error);
        }

        /// <summary>
        /// Writes an entry of the given type under the given source.
        /// </summary>
        public static void Write(string source, string message, EventLogEntryType type)
        {
            ParameterCheck.ValidateNotEmpty(source, "source");
            System.Diagnostics.EventLog.WriteEntry(source, message, type);
        }
    }
}
