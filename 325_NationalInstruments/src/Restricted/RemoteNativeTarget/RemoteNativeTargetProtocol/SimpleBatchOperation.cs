using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Represents a batch operation (atomic change to a LabVIEW system) being sent to the remote
    /// target.
    /// </summary>
    internal abstract class SimpleBatchOperation : BatchOperation<bool>
    {
        protected SimpleBatchOperation(ILogicalSendChannel channel, string description)
            : base(channel, description)
        {
        }

        /// <summary>
        /// Adapter with the plain event-handler signature so it can be subscribed directly to
        /// completion events; any such event counts as success.
        /// </summary>
        protected void SignalCompletion(object sender, EventArgs args)
        {
            SignalCompletion(true);
        }
    }
}
