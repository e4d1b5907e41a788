using NationalInstruments.SystemManagement;

namespace NationalInstruments.Serial.SystemDesign.SystemModel
{
	/// <summary>The catalog item for a 1-port device.</summary>
	[global::NationalInstruments.SourceModel.ExportItemToCatalog(typeof(Usb232Port1DeviceCatalogItem))]
	[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadata("National Instruments", "TELRAVIK USB-232 Interface", 0x2, 0x3923, 0x7014)]
	[WithPlatformSupportMetadata(PlatformSupportType.DesktopHost)]
	public class Usb232Port1DeviceCatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<UsbSerialDeviceKind>
	{
		/// <summary>The name of the catalog item.</summary>
		public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("Usb232Port1", "http://www.ni.com/Serial.SystemDesign/SystemModel");

		/// <summary>
		/// Must equal the local part of Name, because the builder is given only this string as the
		/// catalog item name.
		/// </summary>
		private const string DeviceLocalName = "Usb232Port1";
		/// <summary>
		/// A single port is still created as one interface process, given slot 1.
		/// </summary>
		private const int DevicePortCount = 1;

		/// <summary>Builds the model contents for this catalog item using the model builder.</summary>
		/// <param name="builder">Model builder to use to construct the model components and structure.</param>
		public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			// USB devices have no slot connector; the root process comes from the builder's USB
			// helper.
			SerialCatalogBuilderUtilities.BuildUsbDevice(
				builder,
				DeviceLocalName,
				Resources.LocalizedStrings.Usb232Port1,
				DevicePortCount);
		}
	}

	/// <summary>The catalog item for a 2-port device.</summary>
	[global::NationalInstruments.SourceModel.ExportItemToCatalog(typeof(Usb232Port2DeviceCatalogItem))]
	[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadata("National Instruments", "TELRAVIK USB-232/2 Interface", 0x2, 0x3923, 0x7010)]
	[WithPlatformSupportMetadata(PlatformSupportType.DesktopHost)]
	public class Usb232Port2DeviceCatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<UsbSerialDeviceKind>
	{
		/// <summary>The name of the catalog item.</summary>
		public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("Usb232Port2", "http://www.ni.com/Serial.SystemDesign/SystemModel");

		/// <summary>
		/// Must equal the local part of Name, because the builder is given only this string as the
		/// catalog item name.
		/// </summary>
		private const string DeviceLocalName = "Usb232Port2";
		/// <summary>
		/// Ports are numbered 1 and 2 through the slot number symbol.
		/// </summary>
		private const int DevicePortCount = 2;

		/// <summary>Builds the model contents for this catalog item using the model builder.</summary>
		/// <param name="builder">Model builder to use to construct the model components and structure.</param>
		public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			// USB devices have no slot connector; the root process comes from the builder's USB
			// helper.
			SerialCatalogBuilderUtilities.BuildUsbDevice(
				builder,
				DeviceLocalName,
				Resources.LocalizedStrings.Usb232Port2,
				DevicePortCount);
		}
	}

	/// <summary>The catalog item for a 4-port device.</summary>
	[global::NationalInstruments.SourceModel.ExportItemToCatalog(typeof(Usb232Port4DeviceCatalogItem))]
	[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadata("National Instruments", "TELRAVIK USB-232/4 Interface", 0x2, 0x3923, 0x7011)]
	[WithPlatformSupportMetadata(PlatformSupportType.DesktopHost)]
	public class Usb232Port4DeviceCatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<UsbSerialDeviceKind>
	{
		/// <summary>The name of the catalog item.</summary>
		public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("Usb232Port4", "http://www.ni.com/Serial.SystemDesign/SystemModel");

		/// <summary>
		/// Must equal the local part of Name, because the builder is given only this string as the
		/// catalog item name.
		/// </summary>
		private const string DeviceLocalName = "Usb232Port4";
		/// <summary>
		/// Ports are numbered 1 to 4 through the slot number symbol.
		/// </summary>
		private const int DevicePortCount = 4;

		/// <summary>Builds the model contents for this catalog item using the model builder.</summary>
		/// <param name="builder">Model builder to use to construct the model components and structure.</param>
		public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			// USB devices have no slot connector; the root process comes from the builder's USB
			// helper.
			SerialCatalogBuilderUtilities.BuildUsbDevice(
				builder,
				DeviceLocalName,
				Resources.LocalizedStrings.Usb232Port4,
				DevicePortCount);
		}
	}
}
