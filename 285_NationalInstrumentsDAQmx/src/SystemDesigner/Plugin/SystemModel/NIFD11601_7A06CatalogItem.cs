/*
 * Exports an internal catalog item describing a four-channel analog input bank of
 * FieldDAQBankKind. Build creates the root, lists channels ai0 to ai3, turns on sensor power
 * support and fills per-channel sensor power arrays. It then sets discovery capabilities with a
 * read-only hardware alias and adds a connector for CompactDAQDefinition slots. The NIFD11601_7A07
 * device item passes this item's name to InstantiateCatalogItem to fill both of its slots.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Describes how to create a NIFD11601_7A06 module catalog item
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIFD11601_7A06CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(9, 4243, 31238)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NIFD11601_7A06CatalogItem : ICatalogItemExport<FieldDAQBankKind>
    {
        /// <summary>
        /// Gets the name of this element.
        /// </summary>
        public static readonly XName Name = XName.Get("NIFD11601_7A06", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
        #region ICatalogItemExport<CompactDAQModule> Members

        /// <summary>
        /// Builds the process.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            IProcess module = helper.CreateRoot(FieldDAQBankKind.Name, LocalizedStrings.FieldDAQVoltageInputBank, "NIFD11601_7A06");

            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });                                         
            builder.SetValue(module, DAQmxSymbols.AIChannels, (new string[] { "ai0", "ai1", "ai2", "ai3" }));
            // Each of the seven sensor power arrays that follow holds one entry per channel, so
            // index 0 of every array applies to ai0 and index 3 to ai3. Adding or removing a
            // channel means resizing all of them together with AIChannels.
            builder.SetValue(module, DAQmxSymbols.IsSensorPowerSupported, true);
            // Every line starts with power disabled.
            builder.SetValue(module, DAQmxSymbols.SensorPowerEnabledStates, (new bool[] { false, false, false, false }));
            builder.SetValue(module, DAQmxSymbols.SensorPowerLines, (new string[] { "ai0", "ai1", "ai2", "ai3" }));
            // Each line gets a range of 5.0 to 24.0, and the default value of 5.0 set further down
            // sits exactly at the lower bound of that range.
            builder.SetValue(module, DAQmxSymbols.SensorPowerMaxValue, (new double[] { 24.0, 24.0, 24.0, 24.0 }));
            builder.SetValue(module, DAQmxSymbols.SensorPowerMinValue, (new double[] { 5.0, 5.0, 5.0, 5.0 }));
            builder.SetValue(module, DAQmxSymbols.SensorPowerSupportedTypes, (new int[] { 2, 2, 2, 2 }));
            builder.SetValue(module, DAQmxSymbols.SensorPowerTypes, (new SensorPowerTypesEnum[] { SensorPowerTypesEnum.DC, SensorPowerTypesEnum.DC, SensorPowerTypesEnum.DC, SensorPowerTypesEnum.DC }));
            builder.SetValue(module, DAQmxSymbols.SensorPowerValues, (new double[] { 5.0, 5.0, 5.0, 5.0 }));
            // Unlike the current-output module item, this bank marks its hardware alias read-only.
            builder.SetValue(module, DiscoverySymbols.IsHardwareAliasReadOnly, true);
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)(SupportedResetMode.Normal));
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)(SupportedSelfTestMode.SimpleIdentity));
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);

            helper.AddModuleConnector(module, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName)));
        }
        #endregion
    }
}
