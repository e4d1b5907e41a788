/*
 * The abstract base lets callers run discovery without knowing the back-end type. The generic
 * subclass casts the back end once and reads its creation services, status services and metadata
 * registry from the composition host in the constructor, then reuses them on every call. Content
 * creation tries tag-matching creation services from heaviest to lightest and stops at the first
 * one that marks the context handled. Secondary creation, modification, connection and change
 * application run all services queried from the content or kind, in reverse query order. Status
 * lookups and refreshes walk tag-matching status services by descending metadata weight and take
 * the first useful answer.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Abstracts away the generic parameter from <see cref="AggregateDiscoveryServiceWrapper{TBackEnd}"/>
    /// </summary>
    internal abstract class AggregateDiscoveryServiceWrapper
    {
        /// <summary>
        /// Wrapper for AggregateDiscoveryService.CreateContentForResource
        /// </summary>
        public abstract void CreateContentForResource(IDiscoveryResource resource, DiscoveryCreationContext context);

        /// <summary>
        /// Wrapper for AggregateDiscoveryService.CreateSecondaryContentForResource
        /// </summary>
        public abstract void CreateSecondaryContentForResource(ISystemModelContent content, IDiscoveryResource resource, DiscoveryCreationContext context);

        /// <summary>
        /// Wrapper for AggregateDiscoveryService.ModifyContentForResource
        /// </summary>
        public abstract void ModifyContentForResource(ISystemModelContent content, IDiscoveryResource resource, IDiscoveryModificationContext context);

        /// <summary>
        /// Wrapper for AggregateDiscoveryService.ConnectContent
        /// </summary>
        public abstract void ConnectContent(IDiscoveryConnectionContext context);

        /// <summary>
        /// Wrapper for AggregateDiscoveryService.ApplyResourceChange
        /// </summary>
        public abstract void ApplyResourceChange(ResourceChangeDescriptor changeDescriptor, ResourceChangeContext context);

        /// <summary>
        /// Wrapper for AggregateDiscoveryService.GetResourceConnectionStatus
        /// </summary>
        public abstract ResourceConnectionStatus GetResourceConnectionStatus(IDiscoveryResource resource);

        /// <summary>
        /// Wrapper for AggregateDiscoveryService.TryRefreshResourceStatus
        /// </summary>
        public abstract bool TryRefreshResourceStatus(IDiscoveryResource resource, IDiscoveryServiceContext context, out Task statusTask);
    }

    /// <summary>
    /// Maintains a container of discoveries services. Optimization for perf to avoid repeated queries on the
    /// composition host for the same<typeparamref name="TBackEnd"/> type.
    /// Used by the <see cref="DiscoveryManagerBase"/>
    /// </summary>
    internal sealed class AggregateDiscoveryServiceWrapper<TBackEnd> : AggregateDiscoveryServiceWrapper
    {
        /// <summary>
        /// Passed as the first argument to every service call; fixed by the cast in the
        /// constructor.
        /// </summary>
        private readonly TBackEnd _resourceBackEnd;
        /// <summary>
        /// Lazy exports, so an instance is created only when its Value is read, and that happens
        /// only after the metadata tag filter has selected it.
        /// </summary>
        private readonly IEnumerable<Lazy<IDiscoveryCreationService<TBackEnd>, IDiscoveryServiceMetadata>> _discoveryCreationServices;
        private readonly IEnumerable<Lazy<ResourceStatusService<TBackEnd>, IServiceProviderMetadataView>> _resourceStatusServices;
        private readonly IMetadataRegistry _metadataRegistry;

        public AggregateDiscoveryServiceWrapper(ICompositionHost host, IDiscoveryBackEnd discoveryBackEnd)
        {
            // A direct cast throws InvalidCastException here if the back end is not a TBackEnd, so
            // a mismatch fails at construction rather than at the first service call.
            _resourceBackEnd = (TBackEnd)discoveryBackEnd;
            _discoveryCreationServices = host.GetExports<IDiscoveryCreationService<TBackEnd>, IDiscoveryServiceMetadata>();
            _resourceStatusServices = host.GetExports<ResourceStatusService<TBackEnd>, IServiceProviderMetadataView>();
            _metadataRegistry = host.GetSharedExportedValue<IMetadataRegistry>();
        }

        public override void CreateContentForResource(IDiscoveryResource resource, DiscoveryCreationContext context)
        {
            // The context may still carry IsHandled from an earlier call. A stale true would end
            // the loop after the first service.
            context.ResetIsHandled();

            // Services are filtered on metadata before Value is read. Ordering by weight means a
            // weighted service reporting 0.9 runs before an unweighted one, which gets the default
            // 0.5.
            foreach (var creationService in _discoveryCreationServices
                .Where(s => AreTagsSupported(s.Metadata, resource.Tags))
                .Select(s => s.Value)
                .OrderByDescending(GetServiceWeight))
            {
                // An InvalidStateException from one service is logged and the next candidate is
                // tried. Any other exception propagates and ends the loop.
                try
                {
                    creationService.CreateContentForResource(_resourceBackEnd, resource, context);

                    // The first service that sets IsHandled wins, and lighter services are never
                    // invoked.
                    if (context.IsHandled)
                    {
                        return;
                    }
                }
                catch (InvalidStateException invalidStateException)
                {
                    Log.ReportErrorInternal(3535975017, invalidStateException.Message);
                }
            }

        }

        private static bool AreTagsSupported(IDiscoveryServiceMetadata metadata, IEnumerable<string> tags)
        {
            // An empty SupportedTags list matches every resource. For example, supported {"usb"}
            // against resource tags {"pxi","usb"} matches, but against {"pxi"} it does not.
            return !metadata.SupportedTags.Any() || metadata.SupportedTags.Intersect(tags).Any();
        }

        /// <summary>
        /// Services that do not implement IWeightedService get 0.5. The weight is requested for
        /// TService, which here is the creation service interface type.
        /// </summary>
        private double GetServiceWeight<TService>(TService service)
        {
            if (service is IWeightedService weightedService)
            {
                return weightedService.GetWeight<TService>();
            }
            return 0.5;
        }

        public override void CreateSecondaryContentForResource(ISystemModelContent content, IDiscoveryResource resource, DiscoveryCreationContext context)
        {
            // All services run in reverse of the QueryService order, and none of them can stop the
            // chain.
            foreach (var service in content.QueryService<SecondaryCreationService<TBackEnd>>().Reverse())
            {
                service.CreateContentForResource(_resourceBackEnd, resource, context);
            }
        }

        public override void ModifyContentForResource(ISystemModelContent content, IDiscoveryResource resource, IDiscoveryModificationContext context)
        {
            foreach (var service in content.QueryService<ResourceChangeService<TBackEnd>>().Reverse())
            {
                service.UpdateContentFromResource(_resourceBackEnd, content, resource, context);
            }
        }

        public override void ConnectContent(IDiscoveryConnectionContext context)
        {
            foreach (var content in context.ChangedOrAddedContent)
            {
                // Each changed or added content is connected by its own connection services, not
                // by services from other content.
                foreach (var connectionProcessService in content.QueryService<IDiscoveryConnectionProcessService<TBackEnd>>().Reverse())
                {
                    connectionProcessService.ConnectContent(content, _resourceBackEnd, context);
                }
            }
        }

        public override void ApplyResourceChange(ResourceChangeDescriptor changeDescriptor, ResourceChangeContext context)
        {
            // The content's kind is preferred. Catalog metadata is used only when the content or
            // its kind is null.
            var kindInfo = changeDescriptor.Content?.Kind;
            if (kindInfo == null)
            {
                // Anytime we don't have content, we should have metadata. All changes should have either content or metadata
                var metadata = _metadataRegistry.GetMetadata(changeDescriptor.CatalogName) as CatalogMetadata;
                if (metadata == null)
                {
                    // Thrown when the catalog name does not resolve to a CatalogMetadata instance,
                    // leaving no kind to query services from.
                    throw new ArgumentException(DiscoveryManagerBase.NoMetadataExceptionMessage);
                }
                kindInfo = metadata.Kind;
            }

            var services = kindInfo.QueryService<ResourceChangeService<TBackEnd>>();
            foreach (var service in services.Reverse())
            {
                service.ApplyChangeToResource(_resourceBackEnd, changeDescriptor, context);
            }
        }

        public override ResourceConnectionStatus GetResourceConnectionStatus(IDiscoveryResource resource)
        {
            // Evaluated lazily, so once a higher-weight service returns a status other than
            // Undefined, lower-weight services are not asked.
            ResourceConnectionStatus status =
                    GetSupportedStatusServices(resource)
                    .Select(service => service.GetResourceConnectionStatus(_resourceBackEnd, resource))
                    .FirstOrDefault(s => s != ResourceConnectionStatus.Undefined);

            // If no service matches, or every matching service answers Undefined, the resource is
            // reported as Connected.
            return status != ResourceConnectionStatus.Undefined ? status : ResourceConnectionStatus.Connected;
        }

        private IEnumerable<ResourceStatusService<TBackEnd>> GetSupportedStatusServices(IDiscoveryResource resource)
        {
            // Rebuilt on each call: filter by tags, sort by metadata weight descending, then
            // instantiate.
            return _resourceStatusServices
                        .Where(s => ResourceStatusTagsAreSupported(s.Metadata, resource.Tags))
                        .OrderByDescending(s => s.Metadata.Weight)
                        .Select(s => s.Value);
        }

        private bool ResourceStatusTagsAreSupported(IServiceProviderMetadataView metadata, IEnumerable<string> tags)
        {
            // Each resource tag is wrapped as a BindingKeyword and matched against the service's
            // provider metadata.
            return BindingKeyword.ShouldBind(tags.Select(t => new BindingKeyword(t)), metadata);
        }

        public override bool TryRefreshResourceStatus(IDiscoveryResource resource, IDiscoveryServiceContext context, out Task statusTask)
        {
            foreach (var service in GetSupportedStatusServices(resource))
            {
                // Only the heaviest service that can refresh is used; its task is returned and
                // later services are skipped.
                if (service.CanRefreshResourceStatus(_resourceBackEnd, resource))
                {
                    statusTask = service.RefreshResourceStatusAsync(_resourceBackEnd, resource, context);
                    return true;
                }
            }
            // A completed task rather than null, so callers can await the result even when no
            // service could refresh.
            statusTask = Task.CompletedTask;
            return false;
        }
    }
}
