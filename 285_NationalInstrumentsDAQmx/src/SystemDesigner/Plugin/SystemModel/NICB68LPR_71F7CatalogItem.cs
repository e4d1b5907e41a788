/*
 * Describes one DAQ accessory to the system catalog. The class attributes export it publicly, gate
 * it by license identifiers, attach hardware identifier values and the "68-Pin TB" accessory
 * string, and mark it as not detected. Build creates its root process and sets its discovery
 * values on it.
 */
using System.Xml.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NICB68LPR_71F7CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new string[]
    {
        "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [WithHardwareIdentifierMetadata(13, 4243, 29175)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithAccessoryMetadata(new string[] { "68-Pin TB" })]
    public class NICB68LPR_71F7CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // The model string passed here is the same one used for Name below.
            IProcess accessory = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NICB68LPR_71F7", null);
            // Reset and self-test modes are set to 0 and self-calibration to false, where the
            // module items in this document set 1 and true.
            builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
        }

        public static readonly XName Name = XName.Get("NICB68LPR_71F7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
