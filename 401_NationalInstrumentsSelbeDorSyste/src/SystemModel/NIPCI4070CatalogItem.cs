using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemModel
{
    /// <summary>
    /// This class provides catalog information for the NIPCI-4070 hardware device in the Project Explorer.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIPCI4070CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 11712)]
    [WithModuleMetadata(typeof(PCIDefinitionCatalogItem), 1, 0)]
    public class NIPCI4070CatalogItem : ICatalogItemExport<DmmPCIModuleKind>
    {
        /// <summary>
        /// The identifying name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI4070", SelbeDorSystemDesignerSystemModelNamespaceSchema.ParsableNamespaceName);

        #region ICatalogItemExport Members

        /// <summary>
        /// Builds the model.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // This item differs from the PCI-4065 only in its hardware identifier, product number
            // and self calibration support.
            IModuleHighLevelHelper moduleBuilder = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Both the kind and the product number must stay consistent with the class attributes
            // and with Name.
            IProcess instance = moduleBuilder.CreateRoot(
                DmmPCIModuleKind.Name,
                LocalizedStrings.DAQmxDMM,
                "NIPCI4070");

            // Indicate which SFP instrument clients are meant to use this module. 
            builder.SetValue(instance, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Dmm" });

            // Declare that this hardware device supports the *RST modes provided.  The default reset
            // mode configuration value is taken to be the first listed mode given here.
            builder.SetValue(instance, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.None);

            // Declare that this hardware device supports the Self Test modes provided.  The default self test
            // mode configuration value is taken to be the first listed mode given here.
            builder.SetValue(instance, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.None);
            
            // Declare that this hardware device supports Self Calibration.
            builder.SetValue(instance, DiscoverySymbols.SupportsSelfCalibration, true);

            // The slot type here must agree with the PCIDefinitionCatalogItem named in
            // WithModuleMetadata.
            moduleBuilder.AddModuleConnector(instance, new SlotConnectorInfo("PCI", PCIDefinitionCatalogItem.Name));
        }
        #endregion
    }
}
