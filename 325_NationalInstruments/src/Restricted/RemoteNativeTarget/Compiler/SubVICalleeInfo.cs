using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Links a caller node to the subVI it calls; the identifier is nullable, so the callee may be
    /// absent.
    /// </summary>
    internal class SubVICalleeInfo
    {
        private readonly DebugIndex _callerNodeIndex;
        private readonly ServerVIIdentifier? _subVIIdentifier;

        /// <summary>
        /// Gets the index of the Execution Node which made the virtual instrument call.
        /// </summary>
        public DebugIndex CallerNodeIndex
        {
            get { return _callerNodeIndex; }
        }

        /// <summary>
        /// Gets the ServerVIIdentifier of the SubVI which is being called.
        /// </summary>
        public ServerVIIdentifier? SubVIIdentifier
        {
            get { return _subVIIdentifier; }
        }

        internal SubVICalleeInfo(DebugIndex callerNodeIndex, ServerVIIdentifier? subVIIdentifier)
        {
            _callerNodeIndex = callerNodeIndex;
            _subVIIdentifier = subVIIdentifier;
        }
    }
}
