// ReSharper disable TooManyChainedReferences
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.dalnoTo.SystemDesign.Plugin.SystemModel
{
    // Ordering for this category is by model number.
    [ExportItemToCatalog(typeof(Pxie6672ModuleCatalogItem)),
        WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-6672", 1, 0x1093, 0x72FB),
        WithModuleMetadata(typeof(PxieTimingConnectorCatalogItem), moduleSlotSpan: 1)]
    public class Pxie6672ModuleCatalogItem : ICatalogItemExport<dalnoToModuleKind>
    {
        /// <summary>
        /// LocalName is used twice: as the last argument to CreateRoot in Build, and as the local
        /// part of Name, giving the expanded name {system-model namespace}Pxie6672.
        /// </summary>
        private const string LocalName = "Pxie6672";
        public static readonly XName Name = XName.Get(LocalName, dalnoToLabVIEWExtensionsSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Builds the catalog template for the module. It creates a root of dalnoToModuleKind with
        /// the shared timing-and-sync alias, stores the localized model name under
        /// Symbols.ModelName, and adds one slot connector. Each item below repeats these steps,
        /// changing only the local name, the model string and the connector.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var process = moduleHelper.CreateRoot(dalnoToModuleKind.Name, LocalizedStrings.TimingAndSyncAliasName, LocalName);
			// The model name is read from resources at build time, so it follows
			// LocalizedStrings.Culture, or the current UI culture when that is null.
			builder.SetValue(process, Symbols.ModelName, LocalizedStrings.JalmeTec6672);
            // This connector refers to the same connector catalog item that WithModuleMetadata
            // names on the class. Every item in this file keeps the two matched, so change both
            // together.
            moduleHelper.AddModuleConnector(process, new SlotConnectorInfo(name: "PxieTimingConnector",
				definitionName: PxieTimingConnectorCatalogItem.Name));
        }
    }

    /// <summary>
    /// Unlike the 6672 and 6674T, this module is declared and built with the PXIe peripheral
    /// connector.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie6674ModuleCatalogItem)),
		WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-6674", 1, 0x1093, 0x7406),
        WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), moduleSlotSpan: 1)]
    public class Pxie6674ModuleCatalogItem : ICatalogItemExport<dalnoToModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var process = moduleHelper.CreateRoot(dalnoToModuleKind.Name, LocalizedStrings.TimingAndSyncAliasName, LocalName);
			builder.SetValue(process, Symbols.ModelName, LocalizedStrings.JalmeTec6674);
            moduleHelper.AddModuleConnector(process, new SlotConnectorInfo(name: "PxiePeripheralConnector",
				definitionName: PxiePeripheralConnectorCatalogItem.Name));
        }
        /// <summary>
        /// Declaring these after Build is harmless: the const is inlined, and the static readonly
        /// Name is initialised before the class's statics are first used.
        /// </summary>
        private const string LocalName = "Pxie6674";
        public static readonly XName Name = XName.Get(LocalName, dalnoToLabVIEWExtensionsSystemModelNamespaceSchema.ParsableNamespaceName);
    }

	/// <summary>
	/// Shares the timing connector with the 6672. Only the local name, model string and hardware
	/// identifier differ.
	/// </summary>
	[ExportItemToCatalog(typeof(Pxie6674TModuleCatalogItem)),
		WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-6674T", 1, 0x1093, 0x7405),
		WithModuleMetadata(typeof(PxieTimingConnectorCatalogItem), moduleSlotSpan: 1)]
    public class Pxie6674TModuleCatalogItem : ICatalogItemExport<dalnoToModuleKind>
    {
        private const string LocalName = "Pxie6674T";

        public static readonly XName Name = XName.Get(LocalName, dalnoToLabVIEWExtensionsSystemModelNamespaceSchema.ParsableNamespaceName);

        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var process = moduleHelper.CreateRoot(dalnoToModuleKind.Name, LocalizedStrings.TimingAndSyncAliasName, LocalName);
            builder.SetValue(process, Symbols.ModelName, LocalizedStrings.JalmeTec6674T);
            moduleHelper.AddModuleConnector(process, new SlotConnectorInfo(name: "PxieTimingConnector",
                definitionName: PxieTimingConnectorCatalogItem.Name));
        }
    }

	/// <summary>
	/// The first numeric argument is written as 0x0001, which is the same value as the 1 used
	/// above. The connector is the PXI peripheral one, not the PXIe one.
	/// </summary>
	[ExportItemToCatalog(typeof(Pxi6683ModuleCatalogItem)),
        WithHardwareIdentifierMetadata("National Instruments", "NI PXI-6683", 0x0001, 0x1093, 0x75E5),
        WithModuleMetadata(typeof(PxiPeripheralConnectorCatalogItem), moduleSlotSpan: 1)]
    public class Pxi6683ModuleCatalogItem : ICatalogItemExport<dalnoToModuleKind>
    {
        private const string LocalName = "Pxi6683";

        public static readonly XName Name = XName.Get(LocalName, dalnoToLabVIEWExtensionsSystemModelNamespaceSchema.ParsableNamespaceName);

        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var process = moduleHelper.CreateRoot(dalnoToModuleKind.Name, LocalizedStrings.TimingAndSyncAliasName, LocalName);
			builder.SetValue(process, Symbols.ModelName, LocalizedStrings.NIPxi6683);
            moduleHelper.AddModuleConnector(process, new SlotConnectorInfo(name: "PxiPeripheralConnector", definitionName: PxiPeripheralConnectorCatalogItem.Name));
        }
    }

	/// <summary>
	/// The H variant is the only item in this file built on the hybrid connector.
	/// </summary>
	[ExportItemToCatalog(typeof(Pxi6683HModuleCatalogItem)),
		WithHardwareIdentifierMetadata("National Instruments", "NI PXI-6683H", 0x0001, 0x1093, 0x75E6),
		WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), moduleSlotSpan: 1)]
	public class Pxi6683HModuleCatalogItem : ICatalogItemExport<dalnoToModuleKind>
	{
		private const string LocalName = "Pxi6683H";

		public static readonly XName Name = XName.Get(LocalName, dalnoToLabVIEWExtensionsSystemModelNamespaceSchema.ParsableNamespaceName);

		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			var process = moduleHelper.CreateRoot(dalnoToModuleKind.Name, LocalizedStrings.TimingAndSyncAliasName, LocalName);
			builder.SetValue(process, Symbols.ModelName, LocalizedStrings.NIPxi6683H);
			moduleHelper.AddModuleConnector(process, new SlotConnectorInfo(name: "PxiHybridConnector", definitionName: PxiHybridConnectorCatalogItem.Name));
		}
	}
}
