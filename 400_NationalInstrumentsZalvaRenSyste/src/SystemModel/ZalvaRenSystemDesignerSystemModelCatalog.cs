/*
 * Registers a versioned XML namespace schema and seven catalog item exports, each of which
 * describes a module of the power supply kind. Each item's Build asks the builder for an
 * IModuleHighLevelHelper and creates a root named by the item's local name. It then writes the
 * same soft-front-panel, reset, self-test and self-calibration values onto that root and attaches
 * one PXIe slot connector. The items share no state. They differ only in their XName, the third
 * hardware identifier value and, for one item, the module metadata attribute.
 */
using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.ZalvaRen.SystemDesigner;
using NationalInstruments.Pxi.SystemModel;
using System;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.ZalvaRen.SystemDesigner.SystemModel
{
    /// <summary>
    /// Marked Shared under MEF's part creation policy, so a composition container hands out one
    /// instance of the schema. The ParsableNamespaceSchema attribute takes the same two constants
    /// the class exposes, ParsableNamespaceName and CurrentVersion, so changing either constant
    /// changes the attribute too.
    /// </summary>
    [Foundation.PreserveAttribute(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ZalvaRenSystemDesignerSystemModelNamespaceSchema.ParsableNamespaceName, ZalvaRenSystemDesignerSystemModelNamespaceSchema.CurrentVersion)]
    public sealed class ZalvaRenSystemDesignerSystemModelNamespaceSchema : NamespaceSchema
    {
         /// <summary>
         /// Passes the executing assembly, which is the assembly that holds this class, to the base
         /// schema, then sets both version properties from CurrentVersion.
         /// </summary>
         public ZalvaRenSystemDesignerSystemModelNamespaceSchema()
             : base(System.Reflection.Assembly.GetExecutingAssembly())
        {
            Version = NationalInstruments.DynamicProperties.VersionExtensions.Parse(CurrentVersion);
            // Parsing the same string as Version makes the oldest compatible version equal to the
            // current one, so no earlier schema version is declared compatible.
            OldestCompatibleVersion = NationalInstruments.DynamicProperties.VersionExtensions.Parse(CurrentVersion);
        }
         public override string FeatureSetName
         {
             get { return LocalizedStrings.ZalvaRenSystemDesignerSystemModelFeatureName; }
         }

         public override string NamespaceName
         {
             get { return ZalvaRenSystemDesignerSystemModelNamespaceSchema.ParsableNamespaceName; }
         }

         /// <summary>
         /// The catalog item XNames below repeat this string as a literal instead of referring to
         /// the constant, so an edit here has to be copied into every Name field to keep the items
         /// in this namespace.
         /// </summary>
         public const string ParsableNamespaceName = "http://www.ni.com/ZalvaRen.SystemDesigner/SystemModel";
         public const string NamespaceSchemaLayerName = "http://www.ni.com/ZalvaRen.SystemDesigner";

         /// <summary>
         /// Unlike FeatureSetName and NamespaceName, this property is not an override; it only
         /// returns NamespaceSchemaLayerName.
         /// </summary>
         public string LayerName
         {
             get { return ZalvaRenSystemDesignerSystemModelNamespaceSchema.NamespaceSchemaLayerName; }
         }

         /// <summary>
         /// Both Version and OldestCompatibleVersion are parsed from this string in the
         /// constructor, so it has to stay in a form that VersionExtensions.Parse accepts.
         /// </summary>
         public const string CurrentVersion = "5.1.0f0";
    }

    /// <summary>
    /// Exported to the catalog with internal access. Of the three integers in the hardware
    /// identifier attribute, the first two are the same on every item in this file and the third is
    /// unique to each item.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4142CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(1, 4243, 1982448836)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4142CatalogItem : ICatalogItemExport<PowerSupplyKind>
    {
        /// <summary>
        /// Build passes only this name's LocalName to CreateRoot; the namespace part is not used
        /// there.
        /// </summary>
        public static readonly XName Name =  XName.Get("JalmeTec4142", "http://www.ni.com/ZalvaRen.SystemDesigner/SystemModel");
        /// <summary>
        /// Steps run in a fixed order: the helper is fetched, the root is created, and only then
        /// are values and the connector applied, because every later call takes that root as its
        /// target. No value is returned; the results exist only as changes made through the builder
        /// and the helper.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The first argument sets the root's kind to PowerSupplyKind.Name, which matches the
            // ICatalogItemExport<PowerSupplyKind> interface the class implements; the second
            // argument is a localized string.
            var root = moduleHighLevelHelper.CreateRoot(PowerSupplyKind.Name, LocalizedStrings.PXIPowerSupply, JalmeTec4142CatalogItem.Name.LocalName);
            // A one-element array, so the root lists exactly one supported soft front panel
            // identifier.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Vps" });
            // The reset mode and self-test mode values are both 1 on every item in this file.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is declared supported on every item here.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // Attaches one slot connector labelled PXIe, identified by an XName whose namespace is
            // not this schema's namespace.
            moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }

    /// <summary>
    /// Same shape as JalmeTec4142CatalogItem, differing only in the local name and the third
    /// hardware identifier value. Any change to the shared Build steps has to be repeated in each
    /// of the seven classes.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4143CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(1, 4243, 1982514372)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4143CatalogItem : ICatalogItemExport<PowerSupplyKind>
    {
        public static readonly XName Name =  XName.Get("JalmeTec4143", "http://www.ni.com/ZalvaRen.SystemDesigner/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var root = moduleHighLevelHelper.CreateRoot(PowerSupplyKind.Name, LocalizedStrings.PXIPowerSupply, JalmeTec4143CatalogItem.Name.LocalName);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Vps" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }

    /// <summary>
    /// Same Build steps again; it differs from the items above only in its local name and the third
    /// hardware identifier value.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4144CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(1, 4243, 1982645444)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4144CatalogItem : ICatalogItemExport<PowerSupplyKind>
    {
        public static readonly XName Name =  XName.Get("JalmeTec4144", "http://www.ni.com/ZalvaRen.SystemDesigner/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var root = moduleHighLevelHelper.CreateRoot(PowerSupplyKind.Name, LocalizedStrings.PXIPowerSupply, JalmeTec4144CatalogItem.Name.LocalName);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Vps" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }

    /// <summary>
    /// Identical Build body; the only distinct data are the local name and the third hardware
    /// identifier integer.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4145CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(1, 4243, 1982710980)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4145CatalogItem : ICatalogItemExport<PowerSupplyKind>
    {
        public static readonly XName Name =  XName.Get("JalmeTec4145", "http://www.ni.com/ZalvaRen.SystemDesigner/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var root = moduleHighLevelHelper.CreateRoot(PowerSupplyKind.Name, LocalizedStrings.PXIPowerSupply, JalmeTec4145CatalogItem.Name.LocalName);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Vps" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }

    /// <summary>
    /// Unlike the other six items, this one passes 2 rather than 1 as the second argument of the
    /// module metadata attribute. Build itself is unchanged and still adds a single PXIe connector.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4154CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(1, 4243, 1957807300)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 2, 0)]
    public class JalmeTec4154CatalogItem : ICatalogItemExport<PowerSupplyKind>
    {
        public static readonly XName Name =  XName.Get("JalmeTec4154", "http://www.ni.com/ZalvaRen.SystemDesigner/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var root = moduleHighLevelHelper.CreateRoot(PowerSupplyKind.Name, LocalizedStrings.PXIPowerSupply, JalmeTec4154CatalogItem.Name.LocalName);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Vps" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }

    /// <summary>
    /// Uses the same first two hardware identifier values as every item here, with its own third
    /// value; Build matches the others.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4162CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(1, 4243, 30975)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4162CatalogItem : ICatalogItemExport<PowerSupplyKind>
    {
        public static readonly XName Name =  XName.Get("JalmeTec4162", "http://www.ni.com/ZalvaRen.SystemDesigner/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var root = moduleHighLevelHelper.CreateRoot(PowerSupplyKind.Name, LocalizedStrings.PXIPowerSupply, JalmeTec4162CatalogItem.Name.LocalName);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Vps" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }

    /// <summary>
    /// Last of the seven items; identical to JalmeTec4162CatalogItem apart from its local name and
    /// its third hardware identifier value.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4163CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(1, 4243, 30831)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4163CatalogItem : ICatalogItemExport<PowerSupplyKind>
    {
        public static readonly XName Name =  XName.Get("JalmeTec4163", "http://www.ni.com/ZalvaRen.SystemDesigner/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var root = moduleHighLevelHelper.CreateRoot(PowerSupplyKind.Name, LocalizedStrings.PXIPowerSupply, JalmeTec4163CatalogItem.Name.LocalName);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Vps" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }

}
