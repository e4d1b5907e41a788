using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item NITB4310600V_78E1Accessory exports
    /// for PXIe SC 8-chan chan-to-chan isolation AI 600V
    /// </summary>
    [ExportItemToCatalog(typeof(NITB4310600V_78E1CatalogItem), AccessModifier = CatalogAccessModifier.Friend)]
	[WithHardwareIdentifierMetadata(13, 4243, 30945)]
	[WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithAccessoryMetadata(new string[] {"PXIe SC 8-chan chan-to-chan isolation AI 600V"})]
    [PartMetadata("LicenseIdentifier", new string[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NITB4310600V_78E1CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Defines the qualified name of the system content that the plugin will export
        /// </summary>
		public static readonly XName Name = XName.Get(@"NITB4310600V_78E1", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Build the system content when drag and dropping onto the system view
        /// </summary>
        /// <param name="builder"> Context of the current building process </param>
        public void Build (ICatalogItemBuilder builder)
        {
            // The helper comes from the builder rather than being constructed here, so the
            // accessory is created in the builder's current building context.
            IAccessoryHighLevelHelper accessoryHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            // The string passed last must match the local name of Name; this item shares its
            // description and licences with the 78E0 accessory and differs only in this name and
            // the hardware identifier.
            IProcess accessory = accessoryHelper.CreateRoot(DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory,
                @"NITB4310600V_78E1");
            // Zero is set explicitly for both reset and self-test modes, recording that neither is
            // offered, rather than leaving the symbols unset.
            builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, 0);
           	// Accessories get no slot connector, so nothing here ties them to a chassis slot.
           	builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);  
			}
    }
}
