using System;
using System.Threading.Tasks;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Service that keeps track of the the status of the session.
    /// </summary>
    public interface IInteractiveSessionStateService
    {
        /// <summary>
        /// Gets a value indicating whether the session has an active connection.
        /// </summary>
        Boolean HasConnection { get; }

        /// <summary>
        /// Raised when the <see cref="CurrentInteractiveSessionState"/> changes. If the state has changed multiple times,
        /// only the relevant last state will be provided.
        /// </summary>
        event EventHandler<InteractiveSessionStateChangedEventArgs> InteractiveSessionStateChanged;
        
        /// <summary>
        /// The current state of the interactive session.
        /// </summary>
        InteractiveSessionState CurrentInteractiveSessionState { get; }

        /// <summary>
        /// The reason for the last disconnection of the session.
        /// </summary>
        String LastDisconnectReason { get; }

        /// <summary>
        /// Requests that the session disconnect. This may be done in an asynchronous manner.
        /// </summary>
        /// <param name="disconnectReason">Provides context for why the session was disconnected.</param>
        Task RequestDisconnectAsync(String disconnectReason);
    }
}
