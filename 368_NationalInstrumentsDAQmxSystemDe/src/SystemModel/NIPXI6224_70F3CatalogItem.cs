/*
 * Registers one PXI multifunction I/O module variant in the system catalog and fills in its
 * description. The class attributes do the registration. They bind the type to a hardware
 * identifier whose last value, 0x70F3, matches the suffix in Name. They also attach a detection
 * rule, PXI hybrid connector module metadata and a license identifier, and export the type to the
 * catalog as internal. Build first creates the root process through the module helper. It then
 * writes every channel list, digital power-up setting, discovery capability, connector and
 * accessory slot onto that one process, so CreateRoot must stay ahead of all other calls.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.DAQmx.MetadataRepositories.NXMetadataRepository;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemManagement.Discovery;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Defines the Variant of the PXI-6224 - VariantId: 70F3
    /// </summary>
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x70F3)]
    [WithHardwareDetectionMetadata(HardwareDetection.ModuleDetectedAndDriverInstalled)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6224_70F3CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    public class NIPXI6224_70F3CatalogItem : ICatalogItemExport<MSeriesPXIModuleKind> 
    {
        // Catalog key for this variant: an XName in the DAQmx system model namespace. Its local
        // name is also passed as a string literal to CreateRoot below, so renaming the item means
        // changing both places. Other catalog items are referred to the same way, through a static
        // Name, as this class does with PxiHybridConnectorCatalogItem.Name when it adds the PXI
        // module connector.
        public static readonly XName Name = XName.Get("NIPXI6224_70F3", Constants.DAQmxSystemModelNamespace);

        // Describes the module entirely through the builder it is given; it keeps no state of its
        // own and returns nothing. It sets 32 analog input channels and 14 internal analog input
        // channels. It sets 2 counter input channels, and 3 counter output channels with freqout
        // as the third. Each direction gets 48 digital lines (32 on port0, 8 on port1, 8 on port2)
        // and the three ports themselves. The DI and DO line lists are in string sort order, so
        // line10 follows line1, while the power-up line list further down is in numeric order. Any
        // list edited here should keep its own ordering style.
        public void Build(ICatalogItemBuilder builder)
        {
            // The module helper builds the structural parts: the root process, the PXI module
            // connector and the accessory slots. Plain property values instead go through
            // builder.SetValue on the process this helper returns, so both objects are needed for
            // the rest of Build.
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Creates the root process with the M Series PXI module kind and the localized
            // multifunction I/O display name. The third argument is the same text as Name's local
            // part. Every SetValue and helper call after this targets the returned process, so
            // nothing can be attached to the item before this call has run.
            IProcess process = moduleHelper.CreateRoot(MSeriesPXIModuleKind.Name,
                                                       LocalizedStrings.PXIMultifunctionIOModule,
                                                       "NIPXI6224_70F3", null, 1);


            //SoftFrontPanel
            builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
		{ 
            "NationalInstruments.InstrumentFramework.AnalogInput",
            "NationalInstruments.InstrumentFramework.CounterInput",
            "NationalInstruments.InstrumentFramework.CounterInput",
            "NationalInstruments.InstrumentFramework.CounterOutput",
            "NationalInstruments.InstrumentFramework.DigitalInput",
            "NationalInstruments.InstrumentFramework.DigitalOutput",
		});

            //Analog Input Channels
            builder.SetValue(process, DAQmxSymbols.AIChannels, new[]{
                "ai0",
                "ai1",
                "ai10",
                "ai11",
                "ai12",
                "ai13",
                "ai14",
                "ai15",
                "ai16",
                "ai17",
                "ai18",
                "ai19",
                "ai2",
                "ai20",
                "ai21",
                "ai22",
                "ai23",
                "ai24",
                "ai25",
                "ai26",
                "ai27",
                "ai28",
                "ai29",
                "ai3",
                "ai30",
                "ai31",
                "ai4",
                "ai5",
                "ai6",
                "ai7",
                "ai8",
                "ai9",
                });

            //Analog Input Internal Channels
            builder.SetValue(process, DAQmxSymbols.AIInternalChannels, new[]{
                "_PXI_SCXIbackplane_vs_aignd",
                "_ai0_vs_calSrcHi",
                "_ai8_vs_calSrcHi",
                "_aignd_vs_aignd",
                "_aignd_vs_aisense",
                "_aignd_vs_aisense2",
                "_aignd_vs_calSrcHi",
                "_boardTempSensor_vs_aignd",
                "_calSrcHi_vs_aignd",
                "_calSrcHi_vs_calSrcHi",
                "_calSrcLo_vs_aignd",
                "_calSrcMid_vs_aignd",
                "_calref_vs_aignd",
                "_calref_vs_calSrcHi",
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
                "port0/line10",
                "port0/line11",
                "port0/line12",
                "port0/line13",
                "port0/line14",
                "port0/line15",
                "port0/line16",
                "port0/line17",
                "port0/line18",
                "port0/line19",
                "port0/line2",
                "port0/line20",
                "port0/line21",
                "port0/line22",
                "port0/line23",
                "port0/line24",
                "port0/line25",
                "port0/line26",
                "port0/line27",
                "port0/line28",
                "port0/line29",
                "port0/line3",
                "port0/line30",
                "port0/line31",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7",
                "port0/line8",
                "port0/line9",
                "port1/line0",
                "port1/line1",
                "port1/line2",
                "port1/line3",
                "port1/line4",
                "port1/line5",
                "port1/line6",
                "port1/line7",
                "port2/line0",
                "port2/line1",
                "port2/line2",
                "port2/line3",
                "port2/line4",
                "port2/line5",
                "port2/line6",
                "port2/line7",
                });


            //Digital Input Ports
            builder.SetValue(process, DAQmxSymbols.DIPorts, new[]{
                "port0",
                "port1",
                "port2",
                });

            //Digital Output Lines
            builder.SetValue(process, DAQmxSymbols.DOLines, new[]{
                "port0/line0",
                "port0/line1",
                "port0/line10",
                "port0/line11",
                "port0/line12",
                "port0/line13",
                "port0/line14",
                "port0/line15",
                "port0/line16",
                "port0/line17",
                "port0/line18",
                "port0/line19",
                "port0/line2",
                "port0/line20",
                "port0/line21",
                "port0/line22",
                "port0/line23",
                "port0/line24",
                "port0/line25",
                "port0/line26",
                "port0/line27",
                "port0/line28",
                "port0/line29",
                "port0/line3",
                "port0/line30",
                "port0/line31",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7",
                "port0/line8",
                "port0/line9",
                "port1/line0",
                "port1/line1",
                "port1/line2",
                "port1/line3",
                "port1/line4",
                "port1/line5",
                "port1/line6",
                "port1/line7",
                "port2/line0",
                "port2/line1",
                "port2/line2",
                "port2/line3",
                "port2/line4",
                "port2/line5",
                "port2/line6",
                "port2/line7",
                });


            //Digital Output Ports
            builder.SetValue(process, DAQmxSymbols.DOPorts, new[]{
                "port0",
                "port1",
                "port2",
                });


		    // Digital PowerUp States
		    builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines, new[]
		    {
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7",
                "port0/line8",
                "port0/line9",
                "port0/line10",
                "port0/line11",
                "port0/line12",
                "port0/line13",
                "port0/line14",
                "port0/line15",
                "port0/line16",
                "port0/line17",
                "port0/line18",
                "port0/line19",
                "port0/line20",
                "port0/line21",
                "port0/line22",
                "port0/line23",
                "port0/line24",
                "port0/line25",
                "port0/line26",
                "port0/line27",
                "port0/line28",
                "port0/line29",
                "port0/line30",
                "port0/line31",
                "port1/line0",
                "port1/line1",
                "port1/line2",
                "port1/line3",
                "port1/line4",
                "port1/line5",
                "port1/line6",
                "port1/line7",
                "port2/line0",
                "port2/line1",
                "port2/line2",
                "port2/line3",
                "port2/line4",
                "port2/line5",
                "port2/line6",
                "port2/line7", 
		    });
			// Pairs with the line list just above. Both arrays have 48 entries, one for each of
			// port0/line0 to line31, port1/line0 to line7 and port2/line0 to line7, and every
			// state here is Tristate. Adding or removing a line in either list without the other
			// leaves the two counts unequal, so edit them together and keep the same order.
			builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates, new[]
            {
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
            });
            // Turns on the digital power-up feature for this module. NIPXI6722_7100CatalogItem and
            // NIPXI6723_70FFCatalogItem set none of the power-up lines, states or this flag. After
            // it, reset and self-test modes are each stored as the integer value of a single enum
            // member, Software, rather than as the enum itself. Self-calibration support is
            // recorded as true.
            builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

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
                "68-Pin SC",
                "Base 68-Pin BNC",
                "Extended 68-Pin BNC",
                "68-Pin MIO16",
                "TB Requires PXI VHDCI",
            }, LocalizedStrings.Connector0);
            // Adds the second accessory slot, Connector1 at index 1, with its own localized label.
            // It offers the same first five accessory names as Connector0. It does not include "TB
            // Requires PXI VHDCI", which is listed only for Connector0. Each slot call pairs an
            // AccessorySlot value with a numeric index, a list of accessory names and a display
            // label.
            moduleHelper.AddAccessorySlot(process, AccessorySlot.Connector1, 1, new[]
            {
                "68-Pin TB",
                "68-Pin SC",
                "Base 68-Pin BNC",
                "Extended 68-Pin BNC",
                "68-Pin MIO16",
            }, LocalizedStrings.Connector1);
        }
    }
}
