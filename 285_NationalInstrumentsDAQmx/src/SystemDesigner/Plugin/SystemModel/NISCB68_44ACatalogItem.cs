/*
 * Adds an accessory of DAQAccessoryKind to the catalog. Build creates its root item and writes
 * fixed values: a CJC sensor that is present but disabled, no reset modes, no self-test modes and
 * no self-calibration. The class attributes supply the hardware identifier, the detection mode,
 * two connector labels and three license identifiers as export metadata.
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
    [ExportItemToCatalog(typeof(NISCB68_44ACatalogItem))]
    [WithHardwareIdentifierMetadata(13, 0x1093, 0x044a)]
    [WithHardwareDetectionMetadata(HardwareDetection.SelectableInMax)]
    [WithAccessoryMetadata(new[] {"68-Pin TB", "68-Pin TIO"})]
    [PartMetadata("LicenseIdentifier", new[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    // SCB-68
    public class NISCB68_44ACatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // The local part matches the identifier passed to CreateRoot below; keep the two strings
        // in step when renaming.
        public static readonly XName Name = XName.Get("NISCB68_44A", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        public void Build(ICatalogItemBuilder builder)
        {
	    var module = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NISCB68_44A");
            // The sensor starts disabled even though the next line records that it exists;
            // changing either value does not change the other.
            builder.SetValue(module, DAQmxSymbols.AccessoryCJCSensorEnabled, false);
            builder.SetValue(module, DAQmxSymbols.AccessoryHasCJCSensor, true);
            // Casting None to int stores plain integers under the reset and self-test keys.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.None);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.None);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
