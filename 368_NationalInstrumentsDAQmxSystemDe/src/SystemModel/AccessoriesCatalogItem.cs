/*
 * Declares eleven accessory catalog entries, each a class exported to the catalog through its
 * attributes, which also attach a hardware identifier, detection support, connector names and
 * license identifiers as metadata. Each Build call gets the accessory high-level helper from the
 * builder and creates a root element of the accessory kind with a localized label and the model
 * string. It then writes property values onto that root. Only the first two classes, NISCB68_44A
 * and NISCB100_44C, record CJC sensor values; every class reports no reset modes, no self-test
 * modes and no self-calibration. The classes share no state, and within Build the root must exist
 * before any value is set on it.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item for the NISCB68_44A.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NISCB68_44ACatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 1098)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithAccessoryMetadata("68-Pin TB", "68-Pin TIO")]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NISCB68_44ACatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // Qualified name of this item; its local part is the same text as the model string passed
        // to CreateRoot below, and its namespace is the same for every item in this file, so a new
        // accessory needs a local name that no other item here uses.
        public static readonly XName Name = XName.Get("NISCB68_44A", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Fills in the catalog entry through the supplied builder; the root returned by the helper
        // is the target of each later SetValue call, so it has to be created before any of them.
        public void Build(ICatalogItemBuilder builder)
        {
            // The arguments are the accessory kind name, the localized label shared by all
            // accessories here, and the model string; only the model string differs from one class
            // to the next.
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory,
                "NISCB68_44A");

            // Set CJC Values

            builder.SetValue(root, DAQmxSymbols.AccessoryCJCSensorEnabled, false);
            // Together with the line above, this marks the accessory as carrying a CJC sensor that
            // starts out disabled; the classes further down, apart from NISCB100_44C, leave both
            // values unset.
            builder.SetValue(root, DAQmxSymbols.AccessoryHasCJCSensor, true);

            // Set Supported Reset Modes
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetMode.None);

            // Set SupportedSelfTestModes
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.None);

            // Set SupportsSelfCalibration
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }

    /// <summary>
    /// Uses the same build steps as NISCB68_44A, including the CJC values; it differs in its third
    /// identifier argument, 1100, in its 100-pin connector names, which are listed in the other
    /// order, and in carrying one license identifier instead of two.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NISCB100_44CCatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 1100)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithAccessoryMetadata("100-Pin TIO", "100-Pin TB")]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class NISCB100_44CCatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Local part matches the "NISCB100_44C" string passed to CreateRoot in Build.
        /// </summary>
        public static readonly XName Name = XName.Get("NISCB100_44C", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Same sequence as the first class: create the root, set the two CJC values, then set the
        /// reset, self-test and self-calibration values.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory,
                "NISCB100_44C");

            // Set CJC Values

            builder.SetValue(root, DAQmxSymbols.AccessoryCJCSensorEnabled, false);
            // The same CJC pair as in NISCB68_44A; a new accessory that carries such a sensor
            // needs both lines, since the other entries here set neither.
            builder.SetValue(root, DAQmxSymbols.AccessoryHasCJCSensor, true);

            // Set Supported Reset Modes
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetMode.None);

            // Set SupportedSelfTestModes
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.None);

            // Set SupportsSelfCalibration
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }

    /// <summary>
    /// First entry without CJC values; its connector names and license pair match NISCB68_44A in
    /// content and order, so apart from the model string only the identifier value 1108 and the
    /// missing CJC lines tell the two apart.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NICB68LP_454CatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 1108)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithAccessoryMetadata("68-Pin TB", "68-Pin TIO")]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NICB68LP_454CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // Local part matches the "NICB68LP_454" model string used in Build.
        public static readonly XName Name = XName.Get("NICB68LP_454", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Creates the root and then sets only the reset, self-test and self-calibration values, in
        // that order.
        public void Build(ICatalogItemBuilder builder)
        {
            // Unlike the two entries above, no CJC values are written onto this root after it is
            // created.
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory,
                "NICB68LP_454");
            
            // Set Supported Reset Modes
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetMode.None);

            // Set SupportedSelfTestModes
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.None);

            // Set SupportsSelfCalibration
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }

    /// <summary>
    /// Only entry whose accessory metadata is the single connector name "Extended 68-Pin BNC"; its
    /// license identifiers appear in the reverse order of those on NISCB68_44A.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NIBNC2090_45FCatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 1119)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithAccessoryMetadata("Extended 68-Pin BNC")]
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    public class NIBNC2090_45FCatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // Local part matches the "NIBNC2090_45F" model string used in Build.
        public static readonly XName Name = XName.Get("NIBNC2090_45F", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Follows the build steps of NICB68LP_454: root first, then the three values that report
        // no reset, self-test or self-calibration support.
        public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory,
                "NIBNC2090_45F");

            // Set Supported Reset Modes
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetMode.None);

            // Set SupportedSelfTestModes
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.None);

            // Set SupportsSelfCalibration
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }

    /// <summary>
    /// First of six consecutive entries that share the "68-Pin SC" connector name, the same license
    /// pair in the same order and the same build steps; only the identifier value, here 1121, and
    /// the model string distinguish them.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NISC2042RTD_461CatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 1121)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithAccessoryMetadata("68-Pin SC")]
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    public class NISC2042RTD_461CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // Local part matches the "NISC2042RTD_461" model string used in Build.
        public static readonly XName Name = XName.Get("NISC2042RTD_461", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Writes no CJC values; only the three values that report no reset, self-test or
        // self-calibration support follow the root.
        public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory,
                "NISC2042RTD_461");

            // Set Supported Reset Modes
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetMode.None);

            // Set SupportedSelfTestModes
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.None);

            // Set SupportsSelfCalibration
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }

    /// <summary>
    /// Second "68-Pin SC" entry, identified by the third identifier argument 1123.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NISC2043SG_463CatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 1123)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithAccessoryMetadata("68-Pin SC")]
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    public class NISC2043SG_463CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // Local part matches the "NISC2043SG_463" model string used in Build.
        public static readonly XName Name = XName.Get("NISC2043SG_463", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The enum values below are stored as integers through a cast, so each SetValue call
            // here passes an int rather than the enum itself.
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory,
                "NISC2043SG_463");

            // Set Supported Reset Modes
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetMode.None);

            // Set SupportedSelfTestModes
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.None);

            // Set SupportsSelfCalibration
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }

    /// <summary>
    /// Third "68-Pin SC" entry, identified by the third identifier argument 1132.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NISC2060_46CCatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 1132)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithAccessoryMetadata("68-Pin SC")]
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    public class NISC2060_46CCatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // Local part matches the "NISC2060_46C" model string used in Build.
        public static readonly XName Name = XName.Get("NISC2060_46C", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // As in the other entries, the model string here must stay in step with the local part
            // of Name above.
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory,
                "NISC2060_46C");

            // Set Supported Reset Modes
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetMode.None);

            // Set SupportedSelfTestModes
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.None);

            // Set SupportsSelfCalibration
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }

    /// <summary>
    /// Fourth "68-Pin SC" entry, identified by the third identifier argument 1133.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NISC2061_46DCatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 1133)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithAccessoryMetadata("68-Pin SC")]
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    public class NISC2061_46DCatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // Local part matches the "NISC2061_46D" model string used in Build.
        public static readonly XName Name = XName.Get("NISC2061_46D", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The root is created from the same kind name and localized label as every other
            // entry; only the model string changes.
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory,
                "NISC2061_46D");

            // Set Supported Reset Modes
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetMode.None);

            // Set SupportedSelfTestModes
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.None);

            // Set SupportsSelfCalibration
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }

    /// <summary>
    /// Fifth "68-Pin SC" entry, identified by the third identifier argument 1134.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NISC2062_46ECatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 1134)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithAccessoryMetadata("68-Pin SC")]
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    public class NISC2062_46ECatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // Local part matches the "NISC2062_46E" model string used in Build.
        public static readonly XName Name = XName.Get("NISC2062_46E", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The three values set after this root say the accessory supports no reset mode, no
            // self-test mode and no self-calibration.
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory,
                "NISC2062_46E");

            // Set Supported Reset Modes
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetMode.None);

            // Set SupportedSelfTestModes
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.None);

            // Set SupportsSelfCalibration
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }

    /// <summary>
    /// Last of the "68-Pin SC" entries, identified by the third identifier argument 1140.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NISC2075_474CatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 1140)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithAccessoryMetadata("68-Pin SC")]
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    public class NISC2075_474CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // Local part matches the "NISC2075_474" model string used in Build.
        public static readonly XName Name = XName.Get("NISC2075_474", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // Same root creation as the entries above, followed by the same three values and no
            // CJC values.
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory,
                "NISC2075_474");

            // Set Supported Reset Modes
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetMode.None);

            // Set SupportedSelfTestModes
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.None);

            // Set SupportsSelfCalibration
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }

    /// <summary>
    /// Final entry, with the highest third identifier argument here, 1170; the entries are listed
    /// in ascending order of that argument, from 1098 upward. Its connector names and license order
    /// match NISCB68_44A, but like NICB68LP_454 it sets no CJC values.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NITBX68_492CatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 1170)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithAccessoryMetadata("68-Pin TB", "68-Pin TIO")]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NITBX68_492CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // Local part matches the "NITBX68_492" model string used in Build.
        public static readonly XName Name = XName.Get("NITBX68_492", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // After this root is created, Build writes only the reset, self-test and
            // self-calibration values, which closes out the last entry in the file.
            var root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(
                DAQAccessoryKind.Name,
                LocalizedStrings.DAQAccessory,
                "NITBX68_492");

            // Set Supported Reset Modes
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)ResetMode.None);

            // Set SupportedSelfTestModes
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.None);

            // Set SupportsSelfCalibration
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
