using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A basic <see cref="IDebugMessage"/> implementation.
    /// </summary>
    public class DebugMessage : IDebugMessage
    {
        /// <summary>
        /// Constructs a debug message.
        /// </summary>
        public DebugMessage(string source, DebugMessageSeverity severity, string message)
            : this(source, severity, message, false)
        {
        }


        /// <summary>
        /// Constructs a debug message.
        /// </summary>
        public DebugMessage(string source, DebugMessageSeverity severity, string message, bool highlightSource)
        {
            Source = source;
            // Uses local time taken when the message is created, not when it is shown.
            Timestamp = DateTime.Now;
            Severity = severity;
            Message = message;
            HighlightSource = highlightSource;
        }


        /// <summary>
        /// Gets the source of the message.
        /// </summary>
        public string Source { get; private set; }


        /// <summary>
        /// Gets the timestamp for the message.
        /// </summary>
        public DateTime Timestamp { get; private set; }


        /// <summary>
        /// Gets the severity of the message.
        /// </summary>
        public DebugMessageSeverity Severity { get; private set; }


        /// <summary>
        /// Gets the message.
        /// </summary>
        public string Message { get; private set; }


        /// <summary>
        /// Gets whether or not the source of the message should be highlighted.
        /// </summary>
        public bool HighlightSource { get; private set; }
    }
}
