// Written new: the catalog items of the PXIe-4137 to PXIe-4144 source-measure units, which the display infos in
// src/SystemDiagram/JalmeTec4137To4144DisplayInfos.cs name and no file of this part holds. Each is built like JalmeTec4136CatalogItem;
// the product ids are the ones the tree's power-supply plug-in (400) gives for the same models; the 40 W variants' ids
// are not in the tree, so they carry the vendor and model name only.
using System.Xml.Linq;
using NationalInstruments.DCPower.SystemDesign.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;

namespace NationalInstruments.DCPower.SystemDesign.SystemModel
{
    /// <summary>
    /// Builds a PXIe source-measure unit of the DAQmx kind the way JalmeTec4136CatalogItem does.
    /// </summary>
    internal static class PxieSourceMeasureUnitCatalogItem
    {
        /// <summary>
        /// Every catalog item below gets its Name from here, so all of them share one XML namespace
        /// and differ only by local name. For example, NameOf("JalmeTec4138") yields an XName whose
        /// LocalName is "JalmeTec4138". XName instances are atomized, so two calls with the same
        /// text compare equal.
        /// </summary>
        internal static XName NameOf(string localName) => XName.Get(localName, "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Holds the settings shared by all eleven catalog items in this file, so a change here
        /// reaches each of them; anything model-specific has to stay in the attributes on the item
        /// classes. The node has to be built first, because every SetValue call after it writes to
        /// that node.
        /// </summary>
        internal static void Build(ICatalogItemBuilder builder, XName name)
        {
            // Only the local part of the name becomes the module's name, so the namespace set by
            // NameOf does not reach the node. The kind's name ties the node to the DAQmx module
            // kind, which every item's ICatalogItemExport type argument also names.
            IProcess node = builder.BuildPxieModule(DCPowerPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Source_Measure_Unit, name.LocalName);
            // The reset modes are stored as an int cast from the enum, and ReinitializeHardware is
            // the only mode set.
            builder.SetValue(node, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            // Also stored as an int; Basic is the one self-test mode given.
            builder.SetValue(node, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemApi.SelfTestModes.Basic);
            // Stored as a bool, unlike the two enum-based settings above.
            builder.SetValue(node, DiscoverySymbols.SupportsSelfCalibration, true);
            // The front-panel list is a shared constant, so every item gets the same value rather
            // than one per model.
            builder.SetValue(node, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
    }

    /// <summary>Registers the NI PXIe-4137 source-measure unit.</summary>
    [ExportItemToCatalog(typeof(JalmeTec4137CatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-4137", 1, 4243, 2008794308)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4137CatalogItem : ICatalogItemExport<DCPowerPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Created once per type and passed to the shared builder on every Build call; its local
        /// part becomes the module name.
        /// </summary>
        public static readonly XName Name = PxieSourceMeasureUnitCatalogItem.NameOf("JalmeTec4137");

        /// <summary>
        /// Nothing here is specific to this model besides Name; the detection, identifier and
        /// connector details live only in the class attributes.
        /// </summary>
        public void Build(ICatalogItemBuilder builder) => PxieSourceMeasureUnitCatalogItem.Build(builder, Name);
    }

    /// <summary>Registers the NI PXIe-4137 (40W) source-measure unit.</summary>
    [ExportItemToCatalog(typeof(JalmeTec413740WCatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-4137 (40W)")]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec413740WCatalogItem : ICatalogItemExport<DCPowerPxiModuleDAQmxKind>
    {
        /// <summary>
        /// The local name appends "40W" with no separator, which keeps it distinct from
        /// "JalmeTec4137" while the node settings stay the same.
        /// </summary>
        public static readonly XName Name = PxieSourceMeasureUnitCatalogItem.NameOf("JalmeTec413740W");

        /// <summary>
        /// The identifier attribute on this class carries only the vendor and model name, without
        /// the numeric arguments the 4137 item passes, yet Build produces the same node settings
        /// for both.
        /// </summary>
        public void Build(ICatalogItemBuilder builder) => PxieSourceMeasureUnitCatalogItem.Build(builder, Name);
    }

    /// <summary>Registers the NI PXIe-4138 source-measure unit.</summary>
    [ExportItemToCatalog(typeof(JalmeTec4138CatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-4138", 1, 4243, 1982579908)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4138CatalogItem : ICatalogItemExport<DCPowerPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Follows the same pattern as the 4137 item; only this local name and the numeric
        /// identifier arguments differ.
        /// </summary>
        public static readonly XName Name = PxieSourceMeasureUnitCatalogItem.NameOf("JalmeTec4138");

        public void Build(ICatalogItemBuilder builder) => PxieSourceMeasureUnitCatalogItem.Build(builder, Name);
    }

    /// <summary>Registers the NI PXIe-4139 source-measure unit.</summary>
    [ExportItemToCatalog(typeof(JalmeTec4139CatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-4139", 1, 4243, 1997325508)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4139CatalogItem : ICatalogItemExport<DCPowerPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Its "JalmeTec4139" local name is the base that the 40W variant below extends.
        /// </summary>
        public static readonly XName Name = PxieSourceMeasureUnitCatalogItem.NameOf("JalmeTec4139");

        public void Build(ICatalogItemBuilder builder) => PxieSourceMeasureUnitCatalogItem.Build(builder, Name);
    }

    /// <summary>Registers the NI PXIe-4139 (40W) source-measure unit.</summary>
    [ExportItemToCatalog(typeof(JalmeTec413940WCatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-4139 (40W)")]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec413940WCatalogItem : ICatalogItemExport<DCPowerPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Mirrors the 4137 40W pair: the suffix sets the name apart, and the attribute leaves out
        /// the numeric identifiers.
        /// </summary>
        public static readonly XName Name = PxieSourceMeasureUnitCatalogItem.NameOf("JalmeTec413940W");

        public void Build(ICatalogItemBuilder builder) => PxieSourceMeasureUnitCatalogItem.Build(builder, Name);
    }

    /// <summary>Registers the NI PXIe-4140 source-measure unit.</summary>
    [ExportItemToCatalog(typeof(JalmeTec4140CatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-4140", 1, 4243, 1936508100)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4140CatalogItem : ICatalogItemExport<DCPowerPxiModuleDAQmxKind>
    {
        /// <summary>
        /// If two items here shared a local name, both nodes would get the same module name, since
        /// nothing else in Build tells them apart.
        /// </summary>
        public static readonly XName Name = PxieSourceMeasureUnitCatalogItem.NameOf("JalmeTec4140");

        public void Build(ICatalogItemBuilder builder) => PxieSourceMeasureUnitCatalogItem.Build(builder, Name);
    }

    /// <summary>Registers the NI PXIe-4141 source-measure unit.</summary>
    [ExportItemToCatalog(typeof(JalmeTec4141CatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-4141", 1, 4243, 1973798084)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4141CatalogItem : ICatalogItemExport<DCPowerPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Shares its model number with the high-sense-resistance item below; their local names and
        /// identifier attributes keep them apart.
        /// </summary>
        public static readonly XName Name = PxieSourceMeasureUnitCatalogItem.NameOf("JalmeTec4141");

        public void Build(ICatalogItemBuilder builder) => PxieSourceMeasureUnitCatalogItem.Build(builder, Name);
    }

    /// <summary>Registers the NI PXIe-4141 (High Sense Resistance) source-measure unit.</summary>
    [ExportItemToCatalog(typeof(JalmeTec4141HighSenseResistanceCatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-4141 (High Sense Resistance)", 1, 4243, 2023408836)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4141HighSenseResistanceCatalogItem : ICatalogItemExport<DCPowerPxiModuleDAQmxKind>
    {
        /// <summary>
        /// The variant's suffix is spelled out in the local name, so the module name becomes
        /// "JalmeTec4141HighSenseResistance".
        /// </summary>
        public static readonly XName Name = PxieSourceMeasureUnitCatalogItem.NameOf("JalmeTec4141HighSenseResistance");

        public void Build(ICatalogItemBuilder builder) => PxieSourceMeasureUnitCatalogItem.Build(builder, Name);
    }

    /// <summary>Registers the NI PXIe-4142 source-measure unit.</summary>
    [ExportItemToCatalog(typeof(JalmeTec4142CatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-4142", 1, 4243, 1982448836)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4142CatalogItem : ICatalogItemExport<DCPowerPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Built the same way as the others; only the model number sets this local name apart.
        /// </summary>
        public static readonly XName Name = PxieSourceMeasureUnitCatalogItem.NameOf("JalmeTec4142");

        public void Build(ICatalogItemBuilder builder) => PxieSourceMeasureUnitCatalogItem.Build(builder, Name);
    }

    /// <summary>Registers the NI PXIe-4143 source-measure unit.</summary>
    [ExportItemToCatalog(typeof(JalmeTec4143CatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-4143", 1, 4243, 1982514372)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4143CatalogItem : ICatalogItemExport<DCPowerPxiModuleDAQmxKind>
    {
        public static readonly XName Name = PxieSourceMeasureUnitCatalogItem.NameOf("JalmeTec4143");

        public void Build(ICatalogItemBuilder builder) => PxieSourceMeasureUnitCatalogItem.Build(builder, Name);
    }

    /// <summary>Registers the NI PXIe-4144 source-measure unit.</summary>
    [ExportItemToCatalog(typeof(JalmeTec4144CatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-4144", 1, 4243, 1982645444)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4144CatalogItem : ICatalogItemExport<DCPowerPxiModuleDAQmxKind>
    {
        public static readonly XName Name = PxieSourceMeasureUnitCatalogItem.NameOf("JalmeTec4144");

        /// <summary>
        /// The last of the eleven items. Adding a model means another class of this shape, with its
        /// own local name and attributes.
        /// </summary>
        public void Build(ICatalogItemBuilder builder) => PxieSourceMeasureUnitCatalogItem.Build(builder, Name);
    }
}
