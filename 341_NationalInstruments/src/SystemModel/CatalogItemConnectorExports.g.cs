using System.Linq;
using System.Xml.Linq;
using System.Net;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.PlatformFramework;
using NationalInstruments.DataTypes;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Common;
using PlannedResourcePackage = NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemModel
{
	/// <summary>
	/// A catalog item exporter for instantiating a InterfaceConnectorVI1 process.
	/// </summary>  
	[StableApiAttribute]
	[ExportItemToCatalog(typeof(EthernetConnectorCatalogItem),
		AccessModifier = CatalogAccessModifier.Unpublished)]
    [WithConnectorMetadata(typeof(EthernetConnectorPortKind))]
	public class EthernetConnectorCatalogItem : 
		ICatalogItemExport<EthernetConnectorKind>
	{
		/// <summary>
		/// The name of a VI that represents an Ethernet connector.
		/// </summary>
		public static readonly XName Name = XName.Get("EthernetConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel");
		/// <summary>
		/// The display name of an Ethernet connector .
		/// </summary>
        public static readonly string DisplayName = PlannedResourcePackage.LocalizedStrings.NetworkPortItemDisplayName;
		private const string LocalName = "EthernetConnector";
		
		/// <summary>
		/// Implements the <see cref="ICatalogItemExport"/> interface.
		/// </summary>
		/// <param name="builder">Catalog item builder</param>
		public void Build(ICatalogItemBuilder builder)
		{
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            var portKinds = EthernetCableKind.Name;
            
            IProcess root = connectorHelper.CreateRoot(EthernetConnectorKind.Name,
                                                       EthernetConnectorPortKind.Name,
                                                       portKinds,
                                                       LocalName);

			builder.SetValue(root, Symbols.AliasName, DisplayName);
		}
	}

	/// <summary>
	/// A catalog item exporter for instantiating a NetworkAdapterInterfaceVI1 process.
	/// </summary>  
	[StableApiAttribute]
	[ExportItemToCatalog(typeof(NetworkInterfaceCatalogItem),
		AccessModifier = CatalogAccessModifier.Unpublished)]
	public class NetworkInterfaceCatalogItem : 
		ICatalogItemExport<NetworkInterfaceKind>
	{
		/// <summary>
		/// The name of a VI that represents a Network Adapter interface.
		/// </summary>
		public static readonly XName Name = XName.Get("NetworkAdapter", "http://www.ni.com/SystemDesigner/Common/SystemModel");
		/// <summary>
		/// The display name of a Network Adapter interface.
		/// </summary>
        public static readonly string DisplayName = PlannedResourcePackage.LocalizedStrings.NetworkPortItemDisplayName;
		private const string LocalName = "NetworkAdapter";
		
		/// <summary>
		/// Implements the <see cref="ICatalogItemExport"/> interface.
		/// </summary>
		/// <param name="builder">Catalog item builder</param>
		public void Build(ICatalogItemBuilder builder)
		{
			ITree tree = builder.CreateCatalogItem(LocalName);
            IProcess process = builder.CreateRootProcess<NetworkInterfaceKind>(tree, LocalName);
			builder.SetValue(process, Symbols.AliasName, DisplayName);
            builder.SetValue(process, Symbols.Hidden, true);

            // Initialize ConfigurationInfo metadata
            builder.SetValue(process, NetworkConfigurationSymbols.SupportedAdapterModes, NetworkAdapterModes.Disabled | NetworkAdapterModes.TcpIpEthernet);
            builder.SetValue(process, NetworkConfigurationSymbols.AdapterMode, NetworkAdapterModes.TcpIpEthernet);
            builder.SetValue(process, NetworkConfigurationSymbols.SupportedIPv4RequestModes, TcpIpv4RequestModes.All);
            builder.SetValue(process, NetworkConfigurationSymbols.IPv4RequestMode, TcpIpv4RequestModes.DhcpLinkLocal);
            IPAddress ipAddressAny = IPAddress.Any;
            builder.SetValue(process, NetworkConfigurationSymbols.IPv4Address, ipAddressAny);
            builder.SetValue(process, NetworkConfigurationSymbols.IPv4SubnetMask, ipAddressAny);
            builder.SetValue(process, NetworkConfigurationSymbols.IPv4Gateway, ipAddressAny);
            builder.SetValue(process, NetworkConfigurationSymbols.IPv4DnsServer, ipAddressAny);
		}
	}

	/// <summary>
	/// A catalog item exporter for instantiating a SerialConnectorInterfaceVI1 process.
	/// </summary>       
	[StableApiAttribute]
    [ExportItemToCatalog(typeof(SerialConnectorCatalogItem),
        AccessModifier = CatalogAccessModifier.Unpublished)]
    [WithConnectorMetadata(typeof(SerialConnectorPortKind))]
	public class SerialConnectorCatalogItem :
        ICatalogItemExport<SerialConnectorKind>
	{
		/// <summary>
		/// The name of a VI that represents a Serial connector.
		/// </summary>
		public static readonly XName Name = XName.Get("SerialConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel");
		/// <summary>
		/// The display name of a Serial connector.
		/// </summary>
		public static readonly string DisplayName = PlannedResourcePackage.LocalizedStrings.SerialPortItemDisplayName;
		private const string LocalName = "SerialConnector";

		/// <summary>
		/// Implements the <see cref="ICatalogItemExport"/> interface.
		/// </summary>
		/// <param name="builder">Catalog item builder</param>
		public void Build(ICatalogItemBuilder builder)
		{
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            var portKinds = SerialCableKind.Name;
            
            IProcess root = connectorHelper.CreateRoot(SerialConnectorKind.Name,
                                                       SerialConnectorPortKind.Name,
                                                       portKinds,
                                                       LocalName);

            builder.SetValue(root, Symbols.AliasName, DisplayName);
		}
	}

	/// <summary>
	/// A catalog item exporter for instantiating a SerialPortInterfaceVI1 process.
	/// </summary>  
	[StableApiAttribute]
	[ExportItemToCatalog(typeof(SerialInterfaceCatalogItem),
		AccessModifier = CatalogAccessModifier.Unpublished)]
	public class SerialInterfaceCatalogItem : 
		ICatalogItemExport<SerialInterfaceKind>
	{
		/// <summary>
		/// The name of a VI that represents a Serial Port interface.
		/// </summary>
		public static readonly XName Name = XName.Get("SerialInterface", "http://www.ni.com/SystemDesigner/Common/SystemModel");
		/// <summary>
		/// The display name of a Serial Port interface.
		/// </summary>
		public static readonly string DisplayName = PlannedResourcePackage.LocalizedStrings.SerialPortItemDisplayName;
		private const string LocalName = "SerialInterface";
		
		/// <summary>
		/// Implements the <see cref="ICatalogItemExport"/> interface.
		/// </summary>
		/// <param name="builder">Catalog item builder</param>
		public void Build(ICatalogItemBuilder builder)
		{
            ITree tree = builder.CreateCatalogItem(LocalName);
            IProcess process = builder.CreateRootProcess<SerialInterfaceKind>(tree, LocalName);
            builder.SetValue(process, Symbols.AliasName, DisplayName);
            builder.SetValue(process, Symbols.Hidden, true);
		}
	}

    /// <summary>
    /// A catalog item exporter for instantiating a GPIBConnectorInterfaceVI1 process.
    /// </summary>  
    [StableApiAttribute]
    [ExportItemToCatalog(typeof(GpibConnectorCatalogItem),
		AccessModifier = CatalogAccessModifier.Unpublished)]
    [WithConnectorMetadata(typeof(GpibConnectorPortKind))]
	public class GpibConnectorCatalogItem : 
		ICatalogItemExport<GpibConnectorKind>
	{
		/// <summary>
		/// The name of a VI that represents a GPIB connector.
		/// </summary>
		public static readonly XName Name = XName.Get("GpibConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel");
		/// <summary>
		/// The display name of a GPIB connector.
		/// </summary>
		public static readonly string DisplayName = PlannedResourcePackage.LocalizedStrings.GpibPortItemDisplayName;
		private const string LocalName = "GpibConnector";
		
		/// <summary>
		/// Implements the <see cref="ICatalogItemExport"/> interface.
		/// </summary>
		/// <param name="builder">Catalog item builder</param>
		public void Build(ICatalogItemBuilder builder)
		{
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            var portKinds = GpibCableKind.Name;
            
            IProcess root = connectorHelper.CreateRoot(GpibConnectorKind.Name,
                                                       GpibConnectorPortKind.Name,
                                                       portKinds,
                                                       LocalName);

			builder.SetValue(root, Symbols.AliasName, DisplayName);
		}
	}

    /// <summary>
    /// A catalog item exporter for instantiating a GPIB interface process.
    /// </summary>  
    [StableApiAttribute]
    [ExportItemToCatalog(typeof(GpibInterfaceCatalogItem),
        AccessModifier = CatalogAccessModifier.Unpublished)]
    public class GpibInterfaceCatalogItem :
        ICatalogItemExport<GpibInterfaceKind>
    {
        /// <summary>
        /// The name of a VI that represents a GPIB Interface.
        /// </summary>
        public static readonly XName Name = XName.Get("GpibInterface", "http://www.ni.com/SystemDesigner/Common/SystemModel");
        /// <summary>
        /// The display name of a Gpib interface.
        /// </summary>
        public static readonly string DisplayName = PlannedResourcePackage.LocalizedStrings.GpibPortItemDisplayName;
        private const string LocalName = "GpibInterface";

        /// <summary>
        /// Implements the <see cref="ICatalogItemExport"/> interface.
        /// </summary>
        /// <param name="builder">Catalog item builder</param>
        public void Build(ICatalogItemBuilder builder)
        {
            ITree tree = builder.CreateCatalogItem(LocalName);
            IProcess process = builder.CreateRootProcess<GpibInterfaceKind>(tree, LocalName);
            builder.SetValue(process, Symbols.AliasName, DisplayName);
            builder.SetValue(process, Symbols.Hidden, true);
        }
    }

    /// <summary>
    /// A catalog item exporter for instantiating a ThunderboltConnectorCatalogItem VI.
    /// </summary>
    [StableApiAttribute]
    [ExportItemToCatalog(typeof(ThunderboltConnectorCatalogItem),
        AccessModifier = CatalogAccessModifier.Unpublished)]
    [WithConnectorMetadata(typeof(ThunderboltConnectorPortKind))]
    public class ThunderboltConnectorCatalogItem :
        ICatalogItemExport<ThunderboltConnectorKind>
    {
        /// <summary>
        /// The name of a VI that represents a Thunderbolt connector.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/SystemDesigner/Common/SystemModel");
        /// <summary>
        /// The display name of a Thunderbolt connector.
        /// </summary>
        public static readonly string DisplayName = PlannedResourcePackage.LocalizedStrings.ThunderboltPortItemDisplayName;
        private const string LocalName = "ThunderboltConnector";

        /// <summary>
        /// Implements the <see cref="ICatalogItemExport"/> interface.
        /// </summary>
        /// <param name="builder">Catalog item builder</param>
        public void Build(ICatalogItemBuilder builder)
        {
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            var portKinds = ThunderboltCableKind.Name;
            IProcess root = connectorHelper.CreateRoot(ThunderboltConnectorKind.Name,
                                                       ThunderboltConnectorPortKind.Name,
                                                       portKinds,
                                                       LocalName);
            builder.SetValue(root, Symbols.AliasName, DisplayName);
        }
    }
}
