using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// EventArgs for a completed build
    /// </summary>
    public class BuildCompletedEventArgs : BuildEventArgs
    {
        /// <summary>
        /// The messages of the build.
        /// </summary>
        public IEnumerable<BuildMessage> Messages { get; }

        /// <summary>
        /// Constructor for <see cref="BuildCompletedEventArgs"/>
        /// </summary>
        public BuildCompletedEventArgs(BuildStatus status, IEnumerable<BuildMessage> messages) : base(status)
        {
            // The caller supplies the final status here. The message sequence is stored as given,
            // not copied.
            Messages = messages;
        }
    }
}
