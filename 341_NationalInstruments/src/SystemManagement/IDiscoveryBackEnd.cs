using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using NationalInstruments.Core;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// A discovery back end: the resources one system holds, refreshed, changed and deployed (written new from
    /// DiscoveryBackEndBase, which implements it, and the calls of the discovery manager and the back ends' users).
    /// </summary>
    public interface IDiscoveryBackEnd : IDisposable
    {
        Type ResourceAccessorInterfaceType { get; }

        string BackEndIdentifier { get; }

        IEnumerable<IDiscoveryResource> Resources { get; }

        string PersistentSystemId { get; }

        AsyncCallbackHandler<DiscoveryResourcesUpdatedEventArgs> AsyncResourcesUpdated { get; set; }

        PlatformSupportType PlatformType { get; }

        Task RefreshAsync();

        Task RefreshResourceAsync(IDiscoveryResource resource);

        IDiscoveryResource PrepareTemporaryResourceForChange(
            ResourceChangeMode changeMode,
            IDiscoveryResource existingResource,
            ResourceDependencyMode dependencyMode);

        Task PrepareForExportAsync();

        Task<ResourceChangeDeploymentResult> DeployResourceChangesAsync();

        Task ExportResourceConfigurationAsync(XmlWriter xmlWriter, CancellationToken cancellationToken);

        IEnumerable<IDiscoveryResource> OrderByDependencies(IEnumerable<IDiscoveryResource> resources);

        IEnumerable<IDiscoveryResource> GetResourceDependencies(IDiscoveryResource resource);

        bool AreResourcesSame(IDiscoveryResource first, IDiscoveryResource second);

        /// <summary>
        /// Gets the data of type <typeparamref name="T"/> that a resource of this back end stands for, or null.
        /// </summary>
        T ResolveResourceToData<T>(IDiscoveryResource resource)
            where T : class;
    }
}
