using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemModel
{
    /// <summary>
    /// This class provides catalog information for the NIPCI-4065 hardware device in the Project Explorer.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIPCI4065CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 9376)]
    [WithModuleMetadata(typeof(PCIDefinitionCatalogItem), 1, 0)]
    public class NIPCI4065CatalogItem : ICatalogItemExport<DmmPCIModuleKind>
    {
        /// <summary>
        /// The identifying name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI4065", SelbeDorSystemDesignerSystemModelNamespaceSchema.ParsableNamespaceName);

        #region ICatalogItemExport Members

        /// <summary>
        /// Builds the model.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The module helper is used because this is a slot-mounted PCI module; the USB device
            // uses the device helper instead.
            IModuleHighLevelHelper moduleBuilder = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The kind passed here must match the generic argument DmmPCIModuleKind on the
            // interface, and productNumber must match the local part of Name.
            IProcess instance = moduleBuilder.CreateRoot(
                DmmPCIModuleKind.Name,
                LocalizedStrings.DAQmxDMM,
                "NIPCI4065");

            // Indicate which SFP instrument clients are meant to use this module. 
            builder.SetValue(instance, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Dmm" });

            // Declare that this hardware device supports the *RST modes provided.  The default reset
            // mode configuration value is taken to be the first listed mode given here.
            builder.SetValue(instance, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.None);

            // Declare that this hardware device supports the Self Test modes provided.  The default self test
            // mode configuration value is taken to be the first listed mode given here.
            builder.SetValue(instance, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.None);

            // Declare that this hardware device does not support Self Calibration.
            builder.SetValue(instance, DiscoverySymbols.SupportsSelfCalibration, false);

            // The connector name must be PCIDefinitionCatalogItem.Name, matching the
            // WithModuleMetadata attribute, so the module can only be placed in a PCI slot.
            moduleBuilder.AddModuleConnector(instance, new SlotConnectorInfo("PCI", PCIDefinitionCatalogItem.Name));
        }
        #endregion
    }
}
