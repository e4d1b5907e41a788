/*
 * Adds an accessory of DAQAccessoryKind to the catalog. Build creates its root item through the
 * accessory helper and stores fixed discovery values: no reset modes, no self-test modes and no
 * self-calibration. The class attributes carry the hardware identifier, the detection mode, two
 * connector labels and three license identifiers as export metadata.
 */
using System.Collections.Immutable;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NICB68LP_454CatalogItem))]
    [WithHardwareIdentifierMetadata(13, 0x1093, 0x0454)]
    [WithHardwareDetectionMetadata(HardwareDetection.SelectableInMax)]
    [WithAccessoryMetadata(new[] {"68-Pin TB", "68-Pin TIO"})]
    [PartMetadata("LicenseIdentifier", new[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    // CB-68LP
    public class NICB68LP_454CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // The local part equals the identifier given to CreateRoot below; keep the two strings
        // identical when editing either.
        public static readonly XName Name = XName.Get("NICB68LP_454", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        public void Build(ICatalogItemBuilder builder)
        {
	    var module = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NICB68LP_454");
            // Casting None to int stores an integer under the reset key, matching how the
            // self-test value on the next line is stored.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.None);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.None);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
