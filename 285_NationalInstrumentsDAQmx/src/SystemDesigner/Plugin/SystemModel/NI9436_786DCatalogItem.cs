/*
 * Catalog entry for a simulatable C Series digital module hosted by the CompactDAQ definition.
 * Build gets the module helper, creates the root, and then describes the module with three groups
 * of resources on that root: counter input channels, digital input lines, and the port that groups
 * those lines. After that come the discovery capabilities and the cSeries slot connector. Every
 * SetValue targets the root returned by CreateRoot, so that call must stay first.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.DataManagement;

using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof (NI9436_786DCatalogItem), AccessModifier = CatalogAccessModifier.Catalog)]
    [WithModuleMetadata(typeof (CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(9, 4243, 30829)]
    [WithHardwareDetectionMetadata(HardwareDetection.Simulatable)]
    public class NI9436_786DCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // XML name of the item. Its local part is the same as the root name given in Build.
        public static readonly XName Name = XName.Get("NI9436_786D", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The digital module label is used with the same CompactDAQModuleKind as the analog
            // modules.
            IProcess root = moduleHighLevelHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9436_786D");

            // The front-panel list has three entries, and the counter input entry appears twice.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.CounterInput", 
            "NationalInstruments.InstrumentFramework.CounterInput", 
            "NationalInstruments.InstrumentFramework.DigitalInput" });

            // There are four counter input channels, ctr0 to ctr3. This item sets no analog
            // channels.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3"});
            // Each line name has the form port/line. The eight lines line0 to line7 all belong to
            // port0.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"});
            // port0 is the only port, and it is the one that every name in DILines refers to.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] { "port0"});

            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);

            // The self-test mode is stored as the int value of its enum, as the reset mode above
            // is.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.DisableAndRestoreSensors);

            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            // The cSeries connector places the module in a slot of the CompactDAQDefinition host
            // named in the metadata attribute.
            moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
        }
    }
}
