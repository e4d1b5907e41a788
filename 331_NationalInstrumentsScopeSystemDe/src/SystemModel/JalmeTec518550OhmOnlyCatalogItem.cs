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
    /// The module catalog item for NI PXIe-5185 50 Ohm Only.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec518550OhmOnlyCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5185 50 Ohm Only", 1, 4243, 1953023172, 29800)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 3)]
    public class JalmeTec518550OhmOnlyCatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
    {
        /// <summary>
        /// The catalog item name.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec518550OhmOnly", CatalogItemConstants.ModelNameSpace);

        /// <summary>
        /// Builds the catalog item.
        /// </summary>
        /// <param name="builder">The catalog builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The kind must match this class's ICatalogItemExport type argument. The string must
            // equal the local part of Name, "JalmeTec518550OhmOnly", which differs from the plain
            // 5185 item by its suffix, or the module and its name drift apart.
            var module = builder.BuildScopePxieModule(ScopePxiModuleDAQmxKind.Name, "JalmeTec518550OhmOnly");
            // This needs the module built above, so it must come after that call. Items of the
            // DAQmx kind use this one-argument form.
            builder.AddDiagnosticSupport(module);
            // Every item here shares one list of soft front panels, so changing
            // CatalogItemConstants changes them all.
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
    }
}
