using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemModel
{
    /// <summary>
    /// This class provides catalog information for the JalmeTec-4081 hardware device in the Project Explorer.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(JalmeTec4081CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 30424)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4081CatalogItem : ICatalogItemExport<DmmPXIModuleKind>
    {
        /// <summary>
        /// The identifying name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec4081", SelbeDorSystemDesignerSystemModelNamespaceSchema.ParsableNamespaceName);

        #region ICatalogItemExport Members

        /// <summary>
        /// Builds the model.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Same as the PXIe-4080 except for the hardware identifier and product number.
            IModuleHighLevelHelper moduleBuilder = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The LuthorDMM display name is shared with the other PXIe-408x entries.
            IProcess instance = moduleBuilder.CreateRoot(
                DmmPXIModuleKind.Name,
                LocalizedStrings.LuthorDMM,
                "JalmeTec4081");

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

            // The PXIe peripheral connector must agree with the WithModuleMetadata attribute.
            moduleBuilder.AddModuleConnector(instance, new SlotConnectorInfo("PXI", PxiePeripheralConnectorCatalogItem.Name));
        }
        #endregion
    }
}
