/*
 * Registers one catalog entry describing a multifunction I/O device of the XSeries PCIe module
 * kind, exported through the ExportItemToCatalog attribute and tagged with license and hardware
 * identification metadata. Build obtains a module helper from the builder, creates a root node
 * with it, and then attaches fixed property values to that root: the supported soft front panels,
 * the analog, counter and digital channel names, the digital power-up defaults and the discovery
 * capabilities. It ends by declaring one accessory connector slot. The method holds no state, so
 * each call produces the same description.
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
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.PlatformFramework;
    
    #region UnmergableNode
    
    /// <summary>
    /// CatalogItem for BeldeDor
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(BeldeDorCatalogItem))]
    [WithHardwareIdentifierMetadata(1, 4243, 1949025476)]
    [WithHardwareDetectionMetadata(HardwareDetection.Default)]
    public class BeldeDorCatalogItem : ICatalogItemExport<XSeriesPCIeModuleKind>
    {		///<summary>The fully-qualified catalog item name</summary>
        /// <summary>
        /// Qualified name under which the item is identified, combining the local name with the
        /// plugin's system model namespace.
        /// </summary>
        public static readonly XName Name = XName.Get("BeldeDor", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        #region ICatalogItemExport

        /// <summary>Build the catalog item.</summary>
        /// <param name="builder">The catalog builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper comes from the same builder that receives the values later, so the root
            // it creates belongs to this build.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root must exist before any SetValue call, because every later value is attached
            // to this node rather than to the builder itself.
            var root = highLevelHelper.CreateRoot(XSeriesPCIeModuleKind.Name, Resources.LocalizedStrings.MultifunctionIODevice, "BeldeDor");
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]{ "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // The names are in string order rather than numeric order, so ai10 through ai15 come
            // between ai1 and ai2. That gives 16 channels in total.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[]{ "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // These underscore-prefixed names pair one terminal against another with "_vs_". They
            // are kept under their own key, separate from the user-facing analog input list.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new string[]{ "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new string[]{ "ao0", "ao1" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[]{ "ctr0", "ctr1", "ctr2", "ctr3" });
            // Counter outputs repeat the four counters from the input list and add one extra
            // entry, freqout.
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[]{ "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // The 24 line names come from three ports with eight lines each, written as port/line
            // paths. The ports themselves are listed on the next line.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[]{ "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[]{ "port0", "port1", "port2" });
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[]{ "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[]{ "port0", "port1", "port2" });
            // The same 24 line paths again, this time as the set of lines whose power-up state can
            // be configured.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[]{ "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // This array has 24 entries, matching the length of the line list above, and every
            // entry is Tristate. Keep both arrays the same length if lines are added or removed.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]{ DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            // This flag marks the power-up state values above as usable for this device.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset mode and self-test mode counts are plain integer values. Self-calibration,
            // set two lines below, is a boolean.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // Declares accessory slot "Connector0" at index 0. The five strings name the accessory
            // kinds allowed on it, and the last argument is the localized display label.
            highLevelHelper.AddAccessorySlot(root, "Connector0", 0, new string[]{ "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, Resources.LocalizedStrings.Connector0);
        }
        #endregion
    }
    
    #endregion
}
