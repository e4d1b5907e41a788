/*
 * Registers an accessory of DAQAccessoryKind in the catalog. When the catalog calls Build, it
 * creates the accessory's root item and records that it supports no reset, no self-test and no
 * self-calibration. The attributes on the class supply the export metadata: the hardware
 * identifier, the detection mode, one connector label and two license identifiers.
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
    [ExportItemToCatalog(typeof(NIBNC2090_45FCatalogItem))]
    [WithHardwareIdentifierMetadata(13, 0x1093, 0x045f)]
    [WithHardwareDetectionMetadata(HardwareDetection.SelectableInMax)]
    [WithAccessoryMetadata(new[] {"Extended 68-Pin BNC"})]
    [PartMetadata("LicenseIdentifier", new[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    // BNC-2090
    public class NIBNC2090_45FCatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // Its local part is the same string passed to CreateRoot in Build, so rename both together
        // or they will no longer match.
        public static readonly XName Name = XName.Get("NIBNC2090_45F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        public void Build(ICatalogItemBuilder builder)
        {
	    var module = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NIBNC2090_45F");
            // The None members are cast to int, so the reset and self-test keys hold plain
            // integers rather than enum values.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.None);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.None);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
