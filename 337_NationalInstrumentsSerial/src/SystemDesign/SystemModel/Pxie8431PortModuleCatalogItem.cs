namespace NationalInstruments.Serial.SystemDesign.SystemModel
{
	/// <summary>The catalog item for an 8-port module.</summary>
	[global::NationalInstruments.SourceModel.ExportItemToCatalog(typeof(Pxie8431Port8ModuleCatalogItem))]
	[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadata("National Instruments", "PXIe-8431/8 (RS-485) Interface", 0x1, 0x1093, 0x74C4)]
	[global::NationalInstruments.SystemModel.WithModuleMetadata(typeof(global::NationalInstruments.Pxi.SystemModel.PxiePeripheralConnectorCatalogItem))]
	public class Pxie8431Port8ModuleCatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<PxiSerialModuleKind>
	{
		/// <summary>The name of the catalog item.</summary>
		public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("Pxie8431Port8", "http://www.ni.com/Serial.SystemDesign/SystemModel");

		/// <summary>
		/// Must equal the local part of Name, because the builder is given only this string as the
		/// catalog item name.
		/// </summary>
		private const string DeviceLocalName = "Pxie8431Port8";
		/// <summary>
		/// Ports are numbered 1 to 8 through the slot number symbol.
		/// </summary>
		private const int DevicePortCount = 8;

		/// <summary>Builds the model contents for this catalog item using the model builder.</summary>
		/// <param name="builder">Model builder to use to construct the model components and structure.</param>
		public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			// PXI Express modules use "PXIe" with the peripheral connector definition, matching
			// the WithModuleMetadata attribute on this class.
			SerialCatalogBuilderUtilities.BuildPxiModule(
				builder,
				DeviceLocalName,
				Resources.LocalizedStrings.Pxie8431Port8,
				"PXIe",
				global::NationalInstruments.Pxi.SystemModel.PxiePeripheralConnectorCatalogItem.Name,
				DevicePortCount);
		}
	}

	/// <summary>The catalog item for an 16-port module.</summary>
	[global::NationalInstruments.SourceModel.ExportItemToCatalog(typeof(Pxie8431Port16ModuleCatalogItem))]
	[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadata("National Instruments", "PXIe-8431/16 (RS-485) Interface", 0x1, 0x1093, 0x74C3)]
	[global::NationalInstruments.SystemModel.WithModuleMetadata(typeof(global::NationalInstruments.Pxi.SystemModel.PxiePeripheralConnectorCatalogItem))]
	public class Pxie8431Port16ModuleCatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<PxiSerialModuleKind>
	{
		/// <summary>The name of the catalog item.</summary>
		public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("Pxie8431Port16", "http://www.ni.com/Serial.SystemDesign/SystemModel");

		/// <summary>
		/// Must equal the local part of Name, because the builder is given only this string as the
		/// catalog item name.
		/// </summary>
		private const string DeviceLocalName = "Pxie8431Port16";
		/// <summary>
		/// Ports are numbered 1 to 16 through the slot number symbol.
		/// </summary>
		private const int DevicePortCount = 16;

		/// <summary>Builds the model contents for this catalog item using the model builder.</summary>
		/// <param name="builder">Model builder to use to construct the model components and structure.</param>
		public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			// PXI Express modules use "PXIe" with the peripheral connector definition, matching
			// the WithModuleMetadata attribute on this class.
			SerialCatalogBuilderUtilities.BuildPxiModule(
				builder,
				DeviceLocalName,
				Resources.LocalizedStrings.Pxie8431Port16,
				"PXIe",
				global::NationalInstruments.Pxi.SystemModel.PxiePeripheralConnectorCatalogItem.Name,
				DevicePortCount);
		}
	}
}
