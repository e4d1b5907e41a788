/*
 * Registers a set of oscilloscope modules in the system-model catalog, with one exported class per
 * model that names itself in this plug-in's XML namespace and carries module and
 * hardware-identifier metadata. Every class's Build hands its model string to one of two shared
 * builders in TelveRexModuleBuilder: PXI and PXIe modules go through BuildPxiModule, desktop cards
 * through BuildPciModule. Both builders create the module root, give it the same front-panel and
 * diagnostics values through SetScopeValues, and then attach one slot connector whose slot type
 * and connector name decide where the module can sit. The builder class keeps no state of its own;
 * everything it writes goes into the ICatalogItemBuilder the catalog passes in.
 */
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.TelveRex.SystemDesigner.SystemModel
{
    /// <summary>
    /// The modules whose display infos (SystemDiagram) name them and that no other file of this plug-in holds. They follow the
    /// template of CatalogItem.cs, ModuleItems.cs and NIPCI5105CatalogItem.cs; the hardware identifiers are those of the same
    /// modules in the oscilloscopes' plug-in.
    /// </summary>
    internal static class TelveRexModuleBuilder
    {
        /// <summary>
        /// The braces make this a LINQ to XML expanded-name prefix. When BuildPxiModule appends a
        /// local name and casts the result to XName, it gets that local name inside the braced
        /// namespace rather than a name with no namespace.
        /// </summary>
        private const string PxiConnectorNamespace = "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}";

        /// <summary>Builds a PXI (slot type "PXI") or PXIe (slot type "PXIe") module with the scope panel and diagnostics.</summary>
        public static void BuildPxiModule(ICatalogItemBuilder builder, string model, string slotType)
        {
            // A helper is fetched from the builder on each call. CreateRoot makes the root process
            // of the PXI module kind under the localized oscilloscope label and the model string,
            // which is also the local part of the calling class's Name.
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var moduleRoot = moduleHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, model, null, 1);
            // The scope values are written onto the root created just above, so this call needs
            // moduleRoot and has to stay after CreateRoot.
            SetScopeValues(builder, moduleRoot);
            // C# string equality is ordinal, so only the exact string "PXI" selects the hybrid
            // connector. Any other slot type, such as the "PXIe" every other caller passes, gets
            // the PXIe peripheral connector. For example, slotType "PXI" yields PxiHybridConnector
            // in the PXI framework namespace.
            var connector = slotType == "PXI" ? "PxiHybridConnector" : "PxiePeripheralConnector";
            // The slot type and the connector name travel together in one SlotConnectorInfo. A PXI
            // module therefore declares the "PXI" slot with the hybrid connector, and a PXIe
            // module the "PXIe" slot with the peripheral connector, matching the connector item
            // its class names in WithModuleMetadata.
            moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo(slotType, (XName)(PxiConnectorNamespace + connector)));
        }

        /// <summary>Builds a desktop card in the PCI slot that PCIDefinitionCatalogItem describes.</summary>
        public static void BuildPciModule(ICatalogItemBuilder builder, string model)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Unlike the PXI path, the root here is of the PCI module kind, and CreateRoot gets
            // only the label and the model.
            var moduleRoot = moduleHelper.CreateRoot(OscilloscopePCIModuleKind.Name, LocalizedStrings.Oscilloscope, model);
            SetScopeValues(builder, moduleRoot);
            // The PCI connector is named in this plug-in's own namespace through XName.Get rather
            // than the braced string the PXI path uses, and its slot type is always "PCI".
            moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo("PCI", XName.Get("PCIDefinition", TelveRexNamespace)));
        }

        /// <summary>
        /// Every catalog item's Name below and the PCI connector share this namespace. Because it
        /// is const, it is fixed at compile time, so the static Name fields can read it in whatever
        /// order the classes are initialized.
        /// </summary>
        public const string TelveRexNamespace = "http://www.ni.com/TelveRex.SystemDesigner/SystemModel";

        /// <summary>
        /// Both builders call this right after creating the root, so any change here reaches all
        /// twenty models at once, whether PXI, PXIe or PCI.
        /// </summary>
        private static void SetScopeValues(ICatalogItemBuilder builder, IProcess moduleRoot)
        {
            // The supported soft front panels are a one-element array, so each module offers
            // exactly the one scope panel named here.
            builder.SetValue(moduleRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Scope" });
            // Reset modes and self-test modes are both set to the same value for every module, and
            // self-calibration is then marked as supported.
            builder.SetValue(moduleRoot, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(moduleRoot, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(moduleRoot, DiscoverySymbols.SupportsSelfCalibration, true);
        }
    }

    /// <summary>
    /// Each PXI-kind item combines three attributes: a public export, the connector catalog item
    /// the module plugs into, and its hardware identifier numbers. The connector item named here
    /// has to agree with the slotType its Build passes, or the metadata and the built connector
    /// describe different slots.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI5105CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 29354)]
    public class NIPXI5105CatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
    {
        /// <summary>
        /// The local part of Name equals the model string Build passes; keep the two strings equal
        /// when adding or renaming a model.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI5105", TelveRexModuleBuilder.TelveRexNamespace);

        /// <summary>
        /// This is the only item here that passes "PXI", so it is the only one built with the
        /// hybrid connector.
        /// </summary>
        public void Build(ICatalogItemBuilder builder) => TelveRexModuleBuilder.BuildPxiModule(builder, "NIPXI5105", "PXI");
    }

    /// <summary>
    /// From here to the PCI cards, every item names the PXIe peripheral connector item and passes
    /// "PXIe", so BuildPxiModule gives each one the peripheral connector.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec5111CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 31029)]
    public class JalmeTec5111CatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec5111", TelveRexModuleBuilder.TelveRexNamespace);

        public void Build(ICatalogItemBuilder builder) => TelveRexModuleBuilder.BuildPxiModule(builder, "JalmeTec5111", "PXIe");
    }

    [ExportItemToCatalog(typeof(JalmeTec5113CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 31181)]
    public class JalmeTec5113CatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec5113", TelveRexModuleBuilder.TelveRexNamespace);

        public void Build(ICatalogItemBuilder builder) => TelveRexModuleBuilder.BuildPxiModule(builder, "JalmeTec5113", "PXIe");
    }

    [ExportItemToCatalog(typeof(JalmeTec5114CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 1996342468)]
    public class JalmeTec5114CatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec5114", TelveRexModuleBuilder.TelveRexNamespace);

        public void Build(ICatalogItemBuilder builder) => TelveRexModuleBuilder.BuildPxiModule(builder, "JalmeTec5114", "PXIe");
    }

    [ExportItemToCatalog(typeof(JalmeTec5122CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 1923269828)]
    public class JalmeTec5122CatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec5122", TelveRexModuleBuilder.TelveRexNamespace);

        public void Build(ICatalogItemBuilder builder) => TelveRexModuleBuilder.BuildPxiModule(builder, "JalmeTec5122", "PXIe");
    }

    /// <summary>
    /// The 2CH and 4CH variants are separate catalog items with their own names and hardware
    /// identifiers, but they are built identically; the channel count appears only in the name.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec5160_2CHCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 1993393348)]
    public class JalmeTec5160_2CHCatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec5160_2CH", TelveRexModuleBuilder.TelveRexNamespace);

        public void Build(ICatalogItemBuilder builder) => TelveRexModuleBuilder.BuildPxiModule(builder, "JalmeTec5160_2CH", "PXIe");
    }

    [ExportItemToCatalog(typeof(JalmeTec5160_4CHCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 1993458884)]
    public class JalmeTec5160_4CHCatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec5160_4CH", TelveRexModuleBuilder.TelveRexNamespace);

        public void Build(ICatalogItemBuilder builder) => TelveRexModuleBuilder.BuildPxiModule(builder, "JalmeTec5160_4CH", "PXIe");
    }

    [ExportItemToCatalog(typeof(JalmeTec5162_2CHCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 1993131204)]
    public class JalmeTec5162_2CHCatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec5162_2CH", TelveRexModuleBuilder.TelveRexNamespace);

        public void Build(ICatalogItemBuilder builder) => TelveRexModuleBuilder.BuildPxiModule(builder, "JalmeTec5162_2CH", "PXIe");
    }

    [ExportItemToCatalog(typeof(JalmeTec5162_4CHCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 1985529028)]
    public class JalmeTec5162_4CHCatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec5162_4CH", TelveRexModuleBuilder.TelveRexNamespace);

        public void Build(ICatalogItemBuilder builder) => TelveRexModuleBuilder.BuildPxiModule(builder, "JalmeTec5162_4CH", "PXIe");
    }

    [ExportItemToCatalog(typeof(JalmeTec5164CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 30752)]
    public class JalmeTec5164CatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec5164", TelveRexModuleBuilder.TelveRexNamespace);

        public void Build(ICatalogItemBuilder builder) => TelveRexModuleBuilder.BuildPxiModule(builder, "JalmeTec5164", "PXIe");
    }

    /// <summary>
    /// This is the last PXIe item; the items that follow take the PCI path instead.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec5170R_4CHCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 30608)]
    public class JalmeTec5170R_4CHCatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec5170R_4CH", TelveRexModuleBuilder.TelveRexNamespace);

        public void Build(ICatalogItemBuilder builder) => TelveRexModuleBuilder.BuildPxiModule(builder, "JalmeTec5170R_4CH", "PXIe");
    }

    /// <summary>
    /// The desktop items use the PCI module kind, and their access modifier is the enum's default
    /// zero value rather than the Public the PXI items use.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI5114CatalogItem), AccessModifier = default(CatalogAccessModifier))]
    [WithHardwareIdentifierMetadata(1, 4243, 29005)]
    [WithModuleMetadata(typeof(PCIDefinitionCatalogItem), 1, 0)]
    public class NIPCI5114CatalogItem : ICatalogItemExport<OscilloscopePCIModuleKind>
    {
        /// <summary>
        /// This Name differs from the PXIe item with a similar model number (NIPCI5114 here,
        /// JalmeTec5114 above), so the two are distinct catalog entries.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI5114", TelveRexModuleBuilder.TelveRexNamespace);

        /// <summary>
        /// Build passes no slot type here, since BuildPciModule always attaches the PCI slot
        /// connector.
        /// </summary>
        public void Build(ICatalogItemBuilder builder) => TelveRexModuleBuilder.BuildPciModule(builder, "NIPCI5114");
    }

    [ExportItemToCatalog(typeof(NIPCI5122CatalogItem), AccessModifier = default(CatalogAccessModifier))]
    [WithHardwareIdentifierMetadata(1, 4243, 10448)]
    [WithModuleMetadata(typeof(PCIDefinitionCatalogItem), 1, 0)]
    public class NIPCI5122CatalogItem : ICatalogItemExport<OscilloscopePCIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPCI5122", TelveRexModuleBuilder.TelveRexNamespace);

        public void Build(ICatalogItemBuilder builder) => TelveRexModuleBuilder.BuildPciModule(builder, "NIPCI5122");
    }

    [ExportItemToCatalog(typeof(NIPCI5124CatalogItem), AccessModifier = default(CatalogAccessModifier))]
    [WithHardwareIdentifierMetadata(1, 4243, 28997)]
    [WithModuleMetadata(typeof(PCIDefinitionCatalogItem), 1, 0)]
    public class NIPCI5124CatalogItem : ICatalogItemExport<OscilloscopePCIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPCI5124", TelveRexModuleBuilder.TelveRexNamespace);

        public void Build(ICatalogItemBuilder builder) => TelveRexModuleBuilder.BuildPciModule(builder, "NIPCI5124");
    }

    [ExportItemToCatalog(typeof(NIPCI5142CatalogItem), AccessModifier = default(CatalogAccessModifier))]
    [WithHardwareIdentifierMetadata(1, 4243, 29281)]
    [WithModuleMetadata(typeof(PCIDefinitionCatalogItem), 1, 0)]
    public class NIPCI5142CatalogItem : ICatalogItemExport<OscilloscopePCIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPCI5142", TelveRexModuleBuilder.TelveRexNamespace);

        public void Build(ICatalogItemBuilder builder) => TelveRexModuleBuilder.BuildPciModule(builder, "NIPCI5142");
    }

    [ExportItemToCatalog(typeof(NIPCI5152CatalogItem), AccessModifier = default(CatalogAccessModifier))]
    [WithHardwareIdentifierMetadata(1, 4243, 29353)]
    [WithModuleMetadata(typeof(PCIDefinitionCatalogItem), 1, 0)]
    public class NIPCI5152CatalogItem : ICatalogItemExport<OscilloscopePCIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPCI5152", TelveRexModuleBuilder.TelveRexNamespace);

        public void Build(ICatalogItemBuilder builder) => TelveRexModuleBuilder.BuildPciModule(builder, "NIPCI5152");
    }

    [ExportItemToCatalog(typeof(NIPCI5153CatalogItem), AccessModifier = default(CatalogAccessModifier))]
    [WithHardwareIdentifierMetadata(1, 4243, 29681)]
    [WithModuleMetadata(typeof(PCIDefinitionCatalogItem), 1, 0)]
    public class NIPCI5153CatalogItem : ICatalogItemExport<OscilloscopePCIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPCI5153", TelveRexModuleBuilder.TelveRexNamespace);

        public void Build(ICatalogItemBuilder builder) => TelveRexModuleBuilder.BuildPciModule(builder, "NIPCI5153");
    }

    [ExportItemToCatalog(typeof(NIPCI5154CatalogItem), AccessModifier = default(CatalogAccessModifier))]
    [WithHardwareIdentifierMetadata(1, 4243, 29514)]
    [WithModuleMetadata(typeof(PCIDefinitionCatalogItem), 1, 0)]
    public class NIPCI5154CatalogItem : ICatalogItemExport<OscilloscopePCIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPCI5154", TelveRexModuleBuilder.TelveRexNamespace);

        public void Build(ICatalogItemBuilder builder) => TelveRexModuleBuilder.BuildPciModule(builder, "NIPCI5154");
    }

    /// <summary>
    /// NIPCIe5155 goes through the same PCI module kind, PCI definition metadata and "PCI" slot as
    /// the plain PCI cards.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCIe5155CatalogItem), AccessModifier = default(CatalogAccessModifier))]
    [WithHardwareIdentifierMetadata(1, 4243, 1968030916)]
    [WithModuleMetadata(typeof(PCIDefinitionCatalogItem), 1, 0)]
    public class NIPCIe5155CatalogItem : ICatalogItemExport<OscilloscopePCIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPCIe5155", TelveRexModuleBuilder.TelveRexNamespace);

        public void Build(ICatalogItemBuilder builder) => TelveRexModuleBuilder.BuildPciModule(builder, "NIPCIe5155");
    }

    [ExportItemToCatalog(typeof(NIPCI5922CatalogItem), AccessModifier = default(CatalogAccessModifier))]
    [WithHardwareIdentifierMetadata(1, 4243, 28913)]
    [WithModuleMetadata(typeof(PCIDefinitionCatalogItem), 1, 0)]
    public class NIPCI5922CatalogItem : ICatalogItemExport<OscilloscopePCIModuleKind>
    {
        /// <summary>
        /// As for every item, a new model needs its own class, a Name in this namespace, its
        /// hardware identifier metadata, and a Build call with the matching model string.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI5922", TelveRexModuleBuilder.TelveRexNamespace);

        public void Build(ICatalogItemBuilder builder) => TelveRexModuleBuilder.BuildPciModule(builder, "NIPCI5922");
    }
}
