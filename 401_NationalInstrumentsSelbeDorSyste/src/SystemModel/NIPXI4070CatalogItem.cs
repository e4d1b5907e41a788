using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemModel
{
    /// <summary>
    /// This class provides catalog information for the NIPXI-4070 hardware device in the Project Explorer.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIPXI4070CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 11728)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]    public class NIPXI4070CatalogItem : ICatalogItemExport<DmmPXIModuleKind>
    {
        /// <summary>
        /// The identifying name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI4070", SelbeDorSystemDesignerSystemModelNamespaceSchema.ParsableNamespaceName);

        #region ICatalogItemExport Members

        /// <summary>
        /// Builds the model.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Same layout as the PXI-4065 except that self calibration is declared as supported.
            IModuleHighLevelHelper moduleBuilder = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The kind must match the DmmPXIModuleKind generic argument, or the catalog entry will
            // not match its export.
            IProcess instance = moduleBuilder.CreateRoot(
                DmmPXIModuleKind.Name,
                LocalizedStrings.DAQmxDMM,
                "NIPXI4070");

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

            // The connector must agree with the PxiHybridConnectorCatalogItem in
            // WithModuleMetadata.
            moduleBuilder.AddModuleConnector(instance, new SlotConnectorInfo("PXI", PxiHybridConnectorCatalogItem.Name));
        }
        #endregion
    }
}
