/*
 * Specializes the generic connector-interface helper for Ethernet: the overridden properties feed
 * the base class the Ethernet connector and port kinds, the network interface subprocess kind, and
 * the catalog names and display names to use. AddNetworkInterface passes its arguments straight to
 * the base AddInterfaceSubprocess, which does the actual building from these values.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Used to create <see cref="NationalInstruments.SystemModel.NetworkInterface"/> and specific <see cref="ConnectorPort"/> within <see cref="NationalInstruments.SourceModel.IProcess"/>.
    /// </summary>
    [Export(typeof(INetworkInterfaceHighLevelHelper))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal sealed class NetworkInterfaceHighLevelHelper
        : ConnectorInterfaceHighLevelHelper, INetworkInterfaceHighLevelHelper
    {
        #region Overriden Methods

        protected override KindInfo ConnectorKind
        {
            get
            {
                // Every kind override resolves through Helper.GetKind on each access; nothing is
                // cached here.
                return Helper.GetKind<EthernetConnectorKind>();
            }
        }

        protected override KindInfo ConnectorPortKind
        {
            get
            {
                return Helper.GetKind<EthernetConnectorPortKind>();
            }
        }

        protected override KindInfo InterfaceSubprocessKind
        {
            get
            {
                return Helper.GetKind<NetworkInterfaceKind>();
            }
        }

        protected override XName ConnectorXName
        {
            get
            {
                // The connector's XName and alias both come from EthernetConnectorCatalogItem, so
                // the two stay consistent with that catalog entry.
                return EthernetConnectorCatalogItem.Name;
            }
        }

        protected override string ConnectorAliasName
        {
            get
            {
                return EthernetConnectorCatalogItem.DisplayName;
            }
        }

        protected override XName InterfaceSubprocessXName
        {
            get
            {
                return NetworkInterfaceCatalogItem.Name;
            }
        }

        protected override string InterfaceSubprocessAliasName
        {
            get
            {
                return NetworkInterfaceCatalogItem.DisplayName;
            }
        }

        #endregion Overriden Methods

        #region INetworkInterfaceHighLevelHelper Methods

        public IProcess AddNetworkInterface(IProcess hardware,
            string localizedConnectorName, ConnectorDirection connectorDirection)
        {
            // The returned process is whatever the base class creates; this method adds no checks
            // of its own on hardware or the connector name.
            return AddInterfaceSubprocess(hardware, localizedConnectorName, connectorDirection);
        }

        #endregion INetworkInterfaceHighLevelHelper Methods
    }
}
