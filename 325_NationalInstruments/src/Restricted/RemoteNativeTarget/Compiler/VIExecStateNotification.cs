using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Notificaton that indicates that the execution state of the VI has changed.
    /// </summary>
    internal class VIExecStateNotification
    {
        /// <summary>
        /// Gets or sets the execution state.
        /// </summary>
        public ExecutionState ExecutionState { get; set; }

        /// <summary>
        /// Gets or sets the old execution state (prior to this notification).
        /// </summary>
        public ExecutionState OldExecutionState { get; set; }
    }
}
