/*
 * Registers one PXIe scope module in the catalog. The export attribute exposes the class, the
 * metadata attributes tie it to a fixed hardware identifier with detection disabled, and Build
 * fills in the module through the builder it is given. Build makes three builder calls, and the
 * last two act on the module the first one returns.
 */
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
    /// The module catalog item for NI PXIe-5122.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec5122CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5122", 1, 4243, 1923269828, 29346)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1)]
    public class JalmeTec5122CatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
    {
        /// <summary>
        /// The catalog item name.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec5122", CatalogItemConstants.ModelNameSpace);

        /// <summary>
        /// Builds the catalog item.
        /// </summary>
        /// <param name="builder">The catalog builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The kind must match the ICatalogItemExport type argument, ScopePxiModuleDAQmxKind,
            // and the string must match the local part of Name, so a rename has to change both.
            var module = builder.BuildScopePxieModule(ScopePxiModuleDAQmxKind.Name, "JalmeTec5122");

            // This must follow the module's creation because it takes that module, and it uses the
            // one-argument overload like the other DAQmx-kind items.
            builder.AddDiagnosticSupport(module);

            // Attaches the shared soft front panel list from CatalogItemConstants, the same list
            // the other items here attach.
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
    }
}
