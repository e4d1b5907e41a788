using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// An abstract class that determines if content can participate in remove and provides a method to create
    /// the ResourceChangeDescriptor used for the remove.
    /// </summary>
    /// <remarks>
    /// The <see cref="PlatformPanelEditingServiceProvider"/> aggregates all the services matching this type
    /// (across all packages) then calls <see cref="CanRemove"/> to determine if a specific piece of content
    /// can be removed. If any of the queried services return false for this method then the content cannot be removed.
    ///
    /// If a <see cref="ContentRemovalService"/> is not found for a particular piece of <see cref="ISystemModelContent"/>
    /// then we support removal by default and will create a basic <see cref="ResourceChangeDescriptor"/>.
    /// </remarks>
    public abstract class ContentRemovalService
    {
        /// <summary>
        /// Returns <c>false</c> by default as we should not remove simulated devices.
        /// </summary>
        public virtual bool SupportsSimulatedDevices => false;

        /// <summary>
        /// Returns the <see cref="ResourceChangeDescriptor"/> that we will use to remove this content.
        /// Only called after <see cref="CanRemove"/> returns true.
        /// </summary>
        protected abstract Task<ResourceChangeDescriptor> CreateRemoveResourceChangeDescriptorCoreAsync(ISystemModelContent diagramContent, DocumentEditSite site);

        /// <summary>
        /// Returns true if the specified content can participate in the Remove operation.
        /// </summary>
        public virtual bool CanRemove(ISystemModelContent content)
        {
            // Removal is allowed only where a deployment operation is currently allowed for the
            // content.
            return DiagramDiscoveryUtilities.CanPerformDeploymentOperationForContent(content);
        }

        /// <summary>
        /// This method generates a remove <see cref="ResourceChangeDescriptor"/> for the received content.
        /// <see cref="ISystemModelContent"/> by querying the first content removal service and checking to see if
        /// the queried content <see cref="CanRemove"/>. If there are no services matching the
        /// received content but supports remove, we continue to generate a <c>ResourceChangeDescriptor</c> just
        /// without any <see cref="ContributionDescriptor"/>'s. If the received content does not support remove
        /// <c>null</c> is returned instead.
        /// </summary>
        /// <param name="diagramContent">
        /// Represents the received content that is querying all services and represents the content to remove.
        /// </param>
        /// <param name="site">The site of the request.</param>
        /// <returns>
        /// Returns a usable <see cref="ResourceChangeDescriptor"/> if the received <see cref="ISystemModelContent"/> supports it
        /// or <c>null</c> otherwise (the content does not support remove).
        /// </returns>
        public static Task<ResourceChangeDescriptor> CreateRemoveResourceChangeDescriptorAsync(ISystemModelContent diagramContent, DocumentEditSite site)
        {
            // Only the first service found is consulted. When there is none, removal falls through
            // to the default descriptor below.
            var service = diagramContent.QueryService<ContentRemovalService>().FirstOrDefault();
            var discoveryContent = DiagramDiscoveryUtilities.GetMatchingDiscoveryContentOrSelf(diagramContent);
            // A service that does not support simulated devices is bypassed for simulated content.
            // That content then gets the default remove descriptor, not a null result.
            if (service != null && (service.SupportsSimulatedDevices || !discoveryContent.CheckValueIsTrue(DiscoverySymbols.IsSimulated)))
            {
                // CanRemove gets the discovery content, but the core method gets the original
                // diagram content.
                return service.CanRemove(discoveryContent)
                    ? service.CreateRemoveResourceChangeDescriptorCoreAsync(diagramContent, site)
                    : Task.FromResult<ResourceChangeDescriptor>(null); // Remove is unsupported, return NULL.
            }

            // The default descriptor removes the discovery content, or the content itself if there
            // is no match, and carries no contributions.
            return Task.FromResult(ResourceChangeDescriptor.CreateBuilder()
                .WithMode(ResourceChangeMode.Remove)
                .WithContent(discoveryContent)
                .Build());
        }
    }
}
