using NationalInstruments.SystemManagement;
#region Using Directives

#endregion

namespace NationalInstruments.Restricted.SystemManagement
{
    /// <summary>
    /// Event args containing the results of processing a back end's update event.
    /// </summary>
    internal class BackEndUpdateProcessedEventArgs : DiscoveryResourcesUpdatedEventArgs
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the BackEndUpdateProcessedEventArgs class.
        /// </summary>
        public BackEndUpdateProcessedEventArgs(string persistentSystemId, DiscoveryResourcesUpdatedEventArgs processedUpdate)
            : base(processedUpdate.AddedResources, processedUpdate.ChangedResources, processedUpdate.RemovedResources)
        {
            // Only the system ID is stored here; the added, changed and removed resources are
            // taken from the processed update by the base constructor.
            PersistentSystemId = persistentSystemId;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating the persistent ID of the system that fired the update event.
        /// </summary>
        public string PersistentSystemId { get; }

        #endregion
    }
}
