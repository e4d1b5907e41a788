using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Visa.SystemDesign.SystemManagement
{
    /// <summary>
    /// Adds a cable between a discovered GPIB or serial instrument and the content that provides
    /// its port. Other bus types get no cable.
    /// </summary>
    internal class VisaAutoCableConnectionService : IDiscoveryConnectionProcessService<ISystemApiBackEnd>
    {
        public void ConnectContent(ISystemModelContent content, ISystemApiBackEnd backEnd,
            IDiscoveryConnectionContext context)
        {
            // The content is matched back to its discovery resource so the backend's property bag
            // and link parent can be read for it.
            var discoveredResource = context.GetAssociatedResourceForContent(content);

            // Get the parent resource, based on the backend link parent
            var parentDiscoveredResource = backEnd.GetLinkParentForResource(discoveredResource);

            // The architecture system content should be used to get the cable port, if the instrument has
            // no connection to another bus type.  E.G. a GPIB or serial instrument without a managed port module should still
            // be able to have a cable connected to it.
            // Otherwise, the port providing content (e.g. backplane or port module) should be used
            var parentContent = parentDiscoveredResource is null
                ? context.GetAssociatedContentForResource(backEnd.SystemResource)
                : context.GetAssociatedContentForResource(parentDiscoveredResource);

            // Without parent content there is nothing to cable to, so no cable is added.
            if (!(parentContent is null))
            {
                // Check the parent bus type of the instrument, if it is a serial or a GPIB instrument, it could be a candidate for a cable
                var busConnectionType = backEnd.GetBagForResource(discoveredResource)?
                    .GetPropertyOrDefault(AttributeTag.ConnectsToBusType, (uint)AttrBusType.Unknown);

                // GPIB instruments report their bus as GenericInterface. If the bag is missing,
                // the value is null and neither branch matches.
                if (busConnectionType == (SysProperty)(uint)AttrBusType.Gpib)
                {
                    AddCableToDevice<GpibConnectorPortKind>(context, parentContent, content, GpibCableCatalogItem.Name);
                }
                else if (busConnectionType == (SysProperty)(uint)AttrBusType.Serial)
                {
                    AddCableToDevice<SerialConnectorPortKind>(context, parentContent, content, SerialCableCatalogItem.Name);
                }
            }
        }

        /// <summary>
        /// A cable is only added when the child has an unconnected upstream connector of TPortKind
        /// and the parent side has a port of the same kind. If either is missing, nothing is
        /// connected.
        /// </summary>
        private void AddCableToDevice<TPortKind>(IDiscoveryConnectionContext context,
            ISystemModelContent parentContent, ISystemModelContent childContent,
            XName cableCatalogName) where TPortKind : PortKind
        {
            // Only upstream connectors qualify, so a downstream port on the instrument is never
            // used as the cable's child end.
            var childConnector = ConnectorHelpers.GetDescendantUnconnectedPorts(childContent).OfKind<TPortKind>().FirstOrDefault(x => x.IsConnectorUpstream());
            if (childConnector is null)
            {
                return;
            }

            // The first matching port under the parent is used even if it is already connected.
            var upstreamConnector = parentContent.SelfAndDescendantContent.OfType<IPort>().OfKind<TPortKind>().FirstOrDefault();
            if (upstreamConnector != null)
            {
                var portAddress = parentContent.GetValue<DiscoveryAddress>(DiscoverySymbols.DiscoveryAddress);
                var address = childContent.GetValue<DiscoveryAddress>(DiscoverySymbols.DiscoveryAddress);
                // Invariant formatting keeps the cable name independent of culture, for example
                // "parent - child" built from the two unique names.
                var connectionName = FormattableString.Invariant($"{portAddress.ItemUniqueName} - {address.ItemUniqueName}");
                context.ConnectPorts(connectionName, cableCatalogName, upstreamConnector, childConnector);
            }
        }
    }
}
