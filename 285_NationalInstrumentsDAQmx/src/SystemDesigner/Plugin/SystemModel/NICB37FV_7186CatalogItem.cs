namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;

    /// <summary>
    /// Implements the ICatalogItem interface for an accessory that provides a 37-Pin screw terminal connector
    /// type, called CB-37F-V (7186).
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NICB37FV_7186CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(13, 4243, 29062)]
    [WithHardwareDetectionMetadata(HardwareDetection.Undetectable)]
    [WithAccessoryMetadata("37-Pin TB")]
    public class NICB37FV_7186CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Defines this catalog item's name.
        /// </summary>
        public static readonly XName Name = XName.Get("NICB37FV_7186", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Implements the Build method of ICatalogItem for the DAQ accessory.
        /// </summary>
        /// <param name="builder">ICatalogItemBuilder used to construct the accessory system model representation.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The "37-Pin TB" string in WithAccessoryMetadata is what links this accessory to
            // boards; the PCI-6154 lists the same string as the only accepted type for its
            // Connector0 slot, so renaming it on either side breaks the match.
            IAccessoryHighLevelHelper helper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            // Accessories are created through the accessory helper rather than the device or
            // module helpers, and the root takes no module count argument, unlike the PCI and PXI
            // boards.
            IProcess accessoryInfo = helper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NICB37FV_7186", null);

            // The properties are repeated here from the packaging.json file because the existing fields
            // link to the symbol objects that cannot be accessed from this plugin.
            builder.SetValue(accessoryInfo, DiscoverySymbols.SupportedResetModes, 0);
            // A passive terminal block reports zero reset and zero self-test modes, where the
            // boards in this catalog report one of each.
            builder.SetValue(accessoryInfo, DiscoverySymbols.SupportedSelfTestModes, 0);
            // Self-calibration is false here and on the digital boards; only the PCI-6154 sets it
            // true.
            builder.SetValue(accessoryInfo, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
