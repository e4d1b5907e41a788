/*
 * Registers a hidden catalog entry for a CompactDAQ counter and digital input module that takes
 * one slot and has eight counter input channels. Build gets the module helper and creates the root
 * process. It then stores the front panel list, channel names and discovery values on that root
 * and ends by adding the cSeries connector, which targets the CompactDAQ definition. This module
 * gets no accessory slots, so nothing can be attached to it.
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
    /// NI 9361 777F catalog item export
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(
        typeof(NI9361_777FCatalogItem),
        AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata(9, 4243, 30591)]
    [WithHardwareDetectionMetadata(HardwareDetection.ReadOnly)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9361_777FCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Passing a null identifier and one slot matches the other module exports here. Only
            // the localized description and the part name differ.
            IProcess module = moduleHelper.CreateRoot(CompactDAQModuleKind.Name,
                LocalizedStrings.CSeriesCounterDigitalInputModule, "NI9361_777F",
                identifier: null, numberOfSlotsTaken: 1);

            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []
            {
               "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput"
            });
            // The names ctr0 through ctr7 give eight counter input channels. They are stored under
            // the counter input channel symbol, not the analog input symbol that the analog module
            // uses.
            builder.SetValue(module, DAQmxSymbols.CIChannels, new [] { "ctr0","ctr1","ctr2","ctr3","ctr4","ctr5","ctr6","ctr7" });
            // The reset mode and self-test mode are written as integers cast from their enums.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            // Self-calibration is marked as unsupported, as it is for every module and accessory
            // in this document.
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);

            // The connector type "cSeries" and the target CompactDAQDefinition name are the same
            // strings the other module exports use.
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("cSeries",
                "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
        }

        /// <summary>
        /// System Model name/namespace for this part
        /// </summary>
        public static readonly XName Name = XName.Get("NI9361_777F",
                                                      "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
