/*
 * Registers a PXIe scope module in the catalog under the ScopePxiModule5164Kind kind, not the
 * DAQmx kind. The attributes export the class, give it a hardware identifier and disable
 * detection. Build creates the module through the builder, adds diagnostic support with an
 * explicit false, and then sets the soft front panel list. Both later calls act on the module that
 * the first call returns.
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
    /// The module catalog item for NI PXIe-5163.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec5163CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5163", 1, 4243, 30849)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1)]
    public class JalmeTec5163CatalogItem : ICatalogItemExport<ScopePxiModule5164Kind>
    {
        /// <summary>
        /// The catalog item name.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec5163", CatalogItemConstants.ModelNameSpace);

        /// <summary>
        /// Builds the catalog item.
        /// </summary>
        /// <param name="builder">The catalog builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Uses ScopePxiModule5164Kind.Name to match this class's type argument, even though
            // the local name is "JalmeTec5163"; the string must still equal Name's local part.
            var module = builder.BuildScopePxieModule(ScopePxiModule5164Kind.Name, "JalmeTec5163");

            // Passes false as a second argument, as the 5164 and 517x-kind items do, unlike the
            // one-argument call in the DAQmx-kind items.
            builder.AddDiagnosticSupport(module, false);

            // Sets the same shared soft front panel list that the other items set.
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
    }
}
