/*
 * When discovery reports a network configuration resource, this shared export for the
 * "NetworkConfiguration" tag attaches it to a network interface under the first Ethernet connector
 * process found among the system controller and its descendants. It reuses the first interface
 * there that is not yet associated with any resource, and otherwise creates a new interface from
 * the catalog item under that connector. Either way, the configuration's MAC address is passed
 * along with the resource. It does nothing when the system id is "localhost", when the back end
 * has no configuration for the resource, or when no connector is found.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    ///     Manages the association of EthernetInterface processes when NetworkConfigurations are discovered
    /// </summary>
    [Export(typeof(IDiscoveryCreationService<INetworkConfigurationBackEnd>))]
    [ExportMetadata("SupportedTags", new string[] { "NetworkConfiguration" })]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class DefaultNetworkInterfaceDiscoveryCreationService : IDiscoveryCreationService<INetworkConfigurationBackEnd>
    {

        /// <summary>
        /// Gets the supported tags.
        /// </summary>
        /// <value>
        /// The supported tags.
        /// </value>
        public IEnumerable<string> SupportedTags => "NetworkConfiguration".ToEnumerable();

        #region IDiscoveryCreationService Members

        /// <summary>
        /// Creates the content for resource.
        /// </summary>
        /// <param name="backEnd">The back end.</param>
        /// <param name="resource">The resource.</param>
        /// <param name="context">The discovery creation context.</param>
        public void CreateContentForResource(INetworkConfigurationBackEnd backEnd, IDiscoveryResource resource,
            IDiscoveryCreationContext context)
        {
            var persistentSystemId = context.PersistentSystemId;
            // The literal "localhost" system id is skipped entirely, so no interface content is
            // created or associated for it.
            if (persistentSystemId == "localhost")
            {
                // Do not create content
                return;
            }
            var networkConfiguration = backEnd.GetNetworkConfigurationForResource(resource);
            // A resource that the back end has no configuration for gets no content at all.
            if (networkConfiguration == null)
            {
                return;
            }

            // The null-conditional turns a system with no controller into a null result, which the
            // check below handles. Only the first matching connector is used, even if several
            // exist.
            var ethernetConnectors = context.GetControllerOfSystem()
                ?.SelfAndDescendantContent.OfType<IProcess>().OfKind<EthernetConnectorKind>()
                .FirstOrDefault();

            if (ethernetConnectors == null)
            {
                return;
            }

            // Existing interfaces are filled before new ones are made. Each call consumes at most
            // one unassociated interface, so repeated discoveries fill them in order.
            var unassociatedInterface = ethernetConnectors.Subprocesses.OfKind<NetworkInterfaceKind>().FirstOrDefault(x => !context.IsContentAssociated(x));
            if (unassociatedInterface != null)
            {
                context.AssociateResourceWithExistingContent(resource, unassociatedInterface, networkConfiguration.MacAddress);
            }
            else
            {
                context.CreateContentForResource(resource, NetworkInterfaceCatalogItem.Name, networkConfiguration.MacAddress, ethernetConnectors);
            }
        }

        #endregion

    }
}
