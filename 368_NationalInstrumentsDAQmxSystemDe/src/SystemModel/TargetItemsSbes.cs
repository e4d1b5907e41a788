/*
 * Declares two manually detected accessory items of kind DAQAccessoryKind. Each Build gets an
 * accessory helper from the builder and creates the root with it. It then writes fixed discovery
 * values that report no reset, no self-test and no self-calibration. The two classes differ only
 * in their names, their model strings and the last number of their hardware identifier.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog entry for the NICB37FLP_7184 accessory. It carries two license identifiers, Manual
    /// hardware detection and accessory metadata naming the 37-Pin TB connector kind.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [ExportItemToCatalog(typeof(NICB37FLP_7184CatalogItem), AccessModifier=CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(13, 0x1093, 29060)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [WithAccessoryMetadata(new string[] { "37-Pin TB" })]
    public class NICB37FLP_7184CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        public static readonly XName Name = XName.Get("NICB37FLP_7184", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The accessory helper is held through the IHardwareHighLevelHelper type. Only
            // CreateRoot is called on it, and no accessory slots are added.
            IHardwareHighLevelHelper helper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            // Unlike the module roots, this call takes four arguments, the last being null.
            IProcess itemRoot = helper.CreateRoot(
                DAQAccessoryKind.Name,
                Resources.LocalizedStrings.DAQAccessory,
                "NICB37FLP_7184",
                null);


            // Reset and self-test are written as the integer value of the None members, and
            // self-calibration as false.
            builder.SetValue(itemRoot, DiscoverySymbols.SupportedResetModes, (int)ResetMode.None);
            builder.SetValue(itemRoot, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.None);
            builder.SetValue(itemRoot, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }



    /// <summary>
    /// Catalog entry for NICB37FH_7185, with the same metadata as the item above except for the
    /// last number of its hardware identifier.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [ExportItemToCatalog(typeof(NICB37FH_7185CatalogItem), AccessModifier=CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(13, 0x1093, 29061)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [WithAccessoryMetadata(new string[] { "37-Pin TB" })]
    public class NICB37FH_7185CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        public static readonly XName Name = XName.Get("NICB37FH_7185", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IHardwareHighLevelHelper helper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            IProcess itemRoot = helper.CreateRoot(
                DAQAccessoryKind.Name,
                Resources.LocalizedStrings.DAQAccessory,
                "NICB37FH_7185",
                null);


            builder.SetValue(itemRoot, DiscoverySymbols.SupportedResetModes, (int)ResetMode.None);
            builder.SetValue(itemRoot, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.None);
            builder.SetValue(itemRoot, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
