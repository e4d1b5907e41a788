using System;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// The arguments for a non-specific build event.
    /// </summary>
    public class BuildEventArgs : EventArgs
    {
        /// <summary>
        /// <see cref="BuildStatus" />.
        /// </summary>
        public BuildStatus Status { get; }

        /// <summary>
        /// The timestamp of the event.
        /// </summary>
        public DateTime Timestamp { get; }

        /// <summary>
        /// The description of the event.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="status"><see cref="BuildStatus" />.</param>
        public BuildEventArgs(BuildStatus status)
        {
            // The timestamp is the local time at which the event arguments are created, not the
            // time the event is raised.
            Status = status;
            Timestamp = DateTime.Now;
            // The description starts out empty rather than null; derived classes may replace it.
            Description = string.Empty;
        }
    }
}
