using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>An interface for test access to resource manager.</summary>
    internal interface ITestDiscoveryManagerAccess
    {
        /// <summary>Gets the associated <see cref="ISystemModelContent"/> for the <paramref name="resource"/></summary>
        /// <param name="resource">The resource to get the byte code content for.</param>
        /// <returns>The associated <see cref="ISystemModelContent"/>.</returns>
        ISystemModelContent GetAssociatedContentForResource(IDiscoveryResource resource);

        /// <summary>Gets all associated contents for the provided resource.</summary>
        /// <param name="resource">The resource to return associated contents for.</param>
        /// <returns>All associated contents for the resource.</returns>
        IEnumerable<ISystemModelContent> GetAllAssociatedContentsForResource(IDiscoveryResource resource);

        /// <summary>Gets the associated <see cref="IDiscoveryResource"/> for the <paramref name="discoveryContent"/></summary>
        /// <param name="discoveryContent">The discovery content to get the associated discovered resource for.</param>
        /// <returns>The associated <see cref="IDiscoveryResource"/>.</returns>
        IDiscoveryResource GetAssociatedResourceForContent(ISystemModelContent discoveryContent);

        /// <summary>Retrieves the requested back end with the specified scope.</summary>
        /// <typeparam name="T">The type of back end to retrieve.</typeparam>
        /// <param name="systemUniqueName">The unique name of the system used to scope the request.</param>
        /// <returns>An instance of type <typeparamref name="T"/> if found, null otherwise.</returns>
        T GetBackEndForScope<T>(String systemUniqueName) where T : IDiscoveryBackEnd;

        /// <summary>Gets the collection of registered back ends.</summary>
        IReadOnlyCollection<IDiscoveryBackEnd> RegisteredBackEnds { get; }

        /// <summary>Event raised when the back end update queue is invoked.</summary>
        event EventHandler<BackEndUpdateProcessedEventArgs> BackEndUpdateProcessed;
    }
}
