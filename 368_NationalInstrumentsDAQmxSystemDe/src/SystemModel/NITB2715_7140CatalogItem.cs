using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Resources = NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using SystemModel = NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Catalog item for the NITB2715_7140 DAQ accessory.
	/// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NITB2715_7140CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(0x000D, 0x1093, 0x7140)]
    [WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.Unsupported)]
    [WithAccessoryMetadata("68-Pin PXI TIO")]
    public class NITB2715_7140CatalogItem : ICatalogItemExport<DAQAccessoryKind>
	{
		/// <summary>
		/// Post an operation to ICatalogBuilder which will build the catalog item of the DAQ accessory.
		/// </summary>
		/// <param name="builder"><see cref="ICatalogItemBuilder"/> instance to operate on.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// This item uses the accessory helper rather than the module helper, and its first
			// identifier value, 0x000D, differs from the 0x0001 of the modules.
			var provider = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            var hardwareElement = provider.CreateRoot(
                DAQAccessoryKind.Name,
                Resources.LocalizedStrings.DAQAccessory,
                "NITB2715_7140");
			// Zero reset and self-test modes and no self-calibration; the accessory sets no
			// channels, ports or soft front panels.
			builder.SetValue(hardwareElement, DiscoverySymbols.SupportedResetModes , 0);
			builder.SetValue(hardwareElement, DiscoverySymbols.SupportedSelfTestModes , 0);
			builder.SetValue(hardwareElement, DiscoverySymbols.SupportsSelfCalibration , false);
		}

        /// <summary>
        /// Name of associated exported service
        /// </summary>
        public static readonly XName Name = XName.Get("NITB2715_7140", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
