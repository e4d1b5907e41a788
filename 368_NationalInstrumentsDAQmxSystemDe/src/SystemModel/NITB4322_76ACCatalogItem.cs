using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.DataManagement;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement.Filter;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    // These exports will declare all of the available product codes with which the NITB4322_76ACCatalogItem will
    // be added to the toolbox, in addition to registering all other metadata necessary to make the plugin
    // fully functional (e.g. panels in MAX, System Browser, DeviceSupport, etc).  The details of these exports are
    // described below.
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    // The name of the exported CIE.
    [ExportItemToCatalog(typeof(NITB4322_76ACCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(13, 4243, 30380)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithAccessoryMetadata("PXIe SC 8-chan analog output")]
    public class NITB4322_76ACCatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // Qualified name of the accessory item. The local part matches the identifier passed to
        // CreateRoot.
        public static readonly XName Name = XName.Get("NITB4322_76AC", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Builds the terminal block accessory entry. It declares no panels, channels or
        // connectors, only that it has no reset and no self-test.
        public void Build(ICatalogItemBuilder builder)
        {
            // Accessories are created through the accessory helper instead of the module or device
            // helper. This matches the DAQAccessoryKind export.
            var accessoryHighLevelHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            // The first argument must be the accessory kind's name so that the entry is created as
            // a DAQ accessory.
            IProcess newDevice = accessoryHighLevelHelper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB4322_76AC");

            // Defines features supported by this device
			// 0 -> None, 1 -> Basic Reset
            builder.SetValue(newDevice, DiscoverySymbols.SupportedResetModes, 0);
			// 0 -> None, 1 -> Basic Self-Test
            builder.SetValue(newDevice, DiscoverySymbols.SupportedSelfTestModes, 0);
			// True -> Supports self-calibration
            builder.SetValue(newDevice, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
