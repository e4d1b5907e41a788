/*
 * Registers a hidden catalog entry for a DAQ accessory that is detected with the ReadOnly mode and
 * is listed as "PXIe SC 8-chan universal bridge". Build creates the accessory root and marks it as
 * supporting no reset, no self-test and no self-calibration. Its license list has two identifiers,
 * fewer than the module exports have. Its accessory name and Build body match the B and C TB4339
 * exports, and only the part name and hardware identifier differ.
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
    /// NI TB4339 777B catalog item export
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(
        typeof(NITB4339_777BCatalogItem),
        AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata(13, 4243, 30587)]
    [WithHardwareDetectionMetadata(HardwareDetection.ReadOnly)]
    [WithAccessoryMetadata(new[] { "PXIe SC 8-chan universal bridge" })]
    public class NITB4339_777BCatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The accessory helper matches the DAQAccessoryKind type argument of this export.
            IAccessoryHighLevelHelper accessoryHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();

            // The root is created with the part name "NITB4339_777B". The same string is used in
            // Name.
            IProcess accessory = accessoryHelper.CreateRoot(DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory, "NITB4339_777B");
           
            // Reset and self-test are set to None, stored as integers, and self-calibration is set
            // to false.
            builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.None);
            builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.None);
            builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
        }

        /// <summary>
        /// System Model name/namespace for this part
        /// </summary>
        public static readonly XName Name = XName.Get("NITB4339_777B",
                                                      "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
