/*
 * Three catalog items describe M Series multifunction devices, two PXI and one PCI, for a
 * system-model catalog. Each Build call gets a module helper from the builder and creates a root
 * object for the device. It then stores analog, counter and digital channel lists, digital
 * power-up states and discovery capabilities as values on that root, and finally adds connectors.
 * The classes hold no state beyond their static Name, and within Build the CreateRoot call must
 * come first because every later call targets the object it returns. The two PXI items also add a
 * PXI slot connector and accept a second terminal-block type, which the PCI item does not.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Pxi.SystemModel;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// High-level interchange information and driver metadata for NIPXI6232_727A
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6232_727ACatalogItem))]
    [WithHardwareIdentifierMetadata(1, 4243, 29306)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6232_727ACatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
    {
        /// <summary>
        /// The unique identifier for NIPXI6232_727A.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI6232_727A", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// Builds the NIPXI6232_727A high-level interchange information.
        /// </summary>
        /// <param name="builder">Exposes services through which you may define NIPXI6232_727A.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper creates the root and the connectors, while the plain SetValue calls go
            // through the builder directly; both work on the same process object.
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root is created under the PXI module kind's name with a localized display label
            // and the device string. Every later call in this method passes the returned process,
            // so moving any SetValue above this line would leave it with nothing to target.
            var process = moduleHighLevelHelper.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6232_727A", null, 1);
            // Soft front panel identifiers covering analog, counter and digital input and output
            // are stored as one string array on the root.
            builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });



            // Sixteen physical analog inputs, ai0 through ai15, listed in string sort order, so
            // ai10 to ai15 sit between ai1 and ai2 rather than after ai9.
            builder.SetValue(process, DAQmxSymbols.AIChannels, new [] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // Fifteen internal analog input names, each starting with an underscore and made of
            // two terms joined by _vs_. They are kept under their own symbol, separate from the
            // physical channel list above.
            builder.SetValue(process, DAQmxSymbols.AIInternalChannels, new [] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(process, DAQmxSymbols.AOChannels, new [] { "ao0", "ao1" });
            // Both counters accept input tasks; the output list below reuses the same two names.
            builder.SetValue(process, DAQmxSymbols.CIChannels, new [] { "ctr0", "ctr1" });
            // Counter output has three entries: the two counters plus freqout, which has no input
            // counterpart.
            builder.SetValue(process, DAQmxSymbols.COChannels, new [] { "ctr0", "ctr1", "freqout" });
            // Six input lines, line0 to line5, all on port0, matching the single port in the next
            // value.
            builder.SetValue(process, DAQmxSymbols.DILines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5" });
            builder.SetValue(process, DAQmxSymbols.DIPorts, new [] { "port0" });
            // Four output lines, line0 to line3, all on port1. Input and output use different
            // ports, so no line name appears in both lists.
            builder.SetValue(process, DAQmxSymbols.DOLines, new [] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
            builder.SetValue(process, DAQmxSymbols.DOPorts, new [] { "port1" });
            // These are exactly the four output lines of port1, so a change to DOLines needs the
            // same change here.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines, new [] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
            // One Low entry for each of the four lines just above. The two arrays have the same
            // length and should stay that way when lines are added or removed.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates, new [] { DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low });
            builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The discovery values below use a separate symbol set from the DAQmx values above.
            // Reset and self-test modes are each set to the integer 1.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);

            // The slot connector is named "PXI" and its type is written as a namespace in braces
            // followed by a local name, the same text form XName.ToString produces.
            moduleHighLevelHelper.AddModuleConnector(process, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
            // One accessory slot, Connector0, at index 0, accepting two terminal-block names. The
            // PCI item below lists only the first of them.
            moduleHighLevelHelper.AddAccessorySlot(process, "Connector0", 0, new string[]{ "37-Pin TB", "37-Pin TB PXI"}, LocalizedStrings.Connector0);
        }
    }

    /// <summary>
    /// High-level interchange information and driver metadata for NIPCI6239_727B
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPCI6239_727BCatalogItem))]
    [WithHardwareIdentifierMetadata(1, 4243, 29307)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    public class NIPCI6239_727BCatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
    {
        /// <summary>
        /// The unique identifier for NIPCI6239_727B.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6239_727B", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// Builds the NIPCI6239_727B high-level interchange information.
        /// </summary>
        /// <param name="builder">Exposes services through which you may define NIPCI6239_727B.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The same helper pattern as the PXI item above, with the same requirement that the
            // root exist before any value is set.
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root uses the PCI module kind and a different localized label; otherwise the
            // call matches the PXI items.
            var process = moduleHighLevelHelper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6239_727B", null, 1);
            builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });



            // Only eight analog inputs, ai0 to ai7, so string order and numeric order agree here.
            builder.SetValue(process, DAQmxSymbols.AIChannels, new [] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            // The internal channel list is identical to the PXI 6232 item's, entry for entry.
            builder.SetValue(process, DAQmxSymbols.AIInternalChannels, new [] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(process, DAQmxSymbols.AOChannels, new [] { "ao0", "ao1" });
            builder.SetValue(process, DAQmxSymbols.CIChannels, new [] { "ctr0", "ctr1" });
            builder.SetValue(process, DAQmxSymbols.COChannels, new [] { "ctr0", "ctr1", "freqout" });
            // The digital layout matches the other two items: six input lines on port0 and four
            // output lines on port1.
            builder.SetValue(process, DAQmxSymbols.DILines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5" });
            builder.SetValue(process, DAQmxSymbols.DIPorts, new [] { "port0" });
            builder.SetValue(process, DAQmxSymbols.DOLines, new [] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
            builder.SetValue(process, DAQmxSymbols.DOPorts, new [] { "port1" });
            // As in the first item, these lines mirror DOLines and pair with the four Low states
            // on the next line.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines, new [] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates, new [] { DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low });
            builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The discovery capabilities are the same values as in both PXI items.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);

            // This item has no AddModuleConnector call, so the only connector it gets is this
            // accessory slot, which accepts just one terminal-block name.
            moduleHighLevelHelper.AddAccessorySlot(process, "Connector0", 0, new string[]{ "37-Pin TB"}, LocalizedStrings.Connector0);
        }
    }

    /// <summary>
    /// High-level interchange information and driver metadata for NIPXI6239_727C
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6239_727CCatalogItem))]
    [WithHardwareIdentifierMetadata(1, 4243, 29308)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6239_727CCatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
    {
        /// <summary>
        /// The unique identifier for NIPXI6239_727C.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI6239_727C", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// Builds the NIPXI6239_727C high-level interchange information.
        /// </summary>
        /// <param name="builder">Exposes services through which you may define NIPXI6239_727C.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Build follows the same order as the first item: fetch the helper, create the root,
            // set values, then add connectors.
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The PXI module kind and label are the same as the first item's; only the device
            // string differs.
            var process = moduleHighLevelHelper.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6239_727C", null, 1);
            builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });



            // Unlike the PXI 6232 item, this one lists eight analog inputs, matching the PCI item.
            builder.SetValue(process, DAQmxSymbols.AIChannels, new [] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            // The same fifteen internal names as the other two items.
            builder.SetValue(process, DAQmxSymbols.AIInternalChannels, new [] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(process, DAQmxSymbols.AOChannels, new [] { "ao0", "ao1" });
            builder.SetValue(process, DAQmxSymbols.CIChannels, new [] { "ctr0", "ctr1" });
            builder.SetValue(process, DAQmxSymbols.COChannels, new [] { "ctr0", "ctr1", "freqout" });
            builder.SetValue(process, DAQmxSymbols.DILines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5" });
            builder.SetValue(process, DAQmxSymbols.DIPorts, new [] { "port0" });
            builder.SetValue(process, DAQmxSymbols.DOLines, new [] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
            builder.SetValue(process, DAQmxSymbols.DOPorts, new [] { "port1" });
            // These lines again mirror the port1 output lines, with the four Low states following.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines, new [] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates, new [] { DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low });
            builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration support is set to true, as in the other two items.
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);

            // The same PXI hybrid slot connector as the first item, which the PCI item omits.
            moduleHighLevelHelper.AddModuleConnector(process, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
            // The accessory slot accepts both terminal-block names, as in the first item.
            moduleHighLevelHelper.AddAccessorySlot(process, "Connector0", 0, new string[]{ "37-Pin TB", "37-Pin TB PXI"}, LocalizedStrings.Connector0);
        }
    }
}
