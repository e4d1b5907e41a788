/*
 * Registers an accessory of DAQAccessoryKind in the catalog. Build creates its root item and
 * records that the accessory has a CJC sensor, that the sensor starts disabled, and that the
 * accessory supports no reset, no self-test and no self-calibration. The class attributes carry
 * the hardware identifier, the detection mode, two connector labels and two license identifiers as
 * export metadata.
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
    [ExportItemToCatalog(typeof(NISCB100_44CCatalogItem))]
    [WithHardwareIdentifierMetadata(13, 0x1093, 0x044c)]
    [WithHardwareDetectionMetadata(HardwareDetection.SelectableInMax)]
    [WithAccessoryMetadata(new[] {"100-Pin TIO", "100-Pin TB"})]
    [PartMetadata("LicenseIdentifier", new[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    // SCB-100
    public class NISCB100_44CCatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // Its local part equals the identifier passed to CreateRoot in Build, so rename both
        // together.
        public static readonly XName Name = XName.Get("NISCB100_44C", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        public void Build(ICatalogItemBuilder builder)
        {
	    var module = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NISCB100_44C");
            // The sensor is stored as disabled here, while the next line records that the sensor
            // is present; both values are only written in this method, not derived.
            builder.SetValue(module, DAQmxSymbols.AccessoryCJCSensorEnabled, false);
            builder.SetValue(module, DAQmxSymbols.AccessoryHasCJCSensor, true);
            // The None members are cast to int, so the reset and self-test keys hold integers
            // rather than enum values.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.None);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.None);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
