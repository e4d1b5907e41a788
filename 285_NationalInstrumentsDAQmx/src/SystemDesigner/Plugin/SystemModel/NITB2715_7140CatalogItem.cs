/*
 * Describes a TB-2715 accessory for the catalog rather than a device. Its attributes declare
 * USB-only hardware detection, a hardware identifier whose first argument differs from the device
 * items, and the single accessory type string 68-Pin PXI TIO. Build uses the accessory helper
 * instead of the module helper, passes no instrument driver identifier, and sets reset, self-test
 * and self-calibration to their none or false values.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// An item that describes a physical TB-2715 accessory.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new [] { LicenseIdentifiers.ProtectedDaqMx })]
    [ExportItemToCatalog(typeof(NITB2715_7140CatalogItem), AccessModifier = CatalogAccessModifier.Published)]
    [WithAccessoryMetadata(new [] { "68-Pin PXI TIO" })]
    [WithHardwareIdentifierMetadata(13, 4243, DeviceIds.NITB2715_7140)]
    [WithHardwareDetectionMetadata(HardwareDetection.UsbOnly)]
    public class NITB2715_7140CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// The NITB2715_7140 type name.
        /// </summary>
        public static readonly XName Name = XName.Get("NITB2715_7140", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The accessory helper's CreateRoot takes no scpiDriverId argument, unlike the module
            // helper calls in the device items.
            var item = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                kind: DAQAccessoryKind.Name,
                description: LocalizedStrings.DAQAccessory,
                name: "NITB2715_7140",
                hardwareId: null);
            // Reset and self-test both use the None values of their enums cast to int, so this
            // accessory advertises neither; self-calibration is false as well.
            builder.SetValue(item, DiscoverySymbols.SupportedResetModes, (int) NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.None);
            builder.SetValue(item, DiscoverySymbols.SupportedSelfTestModes, (int) NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.None);
            builder.SetValue(item, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
