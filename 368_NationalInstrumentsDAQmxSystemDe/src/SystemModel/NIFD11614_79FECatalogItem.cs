/*
 * Describes a field DAQ temperature input bank, which the field device places in its first slot.
 * Build creates a bank root at the PreRelease version, lists eight analog input channels and two
 * internal channels, and makes the hardware alias read-only. It then sets reset, self-test and
 * self-calibration capabilities and adds the same "cSeries" slot connector as the module item.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;

using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The item is exported with private catalog access. The field device builds it through
    /// InstantiateCatalogItem using this class's Name.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string [] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIFD11614_79FECatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithHardwareIdentifierMetadata(ProductIdentifiers.TypeKFieldDAQModuleWithIEPESupport, 4243, 31230)]
    [WithHardwareDetectionMetadata(HardwareDetection.Partial)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), (double)CSeriesDevelopmentVersion.PreRelease, 0)]
    public class NIFD11614_79FECatalogItem : ICatalogItemExport<FieldDAQBankKind>
    {
        public static readonly XName Name = XName.Get("NIFD11614_79FE", NamespaceStrings.DAQmxPluginNamespace);

        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The version arguments are the same as the module item's, null followed by PreRelease
            // cast to double.
            var bank = moduleHighLevelHelper.CreateRoot(FieldDAQBankKind.Name, LocalizedStrings.FieldDAQTemperatureInputBank, "NIFD11614_79FE", null, (double)CSeriesDevelopmentVersion.PreRelease);

            builder.SetValue(bank, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { AnalogInput.FullName });

            builder.SetValue(bank, DAQmxSymbols.AIChannels, new[]
            {
                "ai0",
                "ai1",
                "ai2",
                "ai3",
                "ai4",
                "ai5",
                "ai6",
                "ai7",
            });

            // The two internal channels are kept in their own symbol, so the AIChannels list above
            // holds only ai0 to ai7.
            builder.SetValue(bank, DAQmxSymbols.AIInternalChannels, new[]
            {
                "_cjtemp0",
                "_cjtemp1"
            });

            // The alias is marked read-only, yet the field device still sets Symbols.AliasName on
            // this bank through the builder after instantiating it.
            builder.SetValue(bank, DiscoverySymbols.IsHardwareAliasReadOnly, true);

            builder.SetValue(bank, DiscoverySymbols.SupportedResetModes, (int)DeviceCapabilityModes.All);
            builder.SetValue(bank, DiscoverySymbols.SupportedSelfTestModes, (int)DeviceCapabilityModes.All);
            builder.SetValue(bank, DiscoverySymbols.SupportsSelfCalibration, false);

            // The connector uses the CompactDAQ definition name that the field device's
            // Slot1Connector also uses.
            moduleHighLevelHelper.AddModuleConnector(bank, new SlotConnectorInfo("cSeries", CompactDAQDefinitionCatalogItem.Name));
        }
    }
}
