 /*
  * Registers a PXIe analog-output module type in the same catalog, using the same pattern as the
  * multifunction entry: attributes supply export, identifier, detection, slot and license
  * metadata, and Build fills the entry. Build creates the root process under
  * AOSeriesPXIeModuleKind and then writes channel lists, digital line data and discovery
  * capabilities onto it. It sets internal analog-input paths but no AIChannels list. It adds one
  * PXIe slot connector and a single accessory slot.
  */
 using NationalInstruments.SourceModel;
 using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
 using NationalInstruments.SystemModel;
 using System.ComponentModel.Composition;
 using NationalInstruments.SourceModel.Envoys;
 using System.Xml.Linq;
 using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>Represents a catalog item for a specific module.</summary>
    [ExportItemToCatalog(typeof(JalmeTec6738_77CAC4C4CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 4243, 2009777348)]
    [WithHardwareDetectionMetadata(HardwareDetection.BusIntrospection)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class JalmeTec6738_77CAC4C4CatalogItem : ICatalogItemExport<AOSeriesPXIeModuleKind>
    {
        /// <summary>
        /// An XName object that represents the fully qualified name of a catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec6738_77CAC4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");


        /// <summary>
        /// Called when a catalog item is built.
        /// </summary>
        /// <param name="builder">The object used for building a catalog item.</param>
        public void Build(ICatalogItemBuilder builder)
        {     
            // This uses the same helper lookup as the other entry: it casts the builder and throws
            // if the builder lacks ICatalogBuilderHelper.
            IModuleHighLevelHelper moduleHelper = ((ICatalogBuilderHelper)builder).GetHighLevelHelper<IModuleHighLevelHelper>();

            // The root is created under AOSeriesPXIeModuleKind with the analog-output display
            // name. Every setting that follows targets this returned process.
            IProcess process = moduleHelper.CreateRoot(AOSeriesPXIeModuleKind.Name,
                                            LocalizedStrings.PXIAnalogOutputModule,
                                            "JalmeTec6738_77CAC4C4",
                                            null, 1);

            // supported SFP faceplates
            builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                 "NationalInstruments.InstrumentFramework.AnalogOutput",
                 "NationalInstruments.InstrumentFramework.CounterInput",
                 "NationalInstruments.InstrumentFramework.CounterInput",
                 "NationalInstruments.InstrumentFramework.CounterOutput",
                 "NationalInstruments.InstrumentFramework.DigitalInput",
                 "NationalInstruments.InstrumentFramework.DigitalOutput"
            });

            // These seven internal analog-input paths are the only analog-input names this entry
            // stores. No physical ai list is set.
            builder.SetValue(process, DAQmxSymbols.AIInternalChannels, new string[] {
                "_aignd_vs_aignd",
                "_aignd_vs_calSrcHi",
                "_ao0_vs_calSrcHi",
                "_boardTempSensor_vs_aignd",
                "_calSrcHi_vs_aignd",
                "_calref_vs_aignd",
                "_calref_vs_calSrcHi"
            });

            // The analog-output channels are ao0 through ao31, in string order, so "ao10" comes
            // before "ao2".
            builder.SetValue(process, DAQmxSymbols.AOChannels, new string[] {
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
                "ao9"
            });

            // There are four counter-input channels.
            builder.SetValue(process, DAQmxSymbols.CIChannels, new string[] {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3"
            });

            // Unlike the multifunction entry, the counter-output list holds only ctr0 to ctr3,
            // with no "freqout".
            builder.SetValue(process, DAQmxSymbols.COChannels, new string[] {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3"
            });

            // There are ten digital lines: port0 has only line0 and line1, while port1 has all
            // eight.
            builder.SetValue(process, DAQmxSymbols.DILines, new string[] {
                "port0/line0",
                "port0/line1",
                "port1/line0",
                "port1/line1",
                "port1/line2",
                "port1/line3",
                "port1/line4",
                "port1/line5",
                "port1/line6",
                "port1/line7"
            });

            // There are two input ports, matching the prefixes in the line list above.
            builder.SetValue(process, DAQmxSymbols.DIPorts, new string[] {
                "port0",
                "port1"
            });

            // The output lines are the same ten names as the input lines.
            builder.SetValue(process, DAQmxSymbols.DOLines, new string[] {
                "port0/line0",
                "port0/line1",
                "port1/line0",
                "port1/line1",
                "port1/line2",
                "port1/line3",
                "port1/line4",
                "port1/line5",
                "port1/line6",
                "port1/line7"
            });

            // There are two output ports.
            builder.SetValue(process, DAQmxSymbols.DOPorts, new string[] {
                
                "port0",
                "port1"
            });

            // These are the same ten lines, in the same order, whose power-up state can be set.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines, new string[] {
                
                "port0/line0",
                "port0/line1",
                "port1/line0",
                "port1/line1",
                "port1/line2",
                "port1/line3",
                "port1/line4",
                "port1/line5",
                "port1/line6",
                "port1/line7"
            });

            // This holds ten Tristate values, one for each entry in DigitalPowerUpStateLines, so
            // both lists must change together.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] {
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate,
                DigitalPowerUpStatesEnum.Tristate
            });

            // This marks digital power-up state configuration as supported for this module.
            builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            // The reset mode capability value is passed through as given.
            builder.SetValue(process,  DiscoverySymbols.SupportedResetModes, 1);
            // The self-test mode capability value is passed through as given.
            builder.SetValue(process,  DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is marked as supported.
            builder.SetValue(process,  DiscoverySymbols.SupportsSelfCalibration, true);

            // Add an slot connector for aggregating all modules.
            moduleHelper.AddModuleConnector(process, new SlotConnectorInfo("PXIe", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));

            ((IAccessoryConnectorHighLevelHelper)moduleHelper).AddAccessorySlot(process,"Connector0",0,new string[]{ "68-Pin TB"},LocalizedStrings.Connector0);
        }

    }
}
