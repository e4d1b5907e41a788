/*
 * Captures one log entry with the creating thread's local time and managed thread id, and renders
 * it as one invariant-culture line.
 */
using System;
using System.Threading;

namespace NationalInstruments.Logging
{
    /// <summary>One log message, stamped with the time and thread that sent it.</summary>
    public sealed class NILogMessage
    {
        public NILogMessage(NILogMessageLevel level, string category, string message)
        {
            Level = level;
            Category = category;
            Message = message;
            // Stamped at construction, so the time is when the message is created, not when a
            // logger handles it.
            TimeStamp = DateTime.Now;
            ThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        public NILogMessageLevel Level { get; }

        public string Category { get; }

        public string Message { get; }

        public DateTime TimeStamp { get; }

        public int ThreadId { get; }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:O} [{1}] {2} {3}: {4}", TimeStamp, ThreadId, Level, Category, Message);
        }
    }
}
