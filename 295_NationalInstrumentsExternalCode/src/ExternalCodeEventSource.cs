using System;
using System.Diagnostics.Tracing;
using NationalInstruments.Core;

namespace NationalInstruments.ExternalCode
{
    /// <summary>
    /// Event source for ExternalCode package.
    /// </summary>
    [EventSource(Name = "NI-ExternalCode")]
    public sealed class ExternalCodeEventSource : EventSourceBase
    {
        /// <summary>
        /// Lazy creation builds one shared instance on first use, in a thread-safe way.
        /// </summary>
        private static readonly Lazy<ExternalCodeEventSource> _log = new Lazy<ExternalCodeEventSource>(() => new ExternalCodeEventSource());

        /// <summary>
        /// Gets event source name.
        /// </summary>
        /// <remarks>Also used to obtain ID in global scope from root assembly resource file.</remarks>
        public const string EventSourceName = "NI-ExternalCode";

        /// <summary>
        /// Gets an instance of the event source.
        /// </summary>
        public static ExternalCodeEventSource Log
        {
            get { return _log.Value; }
        }

        /// <summary>
        /// Event keyword definitions
        /// </summary>
        public static class Keywords
        {
            /// <summary>
            /// Tracing related to code node creation
            /// </summary>
            public const EventKeywords DotNetTypeExport = (EventKeywords)(1L << 0);
        }

        public enum TraceEventId
        {
            /// <summary>
            /// The None task indicates no detail is available.
            /// </summary>
            None = 0,

            /// <summary>
            /// Indicates that trace of .Net type export has started.
            /// </summary>
            DotNetTypeExportStart = 1,

            /// <summary>
            /// Indicates that trace of .Net type export has stopped.
            /// </summary>
            DotNetTypeExportStop = 2
        }

        #region Events

        /// <summary>
        /// The event id passed to WriteEvent must equal the id in the attribute, and the argument
        /// list must match the method's parameters.
        /// </summary>
        [Event((int)TraceEventId.DotNetTypeExportStart, Level = EventLevel.Informational, Keywords = Keywords.DotNetTypeExport,
            Message = "assemblyName {0} export start")]
        private void TypeExportStart(string assemblyName)
        {
            WriteEvent((int)TraceEventId.DotNetTypeExportStart, assemblyName);
        }

        [Event((int)TraceEventId.DotNetTypeExportStop, Level = EventLevel.Informational, Keywords = Keywords.DotNetTypeExport,
            Message = "assemblyName {0} export stop")]
        private void TypeExportStop(string assemblyName)
        {
            WriteEvent((int)TraceEventId.DotNetTypeExportStop, assemblyName);
        }

        #endregion

        #region NonEvents

        /// <summary>
        /// NonEvent keeps this wrapper out of the manifest. It checks IsEnabled first so no event
        /// is written when nobody is listening for this keyword.
        /// </summary>
        [NonEvent]
        internal void DotNetTypeExportStarted(string assemblyName)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.DotNetTypeExport))
            {
                TypeExportStart(assemblyName);
            }
        }

        [NonEvent]
        internal void DotNetTypeExportStopped(string assemblyName)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.DotNetTypeExport))
            {
                TypeExportStop(assemblyName);
            }
        }

        #endregion
    }
}
