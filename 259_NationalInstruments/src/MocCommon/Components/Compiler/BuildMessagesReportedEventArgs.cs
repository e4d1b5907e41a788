using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// EventArgs for build messages reported during a build
    /// </summary>
    public class BuildMessagesReportedEventArgs : BuildEventArgs
    {
        /// <summary>
        /// The reported messages.
        /// </summary>
        public IEnumerable<BuildMessage> Messages { get; }

        /// <summary>
        /// Constructor for <see cref="BuildMessagesReportedEventArgs"/>
        /// </summary>
        public BuildMessagesReportedEventArgs(IEnumerable<BuildMessage> messages) : base(BuildStatus.InProgress)
        {
            // Reported messages always mean the build is still InProgress. The sequence is stored
            // without copying, so it is enumerated lazily by readers.
            Messages = messages;
        }
    }
}
