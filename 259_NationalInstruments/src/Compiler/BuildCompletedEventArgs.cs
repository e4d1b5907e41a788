using System.Collections.Generic;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// The arguments for a <see cref="ICodeCompilationService.BuildCompleted" /> event.
    /// </summary>
    public class BuildCompletedEventArgs : BuildEventArgs
    {
        /// <summary>
        /// <see cref="BuildMessage" />.
        /// </summary>
        public IEnumerable<BuildMessage> Messages { get; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="status"><see cref="BuildStatus" />.</param>
        /// <param name="messages"><see cref="BuildMessage" />.</param>
        public BuildCompletedEventArgs(BuildStatus status, IEnumerable<BuildMessage> messages)
        : base(status)
        {
            // Unlike the in-progress events, the caller supplies the final status here.
            Messages = messages;
        }
    }
}
