using System.ComponentModel.Composition;
using System;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

using NationalInstruments.SoftFrontPanel.SystemModel;

using NationalInstruments.SystemManagement;
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// A catalog item for the AO Series PCI Device - PCI-6711-1880.
    /// This item is backed by real hardware data
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6711_1880CatalogItem))]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x1880)]
    [WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Automatic)]
    public class NIPCI6711_1880CatalogItem : ICatalogItemExport<AOSeriesPCIModuleKind>
    {
        /// <summary>
        /// The name of this hardware type. This is the module hardware name, not the device
        /// name. It is used as the XName in the serialized SML file.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6711_1880", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel"); //$NON-NLS-1$ //$NON-NLS-2$

        /// <summary>
        /// Builds the catalog item, setting properties that have already been extracted from hardware
        /// </summary>
        /// <param name="builder">The builder instance that is used to assist in construction of the catalog item</param>
        public void Build(ICatalogItemBuilder builder)
        {
            //The special kind of hardware you are dealing with (ex. AOSeriesPCIModuleKind) determines what types of
            //HighLevelHelpers are available for creation of a root item using ICatalogBuilderHelper
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            //Create root process with single connector
            var module = moduleHelper.CreateRoot(AOSeriesPCIModuleKind.Name, LocalizedStrings.AnalogOutputDevice,"NIPCI6711_1880",null);
            //System SFP
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new String[]{
                                    @"NationalInstruments.InstrumentFramework.AnalogOutput",
                                    @"NationalInstruments.InstrumentFramework.CounterInput",
                                    @"NationalInstruments.InstrumentFramework.CounterInput",
                                    @"NationalInstruments.InstrumentFramework.CounterOutput",
                                    @"NationalInstruments.InstrumentFramework.DigitalInput",
                                    @"NationalInstruments.InstrumentFramework.DigitalOutput"});
            //device channels 
            builder.SetValue(module, DAQmxSymbols.AOChannels, new[]{
                                    "ao0",
                                    "ao1",
                                    "ao2",
                                    "ao3"});
            // Counter input and counter output both list ctr0 and ctr1, so the same two physical
            // counters show up under each role.
            builder.SetValue(module, DAQmxSymbols.CIChannels, new[]{
                                    "ctr0",
                                    "ctr1"});
            // "freqout" is listed only as a counter output, so this device has two counter inputs
            // but three counter outputs.
            builder.SetValue(module, DAQmxSymbols.COChannels, new[]{
                                    "ctr0",
                                    "ctr1",
                                    "freqout"});
            // The digital input and output lines name the same eight port0 lines, so the two lists
            // must stay identical when either one is edited.
            builder.SetValue(module, DAQmxSymbols.DILines, new[]{
                                    "port0/line0",
                                    "port0/line1",
                                    "port0/line2",
                                    "port0/line3",
                                    "port0/line4",
                                    "port0/line5",
                                    "port0/line6",
                                    "port0/line7"});
            // A single port, "port0", holds all eight of the lines above.
            builder.SetValue(module, DAQmxSymbols.DIPorts, new[]{
                                    "port0"});
            // These are the same eight port0 lines as the digital input list, now listed for
            // output.
            builder.SetValue(module, DAQmxSymbols.DOLines, new[]{
                                    "port0/line0",
                                    "port0/line1",
                                    "port0/line2",
                                    "port0/line3",
                                    "port0/line4",
                                    "port0/line5",
                                    "port0/line6",
                                    "port0/line7"});
            // This must name the same port as the digital input port list.
            builder.SetValue(module, DAQmxSymbols.DOPorts, new[]{
                                    "port0"});
            // The reset and self-test modes are given as the plain integer 1, with no symbolic
            // name in this code.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is true here, while the PXI-6704 entry sets it to false.
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);
            //Connectors/Accessories
            moduleHelper.AddAccessorySlot(module, @"Connector0", 0, new[] {
                                    "68-Pin TB",
                                    "Base 68-Pin BNC"},
                                    LocalizedStrings.Connector0);
        }
    }
}
