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
    /// A catalog item for the S Series PXI Device - PXI-6133-1AE0.
    /// This item is backed by real hardware data
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI6133_1AE0CatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x1AE0)]
    [WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Automatic)]
    [WithModuleMetadata(typeof(NationalInstruments.Pxi.SystemModel.PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6133_1AE0CatalogItem : ICatalogItemExport<SSeriesPXIModuleKind>
    {
        /// <summary>
        /// The name of this hardware type. This is the module hardware name, not the device
        /// name. It is used as the XName in the serialized SML file.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI6133_1AE0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel"); //$NON-NLS-1$ //$NON-NLS-2$

        /// <summary>
        /// Builds the catalog item, setting properties that have already been extracted from hardware
        /// </summary>
        /// <param name="builder">The builder instance that is used to assist in construction of the catalog item</param>
        public void Build(ICatalogItemBuilder builder)
        {
            //The special kind of hardware you are dealing with (ex. SSeriesPXIModuleKind) determines what types of
            //HighLevelHelpers are available for creation of a root item using ICatalogBuilderHelper
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            //Create root process with single connector
            var module = moduleHelper.CreateRoot(SSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule,"NIPXI6133_1AE0",null);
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
            // These counters match the PCI-6133 entry: ctr0 and ctr1 as inputs, with "freqout"
            // added only as an output.
            builder.SetValue(module, DAQmxSymbols.CIChannels, new[]{
                                    "ctr0",
                                    "ctr1"});
            // "freqout" appears only as a counter output.
            builder.SetValue(module, DAQmxSymbols.COChannels, new[]{
                                    "ctr0",
                                    "ctr1",
                                    "freqout"});
            // The digital input and output lines cover the same eight port0 lines and must be
            // edited together.
            builder.SetValue(module, DAQmxSymbols.DILines, new[]{
                                    "port0/line0",
                                    "port0/line1",
                                    "port0/line2",
                                    "port0/line3",
                                    "port0/line4",
                                    "port0/line5",
                                    "port0/line6",
                                    "port0/line7"});
            // All eight lines belong to the one port, "port0".
            builder.SetValue(module, DAQmxSymbols.DIPorts, new[]{
                                    "port0"});
            // These match the digital input lines one for one.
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
            // The reset and self-test modes are the integer 1, as in the PCI-6133 entry.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration stays on, matching the PCI version of this board.
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);
            // The PXI hybrid connector pairs with the WithModuleMetadata attribute on the class.
            // This is what separates this entry from the PCI-6133, which adds no module connector.
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
            //Connectors/Accessories
            moduleHelper.AddAccessorySlot(module, @"Connector0", 0, new[] {
                                    "68-Pin TB",
                                    "68-Pin SC",
                                    "Base 68-Pin BNC",
                                    "Extended 68-Pin BNC",
                                    "68-Pin MIO16",
                                    "TB Requires PXI HD68",
                                    "TB Requires SSeries PXI HD68 8AI"},
                                    LocalizedStrings.Connector0);
        }
    }
}
