/*
 * Registers a catalog entry for an automatically detected accessory and builds its model. Build
 * gets the accessory helper, creates the root, and marks it as supporting no reset, no self-test
 * and no self-calibration. The three TB4339 items share this accessory metadata string and differ
 * only in their hardware identifier and model name.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NITB4339C_777DCatalogItem), AccessModifier = NationalInstruments.SourceModel.CatalogAccessModifier.NI)]
    [WithHardwareIdentifierMetadata((ushort)0x000D, (ushort)0x1093, (ushort)0x777D)]
    [WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Automatic)]
    [WithAccessoryMetadata("PXIe SC 8-chan universal bridge")]
    public class NITB4339C_777DCatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<DAQAccessoryKind>
    {
        // Qualified XML name of this item; its local part matches the model name passed to
        // CreateRoot.
        public static readonly XName Name = XName.Get("NITB4339C_777D", PluginModel.Namespace);

        public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder)
        {
            var helper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();

            var root = helper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB4339C_777D");
            
            // The None values, cast to int, record that the accessory offers no reset or self-test
            // of its own.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetModes.None);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModes.None);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
