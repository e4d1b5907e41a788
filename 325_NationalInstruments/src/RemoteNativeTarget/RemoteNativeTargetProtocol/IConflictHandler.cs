using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Handles any conflicts found during attempts to attach to a remote target.
    /// </summary>
    public interface IConflictHandler
    {
        /// <summary>
        /// This event is raised whenever a conflict occurs with the remote target.
        /// </summary>
        event EventHandler<ConflictDetectedEventArgs> ConflictDetected;

        /// <summary>
        /// Notifies the remote target manager that a conflict has occurred. Returns the action that the remote target
        /// manager should take to resolve the conflict.
        /// </summary>
        /// <param name="conflictType">The <see cref="ConflictType"/> that the user is being asked to resolve.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The <see cref="ConflictResolutionOption"/>.</returns>
        Task<ConflictResolutionOption> NotifyConflictAndGetResolutionAsync(ConflictType conflictType, CompileCancellationToken cancellationToken);
    }
}
