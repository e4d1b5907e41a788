using System.Collections.Generic;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;

namespace NationalInstruments.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Information about the current state of application execution.
    /// </summary>
    internal struct DebugStateInfo
    {
        /// <summary>
        /// Constructs a <see cref="DebugStateInfo"/> instance with the supplied state and pending frame data.
        /// </summary>
        /// <param name="debugState">The state the system is in, ie: running/paused.</param>
        /// <param name="pendingNodes"> An enumerable set of <see cref="PendingNode"/>s.</param>
        public DebugStateInfo(DebugState debugState, IReadOnlyCollection<PendingNode> pendingNodes)
        {
            DebugState = debugState;
            PendingNodes = pendingNodes;
        }

        /// <summary>
        /// Shortcut to empty instances.
        /// </summary>
        internal static DebugStateInfo Empty => _empty;

        /// <summary>
        /// Unlike default(DebugStateInfo), whose PendingNodes is null, Empty has an empty
        /// collection. Empty always returns this one instance, so every caller shares the same
        /// list.
        /// </summary>
        private static readonly DebugStateInfo _empty = new DebugStateInfo(default(DebugState), new List<PendingNode>());

        /// <summary>
        /// Gets the <see cref="DebugState"/> of the target.
        /// </summary>
        public DebugState DebugState { get; }

        /// <summary>
        /// Gets the <see cref="PendingNode"/>s already waiting to execute at the location of suspension.
        /// </summary>
        public IReadOnlyCollection<PendingNode> PendingNodes { get; }
    }
}
