using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Event arguments passed to <see cref="ProgressToken.Progressed"/>
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815: OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "This type is not intended to be sent across apartment boundaries, neither it is declared with Serializable attribute")]
    public class ProgressTokenEventArgs : EventArgs
    {
        /// <summary>
        /// Propagated notifications reuse one args instance, so OriginatingProgressToken is the
        /// token where the start or finish began; whole-token notifications pass null.
        /// </summary>
        internal ProgressTokenEventArgs(ProgressType progressType, ProgressTaskId taskId, ProgressToken? originatingProgressToken)
        {
            ProgressType = progressType;
            TaskId = taskId;
            OriginatingProgressToken = originatingProgressToken;
        }
        
        /// <summary>
        /// The type of progress reported.
        /// </summary>
        public ProgressType ProgressType { get; }
        
        /// <summary>
        /// The task that was finished.
        /// </summary>
        public ProgressTaskId TaskId { get; }

        /// <summary>
        /// Gets the original progress token that made the notification.
        /// Note, because of token dependencies, this is not necessarily the same token the user has registered with...it could be one of the token's
        /// dependencies
        /// </summary>
        public ProgressToken? OriginatingProgressToken { get; }
    }
}
