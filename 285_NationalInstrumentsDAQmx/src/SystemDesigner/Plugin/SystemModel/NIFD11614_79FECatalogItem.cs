/*
 * Exports an internal catalog item for an eight-channel analog input bank of FieldDAQBankKind.
 * Build creates the root, lists ai0 to ai7 as channels plus two further internal channels, and
 * sets discovery capabilities with a read-only hardware alias. It then adds a connector that fits
 * CompactDAQDefinition slots. The NIFD11614_79FF device item instantiates this item by name to
 * fill its first slot.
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
    /// Describes how to create a NIFD11614_79FE module catalog item
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIFD11614_79FECatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(9, 4243, 31230)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NIFD11614_79FECatalogItem : ICatalogItemExport<FieldDAQBankKind>
    {
        /// <summary>
        /// Gets the name of this element.
        /// </summary>
        public static readonly XName Name = XName.Get("NIFD11614_79FE", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);
        #region ICatalogItemExport<CompactDAQModule> Members

        /// <summary>
        /// Builds the process.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            IProcess module = helper.CreateRoot(FieldDAQBankKind.Name, LocalizedStrings.FieldDAQTemperatureInputBank, "NIFD11614_79FE");

            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });                                         
            // Ordinary and internal channels go into two separate properties, so AIChannels holds
            // exactly eight names and the two underscore-prefixed names appear only under
            // AIInternalChannels.
            builder.SetValue(module, DAQmxSymbols.AIChannels, (new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" })); 
            builder.SetValue(module, DAQmxSymbols.AIInternalChannels, (new string[] { "_cjtemp0", "_cjtemp1" })); 
            // Unlike the four-channel voltage bank item, this bank sets no sensor power
            // properties, so it carries only channel and discovery data.
            builder.SetValue(module, DiscoverySymbols.IsHardwareAliasReadOnly, true);
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)(SupportedResetMode.Normal));
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)(SupportedSelfTestMode.SimpleIdentity));
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
            // The connector name and target XName are the same as on the other modules in this
            // document, so any slot built with the CompactDAQDefinition connector can accept this
            // bank.
            helper.AddModuleConnector(module, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName)));
        }
        #endregion
    }
}
