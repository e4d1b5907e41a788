/*
 * Describes one PXI multifunction I/O module as a catalog item, built the same way as the PCI 6284
 * item. Build gets the module helper, creates a root of the M Series PXI module kind and attaches
 * fixed channel, line, port and capability lists to it. It then adds a PXI hybrid module connector
 * and a single accessory slot. Compared with the PCI 6284 item, it has 16 analog inputs, 24
 * digital lines, one extra internal channel and one accessory connector instead of two.
 */
using System;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using System.ComponentModel.Design;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Only one license GUID is listed. WithModuleMetadata names PxiHybridConnectorCatalogItem,
    /// which matches the kind of module connector Build adds at the end.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
    new String[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6280_70BBCatalogItem), AccessModifier = CatalogAccessModifier.NonConfigurable)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareDetectionMetadata(HardwareDetection.FullyQualifiedFamilyProduct)]
    [WithHardwareIdentifierMetadata(1, 4243, 28859)]
    public class NIPXI6280_70BBCatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
    {
        // The local name here matches the product string that Build passes to CreateRoot.
        public static readonly XName Name = XName.Get("NIPXI6280_70BB", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleBuilder = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root uses the PXI module kind and a PXI-specific localized name, and every later
            // call in Build sets values on it.
            IProcess root = moduleBuilder.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6280_70BB", null);

            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] 
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });

            // The 16 names ai0 through ai15 are in string order, so ai10 to ai15 come before ai2.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // There are 14 entries. The first, a PXI backplane pairing, is not in the PCI 6284
            // list; the other 13 are the same.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new string[] { "_PXI_SCXIbackplane_vs_aignd", "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });

            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1" });

            builder.SetValue(root, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" });

            // There are 24 lines, 8 on each of three ports. Every line index is a single digit, so
            // string order and numeric order come out the same here.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
            // This is the same 24-name list as DILines, used for output.
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });

            // The power-up lines are the same 24 names in the same order, and the second statement
            // on this line gives every entry the Tristate state.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" }); builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] {
            DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate
            });
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            // Reset and self-test modes are the integer 1, as in the PCI 6284 item.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);

            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            //add accessory connector(s)
            moduleBuilder.AddModuleConnector(root, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
            // The module connector added just before this line is of type "PXI" and names the
            // hybrid connector kind that the class attribute refers to. There is one accessory
            // slot, at index 0, and it accepts a sixth accessory name beyond the five that the PCI
            // 6284 slots accept.
            moduleBuilder.AddAccessorySlot(root, "Connector0", 0, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" }, LocalizedStrings.Connector0);
        }
    }
}
