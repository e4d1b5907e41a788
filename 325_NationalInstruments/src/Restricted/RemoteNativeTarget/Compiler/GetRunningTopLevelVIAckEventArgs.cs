/*
 * Event data carrying the server-side identifier of the top-level VI reported as running, set once
 * in the constructor.
 */
using System;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class GetRunningTopLevelVIAckEventArgs : EventArgs
    {
        public GetRunningTopLevelVIAckEventArgs(ServerVIIdentifier runningTopLevelServerVIID)
        {
            RunningTopLevelServerVIID = runningTopLevelServerVIID;
        }

        /// <summary>
        /// Get-only, so it cannot change after construction.
        /// </summary>
        internal ServerVIIdentifier RunningTopLevelServerVIID { get; }
    }
}
