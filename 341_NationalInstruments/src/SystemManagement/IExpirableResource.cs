namespace NationalInstruments.SystemManagement
{
    // Written new (declared in no part): the discovery resource that can expire, as ExpirableResourceExtensions reads it.

    /// <summary>
    /// A discovery resource that can be marked as expired; an expired resource is not kept when resources are updated.
    /// </summary>
    public interface IExpirableResource
    {
        /// <summary>
        /// Gets whether the resource has been marked as expired.
        /// </summary>
        bool IsExpired { get; }

        /// <summary>
        /// Marks the resource as expired.
        /// </summary>
        void MarkExpired();
    }
}
