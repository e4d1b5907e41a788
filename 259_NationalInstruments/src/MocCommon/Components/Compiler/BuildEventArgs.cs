using System;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Base EventArgs for component build events
    /// </summary>
    public class BuildEventArgs : EventArgs
    {
        /// <summary>
        /// The build status.
        /// </summary>
        public BuildStatus Status { get; }

        /// <summary>
        /// The time the event was created.
        /// </summary>
        public DateTime Timestamp { get; }

        /// <summary>
        /// A description of the event.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Constructor for <see cref="BuildEventArgs"/>
        /// </summary>
        public BuildEventArgs(BuildStatus status)
        {
            // Timestamp is the local time at construction, not the time the event is raised.
            // Description starts empty rather than null.
            Status = status;
            Timestamp = DateTime.Now;
            Description = string.Empty;
        }
    }
}
