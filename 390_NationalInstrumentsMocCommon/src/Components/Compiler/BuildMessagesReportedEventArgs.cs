using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Represents messages reported during a build.
    /// </summary>
    public class BuildMessagesReportedEventArgs : BuildEventArgs
    {
        /// <summary>
        /// The messages being reported
        /// </summary>
        public IEnumerable<BuildMessage> Messages { get; }

        /// <summary>
        /// Initializes an instance of the <see cref="BuildMessagesReportedEventArgs"/> class.
        /// </summary>
        /// <param name="messages">The messages being reported.</param>
        public BuildMessagesReportedEventArgs(IEnumerable<BuildMessage> messages) : base(BuildStatus.InProgress)
        {
            // The sequence is stored by reference and not enumerated here, so a lazy sequence runs
            // again on every read.
            Messages = messages;
        }
    }
}
