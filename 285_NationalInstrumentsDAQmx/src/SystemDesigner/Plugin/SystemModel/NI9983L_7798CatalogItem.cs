/*
 * Registers a hidden catalog entry for a DAQ accessory that is detected with the Full mode and is
 * listed as "10-Pin 20mA Current". Build creates the accessory root through the accessory helper
 * and marks it as supporting no reset, no self-test and no self-calibration. The accessory name is
 * also in the list that each NI9218_777A connector slot accepts.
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
    /// NI 9983 7798 catalog item export
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(
        typeof(NI9983L_7798CatalogItem),
        AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata(13, 4243, 30616)]
    [WithHardwareDetectionMetadata(HardwareDetection.Full)]
    [WithAccessoryMetadata(new[] { "10-Pin 20mA Current" })]
    public class NI9983L_7798CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The accessory helper is fetched from the builder because this export is declared for
            // DAQAccessoryKind.
            IAccessoryHighLevelHelper accessoryHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();

            // The root takes the accessory kind's name, the shared localized accessory description
            // and this part's name, with no slot count.
            IProcess accessory = accessoryHelper.CreateRoot(DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory, "NI9983L_7798");
           
            // Both modes are set to None and stored as integers, so this accessory has neither
            // reset nor self-test.
            builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.None);
            builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.None);
            builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
        }

        /// <summary>
        /// System Model name/namespace for this part
        /// </summary>
        public static readonly XName Name = XName.Get("NI9983L_7798",
                                                      "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
