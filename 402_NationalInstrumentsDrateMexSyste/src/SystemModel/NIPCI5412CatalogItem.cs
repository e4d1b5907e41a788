/*
 * Describes one PCI function-generator board to the catalog. Build takes a module helper from the
 * builder and creates the root node. It then sets the soft front panel and discovery values on it
 * and finishes by adding a single "PCI" connector. The later calls need the root, so they come
 * after its creation.
 */
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;

namespace NationalInstruments.DrateMex.SystemDesigner.SystemModel
{
    /// <summary>
    /// The identifier values 1 and 4243 are shared across the board entries, and only the third
    /// value is specific to this board.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI5412CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(1, 4243, 29032)]
    [WithModuleMetadata(typeof(PCIDefinitionCatalogItem), 1, 0)]
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Auto generated file; will not document.")]
    public class NIPCI5412CatalogItem : ICatalogItemExport<FGenPCIModuleKind>
    {
        /// <summary>
        /// The local name is identical to the model string passed to CreateRoot.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI5412", DrateMexSystemDesignerSystemModelNamespaceSchema.ParsableNamespaceName);

        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Keep this kind name consistent with FGenPCIModuleKind, the interface's generic
            // argument.
            var root = moduleHelper.CreateRoot(FGenPCIModuleKind.Name, LocalizedStrings.DAQmxFGEN, "NIPCI5412", null, 1);
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Fgen" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // The connector target namespace is written as a literal equal to
            // ParsableNamespaceName, so a change to that constant does not carry over here.
            moduleHelper.AddModuleConnector(
                root,
                new SlotConnectorInfo("PCI", (XName)"{http://www.ni.com/DrateMex.SystemDesigner/SystemModel}PCIDefinition"));
        }
    }
}
