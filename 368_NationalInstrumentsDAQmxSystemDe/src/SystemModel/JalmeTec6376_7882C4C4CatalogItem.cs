/*
 * Describes a multifunction module as a catalog item with analog input and output, counters and
 * digital I/O. The class attributes export it to the catalog, tie it to the PXIe peripheral
 * connector item and a hardware identifier, and enable hardware detection. Build gets the module
 * helper and creates the root process. It then writes onto that root the soft front panel list,
 * the channel, line and port name lists, the digital power-up settings and the discovery flags,
 * and finally adds one PXIe connector and one accessory slot. The static Name matches the
 * identifier string passed to CreateRoot.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using SoftFrontPanelValues = NationalInstruments.SoftFrontPanel.SystemModel.Values;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item for PXIe-6376.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec6376_7882C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 2021835972)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    public class JalmeTec6376_7882C4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
    {
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            //get helper
            var moduleHelper = ((ICatalogBuilderHelper)builder).GetHighLevelHelper<IModuleHighLevelHelper>();

            //create root
            IProcess moduleRoot = moduleHelper.CreateRoot(XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "JalmeTec6376_7882C4C4", //NON-NLS
                null,
                1);
            // Panel kinds cover analog input and output, counter input and output, and digital
            // input and output, the same kinds as the channel lists written below.
            builder.SetValue(moduleRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new[]
                {
                    SoftFrontPanelValues.AnalogInput,
                    SoftFrontPanelValues.AnalogOutput,
                    SoftFrontPanelValues.CounterInput,
                    SoftFrontPanelValues.CounterInput,
                    SoftFrontPanelValues.CounterOutput,
                    SoftFrontPanelValues.DigitalInput,
                    SoftFrontPanelValues.DigitalOutput
                });
            // Eight analog input channels, ai0 through ai7.
            builder.SetValue(moduleRoot, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" }); //NON-NLS
            // Two analog output channels, ao0 and ao1.
            builder.SetValue(moduleRoot, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" }); //NON-NLS
            // Four counters, ctr0 through ctr3, are listed for counter input.
            builder.SetValue(moduleRoot, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3" }); //NON-NLS
            // Counter output reuses the four counter names from the input list and adds freqout,
            // giving five entries against four for input.
            builder.SetValue(moduleRoot, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" }); //NON-NLS
            // Twenty-four line names, three ports of eight lines each, written as port/line paths;
            // the DO and power-up line lists below repeat the same names in the same order.
            builder.SetValue(moduleRoot, DAQmxSymbols.DILines, new[]
            {
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5",
                "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3",
                "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1",
                "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
            });
            // Port names are the prefixes of the DI line paths above, port0 through port2.
            builder.SetValue(moduleRoot, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" }); //NON-NLS
            // Output lines use the same 24 names as the input lines, so every digital line is
            // listed for both directions.
            builder.SetValue(moduleRoot, DAQmxSymbols.DOLines, new[]
            {
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5",
                "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3",
                "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1",
                "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
            });
            // The same three port names as the DI ports.
            builder.SetValue(moduleRoot, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" }); //NON-NLS
            // Lines whose power-up state can be set; this list and the DigitalPowerUpStates array
            // both have 24 entries in the same line order, so a state at a given position lines up
            // with the line at that position.
            builder.SetValue(moduleRoot, DAQmxSymbols.DigitalPowerUpStateLines, new[]
            {
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5",
                "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3",
                "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1",
                "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"
            });
            // Every one of the 24 default power-up states is Tristate.
            builder.SetValue(moduleRoot, DAQmxSymbols.DigitalPowerUpStates,
                new[]
                {
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate,
                    DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate
                });
            // Power-up state configuration is enabled for this module, while the 4480 and 4481
            // items set no power-up values at all.
            builder.SetValue(moduleRoot, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test support take the integer 1, the same as in the two DSA items.
            builder.SetValue(moduleRoot, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(moduleRoot, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is reported as supported, unlike the 4480 and 4481 items, which set
            // false.
            builder.SetValue(moduleRoot, DiscoverySymbols.SupportsSelfCalibration, true);

            //PXIe peripheral connector
            moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector")); //NON-NLS

            //accessories
            moduleHelper.AddAccessorySlot(moduleRoot, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" },
                LocalizedStrings.Connector0);
        }
        /// <summary>
        /// XmlName for PXIe-6376 catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec6376_7882C4C4", DAQmxCatalogNamespaces.DAQmx);
    }
}
