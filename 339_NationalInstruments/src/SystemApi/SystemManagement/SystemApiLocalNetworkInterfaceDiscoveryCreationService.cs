/*
 * Links a locally discovered network-interface resource to system-model content. It first drops
 * non-local backends and any resource whose property bag lacks the local network-interface
 * service. It then finds the first Ethernet-connector process under the content tied to the system
 * resource. Last, it either reuses the first network-interface subprocess not yet associated with
 * a resource or creates a new one under that connector. The tag is declared both in the export
 * metadata and in SupportedTags, so the two must stay equal.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Discovery creation service for systemapi-supported network interfaces on the local system.
    /// </summary>
    [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
    [ExportMetadata("SupportedTags", new[] { "nisyscfg" })]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class SystemApiLocalNetworkInterfaceDiscoveryCreationService : IDiscoveryCreationService<ISystemApiBackEnd>
    {
        /// <inheritdoc />
        public IEnumerable<string> SupportedTags
        {
            // An iterator getter that yields exactly one tag, the same string as the
            // ExportMetadata entry above.
            get
            {
                yield return "nisyscfg";
            }
        }

        /// <inheritdoc />
        public void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoveryCreationContext context)
        {
            // Only the backend whose persistent id is the local one is handled, and every other
            // backend produces no content.
            if (backEnd.PersistentSystemId != "localhost")
            {
                return; // We don't have Ethernet support for remote systems, so we should skip testing the remote.
            }

            var sysConfigBag = backEnd.GetBagForResource(resource);
            // A missing bag or a bag without the LocalNetInterface service means the resource is
            // not a local network interface, so nothing is created or associated.
            if (sysConfigBag == null || !sysConfigBag.HasService(ServiceType.LocalNetInterface))
            {
                return;
            }

            //-V3080
            var rootProcess = context.GetAssociatedContentForResource(backEnd.SystemResource)?.SelfAndDescendantContent
                                     .OfType<IProcess>()
                                     .OfKind<EthernetConnectorKind>()
                                     .FirstOrDefault();
            // This is null either when the system resource has no associated content, through the
            // null-conditional, or when no Ethernet-connector process exists below it.
            if (rootProcess == null)
            {
                return;
            }

            // Skipping already associated interfaces lets each resource claim a distinct one: with
            // two interfaces where the first is taken, the second is reused.
            var networkInterface = rootProcess.Subprocesses
                                              .OfKind<NetworkInterfaceKind>()
                                              .FirstOrDefault(ec => !context.IsContentAssociated(ec));

            if (networkInterface != null)
            {
                // Both branches key the content by the same unique name taken from the bag.
                context.AssociateResourceWithExistingContent(resource, networkInterface, sysConfigBag.GetDiscoveryAddressItemUniqueName());
            }
            else
            {
                // No free interface is left, so new content is created from the catalog item with
                // the connector as its parent.
                context.CreateContentForResource(
                    resource,
                    NetworkInterfaceCatalogItem.Name,
                    sysConfigBag.GetDiscoveryAddressItemUniqueName(),
                    rootProcess);
            }
        }
    }
}
