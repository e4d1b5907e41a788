/*
 * Builds the catalog item for the desktop development computer: a root process of the desktop
 * kind, one host subprocess under it, and the connectors that host exposes. Build must create the
 * root before the host, because the host is created as a child of the root. Every connector is
 * attached to the host, not the root. The root is marked as the system controller, with a fixed
 * read-only hardware alias and the host platform type. The host gets the same alias name and
 * platform type, plus a top-level cardinality of one.
 */
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.MocCommon;
using NationalInstruments.Restricted.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.Desktop.Resources;

namespace NationalInstruments.Desktop.SystemModel
{
    /// <summary>
    /// Defines a catalog item for the LabVIEW evelopment system.
    /// </summary>
    [StableApi]
    [ExportItemToCatalog(typeof(DesktopCatalogItem))]
    public class DesktopCatalogItem : ICatalogItemExport<DesktopKind>
    {
        /// <summary>
        /// The catalog name.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, DesktopNamespaceSchema.XmlNamespace);

        /// <summary>
        /// Used as the alias name of both the root process and the host process, so the two show
        /// the same text.
        /// </summary>
        internal static readonly string DisplayName = LocalizedStrings.DesktopComputerDisplayName;
        #region ICatalogItemExport Members

        /// <summary>
        /// Names the catalog tree, and so also the root process, which takes the tree's name. It is
        /// also the local part of Name.
        /// </summary>
        private const string LocalName = "Desktop";
        private const string DesktopHostProcessName = "DesktopHost";

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            var desktop = this.CreateDesktop(builder);
            var host = this.CreateHost(builder, desktop);
            AddEthernetConnector(builder, host);
            AddUsbConnector(builder, host);
            AddSerialConnector(builder, host);
            AddThunderboltConnector(builder, host);
        }

        private IProcess CreateDesktop(ICatalogItemBuilder builder)
        {
            // Create the catalog item tree and root process.
            ITree tree = builder.CreateCatalogItem(LocalName);
            IProcess desktop = builder.CreateRootProcess<DesktopKind>(tree, tree.Name);

            // Set properties on the desktop
            builder.SetValue(desktop, Symbols.AliasName, DisplayName);
            builder.SetValue(desktop, Symbols.ModelName, LocalizedStrings.DesktopCatalogBuilder_PCDesktopDefaultModelName);
            builder.SetValue(desktop, DiscoverySymbols.HardwareAlias, NationalInstruments.SystemDiagram.SourceModel.SystemDiagramConstants.LocalSystemHardwareAlias);
            // The hardware alias is the fixed local system alias, and this flag locks it against
            // editing.
            builder.SetValue(desktop, DiscoverySymbols.IsHardwareAliasReadOnly, true);
            builder.SetValue(desktop, DiscoverySymbols.IsSystemController, true);
            builder.SetValue(desktop, PlatformSymbols.PlatformType, PlatformTypeConstants.HostPlatformXName);
            
            return desktop;
        }

        private IProcess CreateHost(ICatalogItemBuilder builder, IProcess desktop)
        {
            // Create a child process that represents the desktop host.
            IProcess host = builder.CreateSubprocess<DesktopHostKind>(desktop, DesktopHostProcessName);

            // Set properties on the host
            builder.SetValue(host, Symbols.AliasName, DisplayName);
            builder.SetValue(host, Symbols.TopLevelCardinality, Cardinality.One);
            builder.SetValue(host, PlatformSymbols.PlatformType, PlatformTypeConstants.HostPlatformXName);

            return host;
        }

        private void AddEthernetConnector(ICatalogItemBuilder builder, IProcess host)
        {
            // The returned interface is kept so that its configuration support can be switched off
            // right after it is added.
            var network = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>().AddNetworkInterface(host, null, ConnectorDirection.InOut);
            // We don't support configuration for a network interface, so turn off support
            builder.SetValue(network, NetworkConfigurationSymbols.SupportsConfiguration, false);
        }

        private void AddUsbConnector(ICatalogItemBuilder builder, IProcess host)
        {
            // USB and Thunderbolt are added as Out-only connectors and take their names and
            // display names from their own catalog items. The network and serial interfaces are
            // InOut.
            builder.GetHighLevelHelper<IConnectorHighLevelHelper>().AddConnector(host, UsbConnectorCatalogItem.Name, UsbConnectorCatalogItem.DisplayName, ConnectorDirection.Out);
        }

        private void AddSerialConnector(ICatalogItemBuilder builder, IProcess host)
        {
            // Unlike the other connectors, the serial one goes through a create-if-needed helper
            // call rather than a plain add.
            builder.GetHighLevelHelper<ISerialInterfaceHighLevelHelper>().CreateSerialConnectorIfNeeded(host, null, ConnectorDirection.InOut);
        }

        private void AddThunderboltConnector(ICatalogItemBuilder builder, IProcess host)
        {
            builder.GetHighLevelHelper<IConnectorHighLevelHelper>().AddConnector(host, ThunderboltConnectorCatalogItem.Name, ThunderboltConnectorCatalogItem.DisplayName, ConnectorDirection.Out);
        }
        #endregion
    }
}
