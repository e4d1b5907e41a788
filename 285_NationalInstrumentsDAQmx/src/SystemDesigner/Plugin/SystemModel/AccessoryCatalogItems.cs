/*
 * Each class here registers one DAQ accessory in the system-model catalog. Its attributes export
 * the type and attach license identifiers, a hardware identifier, a detection mode and a
 * description, and Build, given a catalog builder, creates the accessory root and writes three
 * discovery properties on it. All nine Build bodies are the same except for the name string passed
 * to CreateRoot. The first six classes use Fixed detection and three license identifiers, and the
 * last three use Modular detection and two. The static Name field holds the same local name in the
 * same namespace as the string given to CreateRoot, but Build never reads it, so the two must be
 * kept in step by hand.
 */
using System;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item for the NI9983F_7816 accessory.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9983F_7816CatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 30742)]
    [WithHardwareDetectionMetadata(HardwareDetection.Fixed)]
    [WithAccessoryMetadata("Front-mount Dsub 20mA Current")]
    public class NI9983F_7816CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// The name.
        /// </summary>
        public static readonly XName Name = XNamespace.Get("http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel").GetName("NI9983F_7816");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // CreateRoot must come first, because every SetValue below targets the object it
            // returns; the third argument repeats the local name of this class's Name field.
            var accessory = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NI9983F_7816");

            // Both mode symbols take an integer, and each accessory in this file sets them to 0,
            // whereas the NI9232BNC_7868 module entry sets 1.
            builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, 0);
            // Self-calibration takes a bool and is false for every accessory here and for the
            // module entry as well.
            builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);


        }
    }


    /// <summary>
    /// Catalog item for the NI9984F_7817 accessory.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9984F_7817CatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 30743)]
    [WithHardwareDetectionMetadata(HardwareDetection.Fixed)]
    [WithAccessoryMetadata("Front-mount Dsub 120 Ohm Quarter Bridge Completion")]
    public class NI9984F_7817CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// The name.
        /// </summary>
        public static readonly XName Name = XNamespace.Get("http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel").GetName("NI9984F_7817");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Same root creation as the other accessories, keyed by the string NI9984F_7817, which
            // must match this class's Name.
            var accessory = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NI9984F_7817");

            // The discovery values are written on the returned root, so they belong only to this
            // catalog entry.
            builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);


        }
    }


    /// <summary>
    /// Catalog item for the NI9985F_7818 accessory.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9985F_7818CatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 30744)]
    [WithHardwareDetectionMetadata(HardwareDetection.Fixed)]
    [WithAccessoryMetadata("Front-mount Dsub 350 Ohm Quarter Bridge Completion")]
    public class NI9985F_7818CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// The name.
        /// </summary>
        public static readonly XName Name = XNamespace.Get("http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel").GetName("NI9985F_7818");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Root for NI9985F_7818; only this string and the attributes distinguish it from the
            // neighbouring classes.
            var accessory = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NI9985F_7818");

            // Reset and self-test modes are both 0 here, as in each accessory in this file.
            builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);


        }
    }


    /// <summary>
    /// Catalog item for the NI9986F_7819 accessory.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9986F_7819CatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 30745)]
    [WithHardwareDetectionMetadata(HardwareDetection.Fixed)]
    [WithAccessoryMetadata("Front-mount Dsub Half Bridge")]
    public class NI9986F_7819CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// The name.
        /// </summary>
        public static readonly XName Name = XNamespace.Get("http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel").GetName("NI9986F_7819");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Root for NI9986F_7819; if the string differed from the local name in Name, the two
            // identifiers for this entry would no longer match.
            var accessory = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NI9986F_7819");

            // The three SetValue calls may run in any order, since each writes a separate symbol
            // on the same root.
            builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);


        }
    }


    /// <summary>
    /// Catalog item for the NI9987F_781A accessory.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9987F_781ACatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 30746)]
    [WithHardwareDetectionMetadata(HardwareDetection.Fixed)]
    [WithAccessoryMetadata("Front-mount Dsub 60V Attenuator")]
    public class NI9987F_781ACatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// The name.
        /// </summary>
        public static readonly XName Name = XNamespace.Get("http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel").GetName("NI9987F_781A");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Root for NI9987F_781A, created through the accessory helper fetched from the builder
            // on each call.
            var accessory = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NI9987F_781A");

            // Same 0, 0, false discovery values as every other accessory entry.
            builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);


        }
    }


    /// <summary>
    /// Catalog item for the NITB9212MiniTC_781B accessory.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NITB9212MiniTC_781BCatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 30747)]
    [WithHardwareDetectionMetadata(HardwareDetection.Fixed)]
    [WithAccessoryMetadata("48-Pin Din Isothermal Mini TC for NI 9212")]
    public class NITB9212MiniTC_781BCatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// The name.
        /// </summary>
        public static readonly XName Name = XNamespace.Get("http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel").GetName("NITB9212MiniTC_781B");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Root for NITB9212MiniTC_781B, the last of the six Fixed-detection entries.
            var accessory = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB9212MiniTC_781B");

            // Discovery values match the front-mount entries above, even though the description
            // and identifier differ.
            builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);


        }
    }


    /// <summary>
    /// Catalog item for the NITB4340_782A accessory.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NITB4340_782ACatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 30762)]
    [WithHardwareDetectionMetadata(HardwareDetection.Modular)]
    [WithAccessoryMetadata("PXIe SC 4-chan AC LVDT")]
    public class NITB4340_782ACatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// The name.
        /// </summary>
        public static readonly XName Name = XNamespace.Get("http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel").GetName("NITB4340_782A");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Root for NITB4340_782A, the first of the three Modular-detection entries; its Build
            // body does not differ from the Fixed ones.
            var accessory = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB4340_782A");

            // Detection mode is set only in the attributes, so these SetValue calls are the same
            // for Modular and Fixed entries.
            builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);


        }
    }


    /// <summary>
    /// Catalog item for the NITB4300C_782D accessory.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NITB4300C_782DCatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 30765)]
    [WithHardwareDetectionMetadata(HardwareDetection.Modular)]
    [WithAccessoryMetadata("PXIe SC 8-chan isolated current")]
    public class NITB4300C_782DCatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// The name.
        /// </summary>
        public static readonly XName Name = XNamespace.Get("http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel").GetName("NITB4300C_782D");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Root for NITB4300C_782D, which must match the local name given in this class's Name
            // field.
            var accessory = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB4300C_782D");

            // Reset and self-test modes 0, self-calibration false, as for all accessories here.
            builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);


        }
    }


    /// <summary>
    /// Catalog item for the NITB4302C_782E accessory.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NITB4302C_782ECatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 30766)]
    [WithHardwareDetectionMetadata(HardwareDetection.Modular)]
    [WithAccessoryMetadata("PXIe SC 32-chan AI Current")]
    public class NITB4302C_782ECatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// The name.
        /// </summary>
        public static readonly XName Name = XNamespace.Get("http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel").GetName("NITB4302C_782E");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Root for NITB4302C_782E, the last entry; a new accessory copied from this block
            // needs its string, Name and attributes all changed together.
            var accessory = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB4302C_782E");

            // These three discovery symbols are the only properties an accessory root receives;
            // nothing here adds channels or connectors, unlike the module entry.
            builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, 0);
            builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);


        }
    }

}
