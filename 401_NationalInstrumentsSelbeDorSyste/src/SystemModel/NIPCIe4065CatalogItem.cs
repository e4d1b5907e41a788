/*
 * Registers the NIPCIe4065 DMM module in the catalog and describes it when the catalog builds it.
 * The attributes export the item with a hardware identifier and module metadata. Build then
 * creates the module's root process and sets four fixed values on it: soft front panels, reset
 * modes, self-test modes and self-calibration. Last, it adds a single PCI slot connector.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SoftFrontPanel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemModel
{
    /// <summary>
    /// Exported as public to the catalog. The bus type and the two hex identifiers are passed
    /// unchanged to the hardware identifier metadata.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCIe4065CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(HardwareIdentifier.PciPxiBusType, 0x1093, 0x72A4)]
    [WithModuleMetadata(typeof(PCIDefinitionCatalogItem), 1, 0)]
    /// <summary>
    /// Exports NIPCIe4065 to the catalog
    /// </summary>
    public class NIPCIe4065CatalogItem : ICatalogItemExport<DmmPCIModuleKind>
    {
        /// <summary>
        /// The name of the NIPCIe4065 item in the catalog
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCIe4065", SelbeDorSystemDesignerSystemModelNamespaceSchema.ParsableNamespaceName);
        
        /// <summary>
        /// Creates the catalog metadata for the NIPCIe4065 module.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The high-level helper creates the root and adds the connector; the builder sets the
            // values.
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The root must exist first, because every later call targets it.
            IProcess root = helper.CreateRoot(DmmPCIModuleKind.Name, LocalizedStrings.DAQmxDMM, "NIPCIe4065");
            
            // Lists exactly one supported soft front panel.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.Dmm" });
            // The enum values are cast to int before they are stored.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.None);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.None);
            // Self-calibration is turned off outright.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            
            // The connector's type name is made in the same namespace as this item's Name.
            helper.AddModuleConnector(root, new SlotConnectorInfo("PCI", XName.Get("PCIDefinition", SelbeDorSystemDesignerSystemModelNamespaceSchema.ParsableNamespaceName)));
        }
    }
}
