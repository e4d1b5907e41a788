/*
 * Registers a catalog entry for a CompactDAQ counter module with eight counter input channels and
 * builds its model. Build creates the root through the module helper, then sets soft front panels,
 * counter channel names, discovery modes and the chassis connector on that root. Unlike the analog
 * and digital modules beside it, this module gets no accessory slots and no FPGA content.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", })]
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NI9361_777FCatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.NI)]
    [WithHardwareIdentifierMetadata((ushort)0x0009, (ushort)0x1093, (ushort)0x777F)]
    [WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Automatic)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9361_777FCatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<CompactDAQModuleKind>
    {
        // Qualified XML name of this item; its local part matches the model name passed to
        // CreateRoot.
        public static readonly XName Name = XName.Get("NI9361_777F", PluginModel.Namespace);

        public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder)
        {

            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            var root = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesCounterDigitalInputModule, "NI9361_777F", null, 1);
            
            // The soft front panels are given as an array of type names, and this array is stored
            // on the root unchanged.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput" });

            // Counter channels ctr0 through ctr7; the length of this array sets how many counter
            // inputs the model exposes.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "ctr4", "ctr5", "ctr6", "ctr7" });

            // Reset and self-test are declared as software modes, stored as int casts of the enum
            // values.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetModes.Software);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModes.Software);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            // The cSeries connector is added last and ties the module to slots of the CompactDAQ
            // chassis definition.
            helper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", PluginModel.Namespace)));
        }
    }
}
