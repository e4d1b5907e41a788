/*
 * Registers a PXI analog output module variant in the catalog, following the same steps as the
 * multifunction item. Its attributes tie it to hardware identifier 0x7100, matching the Name
 * suffix, and to a detection rule, PXI hybrid connector metadata and two license identifiers.
 * Build creates a root process of the AO Series PXI module kind before writing every value onto
 * it. Compared with the multifunction variant, it has 8 analog output channels instead of analog
 * inputs and a single 8-line digital port in each direction. It also has no power-up state data
 * and only one accessory slot.
 */
using NationalInstruments.DAQmx.MetadataRepositories.NXMetadataRepository;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemManagement.Discovery;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Defines the Variant of the PXI-6722 - VariantId: 7100
    /// </summary>
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x7100)]
    [WithHardwareDetectionMetadata(HardwareDetection.ModuleDetectedAndDriverInstalled)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6722_7100CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    public class NIPXI6722_7100CatalogItem : ICatalogItemExport<AOSeriesPXIModuleKind> 
    {
        // Catalog key for this variant in the DAQmx system model namespace. The same local name
        // appears as the literal passed to CreateRoot, so renaming the item means changing both
        // places.
        public static readonly XName Name = XName.Get("NIPXI6722_7100", Constants.DAQmxSystemModelNamespace);

        // Writes everything through the builder and holds no state. Counter channels match the
        // multifunction item: ctr0 and ctr1 for input, plus freqout for output. The reset,
        // self-test and self-calibration settings are stored the same way. The single accessory
        // slot, Connector0, offers only "68-Pin TB" and "Base 68-Pin BNC".
        public void Build(ICatalogItemBuilder builder)
        {
            // The root process, the PXI module connector and the accessory slot go through this
            // helper. Property values go through builder.SetValue on the process it returns.
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Every later call targets the returned process, so this call must run first. The kind
            // is AOSeriesPXIModuleKind and the display name is the localized analog output module
            // string.
            IProcess process = moduleHelper.CreateRoot(AOSeriesPXIModuleKind.Name,
                                                       LocalizedStrings.PXIAnalogOutputModule,
                                                       "NIPXI6722_7100", null, 1);


            //SoftFrontPanel
             builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
		 { 
             "NationalInstruments.InstrumentFramework.AnalogOutput",
             "NationalInstruments.InstrumentFramework.CounterInput",
             "NationalInstruments.InstrumentFramework.CounterInput",
             "NationalInstruments.InstrumentFramework.CounterOutput",
             "NationalInstruments.InstrumentFramework.DigitalInput",
             "NationalInstruments.InstrumentFramework.DigitalOutput",
		 });

            //Analog Output Channels
            builder.SetValue(process, DAQmxSymbols.AOChannels, new[]{
                "ao0",
                "ao1",
                "ao2",
                "ao3",
                "ao4",
                "ao5",
                "ao6",
                "ao7",
                });

            //Counter Input Channels
            builder.SetValue(process, DAQmxSymbols.CIChannels, new[]{
                "ctr0",
                "ctr1",
                });

            //Counter Output Channels
            builder.SetValue(process, DAQmxSymbols.COChannels, new[]{
                "ctr0",
                "ctr1",
                "freqout",
                });

            //Digital Input Lines
            builder.SetValue(process, DAQmxSymbols.DILines, new[]{
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7",
                });


            //Digital Input Ports
            builder.SetValue(process, DAQmxSymbols.DIPorts, new[]{
                "port0",
                });

            //Digital Output Lines
            builder.SetValue(process, DAQmxSymbols.DOLines, new[]{
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7",
                });


            //Digital Output Ports
            builder.SetValue(process, DAQmxSymbols.DOPorts, new[]{
                "port0",
                });

            //Supported Reset Modes
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, (int)ResetModes.Software);


            //Supported SelfTestMode
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModes.Software);

            //Supports Module Self-Test calibration
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);

            //PXI Connector
            moduleHelper.AddModuleConnector(process, new SlotConnectorInfo("PXI", PxiHybridConnectorCatalogItem.Name));

            //AccessorySlots
            moduleHelper.AddAccessorySlot(process, AccessorySlot.Connector0, 0, new[]
            {
                "68-Pin TB",
                "Base 68-Pin BNC",
            }, LocalizedStrings.Connector0);
        }
    }
}
