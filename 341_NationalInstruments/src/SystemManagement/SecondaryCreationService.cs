using NationalInstruments.Core;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Provides a basic implementation of the secondary creation service.
    /// </summary>
    /// <typeparam name="TBackEnd">The type of discovery back end for which this service will be used.</typeparam>
    [StableApi]
    public abstract class SecondaryCreationService<TBackEnd>
    {
        /// <summary>
        /// Creates catalog contents related to a new discovery resource.
        /// </summary>
        /// <param name="backEnd">The back end that discovered the new resource.</param>
        /// <param name="resource">The resource for which to create content.</param>
        /// <param name="context">Provides services for discovery services.</param>
        public abstract void CreateContentForResource(TBackEnd backEnd, IDiscoveryResource resource, IDiscoverySecondaryCreationContext context);
    }
}
