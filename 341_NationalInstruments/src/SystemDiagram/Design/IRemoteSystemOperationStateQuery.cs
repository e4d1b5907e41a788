using System.Collections.Generic;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Answers various queries about the state of remote system operations.
    /// </summary>
    public interface IRemoteSystemOperationStateQuery
    {
        /// <summary>
        /// Returns whether an operation of the specified type, targetting the specified system,
        /// is currently in progress.
        /// </summary>
        bool IsOperationInProgress(RemoteSystemDialogTypes dialogType, RemoteSystemAccessIdentifier identifier);

        /// <summary>
        /// Attempts to locate an in-progress operation of the specified type, targetting the specified system.
        /// </summary>
        bool TryGetInProgressOperation(RemoteSystemDialogTypes dialogType, RemoteSystemAccessIdentifier identifier,
            out IRemoteSystemDialogStateProvider stateProvider);

        /// <summary>
        /// Attempts to fetch all remote system operations currently in progress.
        /// </summary>
        bool TryGetInProgressOperations(out IEnumerable<IRemoteSystemDialogStateProvider> stateProviders);
    }
}
