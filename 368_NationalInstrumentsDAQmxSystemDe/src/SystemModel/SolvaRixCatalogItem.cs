/*
 * Registers one catalog entry for a multifunction I/O module of the XSeries PXIe module kind. Its
 * attributes carry two license identifiers and module metadata that refers to the PXIe peripheral
 * connector catalog item. Build uses the module helper to create a root node and attaches the same
 * set of channel, digital power-up and discovery values to it. Unlike a plain device entry, it
 * also adds a module connector so the module can sit in a PXIe slot, before adding its accessory
 * slot. No state is kept between calls.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using System.ComponentModel.Composition;
    using System.Runtime.Versioning;
    using System.Xml.Linq;
    using NationalInstruments;
    using NationalInstruments.Composition.SystemExtension;
    using NationalInstruments.Core;
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.Linking;
    using NationalInstruments.ProgrammingModel;
    using NationalInstruments.Pxi.SystemModel;
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.PlatformFramework;
    
    #region UnmergableNode
    
    /// <summary>
    /// CatalogItem for SolvaRix
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}"})]
    [ExportItemToCatalog(typeof(SolvaRixCatalogItem))]
    [WithHardwareIdentifierMetadata(1, 4243, 1948959940)]
    [WithHardwareDetectionMetadata(HardwareDetection.Default)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class SolvaRixCatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
    {		///<summary>The fully-qualified catalog item name</summary>
        // Qualified catalog name, pairing the local name "SolvaRix" with the plugin's system model
        // namespace.
        public static readonly XName Name = XName.Get("SolvaRix", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        #region ICatalogItemExport

        /// <summary>Build the catalog item.</summary>
        /// <param name="builder">The catalog builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is requested from the builder that later receives every SetValue call,
            // tying the created root to this build.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Uses the PXI module display string and the PXIe module kind. This root is the target
            // of every following value, so it must be created first.
            var root = highLevelHelper.CreateRoot(XSeriesPXIeModuleKind.Name, Resources.LocalizedStrings.PXIMultifunctionIOModule, "SolvaRix");
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]{ "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Sorted as strings, so ai10 to ai15 appear right after ai1. There are 16 channels in
            // all.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[]{ "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // Internal measurement pairs, each written as terminal "_vs_" terminal, kept apart
            // from the user-visible analog input channels.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new string[]{ "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new string[]{ "ao0", "ao1" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[]{ "ctr0", "ctr1", "ctr2", "ctr3" });
            // Four counters plus freqout make five output entries, one more than the counter input
            // list.
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[]{ "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // Three ports times eight lines gives 24 port/line paths. Output lines below use the
            // identical set.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[]{ "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[]{ "port0", "port1", "port2" });
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[]{ "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[]{ "port0", "port1", "port2" });
            // These 24 paths name the lines whose power-up state is configurable.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[]{ "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // Holds 24 Tristate values, the same count as the line list above. The two arrays need
            // to stay equal in length.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]{ DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Integer values for the reset and self-test modes, followed by a boolean for
            // self-calibration support.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // Adds a "PXIe" slot connector whose type name is built from an XNamespace string plus
            // the local name PxiePeripheralConnector. It links the module to the connector item
            // named in the class's module metadata.
            highLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", ((XNamespace)"http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel").GetName("PxiePeripheralConnector")));
            // Declares "Connector0" at index 0 with six allowed accessory kinds. This is the
            // device list's five plus an entry that needs a PXI VHDCI connection.
            highLevelHelper.AddAccessorySlot(root, "Connector0", 0, new string[]{ "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" }, Resources.LocalizedStrings.Connector0);
        }
        #endregion
    }
    
    #endregion
}
