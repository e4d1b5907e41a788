/*
 * Registers a catalog entry for a manually detected accessory and builds its model. Build creates
 * an accessory root and marks it as supporting no reset, no self-test and no self-calibration. Its
 * metadata string "10-Pin 20mA Current" also appears in the NI9218 connector slot lists.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [PartMetadata("LicenseIdentifier",
        new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", })]
    [ExportItemToCatalog(typeof(NI9983L_7798CatalogItem), AccessModifier = CatalogAccessModifier.NI)]
    [WithHardwareIdentifierMetadata(0x000D, 0x1093, 0x7798)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [WithAccessoryMetadata("10-Pin 20mA Current")]

    public class NI9983L_7798CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // Qualified XML name of this item; its local part matches the model name passed to
        // CreateRoot.
        public static readonly XName Name = XName.Get("NI9983L_7798", PluginModel.Namespace);

        public void Build(ICatalogItemBuilder builder)
        {

            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NI9983L_7798");

            // The None values, cast to int, record that the accessory offers no reset or self-test
            // of its own.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetModes.None);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModes.None);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

        }
    }
}
