/*
 * Describes one X Series PCIe multifunction module for the catalog. It differs from the PCIe 6374
 * item here only in its identifiers and in having eight analog input channels instead of four.
 * Attributes on the class supply the catalog export, license, hardware identifier and detection
 * metadata. Build creates a root node of the X Series PCIe module kind through the module helper
 * and then sets properties on it in sequence. These cover soft front panels, channel and line
 * names, power-up states, reset, self-test and calibration support, and a single connector slot.
 * No state lives in the class; all values are handed to the builder or helper.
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
    /// Of the hardware identifier arguments, only the last number differs from the other catalog
    /// items here; the numbers are used exactly as written.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCIe6376_7999C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithHardwareIdentifierMetadata(1, 4243, 2040120516)]
    [WithHardwareDetectionMetadata(HardwareDetection.Enabled)]
    public class NIPCIe6376_7999C4C4CatalogItem : ICatalogItemExport<XSeriesPCIeModuleKind>
    {
        /// <summary>
        /// Specifies the name of the target node.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCIe6376_7999C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// The catalog supplies the builder, and everything Build produces hangs off the one root
        /// node created first. If the CreateRoot call moved below any SetValue, those calls would
        /// have no target.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var hlh = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The identifier string passed here is the same text as the local part of Name above,
            // so both should change together. The trailing null and 1 are passed through
            // unchanged.
            var newRoot = hlh.CreateRoot(XSeriesPCIeModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCIe6376_7999C4C4", null, 1);

            // Panel names are fully qualified strings, stored as listed.
            builder.SetValue(newRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {"NationalInstruments.InstrumentFramework.AnalogInput","NationalInstruments.InstrumentFramework.AnalogOutput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterOutput","NationalInstruments.InstrumentFramework.DigitalInput","NationalInstruments.InstrumentFramework.DigitalOutput"});

            // Eight analog input channels, ai0 to ai7, are listed here. This is the only channel
            // difference from the PCIe 6374 item, which stops at ai3.
            builder.SetValue(newRoot, DAQmxSymbols.AIChannels, new string[]
            {"ai0","ai1","ai2","ai3","ai4","ai5","ai6","ai7"});
            builder.SetValue(newRoot, DAQmxSymbols.AOChannels, new string[]
            {"ao0","ao1"});
            builder.SetValue(newRoot, DAQmxSymbols.CIChannels, new string[]
            {"ctr0","ctr1","ctr2","ctr3"});
            // The counter output names are the four counter input names plus freqout.
            builder.SetValue(newRoot, DAQmxSymbols.COChannels, new string[]
            {"ctr0","ctr1","ctr2","ctr3","freqout"});
            // There are 24 digital lines, eight on each of port0, port1 and port2, listed port by
            // port in ascending line order.
            builder.SetValue(newRoot, DAQmxSymbols.DILines, new string[]
            {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            builder.SetValue(newRoot, DAQmxSymbols.DIPorts, new string[]
            {"port0","port1","port2"});
            // The output line list is identical to the input line list, so each line is offered in
            // both directions.
            builder.SetValue(newRoot, DAQmxSymbols.DOLines, new string[]
            {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            builder.SetValue(newRoot, DAQmxSymbols.DOPorts, new string[]
            {"port0","port1","port2"});
            // The power-up line list repeats the same 24 names, and the states array below has 24
            // entries, each Tristate. The two arrays need to stay the same length when lines
            // change.
            builder.SetValue(newRoot, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
            {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});

            builder.SetValue(newRoot, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
            {DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate});
            builder.SetValue(newRoot, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset modes and self-test modes are both given as the integer 1.
            builder.SetValue(newRoot, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(newRoot, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(newRoot, DiscoverySymbols.SupportsSelfCalibration, true);

            // One accessory slot, Connector0 at index 0, accepts six accessory names, the same
            // list the PCIe 6374 item uses.
            hlh.AddAccessorySlot(newRoot, "Connector0", 0,new string[]{"68-Pin TB","68-Pin SC","Base 68-Pin BNC","Extended 68-Pin BNC","68-Pin MIO16","TB Requires PXI VHDCI"}, LocalizedStrings.Connector0);
        }
    }
}
