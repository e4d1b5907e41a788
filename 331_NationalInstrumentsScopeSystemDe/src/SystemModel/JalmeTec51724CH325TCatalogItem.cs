namespace NationalInstruments.Scope.SystemDesign.SystemModel
{
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.Pxi.SystemModel;
    using NationalInstruments.SystemModel;
    using NationalInstruments.SystemManagement;
    using System.Xml.Linq;

    /// <summary>
    /// The module catalog item for NI PXIe-5172 (4CH - 325T).
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec51724CH325TCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5172 (4CH - 325T)", 1, 4243, 30612)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1)]
    public class JalmeTec51724CH325TCatalogItem : ICatalogItemExport<ScopePxiModule517xKind>
    {
        /// <summary>
        /// The catalog item name.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec51724CH325T", CatalogItemConstants.ModelNameSpace);

        /// <summary>
        /// Builds the catalog item.
        /// </summary>
        /// <param name="builder">The catalog builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The kind must match this class's ICatalogItemExport type argument,
            // ScopePxiModule517xKind. The string must equal the local part of Name,
            // "JalmeTec51724CH325T", which differs from the 8CH variant only in its channel count,
            // or the module and its name drift apart.
            var module = builder.BuildScopePxieModule(ScopePxiModule517xKind.Name, "JalmeTec51724CH325T");
            // This passes false, unlike the DAQmx-kind items, which use the one-argument form.
            // Keep it the same as the other 517x items.
            builder.AddDiagnosticSupport(module, false);
            // Every item here shares one list of soft front panels, so changing
            // CatalogItemConstants changes them all.
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
    }
}
