/*
 * Links a discovered PXI chassis resource to the network interface already in its model content,
 * as a secondary step after that content exists. It takes the first Ethernet connector under the
 * associated process and the first network interface under that connector. The link uses the
 * resource's discovery address unique name plus a fixed suffix.
 */
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel; namespace NationalInstruments.Pxi.Platform.SystemManagement
{
    /// <summary>
    /// AssociationService to associate PXI network interfaces with monitoring ports.
    /// </summary>
    public class PxiChassisAssociationService : SecondaryCreationService<ISystemApiBackEnd>
    {
        /// <inheritdoc />
        public override void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoverySecondaryCreationContext context)
        {
            // The bag is used only to build the association name.
            var propertyBag = backEnd.GetBagForResource(resource);

            // Assumes the resource's associated content is an IProcess; FirstOrDefault gives null
            // when there is no Ethernet connector.
            var ethernetConnector = ((IProcess)context.GetAssociatedContentForResource(resource)).Subprocesses.OfKind<EthernetConnectorKind>().FirstOrDefault();
            // The null-conditional turns a missing connector into a null interface instead of an
            // exception.
            var networkInterface = ethernetConnector?.Subprocesses.OfKind<NetworkInterfaceKind>().FirstOrDefault();

            if (networkInterface == null)
            {
                return;
            }

            // Skips interfaces already tied to a resource, so repeated calls never associate
            // twice.
            if (context.GetAssociatedResourceForContent(networkInterface) == null)
            {
                // For example, unique name X becomes X-ethernetMonitoringPort.
                const string ethernetMonitoringPurposeSuffix = "-ethernetMonitoringPort";
                context.AssociateResourceWithExistingContent(
                    resource,
                    networkInterface,
                    propertyBag.GetDiscoveryAddressItemUniqueName() + ethernetMonitoringPurposeSuffix);
            }
        }
    }
}
