/*
 * Registers a hidden catalog entry for a DAQ accessory that is detected with the ReadOnly mode and
 * is listed as "PXIe SC 8-chan universal bridge". Build creates the accessory root and marks it as
 * supporting no reset, no self-test and no self-calibration. Its license list has two identifiers,
 * where each module export here lists three. It shares its accessory name with the other two
 * TB4339 exports and differs from them in part name and hardware identifier.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// NI TB4339 777C catalog item export
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(
        typeof(NITB4339B_777CCatalogItem),
        AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata(13, 4243, 30588)]
    [WithHardwareDetectionMetadata(HardwareDetection.ReadOnly)]
    [WithAccessoryMetadata(new[] { "PXIe SC 8-chan universal bridge" })]
    public class NITB4339B_777CCatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The accessory helper matches the DAQAccessoryKind type argument of this export.
            IAccessoryHighLevelHelper accessoryHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();

            // Only the kind name, the shared accessory label and the part name "NITB4339B_777C"
            // are passed.
            IProcess accessory = accessoryHelper.CreateRoot(DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory, "NITB4339B_777C");

            // Reset and self-test are set to None, stored as integers, and self-calibration is set
            // to false.
            builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.None);
            builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.None);
            builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
        }

        /// <summary>
        /// System Model name/namespace for this part
        /// </summary>
        public static readonly XName Name = XName.Get("NITB4339B_777C",
                                                      "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
