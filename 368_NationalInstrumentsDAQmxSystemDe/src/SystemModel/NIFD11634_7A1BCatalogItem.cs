/*
 * Describes one four-channel sound and vibration input bank as a module catalog item. It is
 * exported as public, declared as dynamically detected, and given BusType.None. The NIFD11634_7A1C
 * device item creates it by Name and places a copy in each of its two slots. Build creates the
 * root through the module helper, then sets the analog input soft front panel, the channels ai0 to
 * ai3, a read-only hardware alias and the discovery capabilities, and adds the connector.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NIFD11634_7A1BCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(BusType.None, 4243, 31259)]
    [WithHardwareDetectionMetadata(HardwareDetection.Dynamic)]
    [PartMetadata("LicenseIdentifier", new object[]
    {
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    public class NIFD11634_7A1BCatalogItem : ICatalogItemExport<FieldDAQBankKind>
    {
        // The device item passes this Name to InstantiateCatalogItem, so renaming it changes what
        // that device builds.
        public static readonly XName Name = XName.Get("NIFD11634_7A1B", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess root = moduleHelper.CreateRoot(FieldDAQBankKind.Name, LocalizedStrings.FieldDAQSoundAndVibrationInputBank, "NIFD11634_7A1B");
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3" });
            // The alias is read-only for discovery. The enclosing device item writes
            // Symbols.AliasName on each instance instead.
            builder.SetValue(root, DiscoverySymbols.IsHardwareAliasReadOnly, true);
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            // Links this bank to the CompactDAQDefinitionCatalogItem Name that the device's slot
            // connectors also carry.
            moduleHelper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", CompactDAQDefinitionCatalogItem.Name));
        }
    }
}
