/*
 * Runs during discovery connection processing to cable a newly discovered instrument to the
 * content it sits under. ConnectContent finds the resource behind the content and takes its link
 * parent, or the system resource when there is none. It maps that resource back to parent content
 * and reads the bus type from the resource's property bag. Only for GPIB or serial does it call
 * AddCableToDevice, passing the matching port kind and cable catalog name. AddCableToDevice pairs
 * the child's first unconnected upstream port with the parent's first port of that kind. It names
 * the cable from both discovery addresses.
 */
using System;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Visa.SystemDesigner.SystemModel;

namespace NationalInstruments.Restricted.Visa.SystemDesigner.SystemManagement
{
    /// <summary>
    /// A connection service that is automatically run after Visa resources are discovered and
    /// tries to add cables to the system between the connected devices.
    /// </summary>
    internal class VisaAutoCableConnectionService : IDiscoveryConnectionProcessService<ISystemApiBackEnd>
    {
        /// <inheritdoc />
        public void ConnectContent(ISystemModelContent content, ISystemApiBackEnd backEnd, IDiscoveryConnectionContext context)
        {
            var hardwareResource = context.GetAssociatedResourceForContent(content);
            var parentHardwareResource = backEnd.GetLinkParentForResource(hardwareResource);

            // A resource with no link parent is attached to the system resource's content instead.
            var contentParent = parentHardwareResource == null ? context.GetAssociatedContentForResource(backEnd.SystemResource) : context.GetAssociatedContentForResource(parentHardwareResource);
            // With no parent content there is nothing to cable to, so the method returns without
            // connecting anything.
            if (contentParent == null)
            {
                return;
            }

            var resourcePropertyBag = backEnd.GetBagForResource(hardwareResource);
            // A missing bag and an absent property both fall back to Undefined, which matches
            // neither branch below, so no cable is added.
            var busType = resourcePropertyBag?.GetPropertyOrDefault(AttributeTag.ConnectsToBusType, BusTypeClass.Undefined) ??
                          BusTypeClass.Undefined;
            if (busType == BusTypeClass.Gpib)
            {
                this.AddCableToDevice<GpibConnectorPortKind>(context, contentParent, content, GpibCableCatalogItem.Name);
            }
            else if (busType == BusTypeClass.Serial)
            {
                this.AddCableToDevice<SerialConnectorPortKind>(context, contentParent, content, SerialCableCatalogItem.Name);
            }
        }

        private void AddCableToDevice<TPortKind>(IDiscoveryConnectionContext context, ISystemModelContent parentContent, ISystemModelContent childContent, System.Xml.Linq.XName cableCatalogName)
            where TPortKind : PortKind
        {
            // Only an upstream port that is still unconnected qualifies; if the child has none, no
            // cable is added.
            IPort nonConnectedUpstreamGpibPort = childContent.GetDescendantUnconnectedPorts().OfKind<TPortKind>().FirstOrDefault(ConnectorHelpers.IsConnectorUpstream);

            if (nonConnectedUpstreamGpibPort == null)
            {
                return;
            }

            // The parent side takes the first port of this kind among the parent and its
            // descendants, without checking whether it is connected or upstream.
            IPort gpibPort = parentContent.SelfAndDescendantContent.OfType<IPort>().OfKind<TPortKind>().FirstOrDefault();
            if (gpibPort != null)
            {
                DiscoveryAddress parentAddress = parentContent.GetValue<DiscoveryAddress>(DiscoverySymbols.DiscoveryAddress);
                DiscoveryAddress childAddress = childContent.GetValue<DiscoveryAddress>(DiscoverySymbols.DiscoveryAddress);

                // For example, parent and child unique names A and B give the cable name "A - B";
                // Invariant keeps the formatting independent of the current culture.
                var name = FormattableString.Invariant($"{parentAddress.ItemUniqueName} - {childAddress.ItemUniqueName}");

                context.ConnectPorts(name, cableCatalogName, gpibPort, nonConnectedUpstreamGpibPort);
            }
        }
    }
}
