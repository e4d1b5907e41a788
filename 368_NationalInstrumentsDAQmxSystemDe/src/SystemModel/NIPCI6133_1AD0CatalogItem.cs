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
    /// A catalog item for the S Series PCI Device - PCI-6133-1AD0.
    /// This item is backed by real hardware data
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6133_1AD0CatalogItem))]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x1AD0)]
    [WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Automatic)]
    public class NIPCI6133_1AD0CatalogItem : ICatalogItemExport<SSeriesPCIModuleKind>
    {
        /// <summary>
        /// The name of this hardware type. This is the module hardware name, not the device
        /// name. It is used as the XName in the serialized SML file.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6133_1AD0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel"); //$NON-NLS-1$ //$NON-NLS-2$

        /// <summary>
        /// Builds the catalog item, setting properties that have already been extracted from hardware
        /// </summary>
        /// <param name="builder">The builder instance that is used to assist in construction of the catalog item</param>
        public void Build(ICatalogItemBuilder builder)
        {
            //The special kind of hardware you are dealing with (ex. SSeriesPCIModuleKind) determines what types of
            //HighLevelHelpers are available for creation of a root item using ICatalogBuilderHelper
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            //Create root process with single connector
            var module = moduleHelper.CreateRoot(SSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice,"NIPCI6133_1AD0",null);
            //System SFP
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new String[]{
                                    @"NationalInstruments.InstrumentFramework.AnalogInput",
                                    @"NationalInstruments.InstrumentFramework.CounterInput",
                                    @"NationalInstruments.InstrumentFramework.CounterInput",
                                    @"NationalInstruments.InstrumentFramework.CounterOutput",
                                    @"NationalInstruments.InstrumentFramework.DigitalInput",
                                    @"NationalInstruments.InstrumentFramework.DigitalOutput"});
            //device channels 
            builder.SetValue(module, DAQmxSymbols.AIChannels, new[]{
                                    "ai0",
                                    "ai1",
                                    "ai2",
                                    "ai3",
                                    "ai4",
                                    "ai5",
                                    "ai6",
                                    "ai7"});
            // Counter input and counter output both list ctr0 and ctr1, and "freqout" is
            // output-only, giving two counter inputs and three counter outputs.
            builder.SetValue(module, DAQmxSymbols.CIChannels, new[]{
                                    "ctr0",
                                    "ctr1"});
            // "freqout" appears only here, not in the counter input list.
            builder.SetValue(module, DAQmxSymbols.COChannels, new[]{
                                    "ctr0",
                                    "ctr1",
                                    "freqout"});
            // The digital input and output lines name the same eight port0 lines, so edit both
            // lists together.
            builder.SetValue(module, DAQmxSymbols.DILines, new[]{
                                    "port0/line0",
                                    "port0/line1",
                                    "port0/line2",
                                    "port0/line3",
                                    "port0/line4",
                                    "port0/line5",
                                    "port0/line6",
                                    "port0/line7"});
            // A single port, "port0", holds all eight lines.
            builder.SetValue(module, DAQmxSymbols.DIPorts, new[]{
                                    "port0"});
            // These are the same eight port0 lines as the digital input list.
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
            // The reset and self-test modes are given as the plain integer 1.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is on for this device, the same as for the PCI-6711 and the
            // PXI-6133.
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);
            //Connectors/Accessories
            moduleHelper.AddAccessorySlot(module, @"Connector0", 0, new[] {
                                    "68-Pin TB",
                                    "68-Pin SC",
                                    "Base 68-Pin BNC",
                                    "Extended 68-Pin BNC",
                                    "68-Pin MIO16"},
                                    LocalizedStrings.Connector0);
        }
    }
}
