/*
 * Registers an accessory of DAQAccessoryKind in the catalog. When the catalog calls Build, it
 * creates the accessory's root item and marks it as supporting no reset, no self-test and no
 * self-calibration. The attributes above the class supply the hardware identifier, detection mode,
 * connector label and two license identifiers as export metadata.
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
    [ExportItemToCatalog(typeof(NISC2060_46CCatalogItem))]
    [WithHardwareIdentifierMetadata(13, 0x1093, 0x046c)]
    [WithHardwareDetectionMetadata(HardwareDetection.SelectableInMax)]
    [WithAccessoryMetadata(new[] {"68-Pin SC"})]
    [PartMetadata("LicenseIdentifier", new[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    // SC2060
    public class NISC2060_46CCatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // The local part matches the identifier passed to CreateRoot in Build, so any rename must
        // change both strings.
        public static readonly XName Name = XName.Get("NISC2060_46C", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        public void Build(ICatalogItemBuilder builder)
        {
	    var module = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NISC2060_46C");
            // The None members are cast to int, so the reset and self-test keys hold integers
            // rather than enum values.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.None);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.None);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
