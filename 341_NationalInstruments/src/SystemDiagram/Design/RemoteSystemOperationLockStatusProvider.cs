using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Lock Status Provider for a remote system operation.
    /// </summary>
    public sealed class RemoteSystemOperationLockStatusProvider : ILockStatusProvider
    {
        /// <summary>
        /// Gets the lock status object for the specified target object. 
        /// </summary>
        /// <param name="content">Content to which to get the lock status.</param>
        /// <returns>Lock Status information.</returns>
        public ILockStatus GetLockStatus(ISystemModelContent content)
        {
            // Unrooted content has no curator host to query, so it is always reported unlocked.
            if (content.IsRooted())
            {
                var requestQueryService = content.Curator.Host.GetSharedExportedValueOrDefault<IRemoteSystemOperationStateQuery>();
                // With no state query service, or no operation in progress, the content stays
                // unlocked.
                if (requestQueryService != null && requestQueryService.TryGetInProgressOperations(out var values))
                {
                    var controller = GetControllerFromSystem(content);
                    // When no controller is found, the identifier stays null and no operation
                    // matches it below.
                    var systemAccessService = controller?.QueryService<IRemoteSystemAccessInformationService>().FirstOrDefault();
                    var systemAccessIdentifier = systemAccessService?.GetAccessIdentifier(controller);
                    var systemAccessOperation = values.FirstOrDefault(p => p.SystemIdentifier.Equals(systemAccessIdentifier));
                    // Only an operation that has not yet succeeded holds the lock. Once it
                    // succeeds, the system unlocks even while the operation is still listed.
                    if (systemAccessOperation != null && systemAccessOperation.Operation.State != MultistageDialogState.Succeeded)
                    {
                        return new RemoteSystemOperationLockStatus(systemAccessOperation);
                    }
                }
            }

            return LockStatus.Unlocked;
        }

        /// <summary>
        /// Returns the first content, the given one included, that counts as a system controller,
        /// or null if none does.
        /// </summary>
        private static ISystemModelContent GetControllerFromSystem(ISystemModelContent content)
        {
            if (content is null)
            {
                return null;
            }

            return content.SelfAndDescendantContent.FirstOrDefault(DiscoveryUtilities.IsSystemController);
        }

        /// <summary>
        /// Always locked, with reason UpdatingSoftware. The lock source name is taken from the
        /// operation's system name when the status is created.
        /// </summary>
        private sealed class RemoteSystemOperationLockStatus : ILockStatus
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="RemoteSystemOperationLockStatus"/> class.
            /// </summary>
            /// <param name="stateProvider">State provider for an in progress remote system operation.</param>
            public RemoteSystemOperationLockStatus(IRemoteSystemDialogStateProvider stateProvider)
            {
                LockSourceName = stateProvider.SystemName;
            }

            /// <inheritdoc />
            public bool IsLocked => true;

            /// <inheritdoc />
            public string LockSourceName { get; }

            /// <inheritdoc />
            public LockReason LockReason => LockReason.UpdatingSoftware;
        }
    }
}
