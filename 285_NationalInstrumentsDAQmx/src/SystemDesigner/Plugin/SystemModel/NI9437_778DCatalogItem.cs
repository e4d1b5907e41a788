/*
 * Registers a hidden catalog entry for a CompactDAQ digital module that takes one slot and offers
 * four counter input channels and eight digital input lines on one port. Build gets the module
 * helper and creates the root process. It then stores on that root the front panel list, the
 * counter channel names, the digital line and port names and the discovery values. Last, it adds
 * the cSeries slot connector. The module gets no accessory slots.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// NI 9437 778D catalog item export
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(
        typeof(NI9437_778DCatalogItem),
        AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata(9, 4243, 30605)]
    [WithHardwareDetectionMetadata(HardwareDetection.ReadOnly)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9437_778DCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            IProcess module = moduleHelper.CreateRoot(CompactDAQModuleKind.Name,
                LocalizedStrings.CSeriesDigitalModule, "NI9437_778D",
                identifier: null, numberOfSlotsTaken: 1);

            // The list names the counter input panel and the digital input panel, so both kinds of
            // front panel are offered for this module.
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []
            {
               "NationalInstruments.InstrumentFramework.CounterInput",
               "NationalInstruments.InstrumentFramework.CounterInput",
               "NationalInstruments.InstrumentFramework.DigitalInput"
            });
            // Four counter channels, ctr0 through ctr3. The trailing comma inside the array
            // initializer is allowed in C# and adds no element.
            builder.SetValue(module, DAQmxSymbols.CIChannels, new [] { 
                   "ctr0",
                   "ctr1",
                   "ctr2",
                   "ctr3",
            });
            // Lines are named in "port/line" form. All eight lines, line0 through line7, sit under
            // port0.
            builder.SetValue(module, DAQmxSymbols.DILines, new [] { 
                   "port0/line0",
                   "port0/line1",
                   "port0/line2",
                   "port0/line3",
                   "port0/line4",
                   "port0/line5",
                   "port0/line6",
                   "port0/line7",
            });
            // The port list has one entry, port0, which is the prefix of every line name above.
            builder.SetValue(module, DAQmxSymbols.DIPorts, new [] { 
                   "port0"
            });
            
            // The reset and self-test values are stored as integers cast from their enums, as in
            // the other module exports.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
            

            // Adding the connector last gives it the module that already has all its values set.
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("cSeries",
                "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
            
        }

        /// <summary>
        /// System Model name/namespace for this part
        /// </summary>
        public static readonly XName Name = XName.Get("NI9437_778D",
                                                      "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
