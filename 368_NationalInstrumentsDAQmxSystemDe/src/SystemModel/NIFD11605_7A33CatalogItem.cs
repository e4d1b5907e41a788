/*
 * Describes one four-channel voltage input bank as a module catalog item. It is exported as public
 * and declared as dynamically detected, with BusType.None as its bus. The NIFD11605_7A32 device
 * item creates it by Name and places one copy in each of its two slots. Build creates the root
 * through the module helper, then sets the soft front panel, the channel list and the discovery
 * capabilities, and adds the connector.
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
    [ExportItemToCatalog(typeof(NIFD11605_7A33CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(BusType.None, 4243, 31283)]
    [WithHardwareDetectionMetadata(HardwareDetection.Dynamic)]
    [PartMetadata("LicenseIdentifier", new object[]
    {
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    public class NIFD11605_7A33CatalogItem : ICatalogItemExport<FieldDAQBankKind>
    {
        // The device item passes this Name to InstantiateCatalogItem, so renaming it changes what
        // that device builds.
        public static readonly XName Name = XName.Get("NIFD11605_7A33", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess root = moduleHelper.CreateRoot(FieldDAQBankKind.Name, LocalizedStrings.FieldDAQVoltageInputBank, "NIFD11605_7A33");
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3" });
            // The alias is marked read-only for discovery. The device item sets Symbols.AliasName
            // on each instance it creates.
            builder.SetValue(root, DiscoverySymbols.IsHardwareAliasReadOnly, true);
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            // Uses the same connector name and definition as the other modules, which matches the
            // SlotConnectorInfo entries the device item gives its slots.
            moduleHelper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", CompactDAQDefinitionCatalogItem.Name));
        }
    }
}
