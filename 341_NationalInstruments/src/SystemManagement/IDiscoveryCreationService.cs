using System.Collections.Generic;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Service interface for creating the system model content of a discovered resource. Generic type parameter
    /// describes the type of back end to pass into CreateContentForResource. The discovery manager tries the
    /// services whose tags the resource carries, highest weight first, until one sets the context's IsHandled.
    /// </summary>
    /// <typeparam name="TBackEnd">The type of the back end.</typeparam>
    public interface IDiscoveryCreationService<TBackEnd>
    {
        /// <summary>
        /// Gets the supported data item tags; a service with none accepts every resource.
        /// </summary>
        IEnumerable<string> SupportedTags { get; }

        /// <summary>
        /// Creates the content for the discovered resource, or associates it with existing content, through the context.
        /// </summary>
        /// <param name="backEnd">The back end that discovered the resource.</param>
        /// <param name="resource">The resource.</param>
        /// <param name="context">The discovery creation context.</param>
        void CreateContentForResource(TBackEnd backEnd, IDiscoveryResource resource, IDiscoveryCreationContext context);
    }
}
