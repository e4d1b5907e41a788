/*
 * Declares a power supply module kind, three dynamic properties, and three private catalog items
 * that describe modules of that kind. Each catalog item's Build first asks the builder for a
 * module helper and creates a root process with PowerSupplyKind.Name, a localized display string
 * and the model string. It then sets soft front panel, reset, self-test and self-calibration
 * values on that root and finally attaches a hybrid slot connector. The root must exist before
 * those calls because each of them takes it. The items differ only in names, in the second
 * hardware identifier number, and in the self-calibration flag, which is true only for NIPXI4132.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using System.Xml.Linq;

namespace NationalInstruments.ZalvaRen.SystemDesigner.SystemModel
{
    /// <summary>
    /// Adds nothing to PxiModuleKind except the Name below, and the ExportKind attribute names this
    /// class itself, so the kind is identified by that KindName.
    /// </summary>
    [ExportKind(typeof(PowerSupplyKind))]
    public class PowerSupplyKind : PxiModuleKind
    {
        /// <summary>
        /// The namespace URI must equal the one used by ZalvaRenSymbols and by the catalog item
        /// XNames, so that all of them resolve within the same XML namespace.
        /// </summary>
        public static readonly KindName Name = KindName.Get("ZalvaRen.PowerSupply", "http://www.ni.com/ZalvaRen.SystemDesigner/SystemModel");
    }

    [ExportSymbols("http://www.ni.com/ZalvaRen.SystemDesigner/SystemModel")]
    public sealed class ZalvaRenSymbols : SymbolsExport
    {
        /// <summary>
        /// The same namespace literal is repeated in the ExportSymbols attribute and in each XName,
        /// because attribute arguments must be compile-time constants and a static readonly
        /// XNamespace is not. Changing the namespace therefore means editing every copy of the
        /// literal.
        /// </summary>
        static readonly XNamespace XmlNamespace = "http://www.ni.com/ZalvaRen.SystemDesigner/SystemModel";

        /// <summary>
        /// A property that was never set reads as false. The Boolean serializer persists it under
        /// the local name IsDebugSessionSupported in XmlNamespace.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsDebugSessionSupported = DynamicPropertySymbol.CreateBuilder<bool>("IsDebugSessionSupported", XmlNamespace)
                .WithDefaultValue(false)
                .WithSerializer(PropertySerializers.BooleanSerializer)
                .ToSymbol();

        /// <summary>
        /// The default is DebugSessionConfigurationState.Disabled. The enum serializer is created
        /// for this enum type, so renaming enum members alters what is persisted.
        /// </summary>
        public static readonly DynamicPropertySymbol<DebugSessionConfigurationState> DebugSessionConfiguration = DynamicPropertySymbol.CreateBuilder<DebugSessionConfigurationState>("DebugSessionConfiguration", XmlNamespace)
                .WithDefaultValue(DebugSessionConfigurationState.Disabled)
                .WithSerializer(PropertySerializers.CreateEnumSerializer<DebugSessionConfigurationState>())
                .ToSymbol();

        /// <summary>
        /// Built the same way as IsDebugSessionSupported, with a default of false.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> DebugSessionServerIsOutOfProcess = DynamicPropertySymbol.CreateBuilder<bool>("DebugSessionServerIsOutOfProcess", XmlNamespace)
                .WithDefaultValue(false)
                .WithSerializer(PropertySerializers.BooleanSerializer)
                .ToSymbol();
    }

    /// <summary>
    /// The item is exported with private catalog access. The two hardware identifier numbers pair
    /// with the bus type: all three items here share 4243 and differ only in the second number,
    /// 6816 here.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI4110CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithHardwareIdentifierMetadata(HardwareIdentifier.PciPxiBusType, 4243, 6816)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI4110CatalogItem : ICatalogItemExport<PowerSupplyKind>
    {
        /// <summary>
        /// The local name equals the model string passed to CreateRoot, and the namespace equals
        /// the one in PowerSupplyKind.Name.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI4110", "http://www.ni.com/ZalvaRen.SystemDesigner/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The builder sets property values, while the helper creates the root and adds
            // connectors, so Build uses both.
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            IProcess root = helper.CreateRoot(PowerSupplyKind.Name, LocalizedStrings.PXIPowerSupply, "NIPXI4110");

            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new string[] { "NationalInstruments.InstrumentFramework.Vps" });
            // The enum values are cast to int before being stored, so the reset and self-test
            // symbols hold plain integers rather than enum values.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            // NIPXI4110 and NIPXI4130 report no self-calibration, and NIPXI4132 sets this to true.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            // The connector kind is written as a braced {namespace}local XName string in the Pxi
            // framework namespace, not in this file's namespace.
            helper.AddModuleConnector(root, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
        }
    }

    /// <summary>
    /// Identical to NIPXI4110 except for the names and the second hardware identifier number,
    /// 29454.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI4130CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithHardwareIdentifierMetadata(HardwareIdentifier.PciPxiBusType, 4243, 29454)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI4130CatalogItem : ICatalogItemExport<PowerSupplyKind>
    {
        public static readonly XName Name = XName.Get("NIPXI4130", "http://www.ni.com/ZalvaRen.SystemDesigner/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            IProcess root = helper.CreateRoot(PowerSupplyKind.Name, LocalizedStrings.PXIPowerSupply, "NIPXI4130");

            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new string[] { "NationalInstruments.InstrumentFramework.Vps" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            helper.AddModuleConnector(root, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
        }
    }

    /// <summary>
    /// Differs from NIPXI4130 in its names, its second hardware identifier number of 29700, and its
    /// self-calibration value of true.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI4132CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithHardwareIdentifierMetadata(HardwareIdentifier.PciPxiBusType, 4243, 29700)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI4132CatalogItem : ICatalogItemExport<PowerSupplyKind>
    {
        public static readonly XName Name = XName.Get("NIPXI4132", "http://www.ni.com/ZalvaRen.SystemDesigner/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess root = helper.CreateRoot(PowerSupplyKind.Name, LocalizedStrings.PXIPowerSupply, "NIPXI4132");

            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new string[] { "NationalInstruments.InstrumentFramework.Vps" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            helper.AddModuleConnector(root, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
        }
    }
}
