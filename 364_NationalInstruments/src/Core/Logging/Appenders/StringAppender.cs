using System.Text;

namespace NationalInstruments.Core.Logging.Appenders
{
    /// <summary>
    /// Appender for logging messages to an in-memory string, allowing the log data to be accessed as a string.
    /// </summary>
    public sealed class StringAppender : TextAppender
    {
        private const int InitialStringBuilderCapacity = 4096;
        private readonly QueueAppender _entries = new QueueAppender();
        private readonly StringBuilder _stringBuilder = new StringBuilder(InitialStringBuilderCapacity);

        /// <summary>
        /// Handles an event for when a line of text was appended and adds it to a queue for later use.
        /// </summary>
        /// <param name="sender">The object that is attempting to append the line.</param>
        /// <param name="e">Contains arguments used to describe the logging event.</param>
        public override void LineAppended(object sender, LineAppendedEventArgs e)
        {
            // Only queued here; formatting waits for ToString, so the Formatter in effect at read
            // time applies to lines not yet rendered.
            _entries.LineAppended(sender, e);
        }

        /// <summary>
        /// Returns a value that represents the data in this log up to this point in time without clearing it.
        /// </summary>
        /// <returns>A string of all text currently in this log, returned on a per-entry basis.</returns>
        public override string ToString()
        {
            // Draining moves pending lines into the builder, which keeps them, so repeated calls
            // return all text since the last Clear.
            var entries = _entries.DequeueAll();

            // The builder lock keeps two readers from appending their drained batches at the same
            // time.
            lock (_stringBuilder)
            {
                foreach (LineAppendedEventArgs entry in entries)
                {
                    _stringBuilder.AppendLine(Formatter(entry));
                }

                return _stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Clears the internal data and associated buffers created by this appender.
        /// </summary>
        public void Clear()
        {
            // The queue is cleared before the builder, so a line drained in between survives the
            // Clear.
            _entries.Clear();
            lock (_stringBuilder)
            {
                _stringBuilder.Clear();
            }
        }
    }
}
