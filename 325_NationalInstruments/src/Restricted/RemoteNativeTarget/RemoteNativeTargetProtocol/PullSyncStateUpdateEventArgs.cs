using System;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Event arguments carrying the new state of a pull sync.
    /// </summary>
    public class PullSyncStateUpdateEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor of <see cref="PullSyncStateUpdateEventArgs"/>
        /// </summary>
        /// <param name="newState">The new pull sync state.</param>
        public PullSyncStateUpdateEventArgs(PullSyncState newState)
        {
            // The value is fixed at construction; the event args cannot be changed afterwards.
            State = newState;
        }

        /// <summary>
        /// The new pull sync state.
        /// </summary>
        public PullSyncState State { get; }
    }
}
