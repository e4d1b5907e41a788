using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Event args for content execution complete event when using an <see cref="IInteractionProvider"/>.
    /// </summary>
    public class ContentExecutionCompleteEventArgs : EventArgs
    {
        /// <summary>
        /// The completed content is fixed at construction, and handlers cannot replace it.
        /// </summary>
        private readonly Content _completedContent;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="completedContent">The <see cref="Content"/> that has finished executing.</param>
        public ContentExecutionCompleteEventArgs(Content completedContent)
        {
            _completedContent = completedContent;
        }

        /// <summary>
        /// The <see cref="Content"/> that has finished executing.
        /// </summary>
        public Content CompletedContent
        {
            get { return _completedContent; }
        }
    }
}
