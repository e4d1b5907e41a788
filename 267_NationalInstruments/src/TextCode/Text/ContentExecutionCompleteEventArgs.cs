using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Represents the event args for the ContentExecutionComplete event.
    /// </summary>
    public class ContentExecutionCompleteEventArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor and read-only afterwards. A null content is accepted and
        /// handed through unchanged.
        /// </summary>
        private readonly Content _completedContent;

        /// <summary>
        /// Constructor used to create an instance of the event args.
        /// </summary>
        /// <param name="completedContent">The content for which execution completed.</param>
        public ContentExecutionCompleteEventArgs(Content completedContent)
        {
            _completedContent = completedContent;
        }

        /// <summary>
        /// The content for which execution completed.
        /// </summary>
        public Content CompletedContent
        {
            get { return _completedContent; }
        }
    }
}
