/*
 * Describes one X Series PCIe multifunction module for the system model's catalog. The class
 * attributes export it to the catalog and attach a license identifier, hardware identifier numbers
 * and hardware detection metadata. When the catalog calls Build, it gets a module helper from the
 * builder and creates a root node of the X Series PCIe module kind. It then sets a series of
 * properties on that root: soft front panel names, analog and counter channel names, digital lines
 * and ports, digital power-up states, reset, self-test and self-calibration settings, and finally
 * one accessory connector slot. The class keeps no state; every value goes through the builder or
 * the helper.
 */
using NationalInstruments.DAQmx.SystemDesigner.Controls.Plugin;
using NationalInstruments.DataManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.CodeGeneration;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Validation;
using NationalInstruments.SystemDesign;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using System.Xml.Linq;
using NationalInstruments.Pxi.Design.Plugin;
using NationalInstruments.Desktop.SystemDesign;
using System.ComponentModel.Composition;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The three numbers passed to WithHardwareIdentifierMetadata are kept exactly as given. Among
    /// the catalog items here, only the last number differs, so each class needs its own value.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCIe6374_799AC4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithHardwareIdentifierMetadata(1, 4243, 2040186052)]
    [WithHardwareDetectionMetadata(HardwareDetection.Enabled)]
    public class NIPCIe6374_799AC4C4CatalogItem : ICatalogItemExport<XSeriesPCIeModuleKind>
    {
        /// <summary>
        /// Specifies the name of the target node.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCIe6374_799AC4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// Every SetValue and AddAccessorySlot call below targets the node returned by CreateRoot,
        /// so the root has to be created first. The calls after it only attach properties to that
        /// node.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is taken from the same builder that receives the SetValue calls, so the
            // root it creates belongs to this build.
            var hlh = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The arguments are the module kind name, a localized display label, this model's
            // identifier string, then null and 1 as passed. The identifier string matches the
            // local part of Name above.
            var newRoot = hlh.CreateRoot(XSeriesPCIeModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCIe6374_799AC4C4", null, 1);

            // Panel names are fully qualified strings, and the list is stored as written.
            builder.SetValue(newRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {"NationalInstruments.InstrumentFramework.AnalogInput","NationalInstruments.InstrumentFramework.AnalogOutput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterOutput","NationalInstruments.InstrumentFramework.DigitalInput","NationalInstruments.InstrumentFramework.DigitalOutput"});

            // This model lists four analog inputs, ai0 to ai3. The PCIe 6376 item here lists eight
            // and otherwise sets the same values.
            builder.SetValue(newRoot, DAQmxSymbols.AIChannels, new string[]
            {"ai0","ai1","ai2","ai3"});
            builder.SetValue(newRoot, DAQmxSymbols.AOChannels, new string[]
            {"ao0","ao1"});
            builder.SetValue(newRoot, DAQmxSymbols.CIChannels, new string[]
            {"ctr0","ctr1","ctr2","ctr3"});
            // The counter output list repeats the four counter input names and adds freqout, so
            // ctr0 to ctr3 appear in both lists.
            builder.SetValue(newRoot, DAQmxSymbols.COChannels, new string[]
            {"ctr0","ctr1","ctr2","ctr3","freqout"});
            // There are 24 line names: three ports of eight lines each, running in order from
            // port0/line0 to port2/line7.
            builder.SetValue(newRoot, DAQmxSymbols.DILines, new string[]
            {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            builder.SetValue(newRoot, DAQmxSymbols.DIPorts, new string[]
            {"port0","port1","port2"});
            // The output lines repeat the input lines name for name, so every digital line can
            // serve either direction.
            builder.SetValue(newRoot, DAQmxSymbols.DOLines, new string[]
            {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            builder.SetValue(newRoot, DAQmxSymbols.DOPorts, new string[]
            {"port0","port1","port2"});
            // The power-up state lines are the same 24 names again, and the states array below
            // holds 24 entries, all Tristate. Adding or removing a line means changing both arrays
            // by the same count.
            builder.SetValue(newRoot, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
            {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});

            builder.SetValue(newRoot, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
            {DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate});
            builder.SetValue(newRoot, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are each passed as the plain integer 1.
            builder.SetValue(newRoot, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(newRoot, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(newRoot, DiscoverySymbols.SupportsSelfCalibration, true);

            // A single slot, Connector0 at index 0, accepts the six accessory names listed. The AO
            // Series item here allows only 68-Pin TB on its connector.
            hlh.AddAccessorySlot(newRoot, "Connector0", 0,new string[]{"68-Pin TB","68-Pin SC","Base 68-Pin BNC","Extended 68-Pin BNC","68-Pin MIO16","TB Requires PXI VHDCI"}, LocalizedStrings.Connector0);
        }
    }
}
