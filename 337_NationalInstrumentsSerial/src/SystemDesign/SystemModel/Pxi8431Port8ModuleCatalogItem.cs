namespace NationalInstruments.Serial.SystemDesign.SystemModel
{
	/// <summary>The catalog item for an 8-port module.</summary>
	[global::NationalInstruments.SourceModel.ExportItemToCatalog(typeof(Pxi8431Port8ModuleCatalogItem))]
	[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadata("National Instruments", "PXI-8431/8 (RS-485) Interface", 0x1, 0x1093, 0x70E3)]
	[global::NationalInstruments.SystemModel.WithModuleMetadata(typeof(global::NationalInstruments.Pxi.SystemModel.CompactPciHybridConnectorCatalogItem))]
	public class Pxi8431Port8ModuleCatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<PxiSerialModuleKind>
	{
		/// <summary>The name of the catalog item.</summary>
		public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("Pxi8431Port8", "http://www.ni.com/Serial.SystemDesign/SystemModel");

		/// <summary>
		/// The local name matches the local part of Name; both must stay equal, since the builder
		/// receives only this string as the catalog item name.
		/// </summary>
		private const string DeviceLocalName = "Pxi8431Port8";
		/// <summary>
		/// One serial interface process is created per port, numbered 1 to 8 by the shared builder.
		/// </summary>
		private const int DevicePortCount = 8;

		/// <summary>Builds the model contents for this catalog item using the model builder.</summary>
		/// <param name="builder">Model builder to use to construct the model components and structure.</param>
		public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			// "PXI" and the hybrid connector definition must agree with the WithModuleMetadata
			// attribute above, or the slot the module offers differs from the slot the catalog
			// advertises.
			SerialCatalogBuilderUtilities.BuildPxiModule(
				builder,
				DeviceLocalName,
				Resources.LocalizedStrings.Pxi8431Port8,
				"PXI",
				global::NationalInstruments.Pxi.SystemModel.CompactPciHybridConnectorCatalogItem.Name,
				DevicePortCount);
		}
	}
}
