using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Provides information about a complete build.
    /// </summary>
    public class BuildCompletedEventArgs : BuildEventArgs
    {
        /// <summary>
        /// All build messages that were reported during compilation, providing a single-location list
        /// of all build messages (which is not provided by any of the outside interfaces).
        /// </summary>
        public IEnumerable<BuildMessage> Messages { get; }

        /// <summary>
        /// Initializes an instance of the <see cref="BuildCompletedEventArgs"/> class.
        /// </summary>
        public BuildCompletedEventArgs(BuildStatus status, IEnumerable<BuildMessage> messages) : base(status)
        {
            // Copy the messages
            Messages = messages;
        }
    }
}
