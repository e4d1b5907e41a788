using System.Collections.Generic;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// The arguments for a <see cref="ICodeCompilationService.MessagesReported" /> event.
    /// </summary>
    public class BuildMessagesReportedEventArgs : BuildEventArgs
    {
        /// <summary>
        /// <see cref="BuildMessage" />.
        /// </summary>
        public IEnumerable<BuildMessage> Messages { get; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="messages"><see cref="BuildMessage" />.</param>
        public BuildMessagesReportedEventArgs(IEnumerable<BuildMessage> messages)
        : base(BuildStatus.InProgress)
        {
            // The sequence is stored as given, so a lazy query is evaluated again each time a
            // handler enumerates it.
            Messages = messages;
        }
    }
}
