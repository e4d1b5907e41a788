/*
 * Registers a catalog entry for an accessory that is detected manually and builds its model. Build
 * creates an accessory root through the accessory helper and marks it as supporting no reset, no
 * self-test and no self-calibration. The WithAccessoryMetadata string gives the accessory kind
 * name.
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
    [ExportItemToCatalog(typeof(NI9982D_7797CatalogItem), AccessModifier = CatalogAccessModifier.NI)]
    [WithHardwareIdentifierMetadata(0x000D, 0x1093, 0x7797)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [WithAccessoryMetadata("9-Pin Dsub Screw Terminal")]

    public class NI9982D_7797CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // Qualified XML name of this item; its local part matches the model name passed to
        // CreateRoot.
        public static readonly XName Name = XName.Get("NI9982D_7797", PluginModel.Namespace);

        public void Build(ICatalogItemBuilder builder)
        {

            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NI9982D_7797");

            // The None values, cast to int, record that the accessory offers no reset or self-test
            // of its own.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetModes.None);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModes.None);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
