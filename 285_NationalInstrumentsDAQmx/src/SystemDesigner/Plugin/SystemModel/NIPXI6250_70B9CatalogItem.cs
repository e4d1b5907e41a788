/*
 * Describes one PXI multifunction I/O module model to the system-model catalog. The class
 * attributes export it and tie it to the PXI hybrid connector catalog item, and Build fills in its
 * properties. Build first gets a module helper from the builder and creates the root process. It
 * then stores each channel, line, port and capability list on that root through SetValue, and last
 * attaches the PXI slot connector and one accessory connector. Every later step writes to the root
 * that CreateRoot returns, so that call must stay first.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// These attributes export the item to the catalog, pair it with PxiHybridConnectorCatalogItem
    /// as module metadata, give its hardware identifier numbers, and turn hardware detection off
    /// for it.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6250_70B9CatalogItem))]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 28857)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    public class NIPXI6250_70B9CatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
    {
        /// <summary>
        /// The <see cref="XName"/> of the NIPXI6250_70B9CatalogItem.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI6250_70B9", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The builder hands out the module helper, and the same object is used later for the
            // connector and accessory calls.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The identifier string here matches the local name of the Name field, so a rename has
            // to change both.
            IProcess root = helper.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6250_70B9");

            //Add Software Front Panels
            string[] sswel = new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.CounterInput",
                 "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", 
                "NationalInstruments.InstrumentFramework.DigitalOutput"};
            // The panel list goes onto the root as one string array.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, sswel);

            // The 16 analog input names are in string sort order, not numeric order, so index 2 is
            // "ai10" and not "ai2".
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", 
                "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });

            // Internal analog channels are kept in their own list, apart from the 16 user channels
            // above.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new string[] { "_PXI_SCXIbackplane_vs_aignd", "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", 
                "_aignd_vs_calSrcHi", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });

            // Counter input names reuse ctr0 and ctr1, and the counter output list below adds
            // freqout to the same two.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1" });

            builder.SetValue(root, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" });

            // The line names are built as port/line, 3 ports of 8 lines for 24 in all, and they
            // match the DOLines list entry for entry.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", 
                "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", 
                "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });

            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });

            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5",
                "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7",
                "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });

            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });

            // These 24 lines must stay in step with the 24 states below, one state per line.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", 
                "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", 
                "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });

            // Every line starts as Tristate, and the array length, 24, equals the line count
            // above.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate});

            // This flag is set to true next to the lists it goes with.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            // The reset and self-test mode values are passed as plain integers.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // The slot connector name sits in the PXI framework namespace, not the plugin
            // namespace used by Name.
            helper.AddModuleConnector(root, new SlotConnectorInfo("PXI", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));

            // The accessory call below needs the module helper to also implement
            // IAccessoryConnectorHighLevelHelper.
            var accessoryHelper = helper as IAccessoryConnectorHighLevelHelper;
            // A single accessory slot, Connector0 at index 0, accepts six accessory types and uses
            // a localized label.
            accessoryHelper.AddAccessorySlot(root, "Connector0", 0, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" }, LocalizedStrings.Connector0);
        }
    }
}
