/*
 * Event arguments that carry the identity of the runtime entity being reported; the identity is
 * fixed at construction.
 */
using System;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    internal class StateInfoEventArgs : EventArgs
    {
        public StateInfoEventArgs(IRuntimeEntityIdentity identity)
        {
            Identity = identity;
        }

        public IRuntimeEntityIdentity Identity { get; }
    }
}
