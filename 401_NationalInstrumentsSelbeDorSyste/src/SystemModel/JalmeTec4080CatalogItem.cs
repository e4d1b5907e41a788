using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemModel
{
    /// <summary>
    /// This class provides catalog information for the JalmeTec-4080 hardware device in the Project Explorer.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(JalmeTec4080CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 30290)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4080CatalogItem : ICatalogItemExport<DmmPXIModuleKind>
    {
        /// <summary>
        /// The identifying name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec4080", SelbeDorSystemDesignerSystemModelNamespaceSchema.ParsableNamespaceName);

        #region ICatalogItemExport Members

        /// <summary>
        /// Builds the model.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // PXI Express item; it still uses DmmPXIModuleKind but is attached to a PXIe
            // peripheral connector.
            IModuleHighLevelHelper moduleBuilder = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The display name uses LuthorDMM rather than DAQmxDMM, which sets the 408x entries
            // apart from the 406x and 407x entries.
            IProcess instance = moduleBuilder.CreateRoot(
                DmmPXIModuleKind.Name,
                LocalizedStrings.LuthorDMM,
                "JalmeTec4080");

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

            // The slot text is still "PXI" but the connector is
            // PxiePeripheralConnectorCatalogItem, matching WithModuleMetadata.
            moduleBuilder.AddModuleConnector(instance, new SlotConnectorInfo("PXI", PxiePeripheralConnectorCatalogItem.Name));
        }
        #endregion
    }
}
