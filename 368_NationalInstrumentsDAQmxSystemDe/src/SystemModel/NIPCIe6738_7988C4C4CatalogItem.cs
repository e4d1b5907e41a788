/*
 * Describes one AO Series PCIe analog output module for the catalog. The class attributes export
 * it and carry license, hardware identifier and detection metadata. Build creates a root of the AO
 * Series PCIe module kind through the module helper and sets its properties in order. Unlike the X
 * Series items here, it sets internal analog input channels rather than user analog inputs, lists
 * 32 analog outputs, uses only two digital ports, and allows a single accessory type on its
 * connector.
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
    /// Only the last hardware identifier number differs from the other catalog items here; all
    /// three are used as written.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCIe6738_7988C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithHardwareIdentifierMetadata(1, 4243, 2039006404)]
    [WithHardwareDetectionMetadata(HardwareDetection.Enabled)]
    public class NIPCIe6738_7988C4C4CatalogItem : ICatalogItemExport<AOSeriesPCIeModuleKind>
    {
        /// <summary>
        /// Specifies the name of the target node.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCIe6738_7988C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// The root node must be created first, because every later call takes newRoot as its
        /// target.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var hlh = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The module kind here is AO Series PCIe and the label is the analog output device
            // string. The identifier matches the local part of Name.
            var newRoot = hlh.CreateRoot(AOSeriesPCIeModuleKind.Name, LocalizedStrings.AnalogOutputDevice, "NIPCIe6738_7988C4C4", null, 1);

            // This panel list has no AnalogInput entry, in line with the module setting no user
            // analog input channels.
            builder.SetValue(newRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {"NationalInstruments.InstrumentFramework.AnalogOutput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterOutput","NationalInstruments.InstrumentFramework.DigitalInput","NationalInstruments.InstrumentFramework.DigitalOutput"});

            // These seven internal channel names are set through AIInternalChannels, a different
            // symbol from the AIChannels used by the X Series items.
            builder.SetValue(newRoot, DAQmxSymbols.AIInternalChannels, new string[]
            {"_aignd_vs_aignd","_aignd_vs_calSrcHi","_ao0_vs_calSrcHi","_boardTempSensor_vs_aignd","_calSrcHi_vs_aignd","_calref_vs_aignd","_calref_vs_calSrcHi"});
            // The 32 names ao0 to ao31 are in text order, not numeric order, so ao10 follows ao1
            // and ao2 follows ao19. Any code that expects numeric order must sort them itself.
            builder.SetValue(newRoot, DAQmxSymbols.AOChannels, new string[]
            {"ao0","ao1","ao10","ao11","ao12","ao13","ao14","ao15","ao16","ao17","ao18","ao19","ao2","ao20","ao21","ao22","ao23","ao24","ao25","ao26","ao27","ao28","ao29","ao3","ao30","ao31","ao4","ao5","ao6","ao7","ao8","ao9"});
            builder.SetValue(newRoot, DAQmxSymbols.CIChannels, new string[]
            {"ctr0","ctr1","ctr2","ctr3"});
            // Counter outputs are exactly the four counter inputs, with no freqout entry.
            builder.SetValue(newRoot, DAQmxSymbols.COChannels, new string[]
            {"ctr0","ctr1","ctr2","ctr3"});
            // There are ten lines in total: port0 has only line0 and line1, and port1 has line0
            // through line7.
            builder.SetValue(newRoot, DAQmxSymbols.DILines, new string[]
            {"port0/line0","port0/line1","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7"});
            builder.SetValue(newRoot, DAQmxSymbols.DIPorts, new string[]
            {"port0","port1"});
            builder.SetValue(newRoot, DAQmxSymbols.DOLines, new string[]
            {"port0/line0","port0/line1","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7"});
            builder.SetValue(newRoot, DAQmxSymbols.DOPorts, new string[]
            {"port0","port1"});
            // The power-up lines repeat those ten names, and the states array below holds ten
            // Tristate entries to match.
            builder.SetValue(newRoot, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
            {"port0/line0","port0/line1","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7"});

            builder.SetValue(newRoot, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
            {DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate});
            builder.SetValue(newRoot, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(newRoot, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(newRoot, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(newRoot, DiscoverySymbols.SupportsSelfCalibration, true);

            // Connector0 at index 0 accepts only 68-Pin TB, compared with the six options on the X
            // Series items.
            hlh.AddAccessorySlot(newRoot, "Connector0", 0,new string[]{"68-Pin TB"}, LocalizedStrings.Connector0);
        }
    }
}
