using System;
using System.Threading;
using System.Globalization;

namespace NationalInstruments.Core.Logging
{
    /// <summary>
    /// Provides base functionality for arguments passed to logging event subscribers.
    /// </summary>
    public abstract class LoggingEventArgs : EventArgs
    {
        /// <summary>
        /// Both caches are filled on first read and never reset, so an override of DisplayTitle or
        /// DisplayMessage must not change its result after construction.
        /// </summary>
        string _stringRepresentationCached;
        string _fullMessageCached;

        /// <summary>
        /// Creates a new instance of LoggingEventArgs.
        /// </summary>
        /// <param name="time">The time at which the log entry was created.</param>
        /// <param name="thread">The thread that created this log entry.</param>
        /// <param name="source">The log that created this log entry.</param>
        /// <param name="message">The log entry's message.</param>
        protected LoggingEventArgs(DateTime time, Thread thread, ILog source, string message)
        {
            Time = time;
            Thread = thread;
            Source = source;
            Message = message;
        }

        /// <summary>
        /// Gets the time that the event was created.
        /// </summary>
        public DateTime Time { get; private set; }

        /// <summary>
        /// Gets the offset from the start of the application when this event occurred.
        /// </summary>
        public TimeSpan TimeOffsetFromStart { get { return Time.Subtract(Log.StartTime); } }

        /// <summary>
        /// Gets the thread on which the event took place.
        /// </summary>
        public Thread Thread { get; private set; }

        /// <summary>
        /// Gets the log object that initiated this event.
        /// </summary>
        public ILog Source { get; private set; }

        /// <summary>
        /// Gets the log entry's message.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Gets a title to display to represent this event.
        /// </summary>
        public virtual string DisplayTitle { get { return string.Empty; } }

        /// <summary>
        /// Gets a message to display to represent this event.
        /// </summary>
        public virtual string DisplayMessage { get { return Message; } }

        /// <summary>
        /// Gets a combined title and message for displaying this event.
        /// </summary>
        public string FullMessage
        {
            get
            {
                if (_fullMessageCached == null)
                {
                    // An empty or null title drops the ": " separator, so plain lines show the
                    // message alone.
                    if (string.IsNullOrEmpty(DisplayTitle))
                    {
                        _fullMessageCached = DisplayMessage;
                    }
                    else
                    {
                        _fullMessageCached = DisplayTitle + ": " + DisplayMessage;
                    }
                }

                return _fullMessageCached;
            }
        }

        /// <summary>
        /// Returns a string representation of the information carried by this
        /// event arguments type. This is how the logged event will appear in a log file.
        /// </summary>
        /// <returns>
        /// A string representation of the logging event arguments.
        /// </returns>
        public sealed override string ToString()
        {
            if (_stringRepresentationCached == null)
            {
                // Example: an offset of 65.432 seconds, source "App.Net" and message "done" gives
                // "+065.432 App.Net >> done". Seconds are padded to three digits but not capped,
                // so 1234 seconds prints as "+1234." followed by the milliseconds.
                TimeSpan timeOffset = TimeOffsetFromStart;
                string fullMessage = FullMessage;
                // A multi-line message starts on its own line after ">>>>" rather than running on
                // from the prefix.
                string arrows = fullMessage.Contains("\n") ? ">>>>" + Environment.NewLine : ">> ";
                // Source must not be null, since its FullName is read here. The invariant culture
                // keeps the numbers the same on every machine.
                _stringRepresentationCached = string.Format(
                    CultureInfo.InvariantCulture,
                    "+{0:000}.{1:000} {2} {3}{4}",
                    (int)timeOffset.TotalSeconds,
                    timeOffset.Milliseconds,
                    Source.FullName,
                    arrows,
                    fullMessage);
            }

            return _stringRepresentationCached;
        }
    }
}
