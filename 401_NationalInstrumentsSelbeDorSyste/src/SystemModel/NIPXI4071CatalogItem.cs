using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemModel
{
    /// <summary>
    /// This class provides catalog information for the NIPXI-4071 hardware device in the Project Explorer.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIPXI4071CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 28938)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]    public class NIPXI4071CatalogItem : ICatalogItemExport<DmmPXIModuleKind>
    {
        /// <summary>
        /// The identifying name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI4071", SelbeDorSystemDesignerSystemModelNamespaceSchema.ParsableNamespaceName);

        #region ICatalogItemExport Members

        /// <summary>
        /// Builds the model.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The hardware identifier in the attribute must be unique across these items, since it
            // is what ties detected hardware to this entry.
            IModuleHighLevelHelper moduleBuilder = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The product number must match the local part of Name, "NIPXI4071".
            IProcess instance = moduleBuilder.CreateRoot(
                DmmPXIModuleKind.Name,
                LocalizedStrings.DAQmxDMM,
                "NIPXI4071");

            // Indicate which SFP instrument clients are meant to use this module. 
            builder.SetValue(instance, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Dmm" });

            // Declare that this hardware device supports the *RST modes provided.  The default reset
            // mode configuration value is taken to be the first listed mode given here.
            builder.SetValue(instance, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.None);

            // Declare that this hardware device supports the Self Test modes provided.  The default self test
            // mode configuration value is taken to be the first listed mode given here.
            builder.SetValue(instance, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.None);

            // Declare that this hardware device supports self-calibration
            builder.SetValue(instance, DiscoverySymbols.SupportsSelfCalibration, true);

            // Hybrid PXI connector, the same as the other PXI (non-Express) DMM entries.
            moduleBuilder.AddModuleConnector(instance, new SlotConnectorInfo("PXI", PxiHybridConnectorCatalogItem.Name));
        }
        #endregion
    }
}
