using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Represents a system service that is responsible for mutating resources based on material change or
    /// configuration changes to the content running on the resource.
    /// </summary>
    [StableApi]
    public abstract class ResourceChangeService<TBackEnd>
    {
        /// <summary>
        /// Updates <paramref name="content" />'s values and properties based on <paramref name="resource" />'s computed properties or configuration.
        /// </summary>
        /// <param name="backEnd">The owning backend.</param>
        /// <param name="content">The content to update.</param>
        /// <param name="resource">The resource the content is configured to target.</param>
        /// <param name="context">The discovery modification context.</param>
        public abstract void UpdateContentFromResource(TBackEnd backEnd, ISystemModelContent content, IDiscoveryResource resource, IDiscoveryModificationContext context);

        /// <summary>
        /// Determines whether the service handles a change mode for deploying to an actual device.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <returns>True if the mode is handled by the service.</returns>
        protected abstract bool SupportsChangeModeForDeployment(ResourceChangeMode mode);

        /// <summary>
        /// Called by <see cref="M:NationalInstruments.SystemManagement.ResourceChangeService`1.ApplyChangeToResource(`0,NationalInstruments.SystemManagement.ResourceChangeDescriptor,NationalInstruments.SystemManagement.IResourceChangeContext)" /> only if the mode is supported (as indicated by <see cref="M:NationalInstruments.SystemManagement.ResourceChangeService`1.SupportsChangeModeForDeployment(NationalInstruments.SystemManagement.ResourceChangeMode)" />).
        /// </summary>
        /// <param name="backEnd">The owning backend.</param>
        /// <param name="changeDescriptor">The change descriptor.</param>
        /// <param name="resource">The resource to mutate.</param>
        /// <param name="context">The change context.</param>
        protected abstract void ApplyChangeToResourceCore(TBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, IDiscoveryResource resource, IResourceChangeContext context);

        /// <summary>
        /// Applies <paramref name="changeDescriptor" /> to <paramref name="backEnd" />.
        /// </summary>
        /// <param name="backEnd">The owning backend.</param>
        /// <param name="changeDescriptor">The change descriptor.</param>
        /// <param name="context">The change context.</param>
        public void ApplyChangeToResource(TBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, IResourceChangeContext context)
        {
            // Unsupported modes are ignored silently, so a service sees only descriptors it has
            // declared support for.
            if (SupportsChangeModeForDeployment(changeDescriptor.Mode))
            {
                // Resource comes from the context's per-descriptor record and is null when none
                // was recorded, so ApplyChangeToResourceCore must handle a null resource.
                var resource = context.GetAssociatedResourceForDifference(changeDescriptor);
                ApplyChangeToResourceCore(backEnd, changeDescriptor, resource, context);
            }
        }
    }

    /// <summary>
    /// Represents a system service that is capable of refreshing the status of a resource.
    /// </summary>
    public abstract class ResourceStatusService<TBackEnd>
    {
        /// <summary>
        /// Gets the status of a resource.
        /// </summary>
        /// <param name="backEnd">The owning backend.</param>
        /// <param name="resource">The resource to query status.</param>
        /// <returns>A <see cref="T:NationalInstruments.SystemManagement.ResourceConnectionStatus" /> value that represents the status of the resource.</returns>
        public abstract ResourceConnectionStatus GetResourceConnectionStatus(TBackEnd backEnd, IDiscoveryResource resource);

        /// <summary>
        /// Determines whether or not the status of a resource can be performed.
        /// </summary>
        public abstract bool CanRefreshResourceStatus(TBackEnd backEnd, IDiscoveryResource resource);

        /// <summary>
        /// Refreshes the status of a resource.
        /// </summary>
        public abstract Task RefreshResourceStatusAsync(TBackEnd backEnd, IDiscoveryResource resource, IDiscoveryServiceContext context);
    }
}
