using NationalInstruments.Gpib.Resources;

namespace NationalInstruments.Gpib.SystemModel
{
	/// <summary>
	/// Names for the PCI board; these are plain constants, and the explicit interface members only
	/// forward them so callers can use any board through IGpibHardwareInfo.
	/// </summary>
	internal class GpibPciInfo : IGpibHardwareInfo
	{
		/// <summary>
		/// Product ID of the buffered PCI GPIB MXI devices.
		/// </summary>
		public const int ProductId0 = 51201;

		/// <summary>
		/// Product ID of the PCI GPIB MXI devices.
		/// </summary>
		public const int ProductId1 = 51264;

		/// <summary>
		/// Name of the item in the catalog.
		/// </summary>
		public const string ShortName = "GpibPci";

		/// <summary>
		/// Name that discovery will return to NIDevice
		/// </summary>
		public const string DiscoveryName = "NI PCI-GPIB";

		/// <summary>
		/// Product family name for PCI 488
		/// </summary>
		public static readonly string ProductFamilyName = LocalizedStrings.GpibProductFamilyName_Device;

		/// <summary>
		/// Display name for PCI 488
		/// </summary>
		public static readonly string DisplayName = LocalizedStrings.GpibDisplayName_Pci;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.ShortName => ShortName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.DiscoveryName => DiscoveryName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.ProductFamilyName => ProductFamilyName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.DisplayName => DisplayName;
	}

	/// <summary>
	/// For boards that use the Vendor/Device IDs defined in <see cref="GpibPciInfo"/>,
	/// but have been integrated into the chipset.
	/// </summary>
	internal class BuiltInGpibInfo : GpibPciInfo, IGpibHardwareInfo
	{
		/// <summary>
		/// Name that discovery will return to NIDevice
		/// </summary>
		public new const string DiscoveryName = "Built-in GPIB";

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.DiscoveryName => DiscoveryName;
	}

	/// <summary>
	/// The PCI+ board is listed under two product IDs; both map to this one catalog item.
	/// </summary>
	internal class GpibPciPlusInfo : IGpibHardwareInfo
	{
		/// <summary>
		/// Product ID of the PCI GPIB+ devices.
		/// </summary>
		public const int ProductId0 = 51217;

		/// <summary>
		/// Second product ID of the PCI GPIB+ devices.
		/// </summary>
		public const int ProductId1 = 29101;

		/// <summary>
		/// Name of the item in the catalog.
		/// </summary>
		public const string ShortName = "GpibPciPlus";

		/// <summary>
		/// Name that discovery will return to NIDevice
		/// </summary>
		public const string DiscoveryName = "NI PCI-GPIB+";

		/// <summary>
		/// Product family name for Pci+ devices.
		/// </summary>
		public static readonly string ProductFamilyName = LocalizedStrings.GpibProductFamilyName_Device;

		/// <summary>
		/// Display name for Pci+ devices.
		/// </summary>
		public static readonly string DisplayName = LocalizedStrings.GpibDisplayName_PciPlus;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.ShortName => ShortName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.DiscoveryName => DiscoveryName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.ProductFamilyName => ProductFamilyName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.DisplayName => DisplayName;
	}

	/// <summary>
	/// The PMC board has a single product ID, so there is no second ID constant here as there is on
	/// the PCI classes.
	/// </summary>
	internal class GpibPmcInfo : IGpibHardwareInfo
	{
		/// <summary>
		/// Product ID of the PMC GPIB devices.
		/// </summary>
		public const int ProductId0 = 51249;

		/// <summary>
		/// Name of the item in the catalog.
		/// </summary>
		public const string ShortName = "GpibPmc";

		/// <summary>
		/// Name that discovery will return to NIDevice
		/// </summary>
		public const string DiscoveryName = "NI PMC-GPIB";

		/// <summary>
		/// Product family name for Pmc devices.
		/// </summary>
		public static readonly string ProductFamilyName = LocalizedStrings.GpibProductFamilyName_Device;

		/// <summary>
		/// Display name for Pmc devices.
		/// </summary>
		public static readonly string DisplayName = LocalizedStrings.GpibDisplayName_Pmc;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.ShortName => ShortName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.DiscoveryName => DiscoveryName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.ProductFamilyName => ProductFamilyName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.DisplayName => DisplayName;
	}

	/// <summary>
	/// Contains GPIB info for a Pcie board.
	/// </summary>
	internal class GpibPcieInfo : IGpibHardwareInfo
	{
		/// <summary>
		/// Product ID of the PCIe MXI devices.
		/// </summary>
		public const int ProductId0 = 28879;

		/// <summary>
		/// Product ID 2 of the PCIe MXI devices.
		/// </summary>
		public const int ProductId1 = 28942;

		/// <summary>
		/// Name of the item used in the catalog.
		/// </summary>
		public const string ShortName = "GpibPcie";

		/// <summary>
		/// Name that discovery will return to NIDevice
		/// </summary>
		public const string DiscoveryName = "NI PCIe-GPIB";

		/// <summary>
		/// Product family name for PCIe 488.1
		/// </summary>
		public static readonly string ProductFamilyName = LocalizedStrings.GpibProductFamilyName_Device;

		/// <summary>
		/// Display name for PCIe 488.1
		/// </summary>
		public static readonly string DisplayName = LocalizedStrings.GpibDisplayName_Pcie;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.ShortName => ShortName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.DiscoveryName => DiscoveryName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.ProductFamilyName => ProductFamilyName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.DisplayName => DisplayName;
	}

	/// <summary>
	/// The PCIe+ board gets its own catalog name and discovery name even though its product family
	/// matches the other device boards.
	/// </summary>
	internal class GpibPciePlusInfo : IGpibHardwareInfo
	{
		/// <summary>
		/// Product ID of the PCIe MXI devices.
		/// </summary>
		public const int ProductId0 = 29716;

		/// <summary>
		/// Name of the item used in the catalog.
		/// </summary>
		public const string ShortName = "GpibPciePlus";

		/// <summary>
		/// Name that discovery will return to NIDevice
		/// </summary>
		public const string DiscoveryName = "NI PCIe-GPIB+";

		/// <summary>
		/// Product family name for PCIe 488.1+
		/// </summary>
		public static readonly string ProductFamilyName = LocalizedStrings.GpibProductFamilyName_Device;

		/// <summary>
		/// Display name for PCIe 488.1+
		/// </summary>
		public static readonly string DisplayName = LocalizedStrings.GpibDisplayName_PciePlus;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.ShortName => ShortName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.DiscoveryName => DiscoveryName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.ProductFamilyName => ProductFamilyName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.DisplayName => DisplayName;
	}

	/// <summary>
	/// Contains GPIB info for a Pxi board.
	/// </summary>
	internal class GpibPxiInfo : IGpibHardwareInfo
	{
		/// <summary>
		/// Product ID of the PXI MXI devices.
		/// </summary>
		public const int ProductId0 = 51233;

		/// <summary>
		/// Name of the item in the catalog.
		/// </summary>
		public const string ShortName = "GpibPxi";

		/// <summary>
		/// Name that discovery will return to NIDevice
		/// </summary>
		public const string DiscoveryName = "NI PXI-GPIB";

		/// <summary>
		/// Product family name for Pxi 488.2
		/// </summary>
		public static readonly string ProductFamilyName = LocalizedStrings.GpibProductFamilyName_PxiModule;

		/// <summary>
		/// Display name for Pxi 488.2
		/// </summary>
		public static readonly string DisplayName = LocalizedStrings.GpibDisplayName_Pxi;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.ShortName => ShortName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.DiscoveryName => DiscoveryName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.ProductFamilyName => ProductFamilyName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.DisplayName => DisplayName;
	}

	/// <summary>
	/// Contains GPIB info for a GPIB-USB-B board.
	/// </summary>
	internal class GpibUsbBInfo : IGpibHardwareInfo
	{
		/// <summary>
		/// Product ID of the USB B devices.
		/// </summary>
		public const int ProductId = 28714;

		/// <summary>
		/// Product ID of the USB B devices in pre firmware download mode.
		/// </summary>
		public const int FirmwareLoaderProductId = 28715;

		/// <summary>
		/// Name of the item used in the catalog.
		/// </summary>
		public const string ShortName = "GpibUsbB";

		/// <summary>
		/// Name that discovery will return to NIDevice
		/// </summary>
		public const string DiscoveryName = "NI GPIB-USB-B";

		/// <summary>
		/// Product family name for USB B 488.3
		/// </summary>
		public static readonly string ProductFamilyName = LocalizedStrings.GpibProductFamilyName_Device;

		/// <summary>
		/// Display name for USB B 488.3
		/// </summary>
		public static readonly string DisplayName = LocalizedStrings.GpibDisplayName_UsbB;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.ShortName => ShortName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.DiscoveryName => DiscoveryName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.ProductFamilyName => ProductFamilyName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.DisplayName => DisplayName;
	}

	/// <summary>
	/// Contains GPIB info for a GPIB-USB-HS board.
	/// </summary>
	internal class GpibUsbHsInfo : IGpibHardwareInfo
	{
		/// <summary>
		/// Product ID of the USB HS GPIB devices.
		/// </summary>
		public const int ProductId0 = 28827;

		/// <summary>
		/// Name of the item used in the catalog.
		/// </summary>
		public const string ShortName = "GpibUsbHs";

		/// <summary>
		/// Name that discovery will return to NIDevice
		/// </summary>
		public const string DiscoveryName = "NI GPIB-USB-HS";

		/// <summary>
		/// Product family name for USB HS 488.3
		/// </summary>
		public static readonly string ProductFamilyName = LocalizedStrings.GpibProductFamilyName_Device;

		/// <summary>
		/// Display name for USB HS 488.3
		/// </summary>
		public static readonly string DisplayName = LocalizedStrings.GpibDisplayName_UsbHs;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.ShortName => ShortName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.DiscoveryName => DiscoveryName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.ProductFamilyName => ProductFamilyName;

		/// <summary>
		/// This interface only has names. No default definitions for the other members are provided.
		/// </summary>
		string IGpibHardwareInfo.DisplayName => DisplayName;
	}
}
