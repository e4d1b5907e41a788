using System;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Provides information about a change to a build's status.
    /// </summary>
    public class BuildEventArgs : EventArgs
    {
        /// <summary>
        /// The status of the build.
        /// </summary>
        public BuildStatus Status { get; }

        /// <summary>
        /// The time at which the event occurred.
        /// </summary>
        public DateTime Timestamp { get; }

        /// <summary>
        /// A description of the event.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Initializes an instance of the <see cref="BuildEventArgs"/> class.
        /// </summary>
        /// <param name="status">The status of the build.</param>
        public BuildEventArgs(BuildStatus status)
        {
            Status = status;
            // The timestamp is local time taken when the event object is created, not when it is
            // raised.
            Timestamp = DateTime.Now;
            // The description starts empty, never null, so subclasses and handlers can append to
            // it or replace it.
            Description = string.Empty;
        }
    }
}
