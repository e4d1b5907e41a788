/*
 * Holds up to 500 log entries in memory for a single batch and can be serialized as a whole.
 * AddEntry refuses to add once the buffer is full instead of growing it, Reset empties it for
 * reuse by BufferPool, and Dump writes each entry's formatted text to a stream as UTF-8.
 */
using NationalInstruments.Skyline.SkylineMessageLibrary.TraceLoggerMessages;
using NationalInstruments.Skyline.MessageBus;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineUtilities.TraceLogging
{
    [Serializable]
    public class LogBuffer : ISerializable
    {
        /// <summary>
        /// The list is preallocated to this size in the constructor, so adding entries up to the
        /// limit does not reallocate.
        /// </summary>
        public const int Capacity = 500;

        readonly List<LogEntry> _entries;

        public int Count
        {
            get { return _entries.Count; }
        }

        public LogBuffer()
        {
            _entries = new List<LogEntry>(Capacity);
        }

        /// <summary>
        /// Restores the entry list saved by GetObjectData under the same "_entries" key; both must
        /// use that key.
        /// </summary>
        protected LogBuffer(SerializationInfo info, StreamingContext context)
        {
            _entries = (List<LogEntry>)info.GetValue("_entries", typeof(List<LogEntry>));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("_entries", _entries, typeof(List<LogEntry>));
        }

        public void Reset()
        {
            _entries.Clear();
        }

        /// <summary>
        /// Returns false and drops the entry when 500 entries are already held, so the caller must
        /// check the result and switch to another buffer.
        /// </summary>
        public bool AddEntry(string moduleName, TracePoint point, LogType logType, string logString)
        {
            bool result = false;
            if (_entries.Count < Capacity)
            {
                _entries.Add(new LogEntry(moduleName, point, logType, logString));
                result = true;
            }
            return result;
        }

        public IEnumerable<LogEntry> Entries
        {
            get { return _entries; }
        }

        public void Dump(Stream outputStream)
        {
            // Entries are written in the order they were added, with no separator beyond the
            // newline each Dump string ends with.
            foreach (var entry in _entries)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(entry.Dump());
                outputStream.Write(bytes, 0, bytes.Length);
            }
        }
    }
}
