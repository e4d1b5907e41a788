namespace NationalInstruments.Serial.SystemDesign.SystemModel
{
	/// <summary>The catalog item for an 2-port module.</summary>
	[global::NationalInstruments.SourceModel.ExportItemToCatalog(typeof(Pxi8433Port2ModuleCatalogItem))]
	[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadata("National Instruments", "PXI-8433/2 (Isolated RS-485) Interface", 0x1, 0x1093, 0x70E9)]
	[global::NationalInstruments.SystemModel.WithModuleMetadata(typeof(global::NationalInstruments.Pxi.SystemModel.CompactPciHybridConnectorCatalogItem))]
	public class Pxi8433Port2ModuleCatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<PxiSerialModuleKind>
	{
		/// <summary>The name of the catalog item.</summary>
		public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("Pxi8433Port2", "http://www.ni.com/Serial.SystemDesign/SystemModel");

		/// <summary>
		/// Must equal the local part of Name, because the builder is given only this string as the
		/// catalog item name.
		/// </summary>
		private const string DeviceLocalName = "Pxi8433Port2";
		/// <summary>
		/// Ports are numbered 1 and 2 through the slot number symbol.
		/// </summary>
		private const int DevicePortCount = 2;

		/// <summary>Builds the model contents for this catalog item using the model builder.</summary>
		/// <param name="builder">Model builder to use to construct the model components and structure.</param>
		public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			// The slot connector name and definition passed here must agree with the
			// WithModuleMetadata attribute on this class.
			SerialCatalogBuilderUtilities.BuildPxiModule(
				builder,
				DeviceLocalName,
				Resources.LocalizedStrings.Pxi8433Port2,
				"PXI",
				global::NationalInstruments.Pxi.SystemModel.CompactPciHybridConnectorCatalogItem.Name,
				DevicePortCount);
		}
	}

	/// <summary>The catalog item for an 4-port module.</summary>
	[global::NationalInstruments.SourceModel.ExportItemToCatalog(typeof(Pxi8433Port4ModuleCatalogItem))]
	[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadata("National Instruments", "PXI-8433/4 (Isolated RS-485) Interface", 0x1, 0x1093, 0x70ED)]
	[global::NationalInstruments.SystemModel.WithModuleMetadata(typeof(global::NationalInstruments.Pxi.SystemModel.CompactPciHybridConnectorCatalogItem))]
	public class Pxi8433Port4ModuleCatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<PxiSerialModuleKind>
	{
		/// <summary>The name of the catalog item.</summary>
		public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("Pxi8433Port4", "http://www.ni.com/Serial.SystemDesign/SystemModel");

		/// <summary>
		/// Must equal the local part of Name, because the builder is given only this string as the
		/// catalog item name.
		/// </summary>
		private const string DeviceLocalName = "Pxi8433Port4";
		/// <summary>
		/// Ports are numbered 1 to 4 through the slot number symbol.
		/// </summary>
		private const int DevicePortCount = 4;

		/// <summary>Builds the model contents for this catalog item using the model builder.</summary>
		/// <param name="builder">Model builder to use to construct the model components and structure.</param>
		public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			// The slot connector name and definition passed here must agree with the
			// WithModuleMetadata attribute on this class.
			SerialCatalogBuilderUtilities.BuildPxiModule(
				builder,
				DeviceLocalName,
				Resources.LocalizedStrings.Pxi8433Port4,
				"PXI",
				global::NationalInstruments.Pxi.SystemModel.CompactPciHybridConnectorCatalogItem.Name,
				DevicePortCount);
		}
	}
}
