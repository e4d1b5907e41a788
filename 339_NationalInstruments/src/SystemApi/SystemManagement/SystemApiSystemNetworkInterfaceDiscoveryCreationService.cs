using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    ///     Service that handles discovery creation for network interfaces under SystemAPI.
    /// </summary>
    [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
    [ExportMetadata("SupportedTags", new[] { "nisyscfg" })]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class SystemApiSystemNetworkInterfaceDiscoveryCreationService : IDiscoveryCreationService<ISystemApiBackEnd>
    {
        /// <summary>
        ///     Gets the tags supported by this service.
        /// </summary>
        public IEnumerable<string> SupportedTags
        {
            get
            {
                yield return "nisyscfg";
            }
        }

        /// <summary>
        ///     Adds network interface content for this resource.
        /// </summary>
        /// <param name="backEnd">Backend to interact with.</param>
        /// <param name="resource">System information resource to handle.</param>
        /// <param name="context">Discovery context to add information to.</param>
        public void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoveryCreationContext context)
        {
            var bag = backEnd.GetBagForResource(resource);
            // Only bags that advertise the network interface service produce content. Missing bags
            // are skipped too.
            if (bag == null || bag.HasService(ServiceType.LocalNetInterface) == false)
            {
                return;
            }

            var systemContent = context.GetAssociatedContentForResource(backEnd.SystemResource);

            // Find the ethernet connector of the system
            var ethernetConnector = (systemContent?.SelfAndDescendantContent.OfType<IProcess>() ?? Enumerable.Empty<IProcess>())
                .OfKind<EthernetConnectorKind>().FirstOrDefault();
            if (ethernetConnector == null)
            {
                return;
            }

            // The first network interface under the connector that has no resource yet is reused
            // before any new one is created. This keeps repeated discovery from duplicating
            // interfaces.
            var networkInterface = ethernetConnector.Subprocesses.OfKind<NetworkInterfaceKind>().FirstOrDefault(ec => context.IsContentAssociated(ec) == false);
            if (networkInterface != null)
            {
                context.AssociateResourceWithExistingContent(resource, networkInterface, bag.GetDiscoveryAddressItemUniqueName());
            }
            else
            {
                // When every existing interface is already taken, a new one is created under the
                // system's first Ethernet connector.
                context.CreateContentForResource(resource, NetworkInterfaceCatalogItem.Name,
                    bag.GetDiscoveryAddressItemUniqueName(), ethernetConnector);
            }
        }
    }
}
