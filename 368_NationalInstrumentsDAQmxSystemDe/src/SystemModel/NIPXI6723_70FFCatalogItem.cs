/*
 * Registers a PXI analog output module variant in the catalog, following the same steps as
 * NIPXI6722_7100CatalogItem. Its attributes tie it to hardware identifier 0x70FF, matching the
 * Name suffix, and to a detection rule, PXI hybrid connector metadata and the same two license
 * identifiers. Build creates a root process of the AO Series PXI module kind and then writes every
 * channel list, capability, connector and slot onto that process. It lists 32 analog output
 * channels, an 8-line digital port in each direction and two accessory slots, and it sets no
 * power-up state data.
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
    /// Defines the Variant of the PXI-6723 - VariantId: 70FF
    /// </summary>
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x70FF)]
    [WithHardwareDetectionMetadata(HardwareDetection.ModuleDetectedAndDriverInstalled)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6723_70FFCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    public class NIPXI6723_70FFCatalogItem : ICatalogItemExport<AOSeriesPXIModuleKind> 
    {
        // Catalog key for this variant in the DAQmx system model namespace. The same local name is
        // passed as a literal to CreateRoot, so renaming the item means changing both places.
        public static readonly XName Name = XName.Get("NIPXI6723_70FF", Constants.DAQmxSystemModelNamespace);

        // Writes everything through the builder and keeps no state of its own. The 32 analog
        // output channels are listed in string sort order, so ao10 follows ao1 and ao2 comes after
        // ao19. The counter, digital line and port lists match the 8-channel analog output item.
        // Reset and self-test modes are stored as the integer value of Software.
        public void Build(ICatalogItemBuilder builder)
        {
            // The root process, the PXI module connector and both accessory slots go through this
            // helper. Property values go through builder.SetValue on the process it returns.
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Every later call targets the returned process, so this call must come first. The
            // kind is AOSeriesPXIModuleKind and the display name is the localized analog output
            // module string.
            IProcess process = moduleHelper.CreateRoot(AOSeriesPXIModuleKind.Name,
                                                       LocalizedStrings.PXIAnalogOutputModule,
                                                       "NIPXI6723_70FF", null, 1);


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
                "ao10",
                "ao11",
                "ao12",
                "ao13",
                "ao14",
                "ao15",
                "ao16",
                "ao17",
                "ao18",
                "ao19",
                "ao2",
                "ao20",
                "ao21",
                "ao22",
                "ao23",
                "ao24",
                "ao25",
                "ao26",
                "ao27",
                "ao28",
                "ao29",
                "ao3",
                "ao30",
                "ao31",
                "ao4",
                "ao5",
                "ao6",
                "ao7",
                "ao8",
                "ao9",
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
            // Adds a second slot, Connector1 at index 1, whose options differ from Connector0. It
            // lists "68-Pin Extended AI" where Connector0 lists "Base 68-Pin BNC". Besides the
            // identifier, the name and the 32 analog output channels, this slot is the only
            // difference from NIPXI6722_7100CatalogItem.
            moduleHelper.AddAccessorySlot(process, AccessorySlot.Connector1, 1, new[]
            {
                "68-Pin TB",
                "68-Pin Extended AI",
            }, LocalizedStrings.Connector1);
        }
    }
}
