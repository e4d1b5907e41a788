using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Resource refresh service for systems that can be populated from the system API.
    /// </summary>
    [Export(typeof(ResourceStatusService<ISystemApiBackEnd>))]
    [Weight(.1)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SystemApiResourceStatusService : ResourceStatusService<ISystemApiBackEnd>
    {
        #region Resource Status Override

        /// <summary>
        /// Gets <see cref="ISystemApiResourceStatusOverride"/> implementation to include in compositions.
        /// </summary>
        [Import(AllowDefault = true)]
        private ISystemApiResourceStatusOverride ResourceStatusOverride { get; set; }

        #endregion

        #region Status Refresh

        /// <summary>
        /// Gets the list of <see cref="AttributeTag"/> properties that will be populated in the refresh status operation.
        /// </summary>
        protected virtual IEnumerable<AttributeTag> RefreshStatusTagsToPopulate => Enumerable.Empty<AttributeTag>();

        #endregion
        #region ResourceStatusService

        /// <summary>
        /// Gets the resource connection status for the given backend and resource.
        /// </summary>
        /// <param name="backEnd">The back end.</param>
        /// <param name="resource">The resource.</param>
        /// <returns>The resource connection status for the given backend and resource.</returns>
        /// <seealso cref="ResourceStatusService{TBackEnd}.GetResourceConnectionStatus(TBackEnd,IDiscoveryResource)" />
        public override ResourceConnectionStatus GetResourceConnectionStatus(ISystemApiBackEnd backEnd,
            IDiscoveryResource resource)
        {
            var bag = backEnd.GetBagForResource(resource);

            // An override that returns NoStatus, or no override being composed, falls back to the
            // present-status check.
            var status = ResourceStatusOverride?.GetDefaultResourceConnectionStatus(bag) ?? ResourceConnectionStatus.NotSpecified;
            if (status != ResourceConnectionStatus.NotSpecified)
            {
                return status;
            }

            return DefaultResourceConnectionStatus(bag);
        }

        private ResourceConnectionStatus DefaultResourceConnectionStatus(IReadOnlyPropertyBag bag)
        {
            // Only InUse and CorrectAddressAndModel count as connected. Every other present status
            // reports NotConnected.
            return bag.ItemPresentStatusIsReadyForUse() ? ResourceConnectionStatus.Connected :
                ResourceConnectionStatus.Disconnected;
        }

        /// <summary>
        /// Returns a value indicating whether the resource's status can be refreshed.
        /// </summary>
        /// <param name="backEnd">The back end.</param>
        /// <param name="resource">The resource.</param>
        /// <returns>
        /// <see langword="true" /> if the resource's status can be refreshed; otherwise, <see langword="false" />.
        /// </returns>
        /// <seealso cref="ResourceStatusService{TBackEnd}.CanRefreshResourceStatus(TBackEnd,IDiscoveryResource)" />
        public override bool CanRefreshResourceStatus(ISystemApiBackEnd backEnd,
            IDiscoveryResource resource)
        {
            return true;
        }

        /// <summary>
        /// Refreshes the status of the specified resource.
        /// </summary>
        /// <param name="backEnd">The back end.</param>
        /// <param name="resource">The resource.</param>
        /// <param name="context">Discovery service context that has access to the current session and associations.</param>
        /// <returns>
        /// A task that refreshes the resource's status.
        /// </returns>
        /// <seealso cref="ResourceStatusService{TBackEnd}.RefreshResourceStatusAsync(TBackEnd, IDiscoveryResource,IDiscoveryServiceContext)" />
        /// <remarks>If the returned <see cref="Task" /> is still running when the status is disposed, the task will be aborted.</remarks>
        public override Task RefreshResourceStatusAsync(ISystemApiBackEnd backEnd,
            IDiscoveryResource resource,
            IDiscoveryServiceContext context)
        {
            var content = context.GetAssociatedContentForResource(resource);
            // Skipping the refresh while a deployment is in progress completes at once and leaves
            // the current status unchanged.
            if (content != null && DeploymentOperationStatusTracker.Instance.IsOperationInProgress(content))
            {
                // The populate refresh may not play nicely with actively deploying resources. So short circuit in that case.
                return Task.CompletedTask;
            }

            // With the default empty tag list, the refresh populates no extra attributes beyond
            // the backend's own behaviour.
            return backEnd.ExecutePopulateRefreshAsync(resource, RefreshStatusTagsToPopulate);
        }

        #endregion
    }
}
