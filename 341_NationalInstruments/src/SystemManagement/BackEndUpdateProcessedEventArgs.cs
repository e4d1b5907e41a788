namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Internal event data on back end update processing.
    /// </summary>
    internal sealed class BackEndUpdateProcessedEventArgs : DiscoveryResourcesUpdatedEventArgs
    {
        /// <summary>
        /// Creates a new instance of the <see cref="BackEndUpdateProcessedEventArgs"/> class.
        /// </summary>
        /// <param name="persistentSystemId">Persistent system id of system adapter.</param>
        /// <param name="processedUpdate">Processed update data.</param>
        public BackEndUpdateProcessedEventArgs(string persistentSystemId, DiscoveryResourcesUpdatedEventArgs processedUpdate)
            : base(processedUpdate.AddedResources, processedUpdate.ChangedResources, processedUpdate.RemovedResources, processedUpdate.ResourcesRequiringRefresh)

        {
            // The base resource collections are taken from processedUpdate by reference and are
            // not copied. processedUpdate must be non-null, because the base call dereferences it.
            PersistentSystemId = persistentSystemId;
        }

        /// <summary>
        /// Gets system adapter persistent system id.
        /// </summary>
        public string PersistentSystemId { get; }
    }
}
