/*
 * Adds a cable between a discovered device and the system controller when the device has no link
 * parent yet. ConnectContent finds the first discovered system controller, looks up the content's
 * resource and reads its bus type from the backend property bag. For USB or LAN, AddCableToDevice
 * picks a matching port on each side and asks the context to connect them. No cable is added when
 * there is no controller, no resource, an existing link parent, a missing port or another bus
 * type.
 */
using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// <see cref="IDiscoveryConnectionProcessService{TBackEnd}"/> implementation that adds cables to
    /// controllers that need them between discovered devices and controllers.
    /// </summary>
    internal sealed class DeviceAutoCableConnectionService :IDiscoveryConnectionProcessService<ISystemApiBackEnd>
    {
        /// <inheritdoc/>
        public void ConnectContent(ISystemModelContent content, ISystemApiBackEnd backEnd, IDiscoveryConnectionContext context)
        {
            // Only the first controller found is used; if that content is not an IProcess, the
            // cast yields null and nothing is connected.
            var controller = context.AllDiscoveredContent.Where(DiscoveryUtilities.IsSystemController).FirstOrDefault() as IProcess;
            if (controller == null)
            {
                // Robust against systems without a target.
                return;
            }

            var resource = context.GetAssociatedResourceForContent(content);
            // A resource that already has a link parent is treated as connected and gets no
            // automatic cable.
            if (resource != null && backEnd.GetLinkParentForResource(resource) == null)
            {
                // A missing property bag yields null and a missing bus type yields Unknown; both
                // fall to the default case and add no cable.
                var busType = backEnd.GetBagForResource(resource)?.GetConnectsToBusType();
                switch (busType)
                {
                    case AttrBusType.Usb:
                        AddCableToDevice<UsbConnectorPortKind>(context, controller, content, UsbCableCatalogItem.Name);
                        break;
                    case AttrBusType.Lan:
                        AddCableToDevice<EthernetConnectorPortKind>(context, controller, content, EthernetCableCatalogItem.Name);
                        break;
                    default:
                        break;
                }
            }
        }

        private void AddCableToDevice<TPortKind>(IDiscoveryConnectionContext context, IProcess controllerProcess, ISystemModelContent deviceContent, System.Xml.Linq.XName cableCatalogName)
            where TPortKind : PortKind
        {
            // On the device, only unconnected descendant ports of the requested kind that face
            // upstream qualify, and the first one is used.
            var connectorPort = ConnectorHelpers.GetDescendantUnconnectedPorts(deviceContent).OfKind<TPortKind>().Where(ConnectorHelpers.IsConnectorUpstream).FirstOrDefault();
            if (connectorPort == null)
            {
                return;
            }

            // On the controller, the first port of the kind in the process or its descendants is
            // taken, with no connectedness filter.
            var controllerPort = controllerProcess.SelfAndDescendantContent.OfType<IPort>().OfKind<TPortKind>().FirstOrDefault();
            if (controllerPort != null)
            {
                // Create a unique name for this connection.
                var controllerAddress = controllerProcess.GetValue<DiscoveryAddress>(DiscoverySymbols.DiscoveryAddress);
                var deviceAddress = deviceContent.GetValue<DiscoveryAddress>(DiscoverySymbols.DiscoveryAddress);
                // The name joins both unique names with invariant formatting, so a controller
                // "cRIO1" and a device "Mod2" give "cRIO1 - Mod2".
                var cableName = FormattableString.Invariant($"{controllerAddress.ItemUniqueName} - {deviceAddress.ItemUniqueName}");

                context.ConnectPorts(cableName, cableCatalogName, controllerPort, connectorPort);
            }
        }
    }
}
